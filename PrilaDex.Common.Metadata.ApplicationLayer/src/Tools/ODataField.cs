using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// One side of an OData-like comparison: a field path, or a function ($name) with its
    /// parameter. Parts that did not match are empty strings.
    /// </summary>
    public class ODataField : ICloneable
    {
        public string Value { get; }
        public string Func { get; }
        public string Param { get; }

        public ODataField(string value, string func, string param)
        {
            Value = value;
            Func = func;
            Param = param;
        }

        public object Clone()
        {
            return new ODataField(Value, Func, Param);
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
