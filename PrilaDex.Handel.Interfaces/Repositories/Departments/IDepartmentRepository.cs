using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Entities;

namespace PrilaDex.Handel.Interfaces.Repositories.Departments
{
    public interface IDepartmentRepository
    {
        /// <summary>
        /// All departments (działy) of the company.
        /// </summary>
        IEnumerable<Department> GetAll();
    }
}
