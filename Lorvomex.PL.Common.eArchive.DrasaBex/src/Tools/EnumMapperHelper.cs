/*
 * Converts enum values from the GraphQL client API into the matching DTO enum types. Most enums
 * get a pair of methods: a non-nullable overload that maps with a switch, and a nullable overload
 * that returns null for null and otherwise calls the first. Unmatched values mostly throw
 * MapperException, but the system-type and schema-version mappers fall back to an Undefined member
 * instead. The subscription-state mapper is the only single method: it takes a nullable input,
 * returns a non-nullable result and throws on null.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    internal static partial class EnumMapperHelper
    {
        /// <summary>
        /// Some client statuses merge into one DTO status, so the DTO cannot tell them apart.
        /// IN_PROGRESS and RETRIEVING both become InProgress. COMMUNICATION_ERROR becomes Pending,
        /// not Error. BUSINESS_ERROR becomes InvalidData.
        /// </summary>
        public static KSeFStatusEnumType MapKSeFStatus(KSeFStatus ksefStatus)
        {
            switch (ksefStatus)
            {
                case KSeFStatus.APPROVED:
                    return KSeFStatusEnumType.Approved;
                case KSeFStatus.BUSINESS_ERROR:
                    return KSeFStatusEnumType.InvalidData;
                case KSeFStatus.ERROR:
                    return KSeFStatusEnumType.Error;
                case KSeFStatus.TIMEOUT:
                    return KSeFStatusEnumType.Timeout;
                case KSeFStatus.IN_PROGRESS:
                case KSeFStatus.RETRIEVING:
                    return KSeFStatusEnumType.InProgress;
                case KSeFStatus.PENDING:
                case KSeFStatus.COMMUNICATION_ERROR:
                    return KSeFStatusEnumType.Pending;
                // Reached by any value without a case, such as an integer cast to KSeFStatus that
                // matches no member. The message includes that value.
                default:
                    throw new MapperException($"Cannot map value {ksefStatus} to KSeFStatusEnumType");
            };
        }

        /// <summary>
        /// C# picks this overload for a KSeFStatus? argument and the one above for a plain
        /// KSeFStatus. Null gives null and never throws, but a non-null value can still throw
        /// through the call below.
        /// </summary>
        public static KSeFStatusEnumType? MapKSeFStatus(KSeFStatus? ksefStatus)
        {
            KSeFStatusEnumType? result = null;

            if (ksefStatus != null)
            {
                result = MapKSeFStatus(ksefStatus.Value);
            }

            return result;
        }

        /// <summary>
        /// Both members map by the same name. Any other value, such as a cast integer, reaches the
        /// default case and throws.
        /// </summary>
        public static InvoiceBoundEnumType MapInvoiceBound(InvoiceBound bound)
        {
            switch (bound)
            {
                case InvoiceBound.EXTERNAL:
                    return InvoiceBoundEnumType.EXTERNAL;
                case InvoiceBound.INTERNAL:
                    return InvoiceBoundEnumType.INTERNAL;
                default:
                    throw new MapperException($"Cannot map value {bound} to InvoiceBoundEnumType");
            }
        }

        /// <summary>
        /// Same pattern as the nullable status overload: null passes through as null, and any other
        /// value is delegated to the strict mapper.
        /// </summary>
        public static InvoiceBoundEnumType? MapInvoiceBound(InvoiceBound? invoiceBound)
        {
            InvoiceBoundEnumType? result = null;
            if (invoiceBound != null)
            {
                result = MapInvoiceBound(invoiceBound.Value);
            }

            return result;
        }

        /// <summary>
        /// The types are written out with namespaces because both imported namespaces define
        /// RodzajFaktury, so the bare name would be ambiguous. DTO.RodzajFaktury resolves to the
        /// eArchive DTO namespace by walking up from the enclosing namespace.
        /// </summary>
        public static DTO.RodzajFaktury MapDocumentType(Lorvomex.GraphQL.ClientApi.RodzajFaktury type)
        {
            switch (type)
            {
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.KOR:
                    return DTO.RodzajFaktury.KOR;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.VatFree:
                    return DTO.RodzajFaktury.VatFree;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.VAT:
                    return DTO.RodzajFaktury.VAT;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.ZAL:
                    return DTO.RodzajFaktury.ZAL;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.ROZ:
                    return DTO.RodzajFaktury.ROZ;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.UPR:
                    return DTO.RodzajFaktury.UPR;
                case Lorvomex.GraphQL.ClientApi.RodzajFaktury.ReverseCorrection:
                    return DTO.RodzajFaktury.ReverseCorrection;
                default:
                    throw new MapperException($"Cannot map value {type} to RodzajFaktury");
            };
        }

        public static DTO.RodzajFaktury? MapDocumentType(Lorvomex.GraphQL.ClientApi.RodzajFaktury? invoiceType)
        {
            DTO.RodzajFaktury? result = null;

            if (invoiceType != null)
            {
                result = MapDocumentType(invoiceType.Value);
            }

            return result;
        }

        /// <summary>
        /// This mapper never throws, unlike the status mappers: an unknown system becomes
        /// Undefined. FK is the only member whose name changes, becoming Accounting.
        /// </summary>
        public static LorvomexSystemEnumType MapSystemType(LorvomexSystem lorvomexSystem)
        {
            switch (lorvomexSystem)
            {
                case LorvomexSystem.BOS:
                    return LorvomexSystemEnumType.BOS;
                case LorvomexSystem.KH:
                    return LorvomexSystemEnumType.KH;
                case LorvomexSystem.FK:
                    return LorvomexSystemEnumType.Accounting;
                case LorvomexSystem.KADRY_I_PLACE:
                    return LorvomexSystemEnumType.KADRY_I_PLACE;
                default:
                    return LorvomexSystemEnumType.Undefined;
            }
        }

        /// <summary>
        /// Null stays null here, so callers can tell "no system given" (null) apart from "system
        /// not recognised" (Undefined).
        /// </summary>
        public static LorvomexSystemEnumType? MapSystemType(LorvomexSystem? lorvomexSystem)
        {
            LorvomexSystemEnumType? result = null;

            if (lorvomexSystem != null)
            {
                result = MapSystemType(lorvomexSystem.Value);
            }

            return result;
        }

        /// <summary>
        /// The three listed XSD versions become V1, V2 and V3 in the order of the cases. Any other
        /// version gives UNDEFINED instead of an exception.
        /// </summary>
        public static KSeFInvoiceSchemaVersion MapSchemaVersion(KsefXsdVersion schemaVersion)
        {
            switch (schemaVersion)
            {
                case KsefXsdVersion.V11089:
                    return KSeFInvoiceSchemaVersion.V1;
                case KsefXsdVersion.V12648:
                    return KSeFInvoiceSchemaVersion.V2;
                case KsefXsdVersion.V13775:
                    return KSeFInvoiceSchemaVersion.V3;
                default:
                    return KSeFInvoiceSchemaVersion.UNDEFINED;
            }
        }

        public static KSeFInvoiceSchemaVersion? MapSchemaVersion(KsefXsdVersion? schemaVersion)
        {
            KSeFInvoiceSchemaVersion? result = null;

            if (schemaVersion != null)
            {
                result = MapSchemaVersion(schemaVersion.Value);
            }

            return result;
        }

        /// <summary>
        /// UNDEFINED is an explicit case and maps to UNDEFINED, so only values outside the eight
        /// listed members throw. UNPOSTED, NONE_IN_ENVIROMENT, EDITABLE and CHANGED_IN_SYSTEM
        /// change casing on the way.
        /// </summary>
        public static InvoicePostingStatusEnumType MapInvoicePostingStatus(InvoicePostingStatus postingStatus)
        {
            switch (postingStatus)
            {
                case InvoicePostingStatus.UNDEFINED:
                    return InvoicePostingStatusEnumType.UNDEFINED;
                case InvoicePostingStatus.POSTING:
                    return InvoicePostingStatusEnumType.POSTING;
                case InvoicePostingStatus.POSTED:
                    return InvoicePostingStatusEnumType.POSTED;
                case InvoicePostingStatus.POSTING_FAILED:
                    return InvoicePostingStatusEnumType.POSTING_FAILED;
                case InvoicePostingStatus.UNPOSTED:
                    return InvoicePostingStatusEnumType.Unposted;
                case InvoicePostingStatus.NONE_IN_ENVIROMENT:
                    return InvoicePostingStatusEnumType.NoneInEnviroment;
                case InvoicePostingStatus.EDITABLE:
                    return InvoicePostingStatusEnumType.Editable;
                case InvoicePostingStatus.CHANGED_IN_SYSTEM:
                    return InvoicePostingStatusEnumType.ChangedInSystem;
                default:
                    throw new MapperException($"Cannot map value {postingStatus} to InvoicePostingStatusEnumType");
            }
        }

        public static InvoicePostingStatusEnumType? MapInvoicePostingStatus(InvoicePostingStatus? postingStatus)
        {
            InvoicePostingStatusEnumType? result = null;

            if (postingStatus != null)
            {
                result = MapInvoicePostingStatus(postingStatus.Value);
            }

            return result;
        }

        /// <summary>
        /// This method has no nullable twin. Its nullable parameter is only checked here: null
        /// skips the switch and falls through to the throw at the end, so null is an error rather
        /// than a null result.
        /// </summary>
        public static KSeFSubscriptionStateEnumType MapSubscriptionState(SubscriptionStateEnum? subscriptionState)
        {
            if (subscriptionState != null)
            {
                // The null check above ensures GetValueOrDefault returns the real value, never the
                // type's default.
                switch (subscriptionState.GetValueOrDefault())
                {
                    case SubscriptionStateEnum.NONE:
                        return KSeFSubscriptionStateEnumType.NONE;
                    case SubscriptionStateEnum.ENQUEUED:
                        return KSeFSubscriptionStateEnumType.ENQUEUED;
                    case SubscriptionStateEnum.PROCESSING:
                        return KSeFSubscriptionStateEnumType.PROCESSING;
                    case SubscriptionStateEnum.FINISHED:
                        return KSeFSubscriptionStateEnumType.FINISHED;
                    case SubscriptionStateEnum.BLOCKED:
                        return KSeFSubscriptionStateEnumType.BLOCKED;
                    case SubscriptionStateEnum.CANCELLATION_IN_PROGRESS:
                        return KSeFSubscriptionStateEnumType.CANCELLATION_IN_PROGRESS;
                    case SubscriptionStateEnum.CANCELLED:
                        return KSeFSubscriptionStateEnumType.CANCELLED;
                    case SubscriptionStateEnum.Activated:
                        return KSeFSubscriptionStateEnumType.Activated;
                    case SubscriptionStateEnum.Activating:
                        return KSeFSubscriptionStateEnumType.Activating;
                    case SubscriptionStateEnum.DeactivationPending:
                        return KSeFSubscriptionStateEnumType.DeactivationPending;
                    case SubscriptionStateEnum.Deactivated:
                        return KSeFSubscriptionStateEnumType.Deactivated;
                    case SubscriptionStateEnum.ActivationPending:
                        return KSeFSubscriptionStateEnumType.ActivationPending;
                    case SubscriptionStateEnum.Error:
                        return KSeFSubscriptionStateEnumType.Error;
                    case SubscriptionStateEnum.SubscriptionPending:
                        return KSeFSubscriptionStateEnumType.SubscriptionPending;
                }
            }

            // The switch has no default case and every case returns, so control gets here only for
            // null or for a value with no case. Both of these throw.
            throw new MapperException($"Cannot map value {subscriptionState} to SubscriptionState");
        }
    }
}
