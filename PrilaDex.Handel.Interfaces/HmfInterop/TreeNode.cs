/*
 * Node whose Text is set once by the constructor and never changes.
 */
namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    public class TreeNode
    {
        public TreeNode(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
