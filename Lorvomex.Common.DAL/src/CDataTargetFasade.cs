/*
 * Base entity that tracks an added or unchanged state, reports whether it is filled from its Id,
 * and writes itself to and reads itself from XML. ExportToXml and ImportFromXml first run a
 * validator. Only when it reports no error do they do the work, inside a try block whose
 * exceptions are added to the returned result instead of being thrown. Export writes an element
 * carrying a type attribute, an id and a properties element. Import reads id, references and
 * properties elements back, and subclasses supply the properties content through the two protected
 * virtual body methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using System.Xml;
using System.Data;
using System.Linq;
namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// Klasa CDataTarget jest klasą bazową dla wszystkich obiektów korzystających z mechanizmu DDetails(xml) oraz obiektów DAL. Klasa implementuje wszystkie niezbędne interfejsy.
  /// </summary>

  [Serializable()]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ComVisible(true)]
  public class CDataTargetFasade : _CDataTargetFasade, IXmlTransport, IXmlImport, IXmlExport, IDataState, IFillStatusHolder
  {
    private void Construct()
    {
    }

    #region Additional ctors

    /// <summary>
    /// Inicjalizuje nowy obiekt nowie zainicjalizowanej instancji <see cref="CDataTargetFasade"/>.
    /// </summary>
    /// <remarks>
    /// Dane w obiekcie nie są w żaden sposób wypełniane.
    /// </remarks>
    /// <param name="sessId">Identyfikator bieżącej sesji</param>
    protected CDataTargetFasade(string sessId) 
      : base(sessId)
    {
      Construct();
    }

    /// <summary>
    /// Inicjalizuje nowy obiekt nowie zainicjalizowanej instancji <see cref="CDataTargetFasade"/>.
    /// </summary>
    /// <remarks>
    /// Dane w obiekcie nie są w żaden sposób wypełniane.
    /// </remarks>
    public CDataTargetFasade()
      : base()
    {
      Construct();
    }


    #endregion

    #region IntrefaceCopyFrom

    public override void CopyFrom(object source)
    {
      // Any source that is not a CDataTargetFasade, null included, is rejected with
      // ArgumentException.
      CDataTargetFasade src = source as CDataTargetFasade;
      if (src == null)
        throw new ArgumentException();

      // The data state is copied before base.CopyFrom runs, so the base copy runs with the new
      // state already set.
      if (source is IDataState)
        DataState = ((IDataState)source).DataState;
  
      base.CopyFrom(source);
    }
    #endregion

    #region IDataState Members

    /// <summary>
    /// New instances start Unchanged; only a setter, SetAdded or CopyFrom changes it.
    /// </summary>
    private DataState m_DataState = DataState.Unchanged;


    public DataState DataState
    {
      get { return m_DataState; }
      set { m_DataState = value; }
    }

    public bool IsAdded()
    {
      return m_DataState == DataState.Added;
    }

    /// <summary>
    /// Returns true only when the state actually changed. An object already Added is left as is and
    /// gives false, so callers can tell a first marking from a repeat.
    /// </summary>
    public static bool SetAdded(IDataState ids)
    {
      if (ids.DataState == DataState.Added)
        return false;

      ids.DataState = DataState.Added;
      return true;

    }

    [Browsable(false)]
    public virtual EFillStatus FillStatus
    {
      get
      {
        // Filled means the Id is neither null nor empty as judged by CIdentifier.IsNullOrEmpty.
        return CIdentifier.IsNullOrEmpty(Id) ? EFillStatus.NotFilled : EFillStatus.Filled;
      }
    }
    #endregion

    #region CompleteRead
    override public bool CompleteRead
    {
      get
      {
        return m_bCompleteRead;
      }
      set
      {
        // The base setter is called only on a real change against the local field, which starts
        // false. Setting true twice calls base once; the local field is updated either way.
        if (value != m_bCompleteRead)
        {
          base.CompleteRead = value;
        }
        m_bCompleteRead = value;
      }
    }
    private bool m_bCompleteRead = false;
    #endregion

    #region ObsoleteSupport

    [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
    public bool RefsRead() { const bool rval = false; return rval; }
    [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
    public void RefsReload() { }

    [ComVisible(false)] [Browsable(false)]
    [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
    public IEnumerable<string> References { get { IList<string> iRes = new List<string>(); return iRes; } }

    [ComVisible(false)] [Browsable(false)]
    [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
    public IList<string> ReferencesList { get { return References as IList<string>; } }

    [ComVisible(false)] [Browsable(false)]
    [Obsolete("Zaniechano uzycia referencji")] [ObsoleteFrom("12.0.36.0")]
    public string ReferencesString { get { return String.Empty; } }

    /// <summary>
    /// Filled only by importing reference elements, with duplicate strings skipped.
    /// </summary>
    internal List<string> externalReferences = new List<string>();

    [ComVisible(false)]
    [Browsable(false)]
    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public IEnumerable<string> ExternalReferences
    {
      // ToArray hands out a copy, so callers cannot change the internal list through this
      // property.
      get { return externalReferences.ToArray(); }
    }

    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public IResult AddReference()
    {
      return new CResult("AddReference");
    }

    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public IResult RemoveReference()
    {
      return new CResult("RemoveReference");
    }

    override protected IResult OnSaveData()
    {
      // The base result is wrapped in a new CResult that is built from it.
      IResult res = base.OnSaveData();

      CResult myRes = new CResult(res);

      return myRes;
    }

    override protected IResult OnSaveAsNewData()
    {
      IResult res = base.OnSaveAsNewData();

      CResult myRes = new CResult(res);

      return myRes;
    }

    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public IResult SaveRefs()
    {
      const string fmt =
        @"Dodawanie referencji";
      CResult result = new CResult(fmt);
      return result;
    }

    [Browsable(false)]
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
    public DataTable RefTable { get { return null; } }

    [Browsable(false)]
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
    public IIdentifiable Identifiable { get { return null; } }

    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public XmlExImRefOptions RefOptions
    {
      get { return XmlExImRefOptions.All; }
      set { }
    }

    #endregion

    #region Import/Export
    public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
    {
      // When validation reports an error, the reader is not touched and the validator's result is
      // returned as is.
      CResult res = EVRIVIKParamsValidator.Validate("Importowanie z XML");

      if (!res.Error)
      {
        try
        {
          _ImportFromXml(reader, options);
        }
        catch (Exception ex)
        {
          // Failures while parsing are collected into the result, so callers must check Error
          // instead of catching.
          res.Add(ex);
        }
      }
      return res;
    }

    private void _ImportFromXml(XmlReader reader, XmlImportOptions options)
    {
      // Walks every node to the end of the stream and hands each element to the dispatcher.
      // Children of unrecognised elements are still visited.
      while (reader.Read())
      {
        XmlNodeType nType = reader.NodeType;
        if (nType == XmlNodeType.Element)
          _ProcessElementOnReader(reader, options);
      }
    }
   
    private void _ProcessElementOnReader(XmlReader reader, XmlImportOptions options)
    {
      // Element names are matched case-insensitively, so "ID" and "Id" both set the identifier.
      switch (reader.Name.ToLower())
      {
        case "id":
          {
            // ReadString takes the element's text content, which export writes as the Guid of the
            // Id.
            Id = new CIdentifier(reader.ReadString());
            break;
          }
        case "references":
          {
            // The subtree reader limits the loop to the references element, so reading stops at
            // its end tag.
            using (XmlReader inn = reader.ReadSubtree())
            {
              while (inn.Read())
              {
                XmlNodeType nType = inn.NodeType;
                if (nType == XmlNodeType.Element)
                  switch (inn.Name.ToLower())
                  {
                    case "reference":
                      {
                        string refString = inn.ReadString();
                        if (!this.externalReferences.Contains(refString))
                          this.externalReferences.Add(refString);
                        break;
                      }
                  }
              }
            }


            break;
          }
        default:
          if (reader.Name.ToLower() == "properties")
          {
            // The properties subtree is handed to subclasses; the base body method reads nothing.
            ImportFromXmlBody(reader.ReadSubtree(), options);
          }
          break;
      }
    }

    protected virtual void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
    {

    }

    private void _ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
    {
      // Marks the object as completely read before writing.
      CompleteRead = true;
      // Layout written: tagName element with the full type name as an attribute, then id, then
      // properties. Import reads back the id and properties children.
      writer.WriteStartElement(tagName);
      writer.WriteAttributeString("type", this.GetType().FullName);
      writer.WriteElementString("id", Id.GuidId.ToString());

      writer.WriteStartElement("properties");
      ExportToXmlBody(writer, options);
      // WriteFullEndElement always emits an explicit closing tag, even when the body wrote
      // nothing.
      writer.WriteFullEndElement();

      writer.WriteFullEndElement();
    }

    protected virtual void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
    { }

    public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
    {
      // Mirrors ImportFromXml: validate first, then catch and record any exception.
      CResult res = EVRIVIKParamsValidator.Validate("Eksportowanie do XML");

      if (!res.Error)
      {
        try
        {
          _ExportToXml(writer, tagName, options);
        }
        catch (Exception ex)
        {
          res.Add(ex);
        }
      }
      return res;
    }

    #endregion
  }
}
