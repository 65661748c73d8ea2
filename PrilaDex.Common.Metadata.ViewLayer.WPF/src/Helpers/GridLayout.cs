/*
 * Saves and restores a DevExpress GridControl layout as a string, passing it through an in-memory
 * stream both ways.
 */
using DevExpress.Xpf.Grid;
using System.Text;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class GridLayout
    {
        public static void RestoreLayout(this GridControl ctrl, string layout)
        {
            // The layout text is encoded as UTF-8 before the grid reads it.
            using (var ms = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(layout)))
            {
                ctrl.RestoreLayoutFromStream(ms);
            }
        }

        public static string GetCurrentLayout(this GridControl ctrl)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                ctrl.SaveLayoutToStream(ms);
                using (System.IO.StreamReader reader = new System.IO.StreamReader(ms))
                {
                    // Rewinds after saving, because the stream is left at its end and reading from
                    // there would return an empty string.
                    ms.Position = 0;
                    return reader.ReadToEnd();
                }
            }
        }

    }
}
