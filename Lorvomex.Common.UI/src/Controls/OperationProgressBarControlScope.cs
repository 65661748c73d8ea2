using System;
using System.Threading;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Okno postępu operacji (OperationProgressBarForm) na czas pracy wykonywanej w innym wątku:
    /// DoWork mówi pracy, czy może kontynuować (wstrzymanie, zatrzymanie), CanClose pozwala zamknąć okno
    /// po zakończeniu pracy, Show pokazuje okno modalnie.
    /// </summary>
    public class OperationProgressBarControlScope : IDisposable
    {
        private readonly OperationProgressBarForm form;

        public OperationProgressBarControlScope(string name)
        {
            form = new OperationProgressBarForm(name, true);
        }

        /// <summary>
        /// allowCancel: okno ma przyciski wstrzymania i zatrzymania; timer: pomiar czasu operacji, którego okno
        /// postępu nie pokazuje (parametr przyjmowany dla wywołujących).
        /// </summary>
        public OperationProgressBarControlScope(string name, bool allowCancel, bool timer)
        {
            form = new OperationProgressBarForm(name, allowCancel);
        }

        /// <summary>
        /// Czy użytkownik może wstrzymać i zatrzymać operację (przyciski okna).
        /// </summary>
        public bool CanStop
        {
            set { form.CanStop = value; }
        }

        /// <summary>
        /// Pozwala zamknąć okno (może być ustawione z wątku pracy, gdy okno jest pokazane).
        /// </summary>
        public bool CanClose
        {
            set { form.CanClose = value; }
        }

        /// <summary>
        /// Wywoływane przez pracę między krokami (CanDoWork): czeka, dopóki operacja jest wstrzymana, i
        /// zwraca fałsz, gdy użytkownik ją zatrzymał.
        /// </summary>
        public bool DoWork()
        {
            while (form.Pause && !form.Stop)
            {
                Thread.Sleep(100);
            }
            return !form.Stop;
        }

        /// <summary>
        /// Pokazuje okno modalnie; shown jest wywołane, gdy okno zostało pokazane.
        /// </summary>
        public DialogResult Show(IWin32Window owner, EventHandler shown)
        {
            if (shown != null)
                form.Shown += shown;
            return form.ShowDialog(owner);
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }
}
