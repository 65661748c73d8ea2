/*
 * Builds typed wrapper objects over XML data and turns them back into operation results. Most
 * creation paths end in a Create method that gets a new DataAndUIMetadataWrapper from the service
 * factory, loads the data into it when data is given, may shorten the XPath to its first node,
 * then instantiates the wrapper type and binds it to that service and XPath. The public overloads
 * differ only in where the XML and XPath come from: operation arguments, a named initial data set,
 * a raw object, metadata XML or another wrapper. The GetResult methods read that service back
 * through the wrapper's MetadataService to decide what to return. The Empty variants build
 * wrappers without data and can find the wrapper class by name through reflection.
 */
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class MetadataDTOFactory : IMetadataDTOFactory
    {
        #region Поля

        /// <summary>
        /// Сервис создающий классы
        /// </summary>
        readonly IServiceFactory serviceFactory;  
        
        /// <summary>
        /// Supplies initial XML, either for a named data set or from a metadata XML string.
        /// </summary>
        readonly IXmlCreationService xmlCreationService;

        #endregion //Поля

        #region Конструкторы

        public MetadataDTOFactory(IServiceFactory serviceFactory, IXmlCreationService xmlCreationService)
        {
            this.serviceFactory = serviceFactory;
            this.xmlCreationService = xmlCreationService;
        }

        #endregion //Конструкторы
        
        #region Загрузка: По данным

        /// <summary>
        /// Takes both the data and its XPath from the operation arguments.
        /// </summary>
        public T Create<T>(ExecuteOperationArgs args, bool createRootObject = true) where T : IComplexTypeWrapper
        {
            return Create<T>(args.Data, args.DataXPath, createRootObject);
        }

        public T Create<T>(string dataName, bool createRootObject = true) where T : IComplexTypeWrapper
        {
            var root_xpath = new object[] { dataName }.JoinWithRoot();
            // The XPath is built from the same name that selects the initial data, so the wrapper
            // starts at that data set's node.
            var data = xmlCreationService.GetInitialData(dataName);
            return Create<T>(data, root_xpath, createRootObject);
        }

        public T CreateFromData<T>(object data) where T : IComplexTypeWrapper
        {
            var initialXmlData = data as XDocument;
            if (initialXmlData == null)
            {
                // Anything other than an XDocument is read through its string form, which must be
                // well-formed XML or parsing throws.
                initialXmlData = XDocument.Parse(data.ToString());
            }

            // The XPath comes from the root element's name, so the wrapper is bound to the whole
            // document.
            var xpath = new object[] { initialXmlData.Root.Name }.JoinWithRoot();
            return Create<T>(initialXmlData, xpath);
        }

        public T CreateFromMetadata<T>(string metadataXml) where T : IComplexTypeWrapper
        {
            var initialXmlData = xmlCreationService.GetInitialDataFromXml(metadataXml);
            // The metadata is first converted to initial data, which then takes the object path
            // above.
            return CreateFromData<T>(initialXmlData);
        }

        public T Clone<T>(IComplexTypeWrapper source) where T : IComplexTypeWrapper
        {
            // Builds a new wrapper over the source's XML at the source's XPath, using the default
            // createRootObject of true.
            return Create<T>(source.Xml, source.XPath);
        }

        #endregion //Получение обертки: по данным

        #region Загрузка: По объектам
        
        /// <summary>
        /// Создает объект предоставляющий возможность работы с данными и метаданным представления
        /// </summary>
        /// <param name="data">Данные</param>
        /// <param name="dataXPath">XPath выражение внутри данных</param>
        /// <returns></returns>
        protected T Create<T>(object data, string dataXPath, bool createRootObject = true) where T : IComplexTypeWrapper
        {
            // The wrapper receives this service in its own Create call; GetResult later reaches it
            // through MetadataService.
            var metadataManipulationService = serviceFactory.ConstructService(typeof(DataAndUIMetadataWrapper)) as DataAndUIMetadataWrapper;

            // With null data the service is left without initial data, which is what Empty<T>
            // relies on.
            if (data != null)
            {
                metadataManipulationService.InitialXmlData(data);
            }

            //оборачивающая обертка, если нужно и нужный XPath, АТРИБУТ 1
            if (createRootObject && string.IsNullOrEmpty(dataXPath) == false)
            {
                // For example, if splitting gives the segments Order and Lines, the XPath is
                // rebuilt from Order alone; a path with one segment is left as it is.
                var nodes = dataXPath.Split(new[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Count() > 1)
                {
                    dataXPath = new object[] { nodes[0] }.JoinWithRoot();
                }
            }

            // Обертка обертывает тебя
            var result = Activator.CreateInstance(typeof(T)) as IMetadataDTOWrapper;
            // T must have a parameterless constructor and implement IMetadataDTOWrapper, otherwise
            // result is null here.
            result.Create(metadataManipulationService, null, dataXPath);
            return (T)result;
        }         

        #endregion //Загрузка: По объектам

        #region Загрузка: По запросу

        public T Create<T>(ExecuteUIOperationArgs args, bool createRootObject = true) where T : IComplexTypeWrapper
        {
            // The cast selects the ExecuteOperationArgs overload, so the data is loaded first and
            // this method does not call itself.
            var res = Create<T>(args as ExecuteOperationArgs, createRootObject);
            ((res.MetadataService as DataAndUIMetadataWrapper)).InitialXmlUiMetadata(args.UIMetadata);
            return res;
        }

        #endregion //Загрузка: По запросу

        #region Сбор результатов
        
        /// <summary>
        /// Получить результат выполнения
        /// </summary>
        /// <param name="args">Аргументы</param>
        /// <param name="resultValues">Результирующие значения</param>
        /// <returns>Результат выполнения</returns>
        public OperationResult GetResult(IComplexTypeWrapper dto, ExecuteOperationArgs args, Dictionary<string, object> resultValues = null)
        {
            var mms = (dto?.MetadataService as DataAndUIMetadataWrapper);
            var result = new OperationResult(args, true, resultValues);
            if (dto == null || mms == null)
            {
                // A missing wrapper, or a service that is not a DataAndUIMetadataWrapper, yields
                // false as the result data.
                result.ResultData = false;
            }
            else
            {
                //изменяем результат только, если есть что изменять
                //если есть ошибки, засылаем их
                if (mms.ValidationMessages?.Count > 0 && mms.ValidationMessages.Where(x => x.Severity==MessageSeverity.Error).FirstOrDefault()!=null)
                {
                    result.ResultData = mms.ValidationMessages;
                }
                else if (mms.IsUIMetadataChanged || mms.IsDataChanged)
                {
                    // Any change to the data or the UI metadata sends the full XML back as a new
                    // XDocument.
                    result.ResultData = new XDocument(mms.XmlData);
                }
                else
                {
                    // With no such change, only the wrapper's change set is sent, and only when it
                    // is not empty.
                    var changes = dto.Changes;
                    if (changes?.Count>0)
                        result.ChangedData = changes;
                }
            }

            // Messages of every severity are added whichever branch ran, so errors appear both
            // here and in ResultData.
            if (mms?.ValidationMessages?.Count > 0)
            {
                result.Messages.AddRange(mms.ValidationMessages);
            }

            return result;
        }

        /// <summary>
        /// Получить результат операции содержащиий все данные
        /// </summary>
        public OperationResult GetFullDataResult(IComplexTypeWrapper dto, ExecuteOperationArgs args, Dictionary<string, object> resultValues = null)
        {
            // The XML is captured before the rollback below, so the result still carries the
            // changed data.
            var result = new OperationResult(args, XDocument.Parse(dto.Xml), resultValues);
            // Marks the result so every field is taken from the full data.
            result["ForceUpdateAllFields"] = true;
            dto.RollbackDataChanges();
            return result;
        }

        /// <summary>
        /// Получить результат выполнения
        /// </summary>
        /// <param name="args">Аргументы</param>
        /// <returns>Результат выполнения</returns>
        public UIOperationResult GetResult(IComplexTypeWrapper dto, ExecuteUIOperationArgs args)
        {
            var mms = (dto?.MetadataService as DataAndUIMetadataWrapper);
            return new UIOperationResult
            (
                args,
                mms?.ApplyUIMetadataChanges()?.ToString() ?? args.UIMetadata,
                mms?.FocusedUiItemXPath
            );
        }

        #endregion //Сбор результатов

        #region Загрузка: По метаданным

        public T Empty<T>() where T : IComplexTypeWrapper
        {
            // The type's own name serves as the data name, and createRootObject is false so the
            // XPath is kept whole.
            var name = typeof(T).Name;
            var xpath = new object[] { name }.JoinWithRoot();
            return Create<T>(null, xpath, false);
        }

        /// <summary>
        /// Runtime-typed twin of Create&lt;T&gt;; when the type does not implement
        /// IMetadataDTOWrapper it returns the instance unbound instead of failing.
        /// </summary>
        private IComplexTypeWrapper Create(Type type, object data, string dataXPath, bool createRootObject = true)
        {
            var metadataManipulationService = serviceFactory.ConstructService(typeof(DataAndUIMetadataWrapper)) as DataAndUIMetadataWrapper;

            if (data != null)
            {
                metadataManipulationService.InitialXmlData(data);
            }

            //оборачивающая обертка, если нужно и нужный XPath, АТРИБУТ 1
            if (createRootObject && string.IsNullOrEmpty(dataXPath) == false)
            {
                var nodes = dataXPath.Split(new[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Count() > 1)
                {
                    dataXPath = new object[] { nodes[0] }.JoinWithRoot();
                }
            }

            // Обертка обертывает тебя
            var result = Activator.CreateInstance(type) as IComplexTypeWrapper;
            var metadataDTOWrapper = result as IMetadataDTOWrapper;
            if (metadataDTOWrapper == null)
            {
                return result;
            }
            metadataDTOWrapper.Create(metadataManipulationService, null, dataXPath);
            return result;
        }

        private Type FindType(string name, bool findInInterfaces)
        {
            var baseType = typeof(ComplexTypeWrapper);
            // Searches either only assemblies whose names end in .Interfaces or all loaded
            // assemblies, for non-abstract classes with exactly this name that derive from
            // ComplexTypeWrapper.
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => findInInterfaces == true ? a.GetName()?.Name?.EndsWith(".Interfaces") == true : true).Select(a => a.DefinedTypes.Where(t => t.IsClass == true && t.IsAbstract == false && string.Equals(t.Name, name) && t.IsSubclassOf(baseType))).Where(x => x.Any());
            // A type is returned only when one assembly holds exactly one match; two matches in
            // one assembly or in different assemblies give null.
            if (types?.Count() == 1 && types?.FirstOrDefault()?.Count() == 1)
            {
                return types.Single().Single();
            }
            return null;
        }

        public IComplexTypeWrapper Empty(string dataName, Type type = null)
        {
            // The lookup name comes from the Name extension, while the XPath below uses the full
            // dataName.
            var name = dataName.Name();
            if (type == null)
            {
                // Assemblies ending in .Interfaces are searched first, and all assemblies only if
                // that finds nothing.
                type = FindType(name, true);
                if (type == null)
                {
                    type = FindType(name, false);
                }
            }
            if (type == null)
            {
                // Returns null when no single matching type is found and none was passed in.
                return null;
            }

            return Create(type, null, new object[] { dataName }.JoinWithRoot(), false);
        }

        public IComplexTypeWrapper Empty()
        {
            // Builds a plain ComplexTypeWrapper over a new service with no data and a null XPath.
            var metadataManipulationService = serviceFactory.ConstructService(typeof(DataAndUIMetadataWrapper)) as DataAndUIMetadataWrapper;

            var result = Activator.CreateInstance(typeof(ComplexTypeWrapper)) as IComplexTypeWrapper;
            var metadataDTOWrapper = result as IMetadataDTOWrapper;
            if (metadataDTOWrapper == null)
            {
                return result;
            }
            metadataDTOWrapper.Create(metadataManipulationService, null, null);
            return result;
        }


        #endregion //Загрузка: По метаданным
    }
}
