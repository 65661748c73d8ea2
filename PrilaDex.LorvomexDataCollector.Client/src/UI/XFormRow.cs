/*
 * Builds one form row as a single-row table, adding one column control per column definition and
 * sizing it from that column's width share. Each column's submit, cancel, skip and field-value
 * events are forwarded through this control's own events, so a listener subscribes once per row.
 * The row grows in height to fit its columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    public partial class XFormRow : UserControl
    {

        public XFormRow(FormRow row, int requiredWidth, IVerification verification, Dictionary<string, string> existing)
        {
            InitializeComponent();

            RowData = row;
            Width = requiredWidth;

            // Inner width after both paddings; for example, 400 minus 4 minus 4 gives 392.
            int colWidth = requiredWidth - Padding.Horizontal - ctrlMain.Padding.Horizontal;

            // The designer already made one 100 percent style, so the first column reuses style 0
            // and each later column adds its own style.
            ctrlMain.ColumnCount = RowData.Columns.Count;
            int c = 0;
            foreach (var col in RowData.Columns)
            {
                if (c > 0)
                {
                    if (col.WidthPercentage > 0)
                    {
                        ctrlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, col.WidthPercentage));
                    }
                    else
                    {
                        ctrlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    }
                }
                else
                {
                    if (col.WidthPercentage > 0)
                    {
                        ctrlMain.ColumnStyles[0].Width = col.WidthPercentage;
                    }
                }

                // Pixel width: a 25 percent share of 392 gives 98, while four columns without a
                // share split it as 392 / 4 = 98.
                var colCtrl = new XFormColumn(col, (col.WidthPercentage > 0) ? ((int)(((double)colWidth) * (double)col.WidthPercentage / 100.0)) : colWidth / RowData.Columns.Count, verification, existing);

                // Each lambda reads the row's event when it fires, so handlers added after
                // construction are still reached.
                if (col.Submit != null)
                {
                    colCtrl.SubmitClicked += () =>
                    {
                        if (SubmitClicked != null)
                        {
                            SubmitClicked();
                        }
                    };
                }
                
                if (col.Cancel != null)
                {
                    colCtrl.CancelClicked += () =>
                    {
                        if (CancelClicked != null)
                        {
                            CancelClicked();
                        }
                    };
                }

                if (col.Skip != null)
                {
                    colCtrl.SkipClicked += () =>
                    {
                        if (SkipClicked != null)
                        {
                            SkipClicked();
                        }
                    };
                }

                // Only columns with at least one field can report values.
                if (col.Fields != null && col.Fields.Count > 0)
                {
                    colCtrl.DataSet += (key, value) =>
                    {
                        if (DataSet != null)
                        {
                            DataSet(key, value);
                        }
                    };
                }

                // Height is the column height plus both vertical paddings; a 30 high column gives
                // 38.
                if (ctrlMain.Height < colCtrl.Height)
                {
                    Height = colCtrl.Height + Padding.Top + Padding.Bottom + ctrlMain.Padding.Top + ctrlMain.Padding.Bottom;
                }

                colCtrl.Dock = DockStyle.Fill;
                // The table uses a fixed size, so the column count set above must already cover
                // cell c.
                ctrlMain.Controls.Add(colCtrl, c, 0);

                c++;
            }
        }

        public event ActionHandler SubmitClicked;
        public event ActionHandler CancelClicked;
        public event ActionHandler SkipClicked;
        public event ActionHandler<string, string> DataSet;

        public FormRow RowData { get; private set; }
    }
}
