using PrilaDex.Navigation.Interfaces;
using System;
using System.ComponentModel;
using System.Windows;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusProgressItem : StatusTextItem, INotifyPropertyChanged
    {
        public StatusProgressItem()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// Starts at -1, below the default range of 0 to 100, so the bar starts out of range.
        /// </summary>
        private double value = -1;
        private double maximum = 100;
        private double minimum;

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusProgressItem(object param = null, Action<Object> execute = null, Func<Object, bool> canExecute = null)
            : base(null, param, execute, canExecute)
        {
            IsVisible = false;
        }

        /// <summary>
        /// SetProgress sets Value, which raises Value changed. The item shows only while
        /// the value is within Minimum..Maximum, e.g. 50 with the default 0..100 shows it and -1
        /// hides it.
        /// </summary>
        public void SetProgress(double value, string text = null)
        {
            Value = value;
            // When no text is given, the default text replaces any earlier text.
            Text = text ?? "F1 - Pomoc";
            IsVisible = value >= minimum && value <= maximum;
        }

        public double Value
        {
            get => value;
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
            }
        }

        public double Maximum
        {
            get => maximum;
            set
            {
                maximum = value;
                OnPropertyChanged("Maximum");
            }
        }

        public double Minimum
        {
            get => minimum;
            set
            {
                minimum = value;
                OnPropertyChanged("Minimum");
            }
        }
    }
}
