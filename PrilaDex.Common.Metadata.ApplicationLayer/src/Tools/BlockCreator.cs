namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using System;
    using System.Text;

    /// <summary>
    /// Writes a block of generated code: the header line when created, the footer line when disposed, so the
    /// code written in between stands inside the block (e.g. "namespace X {" ... "}").
    /// </summary>
    public class BlockCreator : IDisposable
    {
        private readonly StringBuilder sb;
        private readonly string footer;

        public BlockCreator(StringBuilder sb, string header, string footer)
        {
            this.sb = sb;
            this.footer = footer;
            sb.AppendLine(header);
        }

        public void Dispose()
        {
            sb.AppendLine(footer);
        }
    }
}
