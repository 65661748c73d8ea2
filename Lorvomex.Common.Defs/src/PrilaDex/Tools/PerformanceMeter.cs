/*
 * Static entry point for performance measurement, configured once from app settings in the static
 * constructor. Each thread lazily gets its own data object holding the XML and/or CSV writers that
 * the settings enable. StartMeter and StopMeter must be called in pairs, which
 * PerformanceMeterScope does. StopMeter builds a per-thread file name and a folder under the
 * user's documents and lets each writer finish the current item there.
 */
#region Usings

using System;
using System.IO;
using System.Configuration;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

#endregion

namespace PrilaDex.Tools
{
    public static class PerformanceMeter
    {
        static PerformanceMeter()
        {
            // One id per process, placed in every file name so that files from different runs can
            // be told apart.
            PerformanceMeterId = Guid.NewGuid();
            // -1 means the meter is off. Only a parsed value of zero or more turns it on: "0"
            // records everything, while "-5", a missing setting or non-numeric text leave it off.
            _min_duration = -1;

            if (int.TryParse(ConfigurationManager.AppSettings["PerformanceMeter_MinDuration_ms"], out var _milisec))
                if (_milisec > -1) _min_duration = _milisec;

            // Missing or unparseable boolean settings leave the flags false.
            if (bool.TryParse(ConfigurationManager.AppSettings["PerformanceMeter_ClearAfterFlush"], out var _clearAfterFlush))
                _clear = _clearAfterFlush;

            if (bool.TryParse(ConfigurationManager.AppSettings["PerformanceMeter_WriteToXml"], out var _writeOut))
                _writeToXml = _writeOut;

            if (bool.TryParse(ConfigurationManager.AppSettings["PerformanceMeter_WriteToCsv"], out var _writeCsv))
                _writeToCsv = _writeCsv;
        }

        #region Fileds

        static Guid PerformanceMeterId;

        /// <summary>
        /// ThreadStatic gives each thread its own instance; field initializers would not run per
        /// thread, so the property creates it on first use.
        /// </summary>
        [ThreadStatic]
        private static PerformanceMeterThreadData threadData;

        #region App.config

        private static int _min_duration;

        private static bool _clear;

        private static bool _writeToXml;

        private static bool _writeToCsv;

        #endregion

        #endregion

        #region Methods

        #region Internal methods

        internal static void StartMeter(string operation, string parameter)
        {
            ThreadData.StartNew(operation, parameter);
        }

        internal static void StopMeter()
        {
            ThreadData.FinalizeCurrent();
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// The meter is on only when a non-negative minimum duration was configured.
        /// </summary>
        internal static bool IsWorking => _min_duration > -1;

        /// <summary>
        /// Thread's data.
        /// </summary>
        private static PerformanceMeterThreadData ThreadData
        {
            get
            {
                // Writers are chosen on first use on each thread, from the settings read once at
                // startup.
                if (threadData == null)
                {
                    threadData = new PerformanceMeterThreadData();

                    if (_writeToXml)
                        threadData.AddXmlProvider(_clear, _min_duration);
                    if (_writeToCsv)
                        threadData.AddCsvProvider();
                }

                return threadData;
            }
        }

        #endregion

        #region private inner class

        private sealed class PerformanceMeterThreadData
        {
            private const string _PerformanceMeter = ("PerformanceMeter");
            private readonly List<IPerformanceMeterManager> _providers = new List<IPerformanceMeterManager>();


            public PerformanceMeterThreadData()
            {
            }

            public void AddXmlProvider(bool clear, int min_duration)
            {
                _providers.Add(new XmlFileManager(clear, min_duration));
            }

            public void AddCsvProvider()
            {
                _providers.Add(new CsvFileManager());
            }

            /// <summary>
            /// All writers receive the same item object, so each writer's Stop call acts on one
            /// shared instance.
            /// </summary>
            public void StartNew(string operation, string parameter)
            {
                PerformanceItem current = new PerformanceItem(operation, parameter);
                foreach (IPerformanceMeterManager provider in _providers)
                {
                    provider.StartNew(current);
                }
            }

            public void FinalizeCurrent()
            {
                // With no writers enabled, nothing is written and no folder is created.
                if (_providers.Count == 0)
                    return;

                // The name joins the process id, thread id, machine name, user name and the
                // current day, so a thread's output moves to a new file when the day changes.
                string fileName = $"{PerformanceMeterId.ToString()}_{System.Threading.Thread.CurrentThread.ManagedThreadId}_{System.Environment.MachineName}_{System.Environment.UserName}_{System.DateTime.Now.ToString("yyyyMMdd")}";

                var sageInstallationName = Lorvomex.Common.Defs.FConfig.GetProductLineName(Lorvomex.Common.Defs.FConfig.ConfigurationProductLine);
                // The folder is the Personal special folder, then a fixed vendor folder and the
                // product line name, then PerformanceMeter.
                string directory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Sage", sageInstallationName);
                directory = Path.Combine(directory, _PerformanceMeter);
                // The folder is created on demand before each write.
                if (Directory.Exists(directory) == false)
                    Directory.CreateDirectory(directory);

                foreach (IPerformanceMeterManager provider in _providers)
                {
                    provider.FinalizeCurrent(directory, fileName);
                }
            }
        }

        #endregion
    }
}
