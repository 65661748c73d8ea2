/*
 * Text status item that also names an image, docked to the right by default. Subclasses can change
 * the side after this constructor runs.
 */
using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    public class StatusImageItem : StatusTextItem
    {
        private string imageName;

        public StatusImageItem(string imageName, string text = null, object param = null, Action<object> execute = null, Func<object, bool> canExecute = null) :
            base(text, param, execute, canExecute)
        {
            this.imageName = imageName; ;
            this.DockSide = "Right";
        }

        public string ImageName
        {
            get => imageName;
            set
            {
                imageName = value;
                // The constructor writes the field directly, so only later changes raise
                // ImageName.
                OnPropertyChanged("ImageName");
            }
        }
    }
}
