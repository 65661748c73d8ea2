using System;
using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.Handel.Interfaces.Repositories.Departments;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class DepartmentRepository : IDepartmentRepository
    {
        /// <summary>
        /// Refuses: the checkout names no table or view of the sales database that holds the departments.
        /// </summary>
        public IEnumerable<Department> GetAll()
        {
            throw new NotSupportedException("The departments table of the sales database is not known.");
        }
    }
}
