/*
 * Saves 2_1_0E CUK data to XML at a path, returning a list of strings, and loads CUK data back
 * from a file.
 */
using System.Collections.Generic;
using Lorvomex.PodatekCukrowy.XML._2_1_0E;
using System.IO;

namespace Lorvomex.PodatekCukrowy.Services._2_1_0E
{
    public interface ICUKSerializerService
    {
        List<string> CUKSaveDataToXml(CUK data, string path);
        CUK LoadDataFromXml(FileInfo path);
    }
}
