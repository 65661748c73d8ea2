/*
 * Opens the marker bitmap in the application's base directory as a read-only stream, or returns
 * null when the file is absent. The caller owns the returned stream and must dispose of it.
 */
using System;
using System.IO;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;

namespace PrilaDex.Common.Business.Infrastructure.Tags
{
    /// <summary>
    /// Implementacja magazynu znaczników.
    /// </summary>
    public class CustomMarkersRepository : ICustomMarkersRepository
    {

        public Stream GetClassicCustomMarkers()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Znacznik.bmp");

            if (File.Exists(path))
            {
                return File.OpenRead(path);
            }

            return null;
        }
    }
}
