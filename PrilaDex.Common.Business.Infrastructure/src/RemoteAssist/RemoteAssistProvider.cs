/*
 * Makes sure a remote-assistance executable of at least a fixed minimum file version is in a
 * per-user folder under local application data, then starts it. If the file is missing, its
 * version can't be read, or it is older, it is downloaded first through the injected file service.
 * Download errors are shown through the shell navigator, and an older copy already on disk is
 * still started.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Business.Interfaces.RemoteAssist;
using PrilaDex.Common.Interfaces;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace PrilaDex.Common.Business.Infrastructure.RemoteAssist
{
    public class RemoteAssistProvider : IRemoteAssistProvider
    {

        private IShellNavigator _shellNavigator;
        private IFilesService _filesService;

        private const string AssistantFileUrl = @"https://download.vendor.example/Dodatkowe/AnyDesk/AnyDesk_dla_Klientow.exe";
        private const string AssistantFileName = "AnyDesk.exe";

        private readonly string DownloadPath;

        public RemoteAssistProvider(IShellNavigator shellNavigator, IFilesService filesService)
        {
            _shellNavigator = shellNavigator;
            _filesService = filesService;
            DownloadPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Lorvomex\AnyDesk";
        }

        public async Task OpenRemoteAssistant()
        {
            string assistantFileLocalPath = DownloadPath + @"\" + AssistantFileName;
            var version = new Version(0,0,0,0);
            if (File.Exists(assistantFileLocalPath))
            {
                try
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(assistantFileLocalPath);
                    version = new Version(versionInfo.FileVersion);
                } catch
                {

                }
            }

            //brak pliku lub nieaktualna wersja - pobieramy z chmury
            if (version < new Version(8, 0, 6, 0))
            {
                try
                {
                    // The folder must exist before the download writes into it. CreateDirectory
                    // does nothing if it is already there.
                    Directory.CreateDirectory(DownloadPath);
                    await _filesService.DownloadFile(AssistantFileUrl, assistantFileLocalPath);
                }
                catch (Exception ex)
                {
                    _shellNavigator.ShowError(ex.Message);
                    // If the download fails but an earlier copy exists, that copy is still
                    // started. With no file at all, the method returns without starting anything.
                    if (!File.Exists(assistantFileLocalPath))
                        return;
                    
                }
            }
            
            Process.Start(assistantFileLocalPath);

        }
        
    }
}
