/*
 * Adds one user operation history record from thirteen required values and an optional YearID that
 * defaults to null, and tells whether old history should be saved.
 */
namespace PrilaDex.Common.Interfaces;

public interface IUserOperationsHistoryService
{
  void AddNewRecord(string UserName, string Category, string OperationType, string DataType, string RegistrationNumber, string Number, string Shortcut, string Name, string Description, string ModuleCode, int ObjectId, string Catalog, string Source, int? YearID = null);

  bool ShouldSaveOldHistory();
}
