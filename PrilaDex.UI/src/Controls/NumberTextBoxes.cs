using System.Globalization;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Pole kwoty: wartość to liczba wpisana w bieżącej kulturze (dwa miejsca po przecinku); puste albo błędne - brak wartości
    /// </summary>
    public class MoneyTextBox : TextBox
    {
        public MoneyTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public decimal? Value
        {
            get
            {
                decimal value;
                if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                    return value;
                return null;
            }
            set { Text = value.HasValue ? value.Value.ToString("N2", CultureInfo.CurrentCulture) : ""; }
        }
    }

    /// <summary>
    /// Pole liczby całkowitej; puste albo błędne - brak wartości
    /// </summary>
    public class IntegerTextBox : TextBox
    {
        public IntegerTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public int? Value
        {
            get
            {
                int value;
                if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                    return value;
                return null;
            }
            set { Text = value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : ""; }
        }
    }
}
