using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using System;
using Lorvomex.Common.UI.DAL.Interfaces;


namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    ///<summary>Strona z kontrolką postępu</summary>
    class AttachCompanyPage : IDaltedorWizardPage, IAttachCompanyControl
    {
        /// <summary>Kontrolka postępu na stronę wizarda</summary>
        CompanyProgressCtrl ccCtrl;

        /// <summary>Standardowa kontrolka pokazujaca blad</summary>
        ErrorProvider errorProvider;
        /// <summary>Konstruktor na związane z rzeczywistym zapisaniem danych</summary>
        public AttachCompanyPage()
        {
            errorProvider = new ErrorProvider();
            // Errors on the progress page are marked without blinking.
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            ccCtrl = new CompanyProgressCtrl();
            ccCtrl.Dock = DockStyle.Fill;

            //Subtitle of Wizard page
            SubTitle = "Dołączanie firmy";
        }

        /// <summary>Metoda faktycznie tworząca bazę danych</summary>
        /// <returns>Wynik utworzenia</returns>
        public IResult AttachDB(Guid pluginGuid, DALPluginParameterHolderList pluginParamsForServerUsers, DALPluginParameterHolderList pluginParamsForAttachDB, bool fixAlienAdmin, bool fixAlienUser, bool createDBAdmin, bool createDBUser)
        {
            // The work happens here, not in ProceedToNextPage. The wizard enables Next only if
            // this result succeeds, and an exception leaves Next disabled.
            return FDatabase.AttachDatabase(pluginParamsForServerUsers, pluginParamsForAttachDB, fixAlienAdmin, fixAlienUser, createDBAdmin, createDBUser);
        }

        /// <summary>Kontrolka właściwa</summary>
        public DaltedorUIControl Control
        {
            get { return ccCtrl; }
        }

        /// <summary>Tytmuł</summary>
        /// <remarks>Powinien być proporcjonalny do wykonanej operacji</remarks>
        public string SubTitle
        {
            get;
            private set;
        }

        ///<summary>Implementacja interfejsu IDaltedorWizardPage - standardowy kontrolujący</summary>
        public ErrorProvider ErrorProvider
        {
            get 
            {
                return errorProvider;
            }

        }
        /// <summary>Walidacja wpisywanych danych (w tym przypadku używana do potwierdzenia postępu operacji</summary>
        /// <param name="valid">Rezultat waldiacji (true - poprawne, false - wymagane poprawki)</param>
        /// <returns>Wynik operacji</returns>
        public IResult Validate(out bool valid)
        {
            CResult theResult = new CResult("Dołączanie firmy - walidacja");

            // The attach runs when the page is entered, so this page never blocks validation or
            // the Next step by itself.
            valid = true;

            return theResult;
        }

        /// <summary>Obsługa przechodzenia do następnej strony (w tym przypadku używana do zapisu danych i potwierdzenia zakończenia operacji</summary>
        /// <param name="cancel">Rezultat operacji przejścia (ustawienie true powoduje blokadę wizarda do czasu wymuszenia zamknięcia, false - przejście do kroku kolejnego</param>
        /// <returns>Wynik operacji</returns>
        public IResult ProceedToNextPage(out bool cancel)
        {

            CResult theResult = new CResult("Dołączanie firmy - dalej");

            // Reaching Next means the attach has already returned, so there is nothing left to
            // confirm here.
            cancel = false;

            return theResult;
        }
    }
}
