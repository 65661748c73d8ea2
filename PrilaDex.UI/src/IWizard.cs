using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
	/// <summary>
	/// Interfejs opisuj¹cy klasê przechowuj¹c¹ informacje dla kreatora
	/// </summary>
	public interface IWizard
	{
		/// <summary>
		/// Pobiera lub ustawia tytu³ kreatora
		/// </summary>
		string Title
		{
			get;
			set;
		}

		/// <summary>
		/// Pobiera lub ustawia opis kreatora
		/// </summary>
		string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Pobiera lub ustawia kodowe s³owo kluczowe kreatora u¿ywane w celu wywo³ania pliku pomocy dla kreatora
		/// </summary>
		string HelpKeyWord
		{
			get;
			set;
		}

		/// <summary>
		/// Pobiera lub ustawia kroki kreatora
		/// </summary>
		Dictionary<int, IWizardStep> Steps
		{
			get;
		}

		/// <summary>
        /// Funkcja u¿ywana w przypadku kiedy chcemy aby wykonywana operacja przez kreator by³a wykonywana w¹tku gdzie indziej,
        /// u¿ywana jest tutaj do wykonywania zadañ w AsyncWorkerze.
        /// </summary>
        void Perform();

		/// <summary>
		/// Pobiera lub ustawia czy wykonywanie kroku u¿ywa modu³u AsyncWorker w celu wykonywania operacji asynchronicznych
		/// </summary>
		bool AsyncPerform
		{
			get;
		}

        /// <summary>
		/// Pobiera lub ustawia funkcjê wywo³ywana przez AsyncWorker po zakoñczeniu wykonywania asynchronicznej funkcji Perform
		/// Zwraca obiekt Result ze statusem ewentualnie zakoñczenia wykonywania operacji
        /// </summary>
        NotifyEventHandler<IResult> AsyncPerformCallback
		{
			get;
		}
        
		/// <summary>
        /// Pobiera, czy na kreatorze istnieje krok wykonuj¹cu operacje
		/// </summary>
		IWizardPerformStep PerformStep
        {
            get;
        }
       
        /// <summary>
        /// Czy kreator powinien dawaæ siê zamkn¹æ przez u¿ytkownika.
        /// </summary>
        bool CanClose
        {   
            // Read by the wizard form to decide whether the user may close it; CWizard returns
            // true unless overridden.
            get;
        }

        /// <summary>
        /// Pozwala zmieniæ widocznoœæ kroków przez u¿ytkownikiem
        /// </summary>
        /// <param name="steps">Lista indeksów kroków których widocznoœæ bêdzie zmieniana</param>
        /// <param name="enabled">Czy maj¹ byæ w³¹czone czy wy³¹czone</param>
        void ChangeStepsActivity(List<int> steps, bool enabled);

        /// <summary>
        /// Zwraca informacjê czy krok dostêpny jest dla uzytkownika
        /// </summary>
        /// <param name="key">Klucz kroku</param>
        bool IsStepActive(int key);

        /// <summary>Zdarzenie wywoływane przy zmienianiu aktywności kroków przez <see cref="IWizard.ChangeStepsActivity"/></summary>
        /// <remarks>W wypadku kalsy <see cref="PrilaDex.UI.CWizard"/>, powinno byc wywołane na koniec 
        /// wywołania <see cref="PrilaDex.UI.CWizard.OnStepsActivityChanged"/>
        /// w <see cref="PrilaDex.UI.CWizard.ChangeStepsActivity"/></remarks>
        NotifyEventHandler StepsActivityChanged { get; set; }
    }
}
