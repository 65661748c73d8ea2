/*
 * Declares the COM-visible dual interface of a dictionary element kind: its activity, account and
 * logging flags, its default, suggested and empty elements, its extended attributes and reference
 * flags, and methods to add and remove extended attributes by name.
 */
using System;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDict : IElementKind
    {
        #region Public Properties

        bool HasExtendedAttributes { get; }

        bool Active { get; set; }

        /// <summary>
        /// Kept out of COM while the rest of the interface stays visible, so COM clients cannot
        /// read the dictionary type.
        /// </summary>
        [ComVisible(false)]
        FDicts.DictsType Type { get; }

        bool HasAccount { get; set; }

        bool ChangesLogged { get; set; }

        IIdentifier DefaultElement { get; set; }

        bool IsDefaultElementInstanceNull { get; }

        IElement DefaultElementInstance { get; set; }

        IIdentifier SuggestedElement { get; set; }

        bool IsSuggestedElementInstanceNull { get; }

        IElement SuggestedElementInstance { get; set; }

        IIdentifier EmptyElement { get; set; }

        bool IsEmptyElementInstanceNull { get; }

        IElement EmptyElementInstance { get; set; }

        bool IsElementInMainDictNull { get; }

        IElement ElementInMainDict { get; set; }

        bool HasRef { get; }

        bool HasRefHasBeenSet { get; }

        Guid DictGuid { get; }

        bool IsExtendedAttributesNull { get; }

        IExAttribute[] ExtendedAttributes { get; set; }

        bool EditableInUI { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The two overloads differ only in whether a Guid is passed for the attribute; both report
        /// the outcome as a bool.
        /// </summary>
        bool AddExtendedAttribute(string title, string name, object value,
          bool accessFlag, System.Guid guid, bool inheritedFlag);
        bool AddExtendedAttribute(string title, string name, object value,
          bool accessFlag, bool inheritedFlag);
        bool RemoveExtendedAttribute(string name);

        #endregion Public Methods
    }
}
