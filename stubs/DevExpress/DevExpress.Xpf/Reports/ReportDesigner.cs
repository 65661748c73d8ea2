// Stand-in for DevExpress.Xpf.Reports.UserDesigner (DevExpress WPF report designer): replaces the ReportDesigner
// control, its classic view and the document events with a WPF Control that holds the report it was given as its
// document. This stand-in has no design surface: nothing is saved, so DocumentSaved is never raised.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Reports.UserDesigner
{
    public class ReportDesignerViewBase : Control
    {
    }

    public class ReportDesignerClassicView : ReportDesignerViewBase
    {
    }

    /// <summary>A report open in the designer; Source is where it was saved (null until saved).</summary>
    public class ReportDesignerDocument
    {
        internal ReportDesignerDocument(object report)
        {
            Report = report;
        }

        public object Report { get; private set; }

        public object Source { get; internal set; }
    }

    public class ReportDesignerDocumentEventArgs : EventArgs
    {
        public ReportDesignerDocumentEventArgs(ReportDesignerDocument document)
        {
            Document = document;
        }

        public ReportDesignerDocument Document { get; private set; }
    }

    public class ReportDesigner : Control
    {
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(ReportDesignerViewBase), typeof(ReportDesigner), new PropertyMetadata(null));

        public ReportDesignerViewBase View
        {
            get { return (ReportDesignerViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>The document being designed.</summary>
        public ReportDesignerDocument ActiveDocument { get; private set; }

        public event EventHandler<ReportDesignerDocumentEventArgs> DocumentSaved;

        /// <summary>Opens the report (an XtraReport) as a new document.</summary>
        public void NewDocument(object report)
        {
            ActiveDocument = new ReportDesignerDocument(report);
        }
    }
}

namespace DevExpress.Xpf.Reports.UserDesigner.Localization
{
    /// <summary>The designer's localizable strings (the project's localizer overrides them).</summary>
    public enum ReportDesignerStringId
    {
    }
}
