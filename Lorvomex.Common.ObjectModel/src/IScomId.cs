namespace Lorvomex.Common.ObjectModel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-friendly id pair; use ILorvomex.ScomId2Identifier to convert it to an IIdentifier.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IScomId
    {
        [ComVisible(true)]
        int LId { get; set; }
        [ComVisible(true)]
        string GId { get; set; }
    }

    

}
