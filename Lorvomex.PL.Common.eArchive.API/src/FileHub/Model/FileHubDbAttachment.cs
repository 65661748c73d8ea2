/*
 * Describes one stored attachment: integer id, file name, public flag and binary-type flag.
 */
namespace Lorvomex.PL.Common.eArchive.API.FileHub.Model
{
    public class FileHubDbAttachment
    {
        public int Id { get; set; }
        public bool IsPublic { get; set; }
        public bool IsBinaryFileType { get; set; }
        public string FileName { get; set; }
    }
}
