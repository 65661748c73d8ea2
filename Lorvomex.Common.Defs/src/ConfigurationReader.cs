/*
 * Reads configuration data in the layout ConfigurationWriter produces. The whole input stream is
 * decrypted at construction into an in-memory buffer, and a binary formatter then deserializes
 * objects from that buffer one after another. The first object may be a ConfigurationHeader:
 * TryReadHeader attempts to read it and rewinds if it is not one, so ReadContent then starts at
 * the same place. Reset rewinds the buffer and forgets the header. Dispose frees the buffer, and
 * disposes the input stream only when streamAutoDispose was set.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using Lorvomex.Security.Cryptography.Abstractions.Services;

namespace Lorvomex.Common.Defs
{
	/// <summary>
    /// Reprezentuje czytnika danych nagłówka konfiguracji
	/// </summary>
    internal class ConfigurationReader : IDisposable
	{
		#region Fields

        private ICryptoStreamService cryptoService;
        private Stream stream;

        private Stream buffer;
        private ConfigurationHeader header;
        private bool streamAutoDispose;
        private bool headerRead = false;

        #endregion

		#region Constructors

        public ConfigurationReader(Stream stream, ICryptoStreamService cryptoService)
            : this(stream, cryptoService, false, false)
        { }

        public ConfigurationReader(Stream stream, ICryptoStreamService cryptoService, bool streamAutoDispose)
            : this(stream, cryptoService, streamAutoDispose, false)
        { }

        public ConfigurationReader(
            Stream stream, 
            ICryptoStreamService cryptoService, 
            bool streamAutoDispose,
            bool autoReadHeader)
		{
			// Only the stream is checked here. cryptoService is first used in DecryptIntoBuffer.
			if (stream == null)
			{
				throw new ArgumentException("Strumień wejściowy == null");
			}

            this.cryptoService = cryptoService;

            buffer = new MemoryStream();
			
			this.stream = stream;
            this.streamAutoDispose = streamAutoDispose;

            // Decryption is eager: the source stream is fully read and the decrypted data held in
            // memory before any object is read.
            DecryptIntoBuffer();

            header = null;
            if (autoReadHeader)
            {
                TryReadHeader();
            }  
		}

        #endregion

		#region Private Methos

        private void DecryptIntoBuffer()
        {
            cryptoService.DecryptStream(stream, buffer);

            // Rewinds so that the first Read starts at the beginning of the decrypted data.
            buffer.Seek(0, SeekOrigin.Begin);
        }

		#endregion

		#region Public Methods

        public ConfigurationHeader Header
        {
            get
            {
                // Attempts the header lazily on first access. A failed attempt on a seekable
                // buffer leaves headerRead false, so every later access tries again from the same
                // position.
                if (header == null && !headerRead)
                    TryReadHeader();
                return header;
            }
        }

        public bool TryReadHeader()
        {
            if (header == null)
            {
                // Saves the position so that a failed header read can be undone.
                long pos = buffer.Position;
                try
                {
                    // If the first object is not a ConfigurationHeader, or deserialization throws,
                    // header stays null.
                    header = Read() as ConfigurationHeader;
                }
                catch
                {
                    header = null;
                }

                // Rewinding keeps the consumed object available, so the next ReadContent
                // deserializes it again as content.
                if (header == null && buffer.CanSeek)
                {
                    buffer.Position = pos;
                    headerRead = false;
                    return header != null;
                }
            }

            // Reached when a header is already cached, or when the attempt failed on a buffer that
            // cannot seek. In the second case the position stays past the failed object.
            headerRead = true;
            return header != null;
        }

        public object ReadContent()
        {
            return Read();
        }

		public void Reset()
		{
            // After Reset, Header reads the header again from the start. A ReadContent call made
            // first would return the header object itself.
            header = null;
            headerRead = false;
            buffer.Seek(0, SeekOrigin.Begin);
		}

        #endregion

        #region Read from encrypted stream

        private object Read()
        {
            IFormatter formatter;

            // A failed result becomes BadResultException. TryReadHeader swallows it, but
            // ReadContent passes it on to the caller.
            IResult result = FFormatter.GetBinaryFormatter(
                out formatter, true, false);

            if (!result.Success)
                throw new BadResultException(result);
            
            // Each call deserializes the next object from the current buffer position and advances
            // past it.
            return formatter.Deserialize(buffer);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Checking for null and then clearing the fields makes a second Dispose harmless.
            // After Dispose, reads fail.
            if (buffer != null)
            {
                buffer.Dispose();
                buffer = null;
            }

            if (streamAutoDispose && stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        #endregion
	}
}
