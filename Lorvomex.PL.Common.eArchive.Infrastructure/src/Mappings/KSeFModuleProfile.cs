/*
 * Registers two AutoMapper conversions between KSeFStatusEnumType and the DTO enum
 * KSeFInvoiceState, one for each direction. Each conversion is a switch over six cases, and the
 * two switches are exact inverses over those cases, so a value mapped there and back comes out
 * unchanged. Any other value, such as a number cast to the enum, makes the converter throw
 * InvalidEnumArgumentException carrying the raw number and the source enum type.
 */
using AutoMapper;
using Lorvomex.PL.Common.eArchive.DTO;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Mappings
{
    public class KSeFModuleProfile : Profile
    {
        public KSeFModuleProfile()
        {
            // ConvertUsing replaces AutoMapper's default enum handling, so members are paired by
            // this switch rather than by name or numeric value; the destination argument is
            // ignored.
            CreateMap<KSeFStatusEnumType, KSeFInvoiceState>().ConvertUsing((KSeFStatusEnumType value, KSeFInvoiceState destination) =>
            {
                switch (value)
                {
                    case KSeFStatusEnumType.Approved: return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.APPROVED_BY_KSEF;
                    // ApprovedOffline maps to OfflineAccepted.
                    case KSeFStatusEnumType.ApprovedOffline
                        : return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.OfflineAccepted;
                    case KSeFStatusEnumType.InvalidData: return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.REJECTED_BY_KSEF;
                    case KSeFStatusEnumType.InProgress: return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.PENDING_FOR_VALIDATION_BY_KSEF;
                    case KSeFStatusEnumType.Duplicate: return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.Duplicate;
                    case KSeFStatusEnumType.Error: return Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState.ERROR;
                    // Reached by any value outside the six cases, including a defined member that
                    // has no case here; the exception reports its integer value.
                    default: throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(KSeFStatusEnumType));
                }
            });

            // Reverse of the map above; adding a case to one switch without the matching case in
            // the other breaks the round trip.
            CreateMap<KSeFInvoiceState, KSeFStatusEnumType>().ConvertUsing((KSeFInvoiceState value, KSeFStatusEnumType destination) =>
            {
                switch (value)
                {
                    case KSeFInvoiceState.APPROVED_BY_KSEF: return KSeFStatusEnumType.Approved;
                    case KSeFInvoiceState.OfflineAccepted
                        : return KSeFStatusEnumType.ApprovedOffline;
                    case KSeFInvoiceState.REJECTED_BY_KSEF: return KSeFStatusEnumType.InvalidData;
                    case KSeFInvoiceState.PENDING_FOR_VALIDATION_BY_KSEF: return KSeFStatusEnumType.InProgress;
                    case KSeFInvoiceState.Duplicate: return KSeFStatusEnumType.Duplicate;
                    case KSeFInvoiceState.ERROR: return KSeFStatusEnumType.Error;
                    default: throw new InvalidEnumArgumentException(nameof(value), (int)value, typeof(KSeFInvoiceState));
                }
            });
        }
    }
}
