/*
 * Declares the contract of a DTO for a complex data element. It finds fields by path, checks and
 * normalizes its data, and copies named properties from a LightDataRow. It also runs data
 * operations such as New, Read, Update and validation, each returning an OperationResult, and it
 * offers locking and expression calculation.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A DTO of a complex data element; the root DTO also runs the data operations of its data.
    /// </summary>
    public interface IComplexTypeWrapper : IMetadataDTOWrapper
    {
        string NotificationDataName { get; }
        int? LockOwner { get; }
        int? LockType { get; }
        bool IsField(IMetadataDTOWrapper ob, string path, bool withoutIndexes = false);
        bool IsValid();
        IMetadataDTOWrapper GetFieldByPath(string xPath);
        void Normalize();
        /// <summary>
        /// props names the row properties to copy, and TSrc must derive from LightDataRow.
        /// </summary>
        void Set<TSrc>(TSrc row, string[] props) where TSrc : LightDataRow;
        ExecuteOperationArgs CreateExecuteOperationArgs(string dataXPath, string operationName, ExecuteOperationArgs baseArgs, Dictionary<string, object> operationParams = null);
        /// <summary>
        /// Takes the same parameters as CreateExecuteOperationArgs, so a caller can build and run
        /// the args in one call.
        /// </summary>
        OperationResult ExecuteOperationAndApplyData(string dataXPath, string operationName, ExecuteOperationArgs baseArgs, Dictionary<string, object> operationParams = null);
        OperationResult ExecuteOperationAndApplyData(ExecuteOperationArgs operationArgs);
        OperationResult New(Dictionary<string, object> operationParams = null);
        OperationResult Read(int id, Dictionary<string, object> operationParams = null);
        OperationResult Update(Dictionary<string, object> operationParams = null, bool validate = true);
        OperationResult DoValidate(Dictionary<string, object> operationParams = null);
        /// <summary>
        /// Returns a nullable bool, so callers must handle null besides true and false.
        /// </summary>
        bool? Lock();
        void UnLock();
        T CalculateExpression<T>(ISimpleTypeWrapper<T> targetField, object[] referencedValues);
    }
}
