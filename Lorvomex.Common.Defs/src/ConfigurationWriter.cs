/*
 * Collects objects serialized into an in-memory buffer. On Flush it writes a serialized
 * ConfigurationHeader followed by the buffered content, encrypted together as one stream, into the
 * target stream. Write can be called any number of times before Flush, and the header can be
 * filled through Header until then. Dispose flushes if Flush has not run yet, frees the buffer,
 * and disposes the target only when streamAutoDispose was set.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lorvomex.Security.Cryptography.Abstractions.Services;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Reprezentuje kopie konfigurację współużytkowaną
	/// </summary>
	/// 
    internal class ConfigurationWriter : IDisposable
	{
		#region Fields

        ICryptoStreamService cryptoService;

        System.IO.Stream buffer;
		System.IO.Stream stream;

        ConfigurationHeader header;
        bool flushed;
        bool streamAutoDispose;

        #endregion

		#region Constructors

        public ConfigurationWriter(Stream stream, ICryptoStreamService cryptoService)
            : this(stream, cryptoService, false)
        { }

        public ConfigurationWriter(
            Stream stream, 
            ICryptoStreamService cryptoService, bool steamAutoDispose)
		{
			if (stream == null)
			{
				throw new ArgumentException("Strumień wejściowy == null");
			}

            this.cryptoService = cryptoService;
            
            buffer = new MemoryStream();
            this.flushed = false;

			this.stream = stream;
            this.streamAutoDispose = steamAutoDispose;
            // Called with no pairs, so the new header holds only the core version until callers
            // add values.
            this.header = new ConfigurationHeader();
		}

		#endregion
        
        #region Public Properties

        public ConfigurationHeader Header
        {
            get { return header; }
        }

		#endregion

		#region Write

        private void Write(Stream stream, object obj)
		{
            IFormatter formatter = null;

            IResult result = FFormatter.GetBinaryFormatter(
                out formatter);

            if (!result.Success)
                throw new BadResultException(result);

            // Each call appends one serialized object at the stream's current position.
            formatter.Serialize(stream, obj);
		}


        /// <summary>
        /// Objects accumulate in the buffer in call order; nothing reaches the target stream until
        /// Flush.
        /// </summary>
        public void Write(object obj)
        {            
            Write(buffer, obj);
        }

        public void Flush()
        {
            // serializacja nagłówka
            using (MemoryStream streamHeader = new MemoryStream())
            {
                // The header is serialized first so that a reader can deserialize it before the
                // content objects.
                Write(streamHeader, header);
                // Writes leave the buffer positioned at its end. Without this rewind, nothing
                // would be copied.
                buffer.Seek(0, SeekOrigin.Begin);
                EVRIVIKUtility.CopyStream(buffer, streamHeader);

                // Rewinds the combined stream so that encryption starts at the header's first
                // byte.
                streamHeader.Seek(0, SeekOrigin.Begin);
                
                cryptoService.EncryptStream(streamHeader, stream);
            }

            // A second Flush call encrypts and writes everything again, header included, into the
            // target.
            flushed = true;
        }

		#endregion
        
        #region IDisposable Members

        public void Dispose()
        {
            // Dispose flushes only when Flush was never called, so objects written after an
            // explicit Flush are not written by Dispose.
            if (!flushed)
                Flush();

            if (buffer != null)
            {
                buffer.Dispose();
                buffer = null;
            }

            if (streamAutoDispose && stream != null)
            {
                stream.Flush();
                stream.Dispose();
                stream = null;
            }
        }

        #endregion
	}
}
