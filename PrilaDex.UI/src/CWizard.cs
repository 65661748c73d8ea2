using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
	/// <summary>
	/// Klasa przechowuj¹ca informacje dla kreatora
	/// </summary>
	public class CWizard : IWizard
	{
        /// <summary>
        /// Tytu³ kreatora
        /// </summary>
        private string m_Title = String.Empty;

        /// <summary>
        /// Opis kreatora
        /// </summary>
        private string m_Description = String.Empty;

        /// <summary>
        /// Kodowe s³owo kluczowe kreatora u¿ywane w celu wywo³ania pliku pomocy dla kreatora
        /// </summary>
        private string m_HelpKeyWord = String.Empty;

        /// <summary>
        /// Kroki kreatora
        /// </summary>
        private Dictionary<int, IWizardStep> m_Steps = new Dictionary<int, IWizardStep>();

        /// <summary>
        /// Czy wykonywanie kroku u¿ywa modu³u AsyncWorker w celu wykonywania operacji asynchronicznych
        /// </summary>
        private bool m_AsyncPerform = false;

        /// <summary>
        /// Funkcja wywo³ywana przez AsyncWorker po zakoñczeniu wykonywania asynchronicznej funkcji Perform
        /// Zwraca obiekt IResult ze statusem ewentualnie zakoñczenia wykonywania operacji
        /// </summary>
        private NotifyEventHandler<IResult> m_AsyncPerformCallback = null;

        /// <summary>
        /// <see cref="StepsActivityChanged"/>
        /// </summary>
        private NotifyEventHandler _stepsActivityChanged = null;

        /// <summary>
        /// Krok wykonuj¹cy operacje na bie¿¹cym kreatorze
        /// </summary>
        private IWizardPerformStep m_PerformStep = null;

        /// <summary>
        /// Aktywnoœæ krotków <see cref="this.ChangeStepsActivity"/>
        /// </summary>
        private Dictionary<int, bool> _stepsActivity = new Dictionary<int, bool>();

        /// <summary>
        /// Inicjalizuje now¹ instancjê klasy <see cref="CWizard"/>
        /// </summary>
        public CWizard()
        {
        }

		/// <summary>
		/// Pobiera lub ustawia tytu³ kreatora
		/// </summary>
		public string Title
		{
			get
			{
				return m_Title;
			}
            set
            {
                m_Title = value;
            }
		}

		/// <summary>
		/// Pobiera lub ustawia opis kreatora
		/// </summary>
		public string Description
		{
			get
			{
				return m_Description;
			}
            set
            {
                m_Description = value;
            }
		}

		/// <summary>
		/// Pobiera lub ustawia kodowe s³owo kluczowe kreatora u¿ywane w celu wywo³ania pliku pomocy dla kreatora
		/// </summary>
		public string HelpKeyWord
		{
			get
			{
				return m_HelpKeyWord;
			}
            set
            {
                m_HelpKeyWord = value;
            }
		}

		/// <summary>
		/// Pobiera lub ustawia kroki kreatora
		/// </summary>
		public Dictionary<int, IWizardStep> Steps
		{
			get
			{
				return m_Steps;
			}
            protected set
            {
                m_Steps = value;
            }
		}

        /// <summary>
        /// Funkcja u¿ywana w przypadku kiedy chcemy aby wykonywana operacja przez kreator by³a wykonywana w¹tku gdzie indziej,
        /// u¿ywana jest tutaj do wykonywania zadañ w AsyncWorkerze.
        /// </summary>
        public virtual void Perform()
		{
		}

		/// <summary>
		/// Pobiera lub ustawia czy wykonywanie kroku u¿ywa modu³u AsyncWorker w celu wykonywania operacji asynchronicznych
		/// </summary>
		public bool AsyncPerform
		{
			get
			{
				return m_AsyncPerform;
			}
			protected set
			{
				m_AsyncPerform = value;
			}
		}

        /// <summary>
		/// Pobiera lub ustawia funkcjê wywo³ywana przez AsyncWorker po zakoñczeniu wykonywania asynchronicznej funkcji Perform
		/// Zwraca obiekt Result ze statusem ewentualnie zakoñczenia wykonywania operacji
        /// </summary>
        public NotifyEventHandler<IResult> AsyncPerformCallback
		{
			get
			{
				return m_AsyncPerformCallback;
			}
            set
            {
                m_AsyncPerformCallback = value;
            }
		}
        
		/// <summary>
        /// Pobiera, czy na kreatorze istnieje krok wykonuj¹cu operacje
		/// </summary>
		public IWizardPerformStep PerformStep
        {
            get
            {
                return m_PerformStep;
            }
            protected set
            {
                m_PerformStep = value;
            }
        }

        /// <summary>
        /// Czy kreator powinien dawaæ siê zamkn¹æ przez u¿ytkownika.
        /// </summary>
        public virtual bool CanClose
        {
            get {return true;}
        }

        /// <summary>
        /// <see cref="IWizard.ChangeStepsActivity"/>
        /// </summary>
        public void ChangeStepsActivity(List<int> steps, bool enabled)
        {
            // Raised at most once per call, and only when some step's stored activity actually
            // changes.
            bool changed = false;

            foreach (var item in steps)
            {
                // The first step (0) and the last step (Count - 1) can never be switched off;
                // indexes outside 1..Count-2 are silently skipped. With 5 steps only 1, 2 and 3
                // are affected.
                if (item < Steps.Count - 1 && item > 0)
                {
                    if (_stepsActivity.ContainsKey(item))
                    {
                        if (_stepsActivity[item] != enabled)
                            changed = true;

                        _stepsActivity[item] = enabled;
                    }
                    else
                    {
                        // A first entry counts as a change even if it equals the default true.
                        _stepsActivity.Add(item, enabled);
                        changed = true;
                    }
                }
            }

            if (changed)
                OnStepsActivityChanged();
        }

        /// <summary>
        /// <see cref="IWizard.IsStepActive"/>
        /// </summary>
        public bool IsStepActive(int index)
        {
            // Index 0, the last step and out-of-range indexes are always active, matching the
            // range ChangeStepsActivity accepts.
            if (index <= 0 || index > Steps.Count - 1)
                return true;

            if (_stepsActivity.ContainsKey(index))
                return _stepsActivity[index];

            // Steps never set through ChangeStepsActivity default to active.
            return true;
        }

        /// <summary>
        /// Wywo³uje <see cref="StepsActivityChanged"/>
        /// </summary>
        public void OnStepsActivityChanged()
        {
            // Handler is read twice; it is a plain settable delegate, not an event.
            if(StepsActivityChanged != null)
                StepsActivityChanged();
        }

        /// <summary>
        /// <see cref="IWizard.StepsActivityChanged"/>
        /// </summary>
        public NotifyEventHandler StepsActivityChanged
        {
            get
            {
                return _stepsActivityChanged;
            }
            set
            {
                _stepsActivityChanged = value;
            }
        }
    }
}
