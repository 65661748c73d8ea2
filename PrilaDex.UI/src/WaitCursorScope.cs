using System;
using System.Windows.Forms;

namespace PrilaDex.UI
{
    /// <summary>
    /// Klasa <see cref="WaitCursorScope"/> implementuj¹ca idiom na zakres wykonania zdefinowany w konstruktorze.
    /// Kiedy rozpoczyna wykonanie kursor zostaje zmieniony na oczekiwanie natomiast po opuszczeniu zakresu 
    /// zostaje zmieniony na domyœlny.
    /// U¿yciu tej klasy zwalnia od koniecznoœci bezpoœredniego zmieniania kursora i przywracania do stanu domyœlnego.
    /// </summary>
    public class WaitCursorScope : IDisposable
    {
        //Okno na którym zmieniany jest kursor
        Form _parent;

        public static WaitCursorScope New(Control parentControl)
        {
            return new WaitCursorScope(parentControl);
        }

        ///<summary>Inicjalizuje now¹ instancjê klasy <see cref="WaitCursorScope"/></summary>
        public WaitCursorScope(Form parentForm)
        {
            _Init(parentForm);
        }

        ///<summary>Inicjalizuje now¹ instancjê klasy <see cref="WaitCursorScope"/></summary>
        public WaitCursorScope(Control parentControl)
        {
            // A null control or one not on a form leaves the cursor untouched and Dispose does
            // nothing.
            if(parentControl!= null)
                _Init(parentControl.FindForm());
        }

        private void _Init(Form parentForm)
        {
            _parent = parentForm;
            if (_parent != null)
            {
                // If the form already shows the wait cursor an outer scope owns it; this scope
                // forgets the form so its Dispose does not reset the cursor too early in nested
                // use.
                if (_parent.Cursor == Cursors.WaitCursor)
                    _parent = null;
                else
                    _parent.Cursor = Cursors.WaitCursor;
            }
        }

        #region IDisposable Members

        ///<summary>Wykonywane po opuoszczniu bloku <c>using</c>, przywraca kursor domyœlny</summary>
        public void Dispose()
        {
            // Restores Default, not the cursor that was there before.
            if(_parent != null)
                _parent.Cursor = Cursors.Default;
        }

        #endregion

        
    }
}
