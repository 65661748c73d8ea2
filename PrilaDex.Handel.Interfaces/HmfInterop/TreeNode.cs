namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    public class TreeNode
    {
    }
}
