/*
 * Data kinds for the cloud gateway; None is the default zero value.
 */
namespace PrilaDex.Common.Interfaces.Enums;

public enum CloudGatewayDataType
{
  None,
  Contractor,
  FinancialYear,
  Account,
  Dictionary,
  DictionaryElement,
  VatRegisterType,
  DocumentType,
}
