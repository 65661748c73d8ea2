using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Bank system: its name, the formats of its transfers and statements (format plugins) and their parameters.
    /// When a format is changed, its parameter list becomes the new format's parameters with their default values.
    /// </summary>
    public class CBankSystem : IBankSystem
    {
        private readonly ParameterList transferOutParameters = new ParameterList();
        private readonly ParameterList statementInParameters = new ParameterList();

        /// <summary>
        /// New bank system, without a name or formats (its identifier is given when it is saved).
        /// </summary>
        public CBankSystem()
        {
            Id = CIdentifier.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// Bank system as stored: the parameters of each format get the stored values (ValueLast as well).
        /// </summary>
        internal CBankSystem(BankSystemRecord record)
        {
            Id = new CIdentifier(record.Guid);
            Name = record.Name;
            TransferOutFormatId = record.TransferOutFormatGuid.HasValue ? new CIdentifier(record.TransferOutFormatGuid.Value) : null;
            StatementInFormatId = record.StatementInFormatGuid.HasValue ? new CIdentifier(record.StatementInFormatGuid.Value) : null;
            SetStoredValues(TransferOutFormatParameters, record.TransferOutParameters);
            SetStoredValues(StatementInFormatParameters, record.StatementInParameters);
        }

        public IIdentifier Id { get; set; }

        public string Name { get; set; }

        public IIdentifier TransferOutFormatId { get; set; }

        public IIdentifier StatementInFormatId { get; set; }

        public IBankFormat TransferOutFormat
        {
            get { return FBankFormatPlugin.GetBankFormat(TransferOutFormatId); }
        }

        public IBankFormat StatementInFormat
        {
            get { return FBankFormatPlugin.GetBankFormat(StatementInFormatId); }
        }

        public List<BankSystemParameter> TransferOutFormatParameters
        {
            get { return transferOutParameters.For(TransferOutFormatId); }
        }

        public List<BankSystemParameter> StatementInFormatParameters
        {
            get { return statementInParameters.For(StatementInFormatId); }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The stored form of the bank system; saved values become the parameters' last values.
        /// </summary>
        internal BankSystemRecord ToRecord()
        {
            BankSystemRecord record = new BankSystemRecord();
            record.Guid = Id.GuidId;
            record.Name = Name;
            record.TransferOutFormatGuid = CIdentifier.IsNullOrEmpty(TransferOutFormatId) ? null : TransferOutFormatId.GuidId;
            record.StatementInFormatGuid = CIdentifier.IsNullOrEmpty(StatementInFormatId) ? null : StatementInFormatId.GuidId;
            record.TransferOutParameters = GetValues(TransferOutFormatParameters);
            record.StatementInParameters = GetValues(StatementInFormatParameters);
            return record;
        }

        private static void SetStoredValues(List<BankSystemParameter> parameters, Dictionary<string, string> values)
        {
            if (values == null)
                return;
            foreach (BankSystemParameter parameter in parameters)
            {
                string value;
                if (parameter.DisplayName != null && values.TryGetValue(parameter.DisplayName, out value))
                    parameter.Value = parameter.ValueLast = value;
            }
        }

        private static Dictionary<string, string> GetValues(List<BankSystemParameter> parameters)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (BankSystemParameter parameter in parameters.Where(p => p.DisplayName != null))
            {
                values[parameter.DisplayName] = parameter.Value;
                parameter.ValueLast = parameter.Value;
            }
            return values;
        }

        /// <summary>
        /// The parameter list of one format of the bank system; built again from the format's defaults when the
        /// format is another than the one it was built for.
        /// </summary>
        private class ParameterList
        {
            private readonly List<BankSystemParameter> parameters = new List<BankSystemParameter>();
            private Guid? builtFor;
            private bool built;

            public List<BankSystemParameter> For(IIdentifier formatId)
            {
                Guid? formatGuid = CIdentifier.IsNullOrEmpty(formatId) ? null : formatId.GuidId;
                if (!built || builtFor != formatGuid)
                {
                    parameters.Clear();
                    IBankFormat format = FBankFormatPlugin.GetBankFormat(formatId);
                    if (format != null)
                        foreach (BankSystemParameter parameter in format.GetDefaultParameters())
                        {
                            parameter.Value = parameter.ValueDefault;
                            parameter.ValueLast = parameter.ValueDefault;
                            parameter.ErrorText = null;
                            parameters.Add(parameter);
                        }
                    builtFor = formatGuid;
                    built = true;
                }
                return parameters;
            }
        }
    }

    /// <summary>
    /// A bank system as kept in the configuration store (<see cref="FBankSystem"/>).
    /// </summary>
    [Serializable]
    internal class BankSystemRecord
    {
        public Guid Guid;
        public string Name;
        public Guid? TransferOutFormatGuid;
        public Guid? StatementInFormatGuid;
        public Dictionary<string, string> TransferOutParameters;
        public Dictionary<string, string> StatementInParameters;
    }
}
