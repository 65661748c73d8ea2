/*
 * A COM-visible record pairing a plugin guid string with its parameter array. The parameterless
 * constructor leaves both null for COM clients to fill through the properties.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ProgId("LorvomexCOM.DALPlugin.20.0")]
    public class DALPlugin : IDALPlugin
    {
        private string guid;
        private IDALParam[] param;

        public DALPlugin()
        {
        }
        internal DALPlugin(string guid, IDALParam[] param)
        {
            this.guid = guid;
            this.param = param;
        }        

        #region IDALPlugin Members

        public string PluginGuid
        {
            get{ return guid; }
            set { guid = value; }
        }

        public IDALParam[] PluginParams
        {
            // Returns the stored array itself, so changes made to its elements affect this plugin.
            get { return param; }
            set { param = value; }
        }

        #endregion
    }
}
