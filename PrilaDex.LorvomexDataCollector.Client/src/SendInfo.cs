/*
 * Flattens a version entry into four strings for the JSON upload. Serial numbers are joined with
 * commas, and answers are written as key~~303~~value pairs joined by ~~007~~. Example: items A=1
 * and B=2 give "A~~303~~1~~007~~B~~303~~2". ResponseInfo's lower-case fields receive the server's
 * JSON reply.
 */
namespace PrilaDex.LorvomexDataCollector.Client
{
    public class SendInfo 
    {
        #region .ctro

        public SendInfo(CollectorDataApplicationVersion item, string applicationCode)
        {
            SerialNumberKind = item.KindDisplay;
            AppCode = applicationCode;
            string sn = "";
            // While sn is still blank, the next number is added without a comma, so blank leading
            // numbers leave no empty slots.
            item.SerialNumbers.ForEach((string itm) => { sn += string.IsNullOrWhiteSpace(sn) ? itm : string.Format(",{0}", itm); });
            SerialNumbers = sn;

            string dt = "";
            item.Items.ForEach((CollectorDataItem itm) => { dt += (string.IsNullOrWhiteSpace(dt) ? "" : "~~007~~") + string.Format("{0}~~303~~{1}", itm.Key, itm.Value); });
            Parameters = dt;
        }

        #endregion
        #region Members

        public string SerialNumberKind;
        public string SerialNumbers;
        public string AppCode;
        public string Parameters;

        #endregion
    }


    public class ResponseInfo
    {
        public string contactId;
        public string[] message;
        public bool success;
    }

}
