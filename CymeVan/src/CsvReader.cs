/*
 * Holds a StreamReader and a CsvHelper configuration, taking ownership of the reader and disposing
 * it at most once.
 */
using CsvHelper.Configuration;
using System;
using System.IO;

namespace CymeVan
{
    internal class CsvReader : IDisposable
    {
        private StreamReader reader;
        private CsvConfiguration csvConfiguration;
        private bool disposed = false;

        public CsvReader(StreamReader reader, CsvConfiguration csvConfiguration)
        {
            this.reader = reader ?? throw new ArgumentNullException(nameof(reader));
            this.csvConfiguration = csvConfiguration ?? throw new ArgumentNullException(nameof(csvConfiguration));
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose closes the reader. The finalizer passes false because the
        /// reader may already be finalized, and the flag makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose the StreamReader when CsvReader is disposed
                    reader?.Dispose();
                }

                disposed = true;
            }
        }

        ~CsvReader()
        {
            Dispose(false);
        }
    }
}
