/*
 * Turns an operation's declared parameters into repository parameters and then into a
 * stored-procedure call text with SqlParameter values. GetParams finds the operation definition
 * when none is given, copies its parameters and fills each value. A value comes from the call's
 * OperationParams first, and otherwise from a well-known key: data XML, data id, current user or
 * module code. GetSqlParams then resolves "ContextInfo" keys and replaces missing optional values
 * with DBNull. A missing mandatory value stops the build with an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class GenericCRUDParamsService : IGenericCRUDParamsService
    {
        private readonly IDataOperationsDefinitionService _dataOperationsDefinitionService;
        private readonly IXmlCreationService _xmlCreationService;
        private readonly ILoginService _loginService;
        private readonly IApplicationInfo _applicationInfo;
        private readonly IDataToValuesService _dataToValuesService;
        private readonly IContextInfoRepository _contextInfoRepository;

        public GenericCRUDParamsService(
            IDataOperationsDefinitionService dataOperationsDefinitionService,
            IXmlCreationService xmlCreationService,
            ILoginService loginService,
            IApplicationInfo applicationInfo,
            IDataToValuesService dataToValuesService,
            IContextInfoRepository contextInfoRepository)
        {
            _dataOperationsDefinitionService = dataOperationsDefinitionService;
            _xmlCreationService = xmlCreationService;
            _loginService = loginService;
            _applicationInfo = applicationInfo;
            _dataToValuesService = dataToValuesService;
            _contextInfoRepository = contextInfoRepository;
        }
        
        public RepositoryParam[] GetParams(ExecuteOperationArgs operationArgs, OperationParam[] operationParams = null)
        {
            // Operation names are matched case-sensitively; SingleOrDefault throws if two
            // operations share the name, and the result is null when the definition or operation
            // is missing.
            operationParams ??= _dataOperationsDefinitionService.GetDataOperationsDefinition(operationArgs.DataXPath)?
                .DataOperations?.SingleOrDefault(o => string.Equals(o.OperationName, operationArgs.OperationName, StringComparison.Ordinal))?
                .OperationParams;

            RepositoryParam[] repositoryParams = operationParams?
                .Select(p => new RepositoryParam(p)).ToArray();

            // The data XML is passed as a delegate so it is built only when an "XmlData" parameter
            // actually needs it.
            FillRepositoryParams(operationArgs, repositoryParams, () => GetDataXml(operationArgs));

            return repositoryParams;
        }

        /// <summary>
        /// Example: procedure "P" with parameters A and B gives command "P A, B". The first pass
        /// appends " A" to "P", and the second appends "," then " B". A null procedure name gives a
        /// command starting with the space.
        /// </summary>
        public (string, SqlParameter[]) GetSqlParams(RepositoryParam[] repositoryParams)
        {
            string procedureName = repositoryParams.GetProcedureName();
            RepositoryParam[] sqlParams = repositoryParams.GetProcedureParameters();
            var command = new StringBuilder(procedureName ?? "");
            List<SqlParameter> arguments = new List<SqlParameter>();
            if (sqlParams != null)
            {
                foreach (var param in sqlParams)
                {
                    (arguments.Count != 0 ? command.Append(",") : command).Append(" " + param.Name);

                    // For these keys the current Value is used as a lookup key, so it must be a
                    // string or the cast throws.
                    if (param.Key?.StartsWith("ContextInfo") ?? false)
                        param.Value = _contextInfoRepository.GetContextInfoValue((string)param.Value);
                    
                    // An optional parameter with no value is sent as DBNull; a mandatory one
                    // throws an ArgumentException naming the parameter and the procedure.
                    if (param.Value == null)
                    {
                        if (!param.Mandatory)
                            param.Value = DBNull.Value;
                        else
                            throw new ArgumentException("Nie przekazano parametru '" + param.Name + "' dla procedury '" + procedureName + "'");
                    }

                    var sqlParam = new SqlParameter(param.Name, param.Value)
                    {
                        IsNullable = true
                    };

                    arguments.Add(sqlParam);
                }
            }

            return (command.ToString(), arguments.ToArray());
        }

        /// <summary>
        /// A value in OperationParams wins even when it is null. Parameters with an empty key are
        /// skipped, and unknown keys keep the value copied from their definition.
        /// </summary>
        private void FillRepositoryParams(ExecuteOperationArgs operationArgs, RepositoryParam[] repositoryParams, Func<object> dataFunc)
        {
            if (repositoryParams == null) return;

            foreach (var repositoryParam in repositoryParams)
            {
                if (string.IsNullOrEmpty(repositoryParam.Key)) continue;

                if (operationArgs.OperationParams.TryGetValue(repositoryParam.Key, out var value))
                {
                    repositoryParam.Value = value;
                }
                else
                {
                    object res;
                    switch (repositoryParam.Key)
                    {
                        case "XmlData":
                            // When no data is available, Value is left as it was.
                            if ((res = dataFunc?.Invoke()) == null) break;
                            repositoryParam.Value = res.ToString();
                            break;

                        case "DataId":
                            repositoryParam.Value = GetDataId(operationArgs);
                            break;

                        case "UserId":
                            // Both user fields become null when no user is logged in, and
                            // GetSqlParams then treats them as missing.
                            repositoryParam.Value = _loginService.CurrentUser?.Id;
                            break;

                        case "UserLogin":
                            repositoryParam.Value = _loginService.CurrentUser?.Login;
                            break;

                        case "ModuleCode":
                            repositoryParam.Value = _applicationInfo.ModuleCode;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only a string or XDocument is used as the data; any other Data value is ignored in
        /// favour of the initial data for the path.
        /// </summary>
        private object GetDataXml(ExecuteOperationArgs operationArgs)
        {
            object data = operationArgs.Data is string || operationArgs.Data is XDocument
                ? operationArgs.Data
                : null;

            return data ?? _xmlCreationService.GetInitialData(operationArgs.DataXPath);
        }

        /// <summary>
        /// Example: with an "Id" param of 0 and Data of 42, the result is 42. Otherwise the value
        /// at DataXPath joined with "Id" is read and unboxed, which throws if the lookup returns
        /// null.
        /// </summary>
        private int GetDataId(ExecuteOperationArgs operationArgs)
        {
            if (operationArgs.TryGetParam("Id", out int idFromParam) && idFromParam != 0)
                return idFromParam;

            switch (operationArgs.Data)
            {
                case int id:
                    return id;

                default:
                    return (int)_dataToValuesService.GetValueByXPath(operationArgs.Data, XPathExtensions.Join(operationArgs.DataXPath, "Id"), typeof(int));
            }
        }
    }
}
