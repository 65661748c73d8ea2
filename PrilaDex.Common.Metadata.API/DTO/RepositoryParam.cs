using System;
using System.Linq;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A parameter passed to a repository for one call, made from an operation parameter and
    /// filled with its value.
    /// </summary>
    public class RepositoryParam
    {
        public const string ProcedureKey = "Procedure";

        public RepositoryParam(OperationParam operationParam)
        {
            Name = operationParam.Name;
            Key = operationParam.Key;
            Value = operationParam.Value;
            Mandatory = operationParam.Mandatory;
        }

        public string Name { get; set; }

        public string Key { get; set; }

        public object Value { get; set; }

        public bool Mandatory { get; set; }

        public bool IsProcedure
        {
            get { return string.Equals(Key, ProcedureKey, StringComparison.OrdinalIgnoreCase); }
        }
    }

    public static class RepositoryParamExtensions
    {
        public static bool HasProcedureParam(this RepositoryParam[] repositoryParams)
        {
            return repositoryParams != null && repositoryParams.Any(p => p.IsProcedure);
        }

        public static string GetProcedureName(this RepositoryParam[] repositoryParams)
        {
            return repositoryParams?.FirstOrDefault(p => p.IsProcedure)?.Name;
        }

        /// <summary>
        /// The parameters of the procedure call (all but the one naming the procedure).
        /// </summary>
        public static RepositoryParam[] GetProcedureParameters(this RepositoryParam[] repositoryParams)
        {
            return repositoryParams?.Where(p => !p.IsProcedure).ToArray();
        }
    }
}
