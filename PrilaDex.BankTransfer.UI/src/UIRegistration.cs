/*
 * Registers the bank documents user interface with the documents system. It adds the home page
 * element, attaches account feature elements to two account dimensions, and assigns help keywords
 * to each bank document type. Results and caught exceptions are gathered in one result that is
 * returned to the caller.
 */
using PrilaDex.DocumentsSystem.UI.Tools;
using System;
using Lorvomex.Common.Defs;
using PrilaDex.Tools;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.Service.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.UI
{
    public static class UIRegistration
    {
        /// <summary>
        /// Registers UI elements that refers to documents system
        /// </summary>
        public static IResult RegisterInDocumentsSystem()
        {
            CResult result = CResult.New( "UIRegistration.RegisterInDocumentsSystem" );

            // This call runs outside the try, so an exception it throws is not caught here. Only
            // the factory registrations below are guarded.
            result.Check( HomePageService.RegisterElement( new BankDocHomePageElement() ) );

            try
            {
				// Both account dimensions share one element provider, so they offer the same
				// feature elements.
				ListedDetailedDocumentElementTypeFactory.RegisterDocumentFeatureElementsForDimension( BankDocumentsHierarchy.Dimensions.ClientAccount.Guid, FBankAccounts.Registration_GetElementsForAccountDimension );
				ListedDetailedDocumentElementTypeFactory.RegisterDocumentFeatureElementsForDimension( BankDocumentsHierarchy.Dimensions.StatementAccountNumber.Guid, FBankAccounts.Registration_GetElementsForAccountDimension );

				// Each type gets four keyword strings. An exception in any registration skips the
				// ones after it, but the exception is added to the result.
				ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
					BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid, "160076", "160075", "160077", "160078"
				);
                ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                    BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferPlain.Guid, "160026", "160025", "160027", "160028"
                );
                ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                    BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferUS.Guid, "160036", "160035", "160037", "160038"
                );
                ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                    BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferZUS.Guid, "160046", "160045", "160047", "160048"
                );
                ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                    BankDocumentsHierarchy.Types.Bank.Statement.Guid, "160066", "160065", "160067", "160068"
                );

                ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                    BankDocumentsHierarchy.Types.Bank.Operation.Guid, "160056", "160055", "160057", "160058"
                );

                // The currency transfer type only gets help keywords in the currency product line.
                if ( FConfig.ConfigurationProductLine == EConfigurationProductLine.Currency )
                    ListedDetailedDocumentElementTypeFactory.RegisterHelpKeywordsForDocumentType(
                        BankDocumentsHierarchy.Types.Bank.BankTransfer.BankTransferCurrency.Guid, "160028", "160047", "160029", "160029"
                    );
            }
            catch ( Exception ex )
            {
                result.Add( ex );
            }

            return result;
        }
    }
}
