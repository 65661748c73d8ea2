/*
 * Links a data target to one structure element and a list of additional elements, and compares and
 * copies those links. The main element can be given directly or through a stored id; when it is
 * given by id, the Element getter loads it on first read. The additional elements are loaded on
 * first read from _ElemsDREnumerable, or replaced through the internal setter. OnCompare and
 * CopyFrom work on both parts, and CopyFrom then hands the rest of the copying to the base class.
 * DrutDoUpdateItem only returns the string it was built with.
 */
namespace Lorvomex.Common.Subjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using DAL;
    using Defs;
    using Struct = Lorvomex.Common.StructTree.Struct;

    /// <summary>
    /// Keeps the string passed to the constructor and returns it from ToString, with no other
    /// behaviour.
    /// </summary>
    internal class DrutDoUpdateItem
    {
        private string toStringValue;

        public override string ToString()
        {
            return toStringValue;
        }

        public DrutDoUpdateItem(string ToStringValue)
        {
            this.toStringValue = ToStringValue;
        }
    }

    /// <summary>
    /// Klasa asocjacji elementu z dowolnym obiektem, w oparciu o 'ScriptTarget'
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CDataTargetFasade4Subjects
        : CDataTargetFasade, IDataTargetFasade4Subjects
    {
        #region Fieldsy

        /// <summary>
        /// Holds the id given through ElementId. It is reported only when no loaded element with a
        /// non-empty id exists, and it is the key the Element getter uses for its lookup.
        /// </summary>
        private IIdentifier elementId;
        private Struct.IElement element;
        /// <summary>
        /// Null means "not loaded yet". The AdditionalElements getter creates and fills the list on
        /// first access.
        /// </summary>
        IList<Struct.IElement> additionalElements;
        #endregion

        #region konstruktory

        /// <summary>
        /// Initializes a new instance of the <see cref="CDataTargetFasade4Subjects"/> class.
        /// </summary>
        public CDataTargetFasade4Subjects()
        {
            additionalElements = null;
        }
        #endregion

        #region properties impl

        /// <summary>
        /// Pobiera i ustawia pole id struktury.
        /// </summary>
        public virtual IIdentifier ElementId
        {
            get
            {
                // The loaded element's own id takes precedence over the stored id. So after
                // Element is set to an element that has an id, ElementId returns that id even if
                // another id was assigned earlier.
                if (element != null && !element.Id.Equals(CIdentifier.Empty))
                    return element.Id;
                return elementId;
            }
            set
            {
                // A copy of the given identifier is stored, and null becomes CIdentifier.Empty, so
                // this setter never leaves the field null.
                if (value != null)
                    elementId = new CIdentifier(value);
                else
                    elementId = CIdentifier.Empty;
            }
        }

        /// <summary>
        /// Pobiera i ustawia element struktury.
        /// </summary>
        public virtual Struct.IElement Element
        {
            get
            {
                // The lookup runs only when no element is held or the held one has no id. A failed
                // or null lookup keeps the current value, so the getter can still return null or
                // an element without an id.
                if (element == null || CIdentifier.IsNullOrEmpty(element.Id))
                {
                    Struct.IElement element1;
                    if (!CIdentifier.IsNullOrEmpty(elementId)
                            && Struct.FElements.GetElement(elementId, out element1).Success
                            && element1 != null)
                        element = element1;
                }
                return element;
            }
            set { element = value; }
        }

        /// <summary>
        /// Supplies the persisted additional elements. Here it returns null, so the load in
        /// AdditionalElements yields an empty list unless a derived class overrides it.
        /// </summary>
        internal virtual DREnumerable<Struct.CElement> _ElemsDREnumerable
        {
            get { return null; }
        }

        /// <summary>
        /// Pobiera i ustawia uchwyty dodatkowych elementow.
        /// </summary>
        [ComVisible(false)]
        public virtual IList<Struct.IElement> AdditionalElements
        {
            get
            {
                if (additionalElements == null)
                {
                    additionalElements = new List<Struct.IElement>();
                    // Loading is skipped when this object's Id is null or empty. The list then
                    // stays empty and is not reloaded later, because the field is no longer null.
                    if (!CIdentifier.IsNullOrEmpty(this.Id))
                    {
                        using (DREnumerable<Struct.CElement> enums = _ElemsDREnumerable)
                        {
                            if (enums != null)
                                foreach (Struct.CElement item in enums)
                                    additionalElements.Add(item);
                        }
                    }
                }

                // Null entries, for example ones added by callers through the returned list, are
                // removed on every read.
                while (additionalElements.Contains(null))
                    additionalElements.Remove(null);

                return additionalElements;
            }
            internal set
            {
                // Clearing the existing list keeps the same instance that earlier callers of the
                // getter may still hold.
                if (additionalElements == null)
                    additionalElements = new List<Struct.IElement>();
                else
                    additionalElements.Clear();

                if (value != null)
                    foreach (Struct.IElement e in value)
                    {
                        if (e == null)
                            continue;
                        // Each non-null input is wrapped in a new CElement, so the stored list
                        // does not hold the caller's instances.
                        additionalElements.Add(new Struct.CElement(e));
                    }
            }
        }

        #endregion

        #region overrides impl

        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            // This validator result is what every path returns. The comparison outcome goes only
            // into the out flag, which is set true only when everything matches.
            CResult r = EVRIVIKParamsValidator.Validate("OnCompare", new CParamValidator("obj", obj));

            if (obj as IDataTargetFasade4Subjects == null)
            {
                r.Add(new ArgumentException("Nieodpowieni typ obiektu do porównania"));
                return r;
            }

            var other = obj as IDataTargetFasade4Subjects;

            #region elementy
            // If exactly one side has an element, the objects differ, and the method returns with
            // result false.
            if (Element == null && other.Element != null || Element != null && other.Element == null)
                return r;
            if (Element != null && other.Element != null)
                if (Element.CompareTo(other.Element) != 0)
                    return r;
            #endregion

            #region dodatkowe elementy
            // Additional elements are paired by GuidId through an inner join. Every pair must
            // compare equal, and the number of pairs must equal this list's count. For example,
            // [A,B] against [A,C] gives one pair; 1 is not 2, so result stays false.
            if (AdditionalElements.Count == other.AdditionalElements.Count)
            {
                if (AdditionalElements.Count == 0)
                    result = true;
                else
                {
                    var count = 0;
                    foreach (var i in AdditionalElements.Join(other.AdditionalElements,
                        my => my.Id.GuidId,
                        oth => oth.Id.GuidId,
                        (my, oth) => new { myEl = my, otherEl = oth }))
                    {
                        if (i.myEl.CompareTo(i.otherEl) != 0)
                            return r;
                        ++count;
                    }
                    if (count == AdditionalElements.Count)
                        result = true;
                }
            }
            #endregion
            return r;
        }
        
        public override void CopyFrom(object source)
        {
            // A source that does not implement IDataTargetFasade4Subjects throws ArgumentException
            // before anything is copied.
            var clsoruce = source as IDataTargetFasade4Subjects;
            if (clsoruce == null)
                throw new ArgumentException();
            this.Element = clsoruce.Element;
            // This goes through the internal setter, which copies the items into new CElement
            // instances.
            this.AdditionalElements = clsoruce.AdditionalElements;

            base.CopyFrom(source);
        }
        #endregion
    }
}
