/*
 * Decides boolean OData conditions for HTML previews by acting as the value provider that a
 * compiled expression calls back into. Each name is resolved in a fixed order: the
 * case-insensitive table of system values such as $User or $Permission, then the definition's
 * transform parameters, then caller-supplied parameters, then an XPath lookup in the XML data, and
 * finally an empty string. The four-argument Evaluate stores the definition, parameters and XML in
 * instance fields only for the length of one evaluation and clears them afterwards. Get therefore
 * depends on state set by the Evaluate call that is currently running on the same instance.
 */
using PrilaDex.Common.Business.Interfaces.HtmlPreview;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Users.Interfaces.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.Users.Interfaces;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using ICompanyDataService = PrilaDex.Company.Interfaces.Services.ICompanyDataService;
using ILoginService = PrilaDex.Users.Interfaces.Services.ILoginService;

namespace PrilaDex.Common.Business.Infrastructure.HtmlPreview
{

    /// <summary>
    /// Obsluga operacji jako IValueProvider ktory pobiera dane z definicji lub wstrzyknietych parametrow uzywanej do obslugi wyrazen OData
    /// </summary>
    public class HtmlPreviewODataExecutor : IValueProvider
    {
        private readonly IDataToValuesService dataToValuesService;
        private readonly IEnumValueProvider enumValueProvider;
        private readonly Dictionary<string, Func<string, object>> predefineSystemData;
        private HtmlPreviewDefinition definition;
        private Dictionary<string, object> additionalParameters;
        private string xmlData;
        private XDocument xData;
        /// <summary>
        /// Rejestruje predefiniowane dane systemowe dostepne w wyrazeniach
        /// </summary>
        public HtmlPreviewODataExecutor(IDataToValuesService dataToValuesService, IEnumValueProvider enumValueProvider,
            IApplicationInfo applicationInfo, ICompanyDataService companyDataService, ILoginService loginService, 
            IPermissionsRepository permissionsRepository, IWorkParametersService workParametersService)
        {
            this.dataToValuesService = dataToValuesService;
            this.enumValueProvider = enumValueProvider;
            definition = null;
            additionalParameters = null;
            xmlData = null;
            xData = null;
            // Keys compare case-insensitively, so "$user" finds the "$User" entry. Each entry
            // takes one string argument: property access passes an empty string and function calls
            // pass the function's argument.
            predefineSystemData = new Dictionary<string, Func<string, object>>(StringComparer.InvariantCultureIgnoreCase);
            predefineSystemData["$ModuleCode"] = (v) => { return applicationInfo?.ModuleCode ?? string.Empty; };
            predefineSystemData["$ProductLine"] = (v) => { return ((IProductLineInfo)applicationInfo)?.ProductLineName ?? string.Empty; };
            predefineSystemData["$CompanyName"] = (v) => { return companyDataService?.GetCompanyData()?.ShortName ?? string.Empty; };
            predefineSystemData["$User"] = (v) => { return loginService?.CurrentUser?.Login ?? string.Empty; };
            // The argument is the role name, so this entry only gets a real value when it is used
            // as a function, for example $IsInRole('Admin'). Property access passes an empty
            // string.
            predefineSystemData["$IsInRole"] = (v) => { return permissionsRepository.IsUserInRole(loginService?.CurrentUser, v); };
            predefineSystemData["$Permission"] = (v) => { return permissionsRepository.VerifyAccess(loginService?.CurrentUser, new OperationId(v)); };
            predefineSystemData["$WorkParameter"] = (v) => { return workParametersService.GetWorkParameterValue(v); };
        }

        /// <summary>
        /// Zwraca wartosci parametrow w definicji gdy nazwa jest taka sama, parametry przekazane w wywolaniu lub dane pobrane jako Xpath
        /// </summary>
        public object Get(PropertyExpression property)
        {
            // System names come first, so a definition parameter or additional parameter with the
            // same name as a system entry is never reached.
            if (predefineSystemData.ContainsKey(property.Name))
            {
                return predefineSystemData[property.Name]?.Invoke("");
            }
            // Parameter names match case-insensitively. A definition parameter wins over an
            // additional parameter of the same name.
            var param = definition?.Transform?.Parameters.FirstOrDefault(p => string.Equals(p.Name, property.Name, StringComparison.InvariantCultureIgnoreCase));
            if (param != null)
            {
                return param.Value;
            }
            else if (additionalParameters?.ContainsKey(property.Name) == true)
            {
                return additionalParameters[property.Name];
            }
            else if (!string.IsNullOrEmpty(xmlData))
            {
                // The XML is parsed at most once per evaluation, even when the expression refers
                // to several data names. The cached document is dropped in the finally block of
                // the outer Evaluate.
                if (xData == null)
                {
                    xData = XDocument.Parse(xmlData);
                }
                string name = property.Name;
                // A name without dots, such as "Amount", is joined with the definition's DataName
                // as its root. A dotted name, such as "Header.Number", is split into its segments,
                // which are joined under the helper's default root.
                if (name.Split('.').Length == 1)
                {
                    name = XPathExtensions.JoinWithRoot(definition?.DataName, name);
                }
                else //trzeba "domyslny" root dolozic
                {
                    name = XPathExtensions.JoinWithRoot(name.Split('.'));
                }
                return dataToValuesService.GetValueByXPath(xData, name, typeof(string));
            }
            // When no source matches, the result is an empty string rather than null.
            return "";
        }

        /// <inheritdoc />
        public object Get(FunctionExpression function)
        {
            if (predefineSystemData.ContainsKey(function.Name))
            {
                // The argument is passed through ToString; a missing argument passes null. Names
                // that are not system entries also yield an empty string.
                return predefineSystemData[function.Name]?.Invoke(function.Argument?.ToString());
            }
            return "";
        }

        /// <summary>
        /// Oblicza wartosc logiczna wyrazenia OData
        /// </summary>
        public bool Evaluate(string expression)
        {
            // Null or empty expressions count as false and are never compiled.
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            // The expression is compiled on every call. During evaluation it calls back into both
            // Get overloads for every property and function it contains.
            return ODataCompileHelper.Compile(expression, enumValueProvider).Evaluate(this);
        }

        /// <summary>
        /// Do wywołania trzeba ustawic opcjonalne definition i ewentualne przekazane parametry
        /// </summary>
        public bool Evaluate(string expression, HtmlPreviewDefinition definition, Dictionary<string, object> additionalParameters, string xmlData = null)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            // The finally block resets the fields even if compilation or evaluation throws. A
            // later Evaluate(string) call therefore never sees an earlier definition or XML, and
            // new XML is always reparsed.
            try
            {
                this.definition = definition;
                this.additionalParameters = additionalParameters;
                this.xmlData = xmlData;
                return Evaluate(expression);
            }
            finally
            {
                this.definition = null;
                this.additionalParameters = null;
                this.xmlData = null;
                xData = null;
            }
        }
    }
}
