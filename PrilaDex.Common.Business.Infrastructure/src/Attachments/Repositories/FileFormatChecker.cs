/*
 * Wraps two calls into FAttachments about file formats. One checks whether a single format is
 * allowed; the other builds a message listing all forbidden formats and some of the skipped files.
 * Failures become fixed Polish messages and a trace entry, and are never thrown to the caller.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Attachments.Repositories
{
    public class FileFormatChecker
    {
        public bool CheckIfFormatIsOk(string fileFormat, out string message)
        {
            bool isOk = false;
            message = string.Empty;

            try
            {
                // CResult wraps the call's return code, while isOk receives the check's answer
                // through the out parameter.
                var result = new CResult("Sprawdzanie czy format pliku jest dozwolony")
                    .Check(FAttachments.CheckIfFormatIsOk(fileFormat, out isOk));
                if (result.Success)
                {
                    return isOk;
                }
                else
                {
                    message = "Błąd przy sprawdzaniu formatu pliku";
                    // On a failed check, message signals the error and isOk is returned as the
                    // call left it, false unless the call set it.
                    return isOk;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("FileFormatChecker.CheckIfFormatIsOk()\n" + ex.Message);
                message = "Błąd przy sprawdzaniu formatu pliku";
                return false;
            }
        }

        public string PrepareAndGetFormatedErrorMessage(List<string> fileNames)
        {
            try
            {
                string formats;
                var result = new CResult("Przygotowanie i zwrócenie wiadomości")
                    .Check(FAttachments.GetAllForbiddenFormatsAsString(out formats));
                if (result.Success)
                {
                    // Only the first five file names are listed. For example, seven skipped files
                    // show the first five, with no count of the other two.
                    return $"Pliki o rozszerzeniu {formats} są niemożliwe do dołączenia. \nPominięte pliki: {String.Join(", ", fileNames.Take(5))}.";
                }
                else
                {
                    return "Błąd formatowania wiadomości";
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("FileFormatChecker.PrepareAndGetFormatErrorMessage()\n" + ex.Message);
                return "Błąd formatowania wiadomości";
            }
        }
    }
}
