/*
 * Reads the auto-send mode for one department and document type.
 */
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.KSeFSettings.Interfaces
{
    public interface IKsefSettingsReaderService
    {
        KsefAutoSendEnum ReadAutoSend(int departmentId, int documentTypeId);
    }
}
