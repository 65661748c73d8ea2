using System;

namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// A value written into data XML at an XPath.
    /// </summary>
    public class ValueModifiedEventArgs : EventArgs
    {
        public ValueModifiedEventArgs(string xPath, object value)
        {
            XPath = xPath;
            Value = value;
        }

        public string XPath { get; }

        public object Value { get; }
    }
}
