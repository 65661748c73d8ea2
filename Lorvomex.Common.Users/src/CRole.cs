/*
 * CRole holds one user role: its identifier, name, description, system and global flags, plus the
 * user ids and operation ids assigned to it. Field values come from the constructors, from
 * CopyFrom, or from one database row through Read. The two id lists are loaded through FRoles on
 * first access and then edited in memory by the Add and Remove methods. Saving, loading,
 * validating and removing go through the base facade, which gets a CRoleSupplier that hands each
 * step to FRoles; comparison is also done by FRoles. The class is exposed to COM with an auto-dual
 * class interface.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Klasa reprezentujaca role uzytkownikow.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("LorvomexCOM.CRole.20.0")]
    public class CRole : _CDataTargetFasade, IRole, IDRInterpreter
    {
        #region Instance data

        /// <summary>
        /// Stored as a fresh CIdentifier built from the given value in the constructors, the Id
        /// setter, CopyFrom and Read.
        /// </summary>
        private IIdentifier id;
        private String name;
        private String description;
        private bool systemrole;
        private bool globalrole;
        /// <summary>
        /// A null value means the list has not been loaded yet; Read resets it to null so the next
        /// access reloads it for the new id.
        /// </summary>
        private List<IIdentifier> usersids;
        private List<IIdentifier> operationsids;

        /// <summary>
        /// Guards CompleteRead so the base facade's complete read runs only once until the flag is
        /// set back to false.
        /// </summary>
        private bool bCompleteRead;

        /// <summary>
        /// One supplier per role instance; GetDataSupplier hands this instance to the base facade.
        /// </summary>
        private CRoleSupplier m_crs =
            new CRoleSupplier();

        #endregion

        #region Constructors

        public CRole()
        {
            id = CIdentifier.Empty;
            name = String.Empty;
            description = String.Empty;
            systemrole = false;
            globalrole = false;
        }

        public CRole(IIdentifier id, string name, string description, bool systemrole, bool globalrole)
        {
            this.id = new CIdentifier(id);
            this.name = name;
            this.description = description;
            this.systemrole = systemrole;
            this.globalrole = globalrole;
        }

        /// <summary>
        /// With a null source nothing is copied, so the id and strings keep their default null
        /// values rather than the empty values the parameterless constructor sets.
        /// </summary>
        public CRole(IRole source)
        {
            if (source != null)
                CopyFrom(source);
        }

        #endregion

        #region IRole Members

        public override IIdentifier Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = new CIdentifier(value);
            }
        }

        public String Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public String Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        public bool SystemRole
        {
            get
            {
                return this.systemrole;
            }

            set
            {
                this.systemrole = value;
            }
        }

        public bool GlobalRole
        {
            get
            {
                return this.globalrole;
            }

            set
            {
                this.globalrole = value;
            }
        }

        /// <summary>
        /// The first read fetches the ids by role id through FRoles and caches the list; each later
        /// read returns a new array copy of the cache, so changing the array does not change the
        /// role.
        /// </summary>
        public IIdentifier[] UsersIds
        {
            get
            {
                if (this.usersids == null)
                {
                    List<IIdentifier> usIds;
                    EVRIVIKUtility.Verify(FRoles.GetUsersIdsByRole(this.id, out usIds));
                    this.usersids = usIds;
                }
                return this.usersids.ToArray();
            }
        }

        /// <summary>
        /// If the FRoles query fails, the cache stays null and null is returned, so the query is
        /// tried again on the next access.
        /// </summary>
        public IIdentifier[] OperationsIds
        {
            get
            {
                if (this.operationsids == null)
                {
                    List<IIdentifier> opIds = new List<IIdentifier>();
                    if (FRoles.GetOperationsIdsByRole(this.id, out opIds).Success)
                        this.operationsids = opIds;
                }
                return this.operationsids == null ? null : this.operationsids.ToArray();
            }
        }
        #endregion

        #region ICopyFrom Members

        /// <summary>
        /// Takes any IRole and throws ArgumentException for anything else; reading the source's
        /// UsersIds and OperationsIds can start the source's own lazy loading.
        /// </summary>
        public override void CopyFrom(object source)
        {
            IRole roleSrc = source as IRole;
            if (roleSrc == null)
                throw new ArgumentException();
            this.id = new CIdentifier(roleSrc.Id.IntId, roleSrc.Id.GuidId);
            this.name = roleSrc.Name;
            this.description = roleSrc.Description;
            this.systemrole = roleSrc.SystemRole;
            this.globalrole = roleSrc.GlobalRole;
            this.usersids = new List<IIdentifier>(roleSrc.UsersIds);
            this.operationsids = new List<IIdentifier>(roleSrc.OperationsIds);
            base.CopyFrom(source);
        }

        #endregion

        #region IDataTargetFasade Members

        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            return this.m_crs;
        }

        /// <summary>
        /// Setting true calls the base complete read only when the flag is not already set; setting
        /// false just clears the flag.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool CompleteRead
        {
            get
            {
                return this.bCompleteRead;
            }

            set
            {
                if (!value)
                    this.bCompleteRead = false;
                else
                {
                    if (!this.bCompleteRead)
                    {
                        // Fasada
                        base.CompleteRead = true;
                        this.bCompleteRead = true;
                    }
                }
            }
        }
        #endregion

        #region IDRInterpreter Members

        /// <summary>
        /// Column positions are taken from a new RolesDataTable, so the reader's columns must be in
        /// that table's order.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool Read(DbDataReader dbReader, Dictionary<String, String> columns)
        {
            DSEffPermissions.RolesDataTable rolesDataTable = new DSEffPermissions.RolesDataTable();

            int idCol = dbReader.GetInt32(rolesDataTable.IdColumn.Ordinal);
            Guid guidCol = dbReader.GetGuid(rolesDataTable.GUIDColumn.Ordinal);
            this.id = new CIdentifier(idCol, guidCol);
            this.name = dbReader.GetString(rolesDataTable.NameColumn.Ordinal);
            this.description = dbReader.GetString(rolesDataTable.DescriptionColumn.Ordinal);
            this.globalrole = dbReader.GetBoolean(rolesDataTable.GlobalRoleColumn.Ordinal);
            this.systemrole = dbReader.GetBoolean(rolesDataTable.SystemRoleColumn.Ordinal);
            this.usersids = null;
            this.operationsids = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Accepts only non-empty identifiers whose Kind includes the Global flag; duplicates and
        /// other identifiers return false.
        /// </summary>
        public bool AddUser(IIdentifier usId)
        {
            bool result = false;
            CIdentifier ci = new CIdentifier(usId);
            if (!CIdentifier.IsNullOrEmpty(ci) && ((ci.Kind & IdentifierKind.Global) == IdentifierKind.Global))
            {
                // Reading UsersIds first forces the lazy load, so the usersids field is filled
                // before Contains and Add use it.
                if (this.UsersIds != null &&
                    !this.usersids.Contains(ci))
                {
                    this.usersids.Add(ci);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Goes through UsersIds to load the list first; an empty identifier or one not in the list
        /// returns false.
        /// </summary>
        public bool RemoveUser(IIdentifier usId)
        {
            return this.UsersIds != null && !CIdentifier.IsNullOrEmpty(usId) &&
                this.usersids.Remove(new CIdentifier(usId));
        }

        /// <summary>
        /// Same rules as AddUser: only non-empty identifiers with the Global flag are added, and
        /// only once.
        /// </summary>
        public bool AddOperation(IIdentifier opId)
        {
            bool result = false;
            IIdentifier ci = new CIdentifier(opId);
            if (!CIdentifier.IsNullOrEmpty(ci) && ((ci.Kind & IdentifierKind.Global) == IdentifierKind.Global))
            {
                if (this.OperationsIds != null &&
                    !this.operationsids.Contains(ci))
                {
                    this.operationsids.Add(ci);
                    result = true;
                }
            }
            return result;
        }

        public bool RemoveOperation(IIdentifier opId)
        {
            return this.OperationsIds != null && !CIdentifier.IsNullOrEmpty(opId) &&
                this.operationsids.Remove(new CIdentifier(opId));
        }

        /// <summary>
        /// A validation failure or a non-IRole argument is added to the result, and
        /// FRoles.CompareRoles is called only when the result is still successful; result stays
        /// false otherwise.
        /// </summary>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
                new CParamValidator("obj", obj));
            IRole newRole = obj as IRole;
            if (newRole == null)
                res.Add(new ArgumentException(Resource.ObjectToCompareInvalidType));
            if (res.Success)
                res.Add(FRoles.CompareRoles(this, newRole, out result));
            return res;
        }

        #region CRoleSupplier

        /// <summary>
        /// Passes FRoles' new, get, save, validate and remove functions to the generic supplier as
        /// delegates.
        /// </summary>
        private class CRoleSupplier : CDataSupplierOO<IRole>
        {
            public CRoleSupplier() :
                base(new NewDataFunc(FRoles.NewRole),
                        new GetDataFunc(FRoles.GetRoleData),
                        new SaveFunc(FRoles.SaveRole),
                        new ValidateFunc(FRoles.ValidateRole),
                        new RemoveFunc(FRoles.RemoveRole))
            {
            }
        }
        #endregion
    }
}
