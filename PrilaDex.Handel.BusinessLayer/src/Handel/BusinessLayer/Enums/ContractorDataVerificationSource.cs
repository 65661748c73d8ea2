/*
 * Names the source used to verify contractor data; values start at 1.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums {
	public enum ContractorDataVerificationSource {
		GUS = 1,
		KAS = 2
	}
}
