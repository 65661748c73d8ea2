/*
 * Translates operations held by the Lorvomex Common functions (FEKOperations, FElementKind,
 * FPermissions) into Operation DTOs and back. Most methods run inside a SessionScope opened with
 * the session id from the run parameters, and each library result is passed through Verify. When
 * reading, every operation is joined to its element kind, whose Name becomes Group and whose Owner
 * becomes Module. Operations whose element kind is not found are left out. Adding validates the
 * list, groups it by module and group, finds or creates a secured element kind for each pair, and
 * stores the operations inside one TransScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Users.Interfaces.DTO;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Users;
using PrilaDex.Users.Interfaces.Repositories;
using static Lorvomex.Common.StructTree.Struct.DataSetStruct;

namespace PrilaDex.Users.DAL.Repositories
{
    public class OperationsRepository:IOperationsRepository
    {
        /// <summary>
        /// Supplies the SessionId that every SessionScope in this class is opened with.
        /// </summary>
        private readonly ICMNLibsRunParams cmnLibsRunParams;

        public OperationsRepository(
            ICMNLibsRunParams cmnLibsRunParams
            )
        {
            this.cmnLibsRunParams = cmnLibsRunParams;
        }

        #region IOperationsRepository members

        public List<Operation> GetAllOperations()
        {
            // Delegates to the cached read, so both public reads return the same data.
            return GetAllOperationsFromCache();
        }

        public List<Operation> GetAllOperationsFromCache()
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                COperation[] coperations;
                // The array filled by the cached call is converted to a list and joined to element
                // kinds that are looked up afterwards.
                FEKOperations.GetAllOperationsCached(out coperations).Verify();

                return FromLorvomexCommon(coperations.ToList(), null);
            }
        }

        /// <summary>
        /// When kindsDict is null, the element kinds are loaded here for the distinct element kind
        /// ids of the given operations. Callers that already hold the kinds pass them in, and the
        /// join then also acts as a filter.
        /// </summary>
        private List<Operation> FromLorvomexCommon(List<COperation> Coperations, Dictionary<int, CElementKind> kindsDict)
        {
            List<Operation> operation = new List<Operation>();
            if (kindsDict == null)
            {
                DREnumerable<CElementKind> Celementkinds = null;
                // Distinct keeps the In condition short when many operations share one element
                // kind. For example, ten operations on kinds 4, 4 and 7 query only ids 4 and 7.
                FElementKind.GetElementKinds(new[] { new CCondition(new ElementKindsDataTable().ElementKindIdColumn, SSOperationType.In, Coperations.Select(co => co.ElementKindId.IntId).Distinct().ToList()) }, out Celementkinds).Verify();
                kindsDict = new Dictionary<int, CElementKind>();
                if (Celementkinds != null)
                {
                    using (Celementkinds)
                    {
                        foreach (CElementKind elementkind in Celementkinds)
                            kindsDict.Add(elementkind.Id.IntId, elementkind);
                    }
                }
            }

            // An inner join drops every operation whose element kind id has no entry in kindsDict,
            // so the result can be shorter than Coperations.
            IEnumerable<Operation> operations = from op in Coperations
                                                join kinds in kindsDict on op.ElementKindId.IntId equals kinds.Key
                                                    select FromLorvomexCommon(op, kinds.Value);
            operation.AddRange(operations);

            return operation;
        }

        /// <summary>
        /// Group is taken from the element kind's name and Module from its owner, not from the
        /// operation itself.
        /// </summary>
        private Operation FromLorvomexCommon(IOperation lorvomexCommonOperation, IElementKind ek)
        {
            var wynik = new Operation()
                {
                    Id = lorvomexCommonOperation.Id.IntId,
                    Guid = lorvomexCommonOperation.Id.GuidId,
                    Description = lorvomexCommonOperation.Description,
                    Group = ek.Name,
                    Module = ek.Owner,
                    Name = lorvomexCommonOperation.Name,
                    Shortcut = lorvomexCommonOperation.Shortcut
                };

            return wynik;
        }

        public List<Operation> GetGroupOperations(string group)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                DREnumerable<CElementKind> ieks = null;

                // Matches element kinds by name, so a group name shared by several modules returns
                // the operations of all of them.
                FElementKind.GetElementKinds(new[] { new CCondition(new ElementKindsDataTable().NameColumn, group) }, out ieks).Verify();

                // An unknown group yields an empty list rather than an error.
                if (ieks == null)
                {
                    return new List<Operation>();
                }

                // The kinds are copied into a list and the reader is disposed before the per-kind
                // operation queries run.
                List<CElementKind> kinds = new List<CElementKind>();
                using (ieks)
                {
                    foreach (CElementKind kind in ieks)
                        kinds.Add(kind);
                }

                List<Operation> operations = new List<Operation>();
                foreach (CElementKind iek in kinds)
                {
                    List<IOperation> iOperations = null;
                    // One query per element kind. A null result means the kind has no operations
                    // to add.
                    FEKOperations.GetAllOperationsForElementKind(iek.Id, out iOperations).Verify();

                    if(iOperations != null)
                        foreach (IOperation iOperation in iOperations)
                            operations.Add(FromLorvomexCommon(iOperation, iek));
                }

                return operations;
            }
        }

        public List<Operation> GetModuleOperations(string module)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                DREnumerable<CElementKind> iek = null;
                // Element kinds owned by the module are collected into a dictionary keyed by int
                // id.
                FElementKind.GetElementKindsByOwner(new List<string> { module }, out iek).Verify();

                if (iek == null)
                {
                    return new List<Operation>();
                }

                var ekdict = new Dictionary<int, CElementKind>();
                using (iek)
                {
                    foreach (CElementKind kind in iek)
                        ekdict.Add(kind.Id.IntId, kind);
                }

                List<COperation> ops = new List<COperation>();

                DREnumerable<COperation> iOperations = null;
                // All operations are loaded without a filter, and module filtering happens only
                // through the join against ekdict in FromLorvomexCommon.
                FEKOperations.GetAllOperations(out iOperations).Verify();

                if (iOperations != null)
                {
                    using (iOperations)
                    {
                        foreach (COperation iOperation in iOperations)
                            ops.Add(iOperation);
                    }
                }
                // Passing the non-null ekdict skips the second element kind lookup, so operations
                // of kinds outside the module are discarded.
                return FromLorvomexCommon(ops, ekdict);
            }
        }

        private IOperation GetCMNOperation(OperationId id)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            { 
                if (id == null || id.Id == null)
                    return null;

                IOperation op = null;

                // The type of id.Id selects the lookup. An int builds an identifier with
                // Guid.Empty, a Guid builds an identifier from the Guid alone, and a string is
                // passed as it is. Any other type leaves op null.
                if (id.Id is int)
                {
                    FEKOperations.GetOperation(new CIdentifier((int)id.Id, Guid.Empty), out op).Verify();
                }
                else if (id.Id is Guid)
                {
                    FEKOperations.GetOperation(new CIdentifier((Guid)id.Id), out op).Verify();
                }
                else if (id.Id is string)
                {
                    FEKOperations.GetOperation((string)id.Id, out op).Verify();
                }
                return op;
            }
        }

        public Operation GetOperation(OperationId id)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                if (id == null || id.Id == null)
                    return null;

                // A null op covers both an unknown id and an id of an unsupported type.
                var op = GetCMNOperation(id);

                if (op == null)
                    return null;

                IElementKind iek = null;
                // The element kind is needed to fill Group and Module. Without it, null is
                // returned instead of a partially filled Operation.
                FElementKind.GetElementKind(op.ElementKindId, out iek).Verify();

                if (iek == null)
                    return null;

                return FromLorvomexCommon(op, iek);
            }
        }

        public void RemoveOperation(OperationId id)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                if (id == null || id.Id == null)
                    return;

                var op = GetCMNOperation(id);

                if (op == null)
                {
                   return;
                }

                // Deletion needs both the operation id and its element kind id, which is why the
                // operation is fetched first. An id that is not found is ignored silently.
                FEKOperations.DeleteOperation(new List<IIdentifier>(new[] { op.Id }), op.ElementKindId).Verify();
            }
        }

        /// <summary>
        /// Null entries are skipped by every check. A list with at least one non-null operation has
        /// to pass all four checks before AddOperations writes anything.
        /// </summary>
        private void ValidateOperations(List<Operation> operations)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                if (operations == null || operations.Count == 0)
                    return;

                if (operations.Any(op => op != null && string.IsNullOrEmpty(op.Group)))
                    throw new Exception("W przekazanej kolekcji istnieją operacje, które mają nieokreśloną grupę. Zapis nie jest możliwy");

                if (operations.Any(op => op != null && string.IsNullOrEmpty(op.Module)))
                    throw new Exception("W przekazanej kolekcji istnieją operacje, które mają nieokreślony moduł. Zapis nie jest możliwy");

                // Shortcut and name are both required because the shortcut is also the key of the
                // duplicate check that follows.
                if (operations.Any(op => op != null && (string.IsNullOrEmpty(op.Shortcut) || string.IsNullOrEmpty(op.Name))))
                    throw new Exception("W przekazanej kolekcji istnieją operacje, które mają nieokreślony skrót lub nazwę. Zapis nie jest możliwy");

                DREnumerable<COperation> iOperations;
                // Any stored operation that already uses one of the new shortcuts makes the whole
                // batch fail.
                FEKOperations.GetOperationsByShortcuts(operations.Where(op => op != null).Select(op => op.Shortcut).ToArray(), out iOperations).Verify();
                if (iOperations != null)
                {
                    StringBuilder Shortcuts = new StringBuilder();

                    using (iOperations)
                    {
                        short i = 0;

                        foreach (COperation iOperation in iOperations)
                        {
                            if (Shortcuts.Length > 0)
                                Shortcuts.Append(", ");
                            Shortcuts.Append(iOperation.Shortcut);
                            // The counter limits the message. Shortcuts are appended for i = 0, 1
                            // and 2, and at i = 3 the fourth one is appended, followed by ", ...
                            // ", and the loop stops. So at most four shortcuts are listed.
                            if (i++ > 2)
                            {
                                Shortcuts.Append(", ... ");
                                break;
                            }
                        }

                        // Any shortcut that was appended means at least one clash, so the
                        // exception is thrown inside the using block with the collected list.
                        if (Shortcuts.Length > 0)
                            throw new Exception(string.Format("Istnieją już operacje o skrótach {0}", Shortcuts.ToString()));
                    }
                }
            }
        }

        public void AddOperations(List<Operation> operations)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                // An empty or null list returns before validation and before any element kind
                // lookup.
                if (operations == null || operations.Count == 0)
                    return;

                ValidateOperations(operations);

                // Tuple keys compare by value, so every operation with the same module and group
                // goes into one list and is added to a single element kind.
                Dictionary<Tuple<string, string>, List<COperation>> cmnOpeationsTypes = new Dictionary<Tuple<string, string>, List<COperation>>();

                var groupsOpers = from op in operations
                           where op != null
                           select new { Oper = op, Key = new Tuple<string, string>(op.Module, op.Group) };

                foreach (var co in groupsOpers)
                {
                    if (!cmnOpeationsTypes.ContainsKey(co.Key))
                        cmnOpeationsTypes.Add(co.Key, new List<COperation>());
                    COperation cop = new COperation(co.Oper.Shortcut, co.Oper.Name, co.Oper.Description);
                    // An empty Guid gets a fresh one, and a Guid supplied by the caller is kept,
                    // so callers can pin an operation's identity.
                    if (co.Oper.Guid == Guid.Empty)
                        cop.Id.GuidId = Guid.NewGuid();
                    else
                        cop.Id.GuidId = co.Oper.Guid;
                    cmnOpeationsTypes[co.Key].Add(cop);
                }

                var ekdt = new ElementKindsDataTable();
                // One condition per module and group pair, each requiring both the Owner (module)
                // and the Name (group) to match.
                CCondition[] conditions = (from eks in cmnOpeationsTypes.Keys
                                          select new CCondition(SSLogic.And, new CCondition(ekdt.OwnerColumn, eks.Item1) /*moduł*/, new CCondition(ekdt.NameColumn, eks.Item2)/*grupa*/ )).ToArray();

                List<CElementKind> elementKinds = new List<CElementKind>();
                DREnumerable<CElementKind> ieks = null;
                FElementKind.GetElementKinds(conditions, out ieks).Verify();
                // A null reader aborts the whole add before the transaction starts. An empty
                // result is not treated as an error, and it leads to new element kinds for every
                // pair.
                if (ieks != null)
                {
                    using (ieks)
                    {
                        foreach (CElementKind element in ieks)
                        {
                            elementKinds.Add(element);
                        }
                    }
                }
                else
                    throw new Exception("Nie udało się określić rodzajów elementów dla operacji");

                // All element kind creation, securing and operation inserts for every pair happen
                // in this scope. Complete is called only after the loop finishes, so an exception
                // on any pair skips it.
                using (TransScope transT = new TransScope())
                {
                    foreach (Tuple<string, string> key in cmnOpeationsTypes.Keys)
                    {
                        Func<CElementKind, bool> ekExist = delegate(CElementKind ek)
                        {
                            // The delegate captures the current key, so the lookup is matched
                            // against this pair's module and group.
                            return ek.Owner == key.Item1 && ek.Name == key.Item2;
                        };

                        IElementKind ielementKind = null;
                        if (!elementKinds.Any(ekExist))
                        {
                            FElementKind.NewElementKind(out ielementKind).Verify();
                            // A new element kind gets a random Guid string as its shortcut and a
                            // random GuidId. Owner and Name are what later reads turn into Module
                            // and Group.
                            ielementKind.Shortcut = Guid.NewGuid().ToString();
                            ielementKind.Owner = key.Item1;
                            ielementKind.Name = key.Item2;
                            ielementKind.Id.GuidId = Guid.NewGuid();
                            FElementKind.SaveElementKind(ielementKind).Verify();
                            // A newly created kind is secured with a null operation list, while an
                            // existing kind that is not yet secured receives this pair's
                            // operations in the call below.
                            FPermissions.SecureElementKind(ielementKind, Lorvomex.Common.Essets.FEssets.AllDataSetName, string.Empty, null).Verify();
                        }
                        else
                        {
                            ielementKind = elementKinds.First(ekExist);

                            bool SecureAlready = false;
                            // Securing an existing kind again is skipped when it already has
                            // permissions.
                            FPermissions.IsElementKindAlreadySecured(ielementKind.Id, out SecureAlready).Verify();

                            if (!SecureAlready)
                                FPermissions.SecureElementKind(ielementKind, Lorvomex.Common.Essets.FEssets.AllDataSetName, string.Empty, cmnOpeationsTypes[key]).Verify();
                        }

                        // Operations are attached to the kind's id, which is either the one just
                        // saved or the one found by the lookup.
                        FEKOperations.AddOperation(cmnOpeationsTypes[key], ielementKind.Id).Verify();

                    }
                    transT.Complete();
                }
            }
        }

        public void ModifyOperation(Operation operation)
        {
            throw new NotImplementedException("Metoda ModifyOperation nie jest zaimplementowana");
        }

        #endregion

    }
}
