/*
 * Walks the rows of a DataTable through a DataTableReader and carries a name and an identifier
 * alongside the table. The object is both the enumerable and its enumerator. GetEnumerator returns
 * itself, MoveNext advances the reader, and Current hands out the reader itself, so callers read
 * column values from Current after each successful MoveNext. Reset and the Data setter each start
 * a fresh reader at the first row, and Dispose releases the current reader.
 */
using Lorvomex.Common.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.Defs
{
    public class CAmDataIterator : IAmDataIterator
    {
        DataTable m_data;
        /// <summary>
        /// The single reader that Current returns for every row; its position is the enumeration
        /// position.
        /// </summary>
        DataTableReader m_datareader;
        IIdentifier m_Id;
        string m_name;

        public CAmDataIterator(DataTable data, string name, IIdentifier id)
        {
            m_data = data;
            m_datareader = new DataTableReader(data);

            m_Id = id;
            m_name = name;
        }
        public CAmDataIterator()
            : this(new DataTable(), string.Empty, CIdentifier.Empty)
        {
        }

        public DataTable Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
                m_datareader = m_data.CreateDataReader();
            }
        }

        public IIdentifier Identifier
        {
            get
            {
                return m_Id;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Returns this instance, so two foreach loops over one iterator share and advance the same
        /// reader.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this;
        }

        public object Current
        {
            get { return m_datareader; }
        }

        public bool MoveNext()
        {
            return m_datareader.Read();
        }

        public void Reset()
        {
            // The old reader is closed before it is replaced; the new reader starts before the
            // first row, so the next MoveNext yields row one again.
            m_datareader.Close();
            m_datareader = new DataTableReader(m_data);
        }

        private bool disposed = false;
       
        ~CAmDataIterator()
        {
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the reader; the finalizer passes false and does
            // nothing, and the disposed flag turns repeat calls into no-ops.
            if (disposing && !disposed)
            {
                try
                {
                    if (m_datareader != null)
                    {
                        m_datareader.Dispose();
                    }
                }
                finally
                {
                    disposed = true;
                }
            }
        }
    }
}
