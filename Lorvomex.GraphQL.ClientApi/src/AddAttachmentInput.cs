/*
 * Holds the four arguments for adding an attachment: the file object, the public/private flag, the
 * invoice Guid and the source system. Each property setter wraps its value together with a fixed
 * wire name in an InputPropertyInfo field. GetPropertyValues later walks those fields and hands
 * back only the ones that were assigned. When Json.NET serializes a property, it goes through the
 * QueryBuilderParameterConverter declared for that property's type argument.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Parametry wejściowe dla dodawania załącznika
    /// </summary>
    [System.ComponentModel.Description("Parametry wejściowe dla dodawania załącznika")]
    public class AddAttachmentInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields File, IsPublic, InvoiceId, SourceSystem in this fixed order, whatever order the
        /// setters ran in. A property assigned twice appears once, with its last value, because
        /// each set replaces the whole field rather than adding to it.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Every setter writes a non-null name literal, so a non-null Name marks a field whose
            // setter has run. Assigning null still yields the entry, with a null Value, while a
            // property never assigned is left out entirely.
            if (_file.Name != null)
                yield return _file;
            if (_isPublic.Name != null)
                yield return _isPublic;
            if (_invoiceId.Name != null)
                yield return _invoiceId;
            if (_sourceSystem.Name != null)
                yield return _sourceSystem;
        }

        /// <summary>
        /// Backing entry for File; it keeps its default until the File setter stores the pair of
        /// name "File" and the given parameter.
        /// </summary>
        private InputPropertyInfo _file;
        /// <summary>
        /// Plik do dodania jako załącznik
        /// </summary>
        [System.ComponentModel.Description("Plik do dodania jako załącznik")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<object>))]
        public QueryBuilderParameter<object> File
        {
            // Returns the stored Value cast back to the type the setter accepted, so the cast
            // matches as long as only the setter writes this field.
            get => ((QueryBuilderParameter<object>)_file.Value);
            // The type argument is object, so nothing at compile time limits what is passed as the
            // file; the converter for object decides how it is written.
            set => _file = new InputPropertyInfo { Name = "File", Value = value };
        }
        
        /// <summary>
        /// Backing entry for IsPublic, paired with the name "IsPublic" once set.
        /// </summary>
        private InputPropertyInfo _isPublic;
        /// <summary>
        /// Znacznik informujący o statusie dostępności, true - załącznik jest publiczny, false - załącznik jest prywatny
        /// </summary>
        [System.ComponentModel.Description("Znacznik informujący o statusie dostępności, true - załącznik jest publiczny, false - załącznik jest prywatny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsPublic
        {
            get => ((QueryBuilderParameter<bool?>)_isPublic.Value);
            // Setting a parameter that carries a null bool? differs from never setting IsPublic:
            // the first is yielded, the second is omitted from GetPropertyValues.
            set => _isPublic = new InputPropertyInfo { Name = "IsPublic", Value = value };
        }
        
        private InputPropertyInfo _invoiceId;
        /// <summary>
        /// Identyfikator faktury, do której dodawany jest załącznik
        /// </summary>
        [System.ComponentModel.Description("Identyfikator faktury, do której dodawany jest załącznik")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> InvoiceId
        {
            get => ((QueryBuilderParameter<System.Guid?>)_invoiceId.Value);
            // The Guid is stored as given; this class does not check it against any existing
            // invoice.
            set => _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value };
        }
        
        private InputPropertyInfo _sourceSystem;
        /// <summary>
        /// Źródło załącznika
        /// </summary>
        [System.ComponentModel.Description("Źródło załącznika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SourceSystem?>))]
        public QueryBuilderParameter<SourceSystem?> SourceSystem
        {
            // In the generic argument, SourceSystem? names the nullable value type, not this
            // property of the same name.
            get => ((QueryBuilderParameter<SourceSystem?>)_sourceSystem.Value);
            set => _sourceSystem = new InputPropertyInfo { Name = "SourceSystem", Value = value };
        }
    }
}
