/*
 * Status item whose text raises Text on every set. The constructor writes the field directly, so
 * no notification fires for the initial text.
 */
using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    public class StatusTextItem : BaseStatusItem
    {
        private string text;

        public StatusTextItem(string text = null, object param = null, Action<object> execute = null, Func<object, bool> canExecute = null) : base(param, execute, canExecute)
        {
           this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnPropertyChanged("Text"); }
        }

    }
}
