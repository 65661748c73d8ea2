/*
 * Turns a stored operation code into an OperationId. A plain code is parsed as it is. A code that
 * mentions Lorvomex is read as JSON holding one identifier per product line, and the injected
 * product-line info picks which identifier is parsed.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using System;
using Newtonsoft.Json;

namespace PrilaDex.Users.ApplicationLayer.Interceptors
{
    public class OperationIdFromStringDecoder : IOperationIdFromStringDecoder
    {
        /// <summary>
        /// Read on each Decode call, so the chosen identifier follows whatever ProductLine returns
        /// at that moment.
        /// </summary>
        IProductLineInfo productLineInfo;
        public OperationIdFromStringDecoder(IProductLineInfo productLineInfo)
        {
            this.productLineInfo = productLineInfo;
        }
        public OperationId Decode(string codedOperation)
        {
            try
            {
                if(String.IsNullOrWhiteSpace(codedOperation))
                {
                    // Null, empty or whitespace-only input is rejected before any parsing.
                    throw new ArgumentOutOfRangeException(nameof(codedOperation));
                }

                // Codes containing "Lorvomex" hold one identifier per product line, written with
                // single quotes.
                if (codedOperation.Contains("Lorvomex"))
                {
                    // Json.NET expects double-quoted JSON, so every single quote is swapped first,
                    // including any inside a value.
                    codedOperation = codedOperation.Replace('\'', '"');
                    var operationIdPerLine = JsonConvert.DeserializeObject<OperationIdPerLine>(codedOperation);
                    // Lorvomex and Lorvomex Start share one identifier, and every other line uses
                    // the LorvomexERP one.
                    if (productLineInfo.ProductLine.IsLorvomexOrLorvomexStart())
                        return OperationId.Parse(operationIdPerLine.Lorvomex);
                    return OperationId.Parse(operationIdPerLine.LorvomexERP);
                }
                
                // Any code without the marker goes to OperationId.Parse unchanged.
                return OperationId.Parse(codedOperation);
            }
            catch
            {
                throw;
            }
        }
    }
}
