/*
 * Shared base for code-editor fields: it exposes the text value as an editor document, picks a
 * syntax highlighting definition from UI metadata and switches the background when the field is
 * read-only. SetValue and ModifyAttribute raise change notifications for the derived Document and
 * BackgroundColor properties, which are computed on each read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using ICSharpCode.NRefactory.Editor;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Exceptions;
using PrilaDex.Common.Platform.Scripting.CodeEditor.Document;
using PrilaDex.Common.Platform.Scripting.CodeEditor.Highlighting;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public abstract class LabelWithCodeEditorBase : LabelWithTextBase
    {
        private const int ReadOnlyBackgroundColor = 233 | 233 << 8 | 234 << 16;
        private IHighlightingDefinition _SyntaxHighlighting;

        /// <summary>
        /// Code keeps its whitespace, so trimming after update is turned off.
        /// </summary>
        public override bool TrimValueAfterUpdate => false;

        /// <summary>
        /// Each read builds a new document from Value, with null becoming empty; SetValue signals
        /// Document so that bindings fetch a fresh one.
        /// </summary>
        public IDocument Document => new TextDocument((Value ?? ""));

        public bool ShowLineNumbers => UIMetadata?.ShowLineNumbers ?? false;

        public IHighlightingDefinition SyntaxHighlighting
        {
            get
            {
                // Missing metadata or a missing setting defaults to "C#", while an explicitly
                // empty setting means no highlighting.
                var syntaxHighlighting = UIMetadata?.SyntaxHighlighting ?? "C#";
                if (string.IsNullOrEmpty(syntaxHighlighting))
                {
                    return null;
                }

                // The definition is cached and fetched again only when the requested name differs
                // from the cached one.
                if (_SyntaxHighlighting == null || !_SyntaxHighlighting.Name.Equals(syntaxHighlighting))
                {
                    _SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(syntaxHighlighting);
                }

                return _SyntaxHighlighting;
            }
        }

        public override void SetValue(object value, bool validate = true)
        {
            base.SetValue(value, validate);
            FirePropertyChanged(nameof(Document));
        }

        /// <summary>
        /// Declared without override, so it hides the base member. Read-only fields get a fixed
        /// colour and other fields get the base colour.
        /// </summary>
        public object BackgroundColor => IsReadOnly ? Color.FromRgb(234, 233, 233) : base.BackgroundColor;

        public override bool ModifyAttribute(string attribute, object value, 
            Dictionary<string, object> parameters)
        {
            // A changed attribute may affect IsReadOnly, so BackgroundColor is announced again
            // after any successful change.
            if (base.ModifyAttribute(attribute, value, parameters))
            {
                FirePropertyChanged(nameof(BackgroundColor));
                return true;
            }
            return false;
        }

        public LabelWithCodeEditorBase(string textValue, DataMetadataExt metadata,
            UIMetadata uiMetadata, UIItem parent) : base(textValue, metadata, uiMetadata, parent)
        {
        }
    }
}
