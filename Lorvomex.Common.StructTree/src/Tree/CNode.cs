namespace Lorvomex.Common.StructTree.Tree
{
    #region Using directives
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Data;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Criteria;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Application;
    #endregion

    /// <summary>
    /// Node Structure Tree node
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CNode.20.0")]
    public class CNode : _CDataTargetFasade, INode, ICopyFrom, IDRInterpreter
    {
        #region MemberVars & Props
        #region MemberVars
        IIdentifier id;
        private string name;
        IIdentifier treeId;
        IIdentifier parentId;
        #endregion
        #region Daltedor data supplier
        private CNodeSupplier m_ccs = new CNodeSupplier();
        #endregion
        #region ctor
        public CNode()
        {
            Id = CIdentifier.Empty;
            Name = "";
        }
        public CNode(int id, string name)
        {
            Id = new CIdentifier(id, System.Guid.NewGuid());
            Name = name;
            treeId = null;
            parentId = null;
        }
        public CNode(int id, System.Guid NodeGuid, string name)
            :
            this (id, NodeGuid, name, CIdentifier.Empty, CIdentifier.Empty)
        { 
        }

        public CNode(int id, System.Guid NodeGuid, string name, IIdentifier treeId, IIdentifier parentId)
        {
            Id = new CIdentifier(id, NodeGuid);
            Name = name;
            this.treeId = new CIdentifier(treeId);
            this.parentId = new CIdentifier(parentId);
        }

        public CNode(DSTree.NodesRow row)
            : this(row.Id, row.Guid, row.Name)
        {
        }

        public CNode(DSTree.NodesFullRow row )
            :
            this(row.Id, row.Guid, row.Name, new CIdentifier(row.Tree, System.Guid.Empty), new CIdentifier(row.Parent, System.Guid.Empty))
        {
        }
        #endregion
        #region protected override methods
        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            return m_ccs;
        }
        #endregion
        #endregion
        #region _CDataTargetFasade Members
        #region Facade
        #region Facade Id
        /// <summary>
        /// Identifikator obiektu
        /// </summary>
        public override IIdentifier Id
        {
            get { return id; }
            set
            {
                id = new CIdentifier(value);
            }
        }
        #endregion
        #region Facade Name
        /// <summary>
        /// Nazwa obiektu
        /// </summary>
        [DisplayName("Nazwa")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }
        #endregion
        #region Implementation of INode
        public IIdentifier TreeId
        {
            get
            {
                if (treeId == null)
                {
                    DSTree.TreeRow tr = null;
                    var r = FTree.GetTreeByNode(this.id, out tr);
                    if (r.Success)
                    {
                        this.treeId = new CIdentifier(tr.Id, tr.Guid);
                    }
                }
                return treeId;
            }
            set
            {
                treeId = value;
            }
        }

        public IIdentifier ParentId
        {
            get
            {
                if (parentId == null)
                {
                    INode pn = null;
                    var r = FTree.GetParentNodeInstanceInTree(this.id, this.TreeId, out pn);
                    if (r.Success)
                    {
                        this.parentId = new CIdentifier(pn.Id.IntId, pn.Id.GuidId);
                    }
                }
                return parentId;
            }
            set
            {
                parentId = value;
            }
        }
        #endregion

        #region Overrides of _CDataTargetFasade
        private bool bCompleteRead;
        public override bool CompleteRead 
        {
            get
            {
                return bCompleteRead;
            }
            set
            {
                if (value)
                {
                    if (!bCompleteRead)
                    {
                        if ( !CIdentifier.IsNullOrEmpty(this.Id) && ((this.Id.Kind & (IdentifierKind.Local | IdentifierKind.Global)) == (IdentifierKind.Local | IdentifierKind.Global)))
                        {
                            base.CompleteRead = true;
                            var tmp = this.TreeId;
                            tmp = this.ParentId;
                        }
                        bCompleteRead = true;
                    }
                }
                else
                {
                    bCompleteRead = false;
                }
            }
        }
        #endregion
        #region Overrides IComparable
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult ret = EVRIVIKParamsValidator.Validate
                             (
                                 "OnCompare",
                                 new CParamValidator("obj", obj)
                             );
            
            INode objN = obj as INode;
            if (objN == null)
            {
                ret.Add(new ArgumentException(Resource.ObjectToCompareInvalidType));
            }
            
            if (ret.Success)
                ret.Add(FTree.CompareNodes(this, objN, out result));

            return ret;
        }
        #endregion

        #endregion
        #endregion
        #region IDataTarget Members

        #region IDataTarget

        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            DSTree.TreeDataTable tab = new DSTree.TreeDataTable();
            int iId = dbReader.GetInt32(dbReader.GetOrdinal(tab.IdColumn.ColumnName));
            Guid iGuid = dbReader.GetGuid(dbReader.GetOrdinal(tab.GuidColumn.ColumnName));
            this.id = new CIdentifier(iId, iGuid);
            
            this.name = dbReader.GetString(dbReader.GetOrdinal(tab.NameColumn.ColumnName));
            
            return true;
        }

        #endregion
        #endregion
        #region ICopyFrom Members

        void ICopyFrom.CopyFrom(object source)
        {
            INode src = source as INode;
            if (src != null)
            {
                id = new CIdentifier(src.Id);
                name = src.Name;
                parentId = new CIdentifier(src.ParentId);
                treeId = new CIdentifier(src.TreeId);
            }
        }

        #endregion
        #region Overrides of Object
        public override string ToString()
        {
            return name;
        }
        #endregion

        #region IDRInterpreter Members

        #region Data Suppliers

        private class CNodeSupplier : CDataSupplierOO<INode>
        {
            public CNodeSupplier() :
                base
                (
                    FTree.NewNode,
                    FTree.GetTreeNodeById,
                    FTree.SaveNode,
                    null,
                    FTree.RemoveNode
                )
            {
            }

        }
        #endregion

        #endregion
    }
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resource
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("Lorvomex.Common.StructTree.Tree.Resource", typeof(Resource).Assembly));

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Elements_FRelation => ResourceManager.GetString("Elements_FRelation", resourceCulture);

        internal static string ErrorNoParent => ResourceManager.GetString("ErrorNoParent", resourceCulture);

        internal static string FTree_initialized => ResourceManager.GetString("FTree_initialized", resourceCulture);

        internal static string FTree_initializying => ResourceManager.GetString("FTree_initializying", resourceCulture);

        internal static string FTreeDeinitialize => ResourceManager.GetString("FTreeDeinitialize", resourceCulture);

        internal static string FTreeInitialize => ResourceManager.GetString("FTreeInitialize", resourceCulture);

        internal static string GetTreeByNode => ResourceManager.GetString("GetTreeByNode", resourceCulture);

        internal static string NodeExists => ResourceManager.GetString("NodeExists", resourceCulture);

        internal static string ObjectToCompareInvalidType => ResourceManager.GetString("ObjectToCompareInvalidType", resourceCulture);

        internal static string ProcAddElement => ResourceManager.GetString("ProcAddElement", resourceCulture);

        internal static string ProcAddElements => ResourceManager.GetString("ProcAddElements", resourceCulture);

        internal static string ProcNewAttributes => ResourceManager.GetString("ProcNewAttributes", resourceCulture);

        internal static string ProcNewAttrType => ResourceManager.GetString("ProcNewAttrType", resourceCulture);

        internal static string ProcNewNode => ResourceManager.GetString("ProcNewNode", resourceCulture);

        internal static string ProcNewTree => ResourceManager.GetString("ProcNewTree", resourceCulture);

        internal static string ProcReadAttributes => ResourceManager.GetString("ProcReadAttributes", resourceCulture);

        internal static string ProcReadAttributesGroup => ResourceManager.GetString("ProcReadAttributesGroup", resourceCulture);

        internal static string ProcReadAttrType => ResourceManager.GetString("ProcReadAttrType", resourceCulture);

        internal static string ProcReadChild => ResourceManager.GetString("ProcReadChild", resourceCulture);

        internal static string ProcReadElements => ResourceManager.GetString("ProcReadElements", resourceCulture);

        internal static string ProcReadNode => ResourceManager.GetString("ProcReadNode", resourceCulture);

        internal static string ProcReadNodes => ResourceManager.GetString("ProcReadNodes", resourceCulture);

        internal static string ProcReadParent => ResourceManager.GetString("ProcReadParent", resourceCulture);

        internal static string ProcReadRoot => ResourceManager.GetString("ProcReadRoot", resourceCulture);

        internal static string ProcReadSubtree => ResourceManager.GetString("ProcReadSubtree", resourceCulture);

        internal static string ProcReadTree => ResourceManager.GetString("ProcReadTree", resourceCulture);

        internal static string ProcRemoveAttributes => ResourceManager.GetString("ProcRemoveAttributes", resourceCulture);

        internal static string ProcRemoveElements => ResourceManager.GetString("ProcRemoveElements", resourceCulture);

        internal static string ProcRemoveNodes => ResourceManager.GetString("ProcRemoveNodes", resourceCulture);

        internal static string ProcSaveNodes => ResourceManager.GetString("ProcSaveNodes", resourceCulture);

        internal static string str_CTX_FTREE_tag => ResourceManager.GetString("str_CTX_FTREE_tag", resourceCulture);

        internal static string TokenAttrId => ResourceManager.GetString("TokenAttrId", resourceCulture);

        internal static string TokenClrType => ResourceManager.GetString("TokenClrType", resourceCulture);

        internal static string TokenElemId => ResourceManager.GetString("TokenElemId", resourceCulture);

        internal static string TokenList => ResourceManager.GetString("TokenList", resourceCulture);

        internal static string TokenName => ResourceManager.GetString("TokenName", resourceCulture);

        internal static string TokenNodeId => ResourceManager.GetString("TokenNodeId", resourceCulture);

        internal static string TokenParentId => ResourceManager.GetString("TokenParentId", resourceCulture);

        internal static string TokenTreeId => ResourceManager.GetString("TokenTreeId", resourceCulture);

        internal static string TokenTypeId => ResourceManager.GetString("TokenTypeId", resourceCulture);

        internal static string TokenTypeName => ResourceManager.GetString("TokenTypeName", resourceCulture);

        internal static string TokenValueId => ResourceManager.GetString("TokenValueId", resourceCulture);

        internal static string UndefinedElementType => ResourceManager.GetString("UndefinedElementType", resourceCulture);

        internal Resource()
        {
        }
    }
}
