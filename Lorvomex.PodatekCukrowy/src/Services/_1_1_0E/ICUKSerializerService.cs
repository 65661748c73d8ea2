/*
 * Saves 1_1_0E CUK data to XML at a path, returning a list of strings, and loads CUK data back
 * from a file.
 */
using System.Collections.Generic;
using Lorvomex.PodatekCukrowy.XML._1_1_0E;

namespace Lorvomex.PodatekCukrowy.Services._1_1_0E
{
    public interface ICUKSerializerService
    {
        List<string> CUKSaveDataToXml(CUK data, string path);
        CUK LoadDataFromXml(System.IO.FileInfo path);
    }
}
