using System;
using System.Globalization;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// A notice together with the field values of the changed record, when they were sent.
    /// </summary>
    public class BasUpdateInfoEx : BasUpdateInfo
    {
        /// <summary>
        /// Copies the notice; data is optional.
        /// </summary>
        public BasUpdateInfoEx(BasUpdateInfo info, BasUpdateData data = null)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            Id = info.Id;
            TableName = info.TableName;
            RecordId = info.RecordId;
            Operation = info.Operation;
            TerminalId = info.TerminalId;
            isLocalChange = info.isLocalChange;
            ListID = info.ListID;
            Data = data;
        }

        /// <summary>
        /// Field values of the changed record; null when none were sent.
        /// </summary>
        public BasUpdateData Data { get; }

        /// <summary>
        /// True when field values came with the notice.
        /// </summary>
        public bool HasData()
        {
            return Data != null;
        }

        /// <summary>
        /// True when the field values hold the field.
        /// </summary>
        public bool HasField(string field)
        {
            return Data != null && Data.HasField(field);
        }

        /// <summary>
        /// The field as an integer; not Valid when the field is missing, empty or not a number.
        /// </summary>
        public BasUpdateFieldValue<int> FieldToInt(string field)
        {
            if (!HasField(field))
                return new BasUpdateFieldValue<int>(false, 0);

            object value = Data[field];
            if (value == null || value is DBNull)
                return new BasUpdateFieldValue<int>(false, 0);

            int result;
            if (int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return new BasUpdateFieldValue<int>(true, result);

            return new BasUpdateFieldValue<int>(false, 0);
        }
    }
}
