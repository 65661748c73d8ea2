using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.Utils;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Obsługa wyświetlenia komunikatu DaltedorMessageBox (z interfejsem użytkownika lub bez niego).
    /// </summary>
    public delegate DialogResult DaltedorMessageBoxEventHandler(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
                                                               MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, MessageBoxOptions options,
                                                               CheckBoxOptions checkBoxOptions);

    /// <summary>
    /// Obsługa wyświetlenia okna DaltedorInfoBox z wynikiem operacji.
    /// </summary>
    public delegate DialogResult DaltedorInfoBoxEventHandler(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
                                                            MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, IResult result,
                                                            bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow);

    /// <summary>
    /// Powiadomienie o akcji w masterze (wejście w master, usunięcie elementu).
    /// </summary>
    public delegate void NotifyActionHandler(object sender, NotifyActionEventArgs e);

    /// <summary>
    /// Żądanie podpowiedzi dla wskaźnika wiersza siatki.
    /// </summary>
    public delegate void RowIndicatorToolTipInfoRequiredEventHandler(object sender, ToolTipInfoEventArgs e);

    /// <summary>
    /// Parametry zapytania, czy dane kontrolki zostały zmienione.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IsDataChangedParameters : DataSupplierParameters
    {
        public IsDataChangedParameters() { }

        protected IsDataChangedParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Parametry polecenia kontrolki przekazywane do obsługi polecenia modułu.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DataCommandParameters : DataSupplierParameters
    {
        public DataCommandParameters() { }

        protected DataCommandParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
