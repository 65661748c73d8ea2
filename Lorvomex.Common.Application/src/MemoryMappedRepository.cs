/*
 * Stores one serialized object in a named memory-mapped file shared between processes. The layout
 * is a 4-byte Int32 length followed by the BinaryFormatter payload at offset 4. ReadData and
 * SaveData wrap the work in Protect and Unprotect, which do nothing here and are overridden by a
 * mutex-based subclass.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Lorvomex.Common.Application {
	/// <summary>
	/// Repozytorium MemoryMapped z danymi zserializowanymi.
	/// </summary>
	/// <typeparam name="T">Typ danych serializowane przechowywanych.</typeparam>
	public class MemoryMappedRepository<T> : ISimpleRepository<T>, IDisposable where T : class, new() {
		private MemoryMappedFile file;
		private string fileName = string.Empty;

		public MemoryMappedRepository(string fileName) {
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentException();
			this.fileName = fileName;
			try {
				// Opens the mapping if another process already created it under this name,
				// otherwise creates it with a capacity of 32*1024-1 bytes. On failure the file
				// stays null.
				file = MemoryMappedFile.CreateOrOpen(fileName, 32 * 1024 - 1);
			} catch {
				file = null;
			}
		}

		public T ReadData() {
			try {
				Protect();
				return readData();
			} finally {
				Unprotect();
			}
		}

		protected virtual T readData() {
			T ret = new T();
			using (MemoryMappedViewStream str = file.CreateViewStream()) {
				Int32 dataSize = 0;
				// A freshly created mapping is zero-filled, so the length reads 0 and a new empty
				// T is returned.
				if (str.Length > 0) { //first item is 4 (byte) size (int) of following memory mapped file
					// The reader is told to leave the stream open, so the stream can still seek to
					// offset 4 afterwards.
					using (BinaryReader reader = new BinaryReader(str, Encoding.UTF8, true))
						dataSize = reader.ReadInt32();
				}

				byte[] buff = null;
				if (dataSize > 0) {
					buff = new byte[dataSize];
					str.Seek(4, SeekOrigin.Begin);
					using (BinaryReader reader = new BinaryReader(str, Encoding.UTF8, true))
						buff = reader.ReadBytes(dataSize);

					using (MemoryStream ms = new MemoryStream(buff)) {
						BinaryFormatter f = new BinaryFormatter();
						ret = (T)f.Deserialize(ms);
					}
				}
			}
			return ret;
		}

		public void SaveData(T data) {
			try {
				Protect();
				saveData(data);
			} finally {
				Unprotect();
			}
		}

		protected virtual void saveData(T data) {
			byte[] buff = null;
			using (MemoryStream ms = new MemoryStream()) {
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(ms, data);
				ms.Seek(0, SeekOrigin.Begin);

				buff = ms.ToArray();
			}

			using (MemoryMappedViewStream str = file.CreateViewStream()) {
				using (var writer = new BinaryWriter(str, Encoding.UTF8, true)) {
					// Writes the length before the payload, at offset 0, replacing the previous
					// content in the layout that readData expects.
					writer.Write(buff.Length);
					writer.Write(buff);
				}
				str.Flush();
				str.Close();
			}
		}

		/// <summary>
		/// The base version is a no-op, so concurrent readers and writers are not serialized unless
		/// a subclass overrides it.
		/// </summary>
		public virtual void Protect() {
			//Zwykły MemoryMappedRepository nie jest chroniony przed wyścigiem
		}

		public virtual void Unprotect() {
			//Zwykły MemoryMappedRepository nie jest chroniony przed wyścigiem
		}

		public virtual void Dispose() {
			if (file != null)
				file.Dispose();
			// Clearing the field makes a second Dispose call do nothing.
			file = null;
		}
	}
}
