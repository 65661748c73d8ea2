/*
 * Describes the XML definition that drives collection: a test URL, a definition URL, the actions,
 * and embedded images. Each action holds field definitions and an optional form layout. A form is
 * made of rows of columns, and a column can hold nested rows, fields, a label, an image and
 * buttons. Find walks each action's form and binds every FormField to the Field with the same
 * name, so it must run after deserialization and before a form is used. Colour attributes are
 * "R.G.B" strings that ColorsHelper turns into colours, with a default for each.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

using System.Windows.Forms;


namespace PrilaDex.LorvomexDataCollector.Client
{
    #region Definition

    /// <summary>
    /// The client reads Test as a URL it probes for connectivity, and Definition as the URL it
    /// downloads a new definition from.
    /// </summary>
    public sealed class CollectorDefinition
    {
        #region Members

        [XmlAttribute("Test")]
        public string Test;

        [XmlAttribute("Definition")]
        public string Definition;

        [XmlElement("Action")]
        public List<CollectorAction> Actions;

        [XmlElement("Image")]
        public List<ImageDefinition> Images;

        #endregion
        #region Methods

        /// <summary>
        /// Actions without a form or without fields are skipped, so their form fields keep FullData
        /// null.
        /// </summary>
        internal void Find()
        {
            if (Actions == null) { return; }
            foreach (CollectorAction action in Actions)
            {
                if (action.Form != null)
                {
                    if (action.Fields != null)
                    {
                        action.Form.Find(action.Fields);
                    }
                }
            }
        }

        #endregion
    }

    public sealed class ImageDefinition
    {
        #region Members

        [XmlAttribute("Kind")]
        public string Kind;

        [XmlElement("Data")]
        public byte[] Data;

        #endregion
    }

    #region CollectorAction

    /// <summary>
    /// The client matches Products, Versions and BlockingVersions by substring, and treats "All"
    /// specially for Products and Versions. Code keys the stored data, and Target is the URL
    /// answers are uploaded to.
    /// </summary>
    public sealed class CollectorAction
    {
        #region Members

        [XmlAttribute("Required")]
        public bool Required;

        [XmlAttribute("Products")]
        public string Products;

        [XmlAttribute("Versions")]
        public string Versions;

        [XmlAttribute("BlockingVersions")]
        public string BlockingVersions;

        [XmlAttribute("Code")]
        public string Code;

        [XmlAttribute("Target")]
        public string Target;

        [XmlElement("Field")]
        public List<Field> Fields;

        [XmlElement("Form")]
        public CollectorForm Form;

        #endregion
    }

    /// <summary>
    /// Name is matched case-insensitively by FormField.Find. Regex is read from the "Validation"
    /// attribute.
    /// </summary>
    public sealed class Field
    {
        #region Members

        [XmlAttribute("Name")]
        public string Name;

        [XmlAttribute("Label")]
        public string Label;

        [XmlAttribute("Text")]
        public string Text;

        [XmlAttribute("Required")]
        public bool Required;

        [XmlAttribute("Type")]
        public EFieldType Type;

        [XmlAttribute("Validation")]
        public string Regex;

        [XmlElement("Item")]
        public List<FieldItem> Items;

        #endregion
    }

    public sealed class FieldItem
    {
        #region Members

        [XmlAttribute("Value")]
        public string Value;

        [XmlAttribute("Text")]
        public string Text;

        #endregion
    }

    #endregion
    #region Form

    #region Core

    /// <summary>
    /// Width and Height are 0 when the attribute is absent.
    /// </summary>
    public sealed class CollectorForm
    {
        #region Members

        [XmlAttribute("Title")]
        public string Title;

        [XmlAttribute("Width")]
        public int Width;

        [XmlAttribute("Height")]
        public int Height;

        [XmlElement("Row")]
        public List<FormRow> Rows;

        #endregion
        #region Methods

        internal void Find(List<Field> fields)
        {
            if (Rows == null) { return; }
            foreach (FormRow row in Rows)
            {
                row.Find(fields);
            }
        }

        #endregion
    }

    public sealed class FormRow
    {
        #region Members

        [XmlElement("Column")]
        public List<FormColumn> Columns;

        #endregion
        #region Methods

        /// <summary>
        /// In each column, nested rows are bound first and then the column's own fields. Nesting
        /// depth is limited only by the XML.
        /// </summary>
        internal void Find(List<Field> fields)
        {
            if (Columns == null) { return; }
            foreach (FormColumn column in Columns)
            {
                if (column.Rows != null)
                {
                    foreach (FormRow row in column.Rows)
                    {
                        row.Find(fields);
                    }
                }
                if (column.Fields != null)
                {
                    foreach (FormField field in column.Fields)
                    {
                        field.Find(fields);
                    }
                }
            }
        }

        #endregion
    }

    public sealed class FormColumn
    {
        #region Members

        [XmlAttribute("Align")]
        public EAlign Align;

        [XmlAttribute("WidthPercentage")]
        public int WidthPercentage;

        [XmlElement("Row")]
        public List<FormRow> Rows;

        [XmlElement("Image")]
        public FormImage Image;

        [XmlElement("Label")]
        public FormLabel Label;

        [XmlElement("Field")]
        public List<FormField> Fields;

        [XmlElement("Submit")]
        public FormButton Submit;

        [XmlElement("Cancel")]
        public FormButton Cancel;

        [XmlElement("Skip")]
        public FormButton Skip;

        #endregion
    }

    # endregion
    #region Image

    /// <summary>
    /// Kind is a key that ImageManager.GetImage can resolve.
    /// </summary>
    public sealed class FormImage
    {
        [XmlAttribute("Kind")]
        public string Kind;
    }

    #endregion
    #region Label
    
    public sealed class FormLabel
    {
        #region Members

        [XmlAttribute("Color")]
        public string ColorCode;

        [XmlIgnore]
        public System.Drawing.Color Color
        {
            // Falls back to black when ColorCode is missing or cannot be parsed.
            get { return ColorsHelper.GetColorFromString(ColorCode, System.Drawing.Color.Black); }
        }

        [XmlAttribute("Size")]
        public int Size;

        [XmlAttribute("Text")]
        public string Text;

        [XmlAttribute("Underline")]
        public bool Underline;

        #endregion
    }

    #endregion
    #region Field
    
    public sealed class FormField
    {
        #region Members

        [XmlAttribute("Name")]
        public string Name;

        [XmlIgnore]
        public Field FullData { get; private set; }

        #endregion
        #region Methods

        /// <summary>
        /// If fields is null, FullData keeps its current value. Otherwise First throws
        /// InvalidOperationException when no field name matches, and the lower-cased comparison
        /// throws if either name is null.
        /// </summary>
        internal void Find(List<Field> fields)
        {
            if (fields == null) { return; }
            FullData = fields.First((elem) => { return elem.Name.ToLower().Equals(Name.ToLower()); });
        }

        #endregion
    }

    #endregion 
    #region Button

    public sealed class FormButton
    {
        #region Members

        [XmlAttribute("Text")]
        public string Text;

        [XmlAttribute("Width")]
        public int Width;

        [XmlAttribute("Hidden")]
        public bool Hidden { get; set; }

        [XmlAttribute("ForeColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ForeColorCode;

        [XmlAttribute("BackColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string BackColorCode;

        [XmlIgnore]
        public System.Drawing.Color BackColor
        {
            // The default background is RGB (65, 169, 64), and the default foreground is white.
            get { return ColorsHelper.GetColorFromString(BackColorCode, System.Drawing.Color.FromArgb(65, 169, 64)); }
        }

        [XmlIgnore]
        public System.Drawing.Color ForeColor
        {
            get { return ColorsHelper.GetColorFromString(ForeColorCode, System.Drawing.Color.White); }
        }

        #endregion
    }

    #endregion

    #endregion
    #endregion
}
