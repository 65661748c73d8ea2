namespace PrilaDex.Users.ApplicationLayer.Interceptors
{
    /// <summary>
    /// A stored operation code that holds one identifier per product line, read from JSON such as
    /// {"Lorvomex":"1240","LorvomexERP":"6b12c9e0-..."}.
    /// </summary>
    public class OperationIdPerLine
    {
        public string Lorvomex { get; set; }

        public string LorvomexERP { get; set; }
    }
}
