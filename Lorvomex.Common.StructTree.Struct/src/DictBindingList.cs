/*
 * Holds the dictionary binding list and the model for delegating dictionary permissions to a user.
 * CDelegateLevelType defines three preset levels, each with its own set of operation Guids.
 * CDictPermissionsDelegation copies a user's granted operations and picks a level by comparing an
 * XOR hash of those Guids with the hashes of the presets. Assigning Level replaces the granted
 * operations with the preset's set and sets the change flag, and OperationIntIds turns the held
 * Guids into integer operation ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Binding list of CDict items whose data name is the Dicts constant; EditBlocked and
    /// EditBlockedMsg are plain public fields with no logic in this class.
    /// </summary>
    public class DictBindingList : DaltedorBindingList<CDict>, IControlData
    {
        public const string _Dicts_Id = "Dicts.Id";
        public const string _Dicts = "Dicts";

        public bool EditBlocked;

        public override string DataName
        {
            get { return _Dicts; }
        }

        /// <summary>
        /// Reports no data for every state passed in, whatever the list holds.
        /// </summary>
        public override bool HasData(Defs.DataState state) { return false; }

        public string EditBlockedMsg = "";
    }
}
namespace Lorvomex.Common.StructTree.Struct
{
    public class CDelegateLevelType
    {
        public static Dictionary<DelegateLevel, CDelegateLevelType> AllTypes
        {
            get
            {
                // A new dictionary is built on each read, so callers may change it without
                // touching the shared instances; because keys are the levels, the three entries
                // never overwrite each other.
                Dictionary<DelegateLevel, CDelegateLevelType> types = new Dictionary<DelegateLevel, CDelegateLevelType>();
                types[modify.DelegateLevel] = modify;
                types[custom.DelegateLevel] = custom;
                types[all.DelegateLevel] = all;
                return types;
            }
        }

        /// <summary>
        /// Returns the shared static instance for a level, or null for any value outside the three
        /// enum members.
        /// </summary>
        public static CDelegateLevelType Get(DelegateLevel type)
        {
            switch (type)
            {
                case DelegateLevel.Modify : return modify;
                case DelegateLevel.Custom : return custom;
                case DelegateLevel.All : return all;
                default : return null;
            }
        }

        /// <summary>
        /// The four element operations here are also the first four entries of all, which adds
        /// delegation, dictionary deletion and editing, and activity change.
        /// </summary>
        public static readonly CDelegateLevelType modify = new CDelegateLevelType(
            "Modyfikacja", DelegateLevel.Modify, new Guid[] {
                FDicts.OperationsGuids.AddElements,
                FDicts.OperationsGuids.EditElements,
                FDicts.OperationsGuids.DeleteElements,
                FDicts.OperationsGuids.EditAttributes
            }
        );

        public static readonly CDelegateLevelType all = new CDelegateLevelType(
            "Zarządzanie", DelegateLevel.All, new Guid[] {
                FDicts.OperationsGuids.AddElements,
                FDicts.OperationsGuids.EditElements,
                FDicts.OperationsGuids.DeleteElements,
                FDicts.OperationsGuids.EditAttributes,
                FDicts.OperationsGuids.Delegate,
                FDicts.OperationsGuids.DeleteDict,
                FDicts.OperationsGuids.EditDict,
                FDicts.OperationsGuids.ChangeActivity
            }
        );

        /// <summary>
        /// No preset operations, so its list is empty and its hash is 0; it stands for any set that
        /// matches neither preset.
        /// </summary>
        public static readonly CDelegateLevelType custom = new CDelegateLevelType(
            "Niestandardowy", DelegateLevel.Custom, null
        );


        string display;
        DelegateLevel delegateLevel;
        private List<Guid> operationsList;

        private CDelegateLevelType(string d, DelegateLevel t, Guid[] operations)
        {
            display = d;
            delegateLevel = t;
            // A null array yields an empty list rather than null, so Operations and the hash never
            // meet null.
            operationsList = new List<Guid>();
            if (operations != null)
            {
                operationsList.AddRange(operations);
            }
        }

        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public DelegateLevel DelegateLevel
        {
            get { return delegateLevel; }
        }

        /// <summary>
        /// ToArray returns a copy, so callers cannot change the preset lists through this property.
        /// </summary>
        public IEnumerable<Guid> Operations
        {
            get
            {
                return operationsList.ToArray();
            }
        }

        public int OperationsHashCode
        {
            get
            {
                return GetOperationsHashCode(operationsList);
            }
        }

        /// <summary>
        /// XORs the Guid hash codes, so order does not matter and null or empty input gives 0; a
        /// Guid listed twice cancels itself, e.g. {A, A} hashes the same as {}.
        /// </summary>
        public static int GetOperationsHashCode(IEnumerable<Guid> operations)
        {
            int hash = 0;
            if (operations != null)
            {
                foreach (Guid operation in operations)
                {
                    hash ^= operation.GetHashCode();
                }
            }
            return hash;
        }

        public override string ToString()
        {
            return display;
        }

    }
}
namespace Lorvomex.Common.StructTree.Struct
{
    public enum DelegateLevel
    {
        Modify,
        Custom,
        All,
    }
}
namespace Lorvomex.Common.StructTree.Struct
{
    public class CDictPermissionsDelegation
    {
        Users.IUser userId;
        IDict dict;
        List<Guid> operations;
        CDelegateLevelType level;
        bool levelChanged;

        /// <summary>
        /// Leaves every field unset, including the operations list and the level.
        /// </summary>
        public CDictPermissionsDelegation() { }

        public CDictPermissionsDelegation(Users.IUser userId, IDict dict, List<Guid> operations)
            : this(userId, dict, operations, false)
        {

        }
        public CDictPermissionsDelegation(Users.IUser userId, IDict dict, List<Guid> operations, bool levelChanged)
        {
            this.userId = userId;
            this.dict = dict;
            // Copies the caller's list so later changes to it do not reach this instance; null
            // becomes an empty list.
            this.operations = new List<Guid>(operations != null ? operations.ToArray() : new Guid[] { });
            this.levelChanged = levelChanged;
            // The level comes only from the hash, with all tested before modify: the eight Guids
            // of all in any order give all, the four of modify give modify, and other sets give
            // custom.
            if (CDelegateLevelType.all.OperationsHashCode == 
                CDelegateLevelType.GetOperationsHashCode(operations))
            {
                level = CDelegateLevelType.all;
            }
            else if (CDelegateLevelType.modify.OperationsHashCode ==
                CDelegateLevelType.GetOperationsHashCode(operations))
            {
                level = CDelegateLevelType.modify;
            }
            else
            {
                level = CDelegateLevelType.custom;
            }
        }

        public Users.IUser User
        {
            get { return userId; }
        }

        public string LoginName
        {
            get { return userId.LoginName; }
        }

        public IDict Dict
        {
            get { return dict; }
        }

        public CDelegateLevelType Level
        {
            get { return level; }
            set
            {
                // Assigning custom is ignored, leaving level, operations and the change flag as
                // they were, since custom has no operation set to copy.
                if (value == CDelegateLevelType.custom)
                {
                    return;
                }
                level = value;
                // Replaces the granted operations with the preset's Guids and marks the level as
                // changed for LevelChanged.
                operations.Clear();
                foreach (Guid op in level.Operations)
                {
                    operations.Add(op);
                }
                levelChanged = true;
            }
        }

        public bool LevelChanged
        {
            get { return levelChanged; }
        }

        /// <summary>
        /// Maps each held Guid to its integer id in list order; Guids outside the eight known
        /// operations are skipped, duplicates are repeated, and a null list yields an empty result.
        /// </summary>
        public List<int> OperationIntIds()
        {
            List<int> ret = new List<int>();
            if (operations != null)
            {
                foreach (Guid operation in operations)
                {
                    if (operation == FDicts.OperationsGuids.AddElements)
                    {
                        ret.Add(FDicts.AddElementsOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.ChangeActivity)
                    {
                        ret.Add(FDicts.ChangeActivityOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.Delegate)
                    {
                        ret.Add(FDicts.DelegateOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.DeleteDict)
                    {
                        ret.Add(FDicts.DeleteDictOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.DeleteElements)
                    {
                        ret.Add(FDicts.DeleteElementsOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.EditAttributes)
                    {
                        ret.Add(FDicts.EditAttributesOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.EditDict)
                    {
                        ret.Add(FDicts.EditDictOperationId.IntId);
                    }
                    else if (operation == FDicts.OperationsGuids.EditElements)
                    {
                        ret.Add(FDicts.EditElementsOperationId.IntId);
                    }
                }
            }
            return ret;
        }
    }
}
