/*
 * Column alignment and field type values, read from XML attributes by their member names.
 */
using System;
using System.Xml.Serialization;


namespace PrilaDex.LorvomexDataCollector.Client
{
    #region CollectorForm

    public enum EAlign
    {
        Left, Right
    }

    #endregion
    #region CollectorField

    public enum EFieldType
    {
        String, Password
    }

    #endregion
}
