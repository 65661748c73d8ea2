/*
 * Wraps a saved filter and keeps a count of how many rows of a query it matches. Setting Query,
 * setting Filter while a query exists, or calling Refresh starts a background task. That task
 * parses the filter's QueryString as DevExpress criteria, appends it as a Where clause to the
 * query and stores the result size in Count. Name, IsPredefined and QueryString read through to
 * the current Filter.
 */
using System.Linq;
using PrilaDex.App.Interfaces.Navigation;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using System;
using System.Threading.Tasks;

namespace PrilaDex.Common.Wpf.ViewModel
{
    public abstract class FilterViewModel<T> : ViewModelBase where T : class, IFilter
    {
        private IQueryable query;
        private T filter = null;
        private int count = 0;
        
        public IQueryable Query
        {
            get { return query; }
            set
            {
                if (query != value)
                {
                    query = value;
                    OnPropertyChanged("Query");

                    // Counting runs on a separate task so that executing the query does not block
                    // the caller.
                    Task t = new Task(GetFilerResultCount);
                    t.Start();
                }
            }
        }

        public T Filter
        {
            get { return filter; }
            set
            {
                if (value != filter)
                {
                    filter = value;
                    OnPropertyChanged(nameof(Filter));

                    if (this.Query != null)
                    {
                        Task t = new Task(GetFilerResultCount);
                        t.Start();
                    }
                }   
            }
        }

        public bool IsPredefined
        {
            get
            {
                return Filter.IsPredefined;
            }
        }

        public string Name
        {
            get
            {
                return Filter.Name;
            }
            set
            {
                Filter.Name = value;
            }
        }

        public int Count
        {
            get { return count; }
            private set
            {
                if (count != value)
                {
                    count = value;
                    OnPropertyChanged(nameof(Count));
                }
            }
        }

        public string QueryString
        {
            get
            {
                return Filter.QueryString;
            }
        }

        private void GetFilerResultCount()
        {
            // Returns without counting when Refresh is called before any query is assigned.
            if (Query == null)
                return;

            CriteriaOperator criteria = CriteriaOperator.Parse(Filter.QueryString);
            var converter = new CriteriaToExpressionConverter();
            // Count() executes the filtered query; the private setter raises a change only when
            // the number differs from the last one.
            this.Count = Query.AppendWhere(converter, criteria).Count();
        }

        /// <summary>
        /// Recomputes the count when neither Query nor Filter is reassigned, such as after the
        /// current filter's query string is edited in place.
        /// </summary>
        public void Refresh()
        {
            Task t = new Task(GetFilerResultCount);
            t.Start();
        }
    }
}
