using System;
using System.Windows.Controls;

namespace PrilaDex.Common.Controls.Views
{
    public class CardIndexControl : Control
    {
        public void SelectAll()
        {
            throw new NotSupportedException();
        }

        public void ReverseSelection()
        {
            throw new NotSupportedException();
        }
    }
}
