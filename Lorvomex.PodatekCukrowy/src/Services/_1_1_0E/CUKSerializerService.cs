/*
 * Exposes loading and saving of the 1_1_0E CUK document through ICUKSerializerService. It
 * delegates both operations to BaseSerializerService, which receives the log and message services
 * through the constructor.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.XML._1_1_0E;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Lorvomex.PodatekCukrowy.Services._1_1_0E
{
    public sealed class CUKSerializerService : Common.BaseSerializerService, ICUKSerializerService
    {
        public CUKSerializerService(ILogService logService, PrilaDex.Common.Interfaces.IShowMessage showMessage) : base(logService, showMessage)
        {
        }

        public CUK LoadDataFromXml(FileInfo path)
        {
            // Closes the base's generic loader over this namespace's CUK type.
            return base.LoadDataFromXml<CUK>(path);
        }

        public List<string> CUKSaveDataToXml(CUK data, string path)
        {
            return base.CUKSaveDataToXml(data, path);
        }
    }
}
