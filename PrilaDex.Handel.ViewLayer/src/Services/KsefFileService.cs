/*
 * Shows Windows Forms dialogs for picking XML files to import and a folder to export into. The
 * last-used import directory and export folder are stored in the user profile under one section,
 * each with its own key. Each dialog starts in the stored location, or in the user's Personal
 * folder when none is stored, and the stored value is updated only after an OK result.
 */
using PrilaDex.Handel.Interfaces.Repositories;
using PrilaDex.Handel.Interfaces.Services;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class KsefFileService : IKsefFileService
    {
        private readonly IProfileRepository profileRepository;

        private const string InvoiceKsefImportExportSection = "InvoiceKsefImportExport";
        private const string KsefImportPath = "KsefImportPath";
        private const string KsefExportPath = "ExportPath";

        public KsefFileService(IProfileRepository profileRepository)
        {
            this.profileRepository = profileRepository;
        }

        public IEnumerable<string> GetFilesPath()
        {
            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Pliki XML (*.xml)|*.xml",
                InitialDirectory = profileRepository.GetUserProfileString(InvoiceKsefImportExportSection, KsefImportPath) ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                RestoreDirectory = true
            };

            DialogResult result = dialog.ShowDialog();

            // Any non-OK result returns an empty list rather than null, and the stored import
            // directory stays as it was.
            if(result != DialogResult.OK)
            {
                return new List<string>();
            }
            else
            {
                // Only the directory of FileName, the first selected file, is saved, which is
                // enough because a multiselect dialog picks files from a single folder.
                profileRepository.WriteUserProfileString(InvoiceKsefImportExportSection, KsefImportPath, Path.GetDirectoryName(dialog.FileName));

                if(dialog.FileNames.Any())
                {
                    return dialog.FileNames.ToList();
                }
                else
                {
                    return new List<string>();
                }
            }
          
        }

        public string GetSavePath()
        {
            var exportPath = profileRepository?.GetUserProfileString(InvoiceKsefImportExportSection, KsefExportPath);
            var dialog = new FolderBrowserDialog
            {
                SelectedPath = exportPath ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
            };

            var result = dialog.ShowDialog();

            if (result != DialogResult.OK)
            {
                // Unlike GetFilesPath, a cancelled dialog here yields null, so callers must check
                // for it before using the path.
                return null;
            }

            // The chosen folder becomes the starting location the next time this dialog opens.
            profileRepository?.WriteUserProfileString(InvoiceKsefImportExportSection, KsefExportPath, dialog.SelectedPath);
            return dialog.SelectedPath;
        }
    }
}
