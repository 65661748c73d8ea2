namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// Values are distinct bits, so link types can be combined into a mask.
    /// </summary>
    public enum LinkType : int
    {
        Single = 0x01,
        Multi = 0x02,
        NoUse = 0x04,
        Zero = 0x08,
        // How a form was linked to the view that opened it (ILinkServerProxy/ILinkClientProxy.GetLinkType(),
        // DataOperation.LinkType): no link, a handle or pipe between the two, a passive follower, a form opened
        // from a card index, from a hyperlink or its editor, a whole leaf file, and the kinds of view an
        // operation opens (form, card index, drop-down list, details).
        Undefined = 0,
        Handle = 0x10,
        Pipe = 0x20,
        PassiveSync = 0x40,
        LinkAsFromCardIndex = 0x80,
        LinkAsInHyperlink = 0x100,
        LinkFromHyperlinkEditor = 0x200,
        LinkAsFullLeafYamlFile = 0x400,
        Form = 0x800,
        CardIndex = 0x1000,
        DropDownList = 0x2000,
        Details = 0x4000
    }
}
