/*
 * Wraps an open provider data reader together with the connection it came from. It forwards the
 * standard reader members to that reader, and on Close or Dispose it also closes the connection
 * and signals a manual-reset event that other code can wait on through
 * IDataReaderClosedWaitHandle. Name-based lookups go through a stack of prefixes: GetOrdinal,
 * Contains and the named getters put the pushed prefixes, joined by Separator, in front of the
 * name, so after PushPrefix("Order") a call to GetInt32("Id") reads column "Order_Id". Fill and
 * AddRow copy the current record into DataRow objects by column name, and Fill(DataTable) reads
 * every remaining record and then closes the reader. Prefixes must be popped in reverse push
 * order, and the cached column list is cleared on NextResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;

//------------------------------------------------------------
namespace Lorvomex.Common.DAL
	{
	/// <summary>
	/// Czytnik danych rozszerzony o dodatkową funkcjonalność
	/// </summary>
	public sealed class DALDataReader : DbDataReader, Lorvomex.Common.Defs.IDataReaderClosedWaitHandle
		{
		/// <summary>
		/// Inner reader that nearly every member forwards to; it is closed and disposed together
		/// with this wrapper.
		/// </summary>
		private DbDataReader m_DataReader;
		/// <summary>
		/// Connection closed through TransactionHelper when the reader is closed or disposed; it
		/// may be null, in which case only the reader is closed.
		/// </summary>
		private DbConnection m_Connection;

		/// <summary>
		/// Reader, which has been opened and data on it may be processed
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="connection"></param>
		public DALDataReader(DbDataReader dataReader, DbConnection connection)
			{
			m_DataReader = dataReader;
			m_Connection = connection;

			TransactionHelper.SetupDataReader(dataReader);
			}

		/// <summary>
		/// Pola w reader'ze
		/// </summary>
		public List<string> Fields
			{
			get
				{
				// The names are read once per result set and cached; NextResult clears the cache
				// so the next access reads the new column set.
				if(m_Fields == null)
					{
					m_Fields = new List<string>();
					for(int i = 0; i < this.FieldCount; i++)
						m_Fields.Add(GetName(i));
					}

				return m_Fields;
				}
			}

		/// <summary>
		/// Czy w reader'e wystepuje kolumna o nazwie 'x'
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string name)
			{
			// The name gets the current prefix, so with prefix "Order_" a call to Contains("Id")
			// checks for "Order_Id". The comparison is an exact, case-sensitive List lookup.
			return Fields.Contains(GetColumnName(name));
			}

		/// <summary>
		/// Wypełnia wiersz wartościami wyciągniętymi z czytnika danych
		/// </summary>
		/// <param name="row">wiersz o parametrach kolumn takich jak w czytniku danych</param>
		public void Fill(DataRow row)
			{
			// A null row is ignored, so AddRow's Rows.Add still gets a row made by NewRow, left
			// with its default values.
			if(row == null)
				return;

			try
				{
				row.BeginEdit();
				int count = m_DataReader.FieldCount;
				// GetValues fills only as many slots as the reader has fields, so the last slot
				// stays null and the loop reads only indexes below count.
				object[] values = new object[count + 1];
				m_DataReader.GetValues(values);
				for(int i = 0; i < count; i++)
					{
					// When the row belongs to a table, values are matched by column name. Reader
					// columns the table lacks are skipped, and table columns the reader lacks keep
					// their default values.
					if(row.Table != null)
						{
                        // Uses the raw reader column name, not the prefixed one, so the current
                        // prefix stack has no effect on Fill.
                        var columnName = m_DataReader.GetName(i);
						if(row.Table.Columns.Contains(columnName))
							row[columnName] = values[i];
						}
					else
						row[i] = values[i];
					}
				// EndEdit commits all copied values at once; column constraint errors raised here
				// land in the catch below.
				row.EndEdit();
				}
			catch
				{
				// Any failure while filling cancels the edit and is passed on to the caller, so
				// AddRow does not add the row.
				row.CancelEdit();
				throw;
				}
			}

		/// <summary>
		/// Wypełnia automatycznie utworzony wiersz i dodaje go do <c>DataTable</c>
		/// </summary>
		/// <param name="dt">tabela zawierajaca schemat, zgodny z odczytanymi danymi</param>
		public void AddRow(DataTable dt)
			{
			// NewRow gives the row the table's schema, which Fill then uses to match columns by
			// name.
			DataRow dr = dt.NewRow();
			Fill(dr);
			// Runs only if Fill succeeded, because Fill rethrows after cancelling the edit.
			dt.Rows.Add(dr);
			}

		/// <summary>
		/// Wypełnia tabele danymi z reader'a
		/// </summary>
		/// <param name="dt"></param>
		public void Fill(DataTable dt)
			{
			try
				{
				// Starts from the reader's current position, so records already consumed by
				// earlier Read calls are not loaded.
				while(Read())
					AddRow(dt);
				}
			finally
				{
				// Even when a row fails, the rows added so far are accepted, which marks them
				// Unchanged instead of Added. The reader and connection are then closed, so the
				// reader cannot be used after Fill, whatever the outcome.
				dt.AcceptChanges();
				this.Close();
				}
			}

		/// <summary>
		/// Closes the reader
		/// </summary>
		public override void Close()
			{
			try
				{
				m_DataReader.Close();
				// The connection is closed only if it is still open, so a second Close does not
				// try to close it again.
				if(m_Connection != null && m_Connection.State != ConnectionState.Closed)
					TransactionHelper.CloseConnection(m_Connection);

                // The event is set only after both closes succeed; if either throws, waiters are
                // not released by this call.
                this.readerClosedWaitHandle.Set();
				}
			catch(Exception ex)
				{
				// The failure is rethrown as a DALException carrying only the original message,
				// prefixed with the method name.
				throw new DALException("DALDataReader_Close: " + ex.Message);
				}
			}

        public override System.Runtime.Remoting.ObjRef CreateObjRef(Type requestedType)
            {
            return m_DataReader.CreateObjRef(requestedType);
            }

        public override int Depth
            {
            get
                {
                return m_DataReader.Depth;
                }
            }

        protected override void Dispose(bool disposing)
            {
            m_DataReader.Dispose();
            // Dispose repeats Close's cleanup without Close's exception wrapping, so disposing a
            // reader that was already closed sets the event again, which has no further effect on
            // a ManualResetEvent.
            if (m_Connection != null && m_Connection.State != ConnectionState.Closed)
                TransactionHelper.CloseConnection(m_Connection);

            this.readerClosedWaitHandle.Set();

            base.Dispose(disposing);
            }

        public override bool GetBoolean(int ordinal)
            {
            return m_DataReader.GetBoolean(ordinal);
            }

        public bool GetBoolean(string name)
            {
            return GetBoolean(GetOrdinal(name));
            }

        public override int FieldCount
            {
            get
                {
                return m_DataReader.FieldCount;
                }
            }

        public override byte GetByte(int ordinal)
            {
            return m_DataReader.GetByte(ordinal);
            }

        public byte GetByte(string name)
            {
            return GetByte(GetOrdinal(name));
            }

        public override long GetBytes(int ordinal, long dataIndex, byte[] buffer, int bufferIndex, int length)
            {
            return m_DataReader.GetBytes(ordinal, dataIndex, buffer, bufferIndex, length);
            }

        public override char GetChar(int ordinal)
            {
            return m_DataReader.GetChar(ordinal);
            }

        public char GetChar(string name)
            {
            return GetChar(GetOrdinal(name));
            }

        public override long GetChars(int ordinal, long dataIndex, char[] buffer, int bufferIndex, int length)
            {
            return m_DataReader.GetChars(ordinal, dataIndex, buffer, bufferIndex, length);
            }

        public override string GetDataTypeName(int ordinal)
            {
            return m_DataReader.GetDataTypeName(ordinal);
            }

        public override DateTime GetDateTime(int ordinal)
            {
            return m_DataReader.GetDateTime(ordinal);
            }

        public DateTime GetDateTime(string name)
            {
            return GetDateTime(GetOrdinal(name));
            }

        protected override DbDataReader GetDbDataReader(int ordinal)
            {
            return null;
            }

        public override decimal GetDecimal(int ordinal)
            {
            return m_DataReader.GetDecimal(ordinal);
            }

        public override double GetDouble(int ordinal)
            {
            return m_DataReader.GetDouble(ordinal);
            }

        public double GetDouble(string name)
            {
            return GetDouble(GetOrdinal(name));
            }

        public override System.Collections.IEnumerator GetEnumerator()
            {
            return m_DataReader.GetEnumerator();
            }

        public override Type GetFieldType(int ordinal)
            {
            return m_DataReader.GetFieldType(ordinal);
            }

        public override float GetFloat(int ordinal)
            {
            return m_DataReader.GetFloat(ordinal);
            }

        public override Guid GetGuid(int ordinal)
            {
            return m_DataReader.GetGuid(ordinal);
            }

        public Guid GetGuid(string name)
            {
            return GetGuid(GetOrdinal(name));
            }

        public override int GetHashCode()
            {
            return m_DataReader.GetHashCode();
            }

        public override short GetInt16(int ordinal)
            {
            return m_DataReader.GetInt16(ordinal);
            }

        public short GetInt16(string name)
            {
            return GetInt16(GetOrdinal(name));
			}

        public override int GetInt32(int ordinal)
            {
            return m_DataReader.GetInt32(ordinal);
            }

        public int GetInt32(string name)
            {
            return GetInt32(GetOrdinal(name));
			}

        public override long GetInt64(int ordinal)
            {
            return m_DataReader.GetInt64(ordinal);
            }

        public override string GetName(int ordinal)
            {
            return m_DataReader.GetName(ordinal);
            }

        /// <summary>
        /// All named getters go through here, so each of them honours the current prefix, and the
        /// inner reader raises its own exception when the prefixed name is missing.
        /// </summary>
        public override int GetOrdinal(string name)
            {
            return m_DataReader.GetOrdinal(GetColumnName(name));
            }

        public override Type GetProviderSpecificFieldType(int ordinal)
            {
            return m_DataReader.GetProviderSpecificFieldType(ordinal);
            }

        public override object GetProviderSpecificValue(int ordinal)
            {
            return m_DataReader.GetProviderSpecificValue(ordinal);
            }

        public override int GetProviderSpecificValues(object[] values)
            {
            return m_DataReader.GetProviderSpecificValues(values);
            }

        public override DataTable GetSchemaTable()
            {
            return m_DataReader.GetSchemaTable();
            }

        public override string GetString(int ordinal)
            {
            return m_DataReader.GetString(ordinal);
            }

        /// <summary>
        /// Dodatkowa metoda GetString uwzględniająa wartości NULL dla typu żródłowego (typ: string), pdstawia wtedy wartość przekazaną jako valueIfNull.
        /// </summary>
        /// <param name="name">Nazwa kolumny</param>
        /// <param name="valueIfNull">Wartość zastepcza - dwuznaczna dla danego typu parametru (np. czy pusty ciąg = NULL)</param>
        /// <returns></returns>
        public string GetString(string name, string valueIfNull)
            {
            // A missing column and a NULL value both give valueIfNull, for example
            // GetString("Name", "") returns "" in either case instead of throwing.
            if (this.Contains(name))
				{
				int index = this.GetOrdinal(name);
				if (!this.IsDBNull(index))
					return this.GetString(index);
				}
            
			return valueIfNull;
            }

        public string GetString(string name)
		{
			return this.GetString(this.GetOrdinal(name));
		}

		public override object GetValue(int ordinal)
            {
            return m_DataReader.GetValue(ordinal);
            }

        public override int GetValues(object[] values)
            {
            return m_DataReader.GetValues(values);
            }

        public override bool HasRows
            {
            get
                {
                return m_DataReader.HasRows;
                }
            }

        public override object InitializeLifetimeService()
            {
            return m_DataReader.InitializeLifetimeService();
            }

        public override bool IsClosed
            {
            get
                {
                return m_DataReader.IsClosed;
                }
            }

        public override bool IsDBNull(int ordinal)
            {
            return m_DataReader.IsDBNull(ordinal);
            }

        public bool IsDBNull(string name)
            {
            // A column that does not exist counts as NULL, so IsDBNull("Id") is true both when
            // "Order_Id" is absent and when it holds DBNull.
            return !Contains(name) || IsDBNull(GetOrdinal(name));
            }

        public override bool NextResult()
            {
            // The next result set may have different columns, so the cached name list is dropped
            // before moving on.
            m_Fields = null;
            return m_DataReader.NextResult();
            }

        public override bool Read()
            {
            return m_DataReader.Read();
            }

        public override int RecordsAffected
            {
            get
                {
                return m_DataReader.RecordsAffected;
                }
            }

        public override object this[int ordinal]
            {
            get
                {
                return m_DataReader[ordinal];
                }
            }

        public override object this[string name]
            {
            get
                {
                // Unlike GetOrdinal and the named getters, the string indexer passes the name to
                // the inner reader unchanged, without the current prefix.
                return m_DataReader[name];
                }
            }

        public override string ToString()
            {
            return m_DataReader.ToString();
            }

        public override int VisibleFieldCount
            {
            get
                {
                return m_DataReader.VisibleFieldCount;
                }
            }

        #region Prefixy kolumn
        /// <summary>
        /// Column-name cache built lazily by Fields, null until first use or after NextResult.
        /// </summary>
        private List<string> m_Fields;
        /// <summary>
        /// Null means DefaultSeparator is used, so assigning null restores the default.
        /// </summary>
        private string separator;
        /// <summary>
        /// Standardowy separator: znak podreślenia
        /// </summary>
        public const string DefaultSeparator = "_";

        private string GetColumnName(string postfix)
			{
			return this.Prefix + postfix;
			}

        /// <summary>
        /// Zwraca prefiks kolumn w czytniku danych
        /// </summary>
        public string Prefix
			{
			get
				{
				// With no prefixes pushed, names are used as given.
				if (this.prefixesStack.Count == 0)
					return string.Empty;

				// A stack's ToArray lists the newest entry first, so the array is reversed into
				// push order. After pushing "Order" then "Item", the array is ["Item","Order"],
				// reversed to ["Order","Item"], and joined into "Order_Item_" with the trailing
				// separator.
				var values = this.prefixesStack.ToArray();
				Array.Reverse(values);
				return string.Join(this.Separator, values) + this.Separator;
				}
			}

        Stack<string> prefixesStack = new Stack<string>();

        /// <summary>
        /// Pops only when str equals the top entry, so callers must pop in reverse push order. An
        /// empty stack or a different top throws DALException and leaves the stack unchanged.
        /// </summary>
        public string PopPrefix(string str)
            {
            if (prefixesStack.Count == 0)
                throw new DALException("Podany prefiks '{0}' nie został zdjęty ze stosu, gdyż stos jest pusty!",
                    str);
            else if (str.Equals(prefixesStack.Peek()))
                return prefixesStack.Pop();
            else
                throw new DALException("Podany prefiks '{0}' nie został zdjęty ze stosu, gdyż jest różny od '{1}'!",
                    str, prefixesStack.Peek());
            }

        /// <summary>
        /// Each push must be matched by a PopPrefix with the same string; later pushes nest inside
        /// earlier ones in Prefix.
        /// </summary>
        public void PushPrefix(string str)
            {
            prefixesStack.Push(str);
            }

        public string Separator
            {
            get
                {
                return separator ?? DefaultSeparator;
                }
            set
                {
                separator = value;
                }
            }

        /// <summary>
        /// Zwraca łańcuch znakowy, aby prawidłowo rozdzielić nazwy tabel oraz kolumn
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public static string PrepareColumnAlias(params string[] names)
            {
            // Joins with DefaultSeparator whatever Separator is set to, so
            // PrepareColumnAlias("Order","Id") gives "Order_Id", the same name a reader with
            // "Order" pushed and the default separator looks up for "Id".
            return string.Join(DefaultSeparator, names);
            }

        /// <summary>
        /// Zwraca łańcuch znakowy, aby prawidłowo rozdzielić nazwy tabel oraz kolumn
        /// </summary>
        /// <param name="column"></param>
        /// <param name="tables"></param>
        /// <returns></returns>
        public static string PrepareColumnAlias(DataColumn column, params DataTable[] tables)
            {
            List<string> names = new List<string>();

            // Table names come first in argument order, then the column name, so tables Order and
            // Item with column Id give "Order_Item_Id".
            foreach (var table in tables)
                {
                names.Add(table.TableName);
                }
            names.Add(column.ColumnName);

            return DALDataReader.PrepareColumnAlias(names.ToArray());
            }

        #endregion

        /// <summary>
        /// Starts unsignaled and stays signaled once Close or Dispose sets it, so waiters that
        /// arrive later return at once.
        /// </summary>
        ManualResetEvent readerClosedWaitHandle = new ManualResetEvent(false);

        /// <summary>
        /// Reachable only through the interface, which hands out the event itself so callers can
        /// wait on it until the reader is closed.
        /// </summary>
        WaitHandle Common.Defs.IDataReaderClosedWaitHandle.ReaderClosedWaitHandle
            {
            get { return readerClosedWaitHandle; }
            }

		}
	}
