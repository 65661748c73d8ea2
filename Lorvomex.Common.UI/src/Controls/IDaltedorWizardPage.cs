using System;
using System.Collections;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Strona kreatora DaltedorWizardControl.
    /// </summary>
    public interface IDaltedorWizardPage
    {
        /// <summary>Kontrolka właściwa strony</summary>
        DaltedorUIControl Control { get; }

        /// <summary>Podtytuł strony (pokazywany w nagłówku kreatora)</summary>
        string SubTitle { get; }

        /// <summary>Obsługa błędów kontrolki</summary>
        ErrorProvider ErrorProvider { get; }

        /// <summary>Sprawdza poprawność danych strony</summary>
        IResult Validate(out bool valid);

        /// <summary>Wykonuje akcję przejścia na następną stronę; cancel zatrzymuje kreator na tej stronie</summary>
        IResult ProceedToNextPage(out bool cancel);
    }

    /// <summary>
    /// Kolekcja stron kreatora; powiadamia kreator o wstawieniu, usunięciu i wyczyszczeniu stron.
    /// </summary>
    public class DaltedorWizardPageCollection : CollectionBase
    {
        /// <summary>Po wstawieniu strony (indeks, strona)</summary>
        public event Action<int, object> Inserted;

        /// <summary>Po usunięciu strony</summary>
        public event Action<object> Removed;

        /// <summary>Po wyczyszczeniu kolekcji</summary>
        public event Action Cleared;

        public IDaltedorWizardPage this[int index]
        {
            get { return (IDaltedorWizardPage)List[index]; }
            set { List[index] = value; }
        }

        public int Add(IDaltedorWizardPage page)
        {
            return List.Add(page);
        }

        public int IndexOf(IDaltedorWizardPage page)
        {
            return List.IndexOf(page);
        }

        public bool IsFirstPage(IDaltedorWizardPage page)
        {
            return Count > 0 && IndexOf(page) == 0;
        }

        public bool IsLastPage(IDaltedorWizardPage page)
        {
            return Count > 0 && IndexOf(page) == Count - 1;
        }

        /// <summary>
        /// Następna strona albo null, gdy page jest ostatnia lub nie należy do kolekcji.
        /// </summary>
        public IDaltedorWizardPage GetNextPage(IDaltedorWizardPage page)
        {
            int index = IndexOf(page);
            return index >= 0 && index < Count - 1 ? this[index + 1] : null;
        }

        /// <summary>
        /// Poprzednia strona albo null, gdy page jest pierwsza lub nie należy do kolekcji.
        /// </summary>
        public IDaltedorWizardPage GetPrevPage(IDaltedorWizardPage page)
        {
            int index = IndexOf(page);
            return index > 0 ? this[index - 1] : null;
        }

        protected override void OnValidate(object value)
        {
            if (!(value is IDaltedorWizardPage))
                throw new ArgumentException("value");
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Inserted?.Invoke(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Removed?.Invoke(value);
        }

        protected override void OnClearComplete()
        {
            Cleared?.Invoke();
        }
    }
}
