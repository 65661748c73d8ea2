/*
 * Holds a result whose extra field is a dialog result, copied from another result or restored by
 * custom serialization.
 */
namespace Lorvomex.Common.UI.OGS
{
    using System;
    using System.Data;
    using Lorvomex.Common.Defs;
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using System.Runtime.Remoting.Contexts;

    [Serializable()]
    internal class CRunControlResult : CResult, IRunControlResult, ISerializable
    {
        DialogResult modalResult;

        public CRunControlResult(IRunControlResult res) : base(res)
        {
            this.ModalResult = res.ModalResult;
        }

        public CRunControlResult(string desc) : base(desc)
        {
        }

        /// <summary>
        /// Reads the "modalresult" key that GetObjectData writes; both must keep the same name or
        /// deserialization fails.
        /// </summary>
        public CRunControlResult(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.modalResult = (DialogResult) info.GetValue("modalresult", typeof(DialogResult));
        }

        public DialogResult ModalResult
        {
            get { return this.modalResult; }
            internal set { this.modalResult = value; }
        }

        /// <summary>
        /// Since the class redeclares ISerializable, serializers call this method, which writes the
        /// base fields first and then the dialog result.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("modalresult", this.modalResult);
        }
    }
}
