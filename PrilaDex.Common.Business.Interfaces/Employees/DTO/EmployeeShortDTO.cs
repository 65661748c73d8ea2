namespace PrilaDex.Common.Business.Interfaces.Employees.DTO
{
    /// <summary>
    /// An employee as lists show it.
    /// </summary>
    public class EmployeeShortDTO
    {
        public int Id { get; set; }

        public string Shortcut { get; set; }

        public string Name { get; set; }

        public string Pesel { get; set; }

        public string Position { get; set; }

        public bool IsActive { get; set; }
    }
}
