/*
 * Each override turns one data-supplier request into a call of the matching delegate. Everything
 * is wrapped in a CResult, so a missing delegate (NotSupportedException), a wrong data type
 * (InvalidCastException) or any exception thrown by a delegate is recorded in the returned result
 * instead of propagating. Results returned by the delegates are merged through Check. Cancelling
 * has no delegate of its own and reuses the read path.
 */
using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Data supplier of one business object type, built from the functions of its service (new,
    /// get by identifier, save, validate, remove). It serves the requests of the object it is
    /// attached to (<see cref="_CDataTargetFasade"/>): a read fetches the object by the "Id"
    /// parameter (or the object's own Id) and copies it into the requesting object; a write saves
    /// it, or removes it when the "Operation" parameter is "Remove".
    /// </summary>
    public class CDataSupplierOO<T> : DaltedorDataSupplier where T : class
    {
        public delegate IResult NewDataFunc(out T obj);
        public delegate IResult GetDataFunc(IIdentifier id, out T obj);
        public delegate IResult SaveFunc(T obj);
        public delegate IResult ValidateFunc(T obj, out bool valid);
        public delegate IResult RemoveFunc(T obj);

        /// <summary>
        /// Set only in the constructor. A null entry makes the matching request fail through
        /// NotSupportedException inside the result, except for validate, where null means no check.
        /// </summary>
        private readonly NewDataFunc newData;
        private readonly GetDataFunc getData;
        private readonly SaveFunc save;
        private readonly ValidateFunc validate;
        private readonly RemoveFunc remove;

        /// <summary>
        /// Without a remove function, a write whose Operation is "Remove" ends in
        /// NotSupportedException inside the result.
        /// </summary>
        public CDataSupplierOO(NewDataFunc newData, GetDataFunc getData, SaveFunc save, ValidateFunc validate)
            : this(newData, getData, save, validate, null)
        {
        }

        /// <summary>
        /// Any function may be null: the matching request is then not supported (validation is
        /// skipped).
        /// </summary>
        public CDataSupplierOO(NewDataFunc newData, GetDataFunc getData, SaveFunc save, ValidateFunc validate, RemoveFunc remove)
        {
            this.newData = newData;
            this.getData = getData;
            this.save = save;
            this.validate = validate;
            this.remove = remove;
        }

        protected override IResult OnNewData(ref object data, NewDataParameters readParams)
        {
            CResult result = new CResult("OnNewData");
            try
            {
                if (this.newData == null)
                    throw new NotSupportedException();
                T obj;
                result.Check(this.newData(out obj));
                // The caller's data is replaced only when the new-data function succeeded. On
                // failure it keeps its previous value.
                if (result.Success)
                    data = obj;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = new CResult("OnReadData");
            try
            {
                if (this.getData == null)
                    throw new NotSupportedException();

                IIdentifier id = null;
                // An "Id" parameter that is not an IIdentifier casts to null here, so the object's
                // own Id is used instead.
                if (readParams != null && readParams.ContainsKey(_CDataTargetFasade.IdParameterName))
                    id = readParams[_CDataTargetFasade.IdParameterName] as IIdentifier;
                // If neither source yields an id, getData is still called, with a null id.
                if (id == null && data is IIdentifiable)
                    id = ((IIdentifiable)data).Id;

                T obj;
                result.Check(this.getData(id, out obj));
                // On failure, or when no object is found, data is left as it was.
                if (result.Success && obj != null)
                {
                    ICopyFrom target = data as ICopyFrom;
                    // Copying into the caller's existing object keeps references to it valid.
                    // Replacing data through the ref parameter is used only when the target cannot
                    // copy or is already the fetched instance.
                    if (target != null && !object.ReferenceEquals(target, obj))
                        target.CopyFrom(obj);
                    else
                        data = obj;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            CResult result = new CResult("OnWriteData");
            try
            {
                // A null data casts to null without throwing and reaches the save or remove
                // function as null.
                T obj = (T)data;
                // The value must be the exact string "Remove", because Equals is case-sensitive
                // and type-checked. For example, "remove" or any non-string value takes the save
                // path.
                bool removing = writeParams != null && writeParams.ContainsKey(_CDataTargetFasade.OperationParameterName)
                    && "Remove".Equals(writeParams[_CDataTargetFasade.OperationParameterName]);
                if (removing)
                {
                    if (this.remove == null)
                        throw new NotSupportedException();
                    result.Check(this.remove(obj));
                }
                else
                {
                    if (this.save == null)
                        throw new NotSupportedException();
                    result.Check(this.save(obj));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            CResult result = new CResult("OnValidateData");
            try
            {
                if (this.validate != null)
                {
                    bool valid;
                    // The exception is added only when the validate call itself succeeded and
                    // reported the object as invalid. A failed call leaves only its own errors in
                    // the result.
                    if (result.Check(this.validate((T)data, out valid)) && !valid)
                        result.Add(new ObjectValidationException("Obiekt nie jest poprawny", string.Empty));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Cancelling the changes reads the object again.
        /// </summary>
        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Data is a by-value parameter here, so if OnReadData replaces it the change stays
            // local. Only the CopyFrom path updates the caller's object.
            return this.OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
