/*
 * Declares HmKSeFDepartmentsCardIndexDTO as a class with no members.
 */
namespace PrilaDex.Handel.Interfaces.DTO.Departments
{
    public class HmKSeFDepartmentsCardIndexDTO
    {
    }
}
