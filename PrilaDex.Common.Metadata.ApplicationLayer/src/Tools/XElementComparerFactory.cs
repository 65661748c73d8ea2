/*
 * Computes the differences between a newer and an older XML tree and writes them as a
 * ModificationStatus attribute, either into a full copy of the newer tree or into a trimmed tree
 * that holds only changed elements. CompareXml deep-copies both trees, walks new against old for
 * additions and leaf value changes, walks old against new for deletions, and returns a dictionary
 * keyed by indexed XPath. Elements are paired through FindElement, by id among same-named siblings
 * or else by position. Results go into the process-wide MemoryCache for 30 seconds, while each
 * comparer's id lookup maps are emptied whenever a comparison misses that cache and are refilled
 * by later lookups. The public methods can keep only the entries at or below a list of unindexed
 * paths, then mark the matching elements and their listed ancestors. The factory's two comparers
 * differ only in whether old elements with id 0 are set aside before deletions are sought.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Hands out comparers that differ only in the update flag passed to XElementComparer.
    /// </summary>
    public static class XElementComparerFactory
    {
        /// <summary>
        /// Joined as the final part of the key that CompareXmlInt records for a deleted element;
        /// GetChangedXPathDict recognizes such keys when the remainder after an allowed path is
        /// "/#".
        /// </summary>
        public const string DeleteSymbol = "#";

        /// <summary>
        /// Passes false, so the deletion pass compares the old tree as is, including elements with
        /// id 0, which FindElement never matches and which can therefore be reported as deleted.
        /// </summary>
        public static IXElementComparer CreateComparer()
        {
            return new XElementComparer(false);
        }

        /// <summary>
        /// Passes true, so CompareXml cuts elements with id 0 from the old copy before looking for
        /// deletions, and those elements are never reported as deleted.
        /// </summary>
        public static IXElementComparer CreateComparerForUpdate()
        {
            return new XElementComparer(true);
        }

        /// <summary>
        /// A diff from CompareXml holds elements of its own deep copies of both trees, so the other
        /// methods map those elements into a target tree with FindElement instead of using them in
        /// place.
        /// </summary>
        public class XElementComparer : IXElementComparer
        {
            private readonly XNodeEqualityComparer equalityComparer;
            /// <summary>
            /// MemoryCache.Default is shared by the whole process, so a comparison result is reused
            /// across comparer instances whenever the cache key matches.
            /// </summary>
            private readonly MemoryCache cache;
            private readonly bool prepareDataForUpdate;
            /// <summary>
            /// Per parent element and per child local name, maps a non-zero id to its child. Keys
            /// are element references; FindElement fills it lazily and ClearCache empties it.
            /// </summary>
            private readonly Dictionary<XElement, Dictionary<string, Dictionary<int, XElement>>> elemsIdsCache;
            /// <summary>
            /// Maps "parentLocalName/localName" to the id element name, so the name lookup runs
            /// once per such pair until ClearCache.
            /// </summary>
            private readonly Dictionary<string, string> idElementNameCache;

            /// <summary>
            /// Defaults prepareDataForUpdate to true; the bool constructor chains here and then
            /// overwrites it.
            /// </summary>
            public XElementComparer()
            {
                prepareDataForUpdate = true;
                cache = MemoryCache.Default;
                this.equalityComparer = new XNodeEqualityComparer();
                elemsIdsCache = new Dictionary<XElement, Dictionary<string, Dictionary<int, XElement>>>();
                idElementNameCache = new Dictionary<string, string>();
            }

            public XElementComparer(bool prepareDataForUpdate) : this()
            {
                this.prepareDataForUpdate = prepareDataForUpdate;
            }

            /// <summary>
            /// Keeps only diff keys whose unindexed form starts with one of unchangedXPathsToDrop
            /// (all keys when the array is null), then builds a tree of changed elements only.
            /// Remove detaches the result from the XDocument that GetXmlWithChangedDataOnly placed
            /// it in, so the caller gets a parentless element.
            /// </summary>
            public XElement GetXmlWithChangedOnlyAndAttribs(XElement xmlNew, XElement xmlOld, string[] unchangedXPathsToDrop = null)
            {
                var diff = CompareXml(xmlNew, xmlOld);

                diff = diff.Where(x => CheckIsPathOfAllowedXPath(x.Key.RemoveIndexesFromXPath(), unchangedXPathsToDrop)).ToDictionary(x => x.Key, x => x.Value);
                // The same array that filtered the diff also decides which subtrees are copied
                // unchanged and which elements may receive a status.
                var removedElemResut = GetXmlWithChangedDataOnly(_ChangeType, diff, xmlNew, unchangedXPathsToDrop);
                removedElemResut.Remove();
                return removedElemResut;
            }

            private bool CheckElemOrHisParentsHasAttribute(XElement element, XName attributeName)
            {
                if (HasDataChangeAttribute(element, attributeName))
                {
                    return true;
                }

                if (element.Parent != null)
                {
                    return CheckElemOrHisParentsHasAttribute(element.Parent, attributeName);
                }

                return false;
            }

            private void DropUnchangedElements(XElement element, string[] unchangedXPathsToDrop = null)
            {
                foreach (var childElem in element.Elements().ToList())
                {
                    if (CanDropElement(childElem, unchangedXPathsToDrop))
                    {
                        childElem.Remove();
                    }
                    else
                    {
                        DropUnchangedElements(childElem, unchangedXPathsToDrop);
                    }
                }
            }

            private bool CanDropElement(XElement element, string[] unchangedXPathsToDrop, int level = 0)
            {
                if (CheckElementIsTopLevelId(element, level))
                {
                    return false;
                }

                string xPath = GetXElementPath(element);

                if (level == 0 && unchangedXPathsToDrop != null && unchangedXPathsToDrop.Any() &&
                    !CheckIsPathOfAllowedXPath(xPath, unchangedXPathsToDrop))
                {
                    return false;
                }

                if (CheckIsPathOfAllowedXPath(xPath, unchangedXPathsToDrop) &&
                    CheckElemOrHisParentsHasAttribute(element, _ChangeType))
                {
                    return false;
                }

                if (element.HasElements)
                {
                    foreach (var childElem in element.Elements())
                    {
                        if (!CanDropElement(childElem, unchangedXPathsToDrop, level += 1))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            private bool CheckElementIsTopLevelId(XElement element, int level)
            {
                return level == 0 && element.Name.LocalName == "Id";
            }

            /// <summary>
            /// Nothing is filtered or dropped here: the result is a full copy of xmlNew with status
            /// attributes added. Remove detaches it from its temporary XDocument.
            /// </summary>
            public XElement GetXmlWithChangedAttribs(XElement xmlNew, XElement xmlOld)
            {
                var diff = CompareXml(xmlNew, xmlOld);

                var xml = GetXmlWithChangedAttribs(_ChangeType, diff, xmlNew);
                xml.Remove();
                return xml;
            }

            /// <summary>
            /// Works on a deep copy of orignallXml, held in an XDocument so callers can detach it
            /// with Remove. AddChangeTypeAttribute never overwrites, so the first status written to
            /// an element wins, and the order of diff entries decides between, say, added and
            /// modified on the same element.
            /// </summary>
            private XElement GetXmlWithChangedAttribs(XName changeName, Dictionary<string, 
                (XmlElementChangeType, XElement)> diff, XElement orignallXml, string[] elementsToApplyStatus = null)
            {
                var elem = new XElement(orignallXml);
                var doc = new XDocument(elem);
                var diffSource = diff.Select(x => x.Value);
                foreach (var (changeType, diffElem) in diffSource)
                {
                    // A deleted element comes from the old copy and is absent from elem, so the
                    // lookup targets its parent instead.
                    if (changeType == XmlElementChangeType.deleted)
                    {
                        var parent = FindElement(elem, diffElem.Parent);
                        // Only deleted elements that have children are put back, as deep copies
                        // marked deleted; a deleted leaf leaves only its parent marked modified.
                        // With a filter, the copy is added only when the element's unindexed path
                        // is listed.
                        if (diffElem.HasElements)
                        {
                            if (elementsToApplyStatus == null || elementsToApplyStatus.Contains(GetXElementPath(diffElem)))
                            {
                                var newElem = new XElement(diffElem);
                                parent.Add(newElem);
                                AddChangeTypeAttribute(newElem, changeName, changeType);
                            }
                        }

                        // The parent, and with a filter every listed ancestor, gets modified
                        // unless it already carries a status.
                        SetChangeTypeAttributeToAllowedElement(parent, elementsToApplyStatus, changeName, XmlElementChangeType.modified);
                    }
                    else
                    {
                        // FindElement's id map leaves out ids of 0 and would never find such an
                        // element, so an element with id 0 is looked up by its own path instead.
                        var elementId = GetElementId(diffElem);
                        XElement xFind;
                        if (elementId.HasValue && elementId == 0)
                        {
                            xFind = elem.GetElement(diffElem.GetXPath());
                        }
                        else
                        {
                            xFind = FindElement(elem, diffElem);
                        }

                        // A changed leaf is not marked itself; its parent gets modified, so a
                        // value change shows on the containing element. Elements with children,
                        // and a parentless leaf, get the diff's own status.
                        if (!xFind.HasElements && xFind.Parent != null)
                        {
                            SetChangeTypeAttributeToAllowedElement(xFind.Parent, elementsToApplyStatus, changeName, XmlElementChangeType.modified);
                        }
                        else
                        {
                            SetChangeTypeAttributeToAllowedElement(xFind, elementsToApplyStatus, changeName, changeType);
                        }
                    }
                }

                return elem;
            }

            /// <summary>
            /// True when xpath equals or begins some allowed path, meaning the element lies on the
            /// way down to an allowed element; a null list allows everything.
            /// </summary>
            private bool IsPathOfAllowedXPath(string xpath, string[] allowedXPath)
            {
                return allowedXPath == null || allowedXPath.Any(x => x.StartsWith(xpath));
            }

            /// <summary>
            /// True only on an exact match with an allowed path; a null list allows everything.
            /// </summary>
            private bool IsPathExactlyAllowedXPath(string xpath, string[] allowedXPath)
            {
                return allowedXPath == null || allowedXPath.Any(x => x == xpath);
            }

            /// <summary>
            /// Turns the diff into the indexed paths that GetElementWithChangedDataOnly keeps,
            /// together with the deleted entries that GetXmlWithChangedDataOnly puts back
            /// afterwards.
            /// </summary>
            private Dictionary<string, (XmlElementChangeType, XElement)> GetChangedXPathDict(Dictionary<string, (XmlElementChangeType, XElement)> diff, string[] allowedXPaths)
            {
                var dict = new Dictionary<string, (XmlElementChangeType, XElement)>();
                // Without allowed paths, every change is kept together with its ancestors marked
                // as modified.
                if (allowedXPaths == null)
                {
                    foreach (var entry in diff)
                    {
                        dict[entry.Key] = entry.Value;
                        var parts = entry.Key.Split('/');
                        // Ancestor keys join the first i segments, for i from last down to 2. For
                        // a deleted key the final two segments are skipped, the last one being the
                        // delete marker. A modified key of four segments gives prefixes of three
                        // and two segments, and a deleted key of five segments gives the same two.
                        var last = entry.Value.Item1 == XmlElementChangeType.deleted ? parts.Length - 2 : parts.Length - 1;
                        for (var i = last; i > 1; i--)
                        {
                            var parentKey = string.Join("/", parts.Take(i));
                            // An ancestor that is itself a change keeps its own entry; any other
                            // ancestor gets a modified placeholder with no element.
                            if (!diff.ContainsKey(parentKey))
                            {
                                dict[parentKey] = (XmlElementChangeType.modified, null);
                            }
                        }
                    }

                    return dict;
                }

                // Every diff key is tested in unindexed form against each allowed path; a key
                // reached through several allowed paths is written more than once, and the last
                // write wins.
                foreach (var xPath in allowedXPaths)
                {
                    foreach (var (xPathStr, changeType, elem) in diff.Select(x => (x.Key, x.Value.Item1, x.Value.Item2)))
                    {
                        var globalXpath = xPathStr.RemoveIndexesFromXPath();
                        if (globalXpath.StartsWith(xPath))
                        {                   
                            if (globalXpath == xPath)
                            {
                                dict[xPathStr] = (changeType, elem);
                            }
                            else if (globalXpath.Substring(xPath.Length) == "/#")
                            {
                                dict[xPathStr] = (changeType, elem);
                            }
                            else
                            {
                                // A change deeper than the allowed path is raised to the allowed
                                // level: the indexed key is cut to the depth of the allowed path and
                                // recorded as modified without an element.
                                var val = xPath.Split('/').Length;
                                // An allowed path of three segments and a change key of five keep
                                // the key's first three segments with their indexes. The counts
                                // line up because indexes sit inside segments.
                                dict[string.Join("/", xPathStr.Split('/').Take(val))] = (XmlElementChangeType.modified, null);
                            }
                        }
                    }
                }
                return dict;
            }

            /// <summary>
            /// Children that lie off every allowed path are copied whole and unmarked. Children on
            /// the way to an allowed path become shallow copies (name and attributes) and are
            /// walked further. Children at an allowed path, or every child when there is no filter,
            /// are kept only if their indexed path is in diffXPath.
            /// </summary>
            private void GetElementWithChangedDataOnly(XName changeName, Dictionary<string, (XmlElementChangeType, XElement)> diffXPath, XElement dstElem, XElement srcXElem, string[] elementsToApplyStatus = null)
            {
                foreach (var subElem in srcXElem.Elements())
                {
                    var xPath = GetXElementPath(subElem);
                    if (!IsPathOfAllowedXPath(xPath, elementsToApplyStatus))
                    {
                        dstElem.Add(new XElement(subElem));
                        continue;
                    }

                    if (!IsPathExactlyAllowedXPath(xPath, elementsToApplyStatus))
                    {
                        var xSubElem = new XElement(subElem.Name, subElem.Attributes());
                        dstElem.Add(xSubElem);
                        GetElementWithChangedDataOnly(changeName, diffXPath, xSubElem, subElem, elementsToApplyStatus);
                        continue;
                    }

                    // A child missing from diffXPath is dropped with its subtree. A deleted entry
                    // matches no case, so the element is left out here and
                    // GetXmlWithChangedDataOnly adds deletions later.
                    if (diffXPath.TryGetValue(subElem.GetXPath(), out var value))
                    {
                        switch (value.Item1)
                        {
                            case XmlElementChangeType.added:
                                // An added element is copied with its whole subtree; only its top
                                // element gets the status attribute.
                                var elemClone = new XElement(subElem);
                                dstElem.Add(elemClone);
                                AddChangeTypeAttribute(elemClone, changeName, value.Item1);
                                break;
                            case XmlElementChangeType.modified:
                                // A modified element keeps its text only when it is a leaf;
                                // otherwise the recursive call filters its children.
                                var xSubElem = new XElement(subElem.Name, subElem.Attributes(), subElem.HasElements ? null : subElem.Nodes());
                                dstElem.Add(xSubElem);
                                AddChangeTypeAttribute(xSubElem, changeName, value.Item1);
                                GetElementWithChangedDataOnly(changeName, diffXPath, xSubElem, subElem, elementsToApplyStatus);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Starts from a childless copy of the root (name and attributes), held in an XDocument
            /// so callers can detach it with Remove. Deletions are handled after the tree is built,
            /// so the parents they are looked up in already exist in newElem.
            /// </summary>
            private XElement GetXmlWithChangedDataOnly(XName changeName, Dictionary<string, (XmlElementChangeType, XElement)> diff, XElement orignalXml, string[] elementsToApplyStatus = null)
            {
                var newElem = new XElement(orignalXml.Name, orignalXml.Attributes());
                var changedXPathDict = GetChangedXPathDict(diff, elementsToApplyStatus);

                var doc = new XDocument(newElem);
                GetElementWithChangedDataOnly(changeName, changedXPathDict, newElem, orignalXml, elementsToApplyStatus);

                // Only deleted entries are read here, and they always carry the old element whose
                // parent is needed; the placeholders from GetChangedXPathDict are modified
                // entries, so their null element is never used.
                var diffSource = changedXPathDict.Where(x => x.Value.Item1 == XmlElementChangeType.deleted).Select(x => x.Value.Item2);
                foreach (var elem in diffSource)
                {
                    var parent = FindElement(newElem, elem.Parent);
                    if (elem.HasElements)
                    {
                        var newSubElem = new XElement(elem);
                        parent.Add(newSubElem);
                        AddChangeTypeAttribute(newSubElem, changeName, XmlElementChangeType.deleted);
                    }

                    SetChangeTypeAttributeToAllowedElement(parent, elementsToApplyStatus, changeName, XmlElementChangeType.modified);
                }

                return newElem;
            }

            /// <summary>
            /// Requires a non-empty list of unindexed paths. Only changes at or below those paths
            /// are applied, and statuses are written only on listed elements and their listed
            /// ancestors.
            /// </summary>
            public XDocument CreateXmlWithChangeStatus(XDocument newXml, XDocument oldXml, string[] elementsToApplyStatus)
            {
                if (newXml == null)
                {
                    throw new ArgumentNullException(nameof(newXml));
                }

                if (oldXml == null)
                {
                    throw new ArgumentNullException(nameof(oldXml));
                }

                if (elementsToApplyStatus == null)
                {
                    throw new ArgumentNullException(nameof(elementsToApplyStatus));
                }

                if (elementsToApplyStatus.Length == 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(elementsToApplyStatus));
                }

                var diff = CompareXml(newXml.Root, oldXml.Root);

                diff = diff.Where(x => CheckIsPathOfAllowedXPath(x.Key.RemoveIndexesFromXPath(), elementsToApplyStatus)).ToDictionary(x => x.Key, x => x.Value);

                var newNode = GetXmlWithChangedAttribs(_ChangeType, diff, newXml.Root, elementsToApplyStatus);
                // newNode is still the root of the XDocument built in GetXmlWithChangedAttribs, so
                // LINQ to XML puts a copy of it into the new document instead of moving it.
                return new XDocument(newNode);
            }

            /// <summary>
            /// Works the opposite way to IsPathOfAllowedXPath: true when xpath starts with some
            /// allowed path, meaning it lies at or below that path; a null list allows everything.
            /// </summary>
            private bool CheckIsPathOfAllowedXPath(string xpath, string[] allowedXPath)
            {
                return allowedXPath == null || allowedXPath.Any(x => xpath.StartsWith(x));
            }

            /// <summary>
            /// Keys are indexed XPaths of changed elements; values give the change type and the
            /// element from the copied trees. Additions and modifications come from a pass of new
            /// against old, and deletions from a pass of old against new.
            /// </summary>
            public Dictionary<string, (XmlElementChangeType, XElement)> CompareXml(XElement xmlNew, XElement xmlOld)
            {
                var result = new CompareCacheData();
                // Each key combines the deep hash of the tree, the hash of its concatenated text
                // and the update flag, so the same pair of trees compared with the other flag is
                // cached separately.
                var hashKeyNew = $"{equalityComparer.GetHashCode(xmlNew)}:{xmlNew?.Value?.GetHashCode()}:{prepareDataForUpdate}";
                var hashKeyOld = $"{equalityComparer.GetHashCode(xmlOld)}:{xmlOld?.Value?.GetHashCode()}:{prepareDataForUpdate}";
                // When the keys match, the trees are treated as equal, and an empty result is
                // returned without walking them or touching the cache.
                if (hashKeyOld == hashKeyNew)
                {
                    return result;
                }

                var cacheKey = $"XElementComparer.CompareXml:{hashKeyOld}:{hashKeyNew}";
                // A hit returns the object stored earlier, so callers share it, and its elements
                // belong to copies made by that earlier call.
                var cacheObject = cache[cacheKey] as CompareCacheData;
                if (cacheObject != null)
                {
                    return cacheObject;
                }

                // The id caches are keyed by element references from earlier trees, so they are
                // emptied before the new copies are made.
                ClearCache();
                // Both trees are deep-copied, so the returned elements never belong to the
                // caller's documents and the copies' roots have no parent.
                result.xNew = new XElement(xmlNew);
                result.xOld = new XElement(xmlOld);

                result.Append(CompareXmlInt(result.xNew, result.xOld, false));
                if (prepareDataForUpdate)
                {
                    // Elements with id 0 are cut from the old copy, so the inverse pass cannot
                    // report them as deleted.
                    var xOld2 = CreateXmlWithoutCreatedElements(result.xOld);
                    // In the inverse pass the arguments are swapped: the old tree is walked and
                    // each element is looked up in the new one.
                    result.Append(CompareXmlInt(xOld2, result.xNew, true));
                }
                else
                {
                    result.Append(CompareXmlInt(result.xOld, result.xNew, true));
                }

                // The 30-second sliding expiration restarts on each cache hit.
                var policy = new CacheItemPolicy() { SlidingExpiration = TimeSpan.FromSeconds(30) };
                cache.Set(cacheKey, result, policy);
                return result;
            }

            /// <summary>
            /// Walks the children of xmlNew and looks each one up in xmlOld. In the normal pass an
            /// unmatched element is added, and a leaf whose value differs from its matched leaf is
            /// modified. In the inverse pass an unmatched element is deleted and values are not
            /// compared. Matched elements with children are compared recursively, and attributes
            /// are never compared.
            /// </summary>
            private Dictionary<string, (XmlElementChangeType, XElement)> CompareXmlInt(XElement xmlNew, XElement xmlOld, bool inverse)
            {
                var result = new Dictionary<string, (XmlElementChangeType, XElement)>();
                foreach (var elemNew in xmlNew.Elements())
                {
                    var elemOld = FindElement(xmlOld, elemNew);
                    if (elemOld == null)
                    {
                        // Unmatched elements that XmlConverter.IsNullOrDefault accepts are not
                        // reported.
                        if (!XmlConverter.IsNullOrDefault(elemNew))
                        {
                            if (inverse)
                            {
                                // The key joins xmlOld's path, which is the matched parent in the
                                // other tree, with the unmatched element's last path segment and
                                // DeleteSymbol, so the parent part carries that other tree's
                                // indexes.
                                var xpathFromInv = XPathExtensions.Join(xmlOld.GetXPath(), elemNew.GetXPath().GetLastElement(), DeleteSymbol);
                                result.Add(xpathFromInv, (XmlElementChangeType.deleted, elemNew));
                            }
                            else
                            {
                                var xpath = elemNew.GetXPath();
                                result.Add(xpath, (XmlElementChangeType.added, elemNew));
                            }
                        }
                    }
                    else
                    {
                        if (elemNew.HasElements)
                        {
                            var subResult = CompareXmlInt(elemNew, elemOld, inverse);
                            if (subResult.Count > 0)
                            {
                                result.Append(subResult);
                            }
                        }
                        else
                        {
                            if (!inverse)
                            {
                                // A leaf matched against an element that has children is not
                                // reported as modified.
                                if (!elemOld.HasElements && !XmlConverter.ValueEquals(elemNew, elemOld))
                                {
                                    var xpath = elemNew.GetXPath();
                                    result.Add(xpath, (XmlElementChangeType.modified, elemNew));
                                }
                            }
                        }
                    }
                }

                return result;
            }

            #region Members

            /// <summary>
            /// Runs at the start of each comparison that misses the memory cache; later FindElement
            /// and id-name lookups fill the caches again.
            /// </summary>
            private void ClearCache()
            {
                elemsIdsCache.Clear();
                idElementNameCache.Clear();
            }

            /// <summary>
            /// Name of the attribute that every marking method writes the change type into.
            /// </summary>
            private const string _ChangeType = "ModificationStatus";

            /// <summary>
            /// Finds, in sourceElem's tree, the counterpart of an element from another tree by
            /// resolving elemToFind's ancestors up to its root and matching one level at a time. A
            /// root matches only when full names are equal, and the method returns null as soon as
            /// any level fails.
            /// </summary>
            private XElement FindElement(XElement sourceElem, XElement elemToFind)
            {
                if(elemToFind.Parent == null)
                {
                    return elemToFind.Name == sourceElem.Name ? sourceElem : null;
                }

                // If sourceElem has the local name of elemToFind's parent, it serves as that
                // parent; otherwise the parent is resolved recursively. For an element under Item
                // under Root, searched from the other Root, Item is resolved first and then the
                // element inside it.
                var parent = sourceElem.Name.LocalName == elemToFind.Parent.Name.LocalName ? 
                    sourceElem : FindElement(sourceElem, elemToFind.Parent);

                if (parent == null)
                {
                    return null;
                }

                // With an id, the match is by id among the parent's children of the same local
                // name. The map is built once per parent and name and then reused from
                // elemsIdsCache.
                var elementId = GetElementId(elemToFind);
                if (elementId.HasValue)
                {
                    if (!elemsIdsCache.TryGetValue(parent, out var dict))
                    {
                        dict = new Dictionary<string, Dictionary<int, XElement>>();
                        elemsIdsCache.Add(parent, dict);
                    }

                    if (!dict.TryGetValue(elemToFind.Name.LocalName, out Dictionary<int, XElement> subDict))
                    {
                        subDict = new Dictionary<int, XElement>();
                        foreach (var x in parent.Elements().Where(x => x.Name.LocalName == elemToFind.Name.LocalName))
                        {
                            var xId = GetElementId(x);
                            // Children with a null or 0 id are left out of the map, so an element
                            // with id 0 is never found by id and gets null here.
                            if ((xId != null) && (xId != 0))
                            {
                                subDict.Add(xId.Value, x);
                            }
                        }
                        
                        dict.Add(elemToFind.Name.LocalName, subDict);
                    }

                    // An id missing from the map leaves findedElem null, which callers read as not
                    // found.
                    subDict.TryGetValue(elementId.Value, out var findedElem);
                    return findedElem;
                }
                
                if (elemToFind.HasSiblingWithDifferentName())
                {
                    // Beside siblings of other names, an element without an id is matched by its
                    // position among the siblings of its own name.
                    return parent.Elements(elemToFind.Name).ElementAtOrDefault(elemToFind.ElementsBeforeSelf(elemToFind.Name).Count());
                }
                else
                {
                    // id transfered with node, difference between old and new means 
                    // node reais not found and do not transfer to new substree
                    // all other idedtical and even without id comes from first substring
                    // so we still can use hack with fist element comparison
                    var index = elemToFind.ElementsBeforeSelf(elemToFind.Name).Count();
                    // Without an id, an element is matched by position; the index counts only
                    // the earlier siblings with the same name.
                    return index < 0 ? null : parent.Elements(elemToFind.Name).ElementAtOrDefault(index);
                }                
            }

            /// <summary>
            /// The value is stored with ToString, so an XmlElementChangeType is written as its
            /// member name.
            /// </summary>
            private void SetChangeTypeAttribute(XElement xElement, XName attributeName, object value)
            {
                xElement.SetAttributeValue(attributeName, value.ToString());
            }

            private bool HasDataChangeAttribute(XElement xElement, XName attributeName)
            {
                return xElement.Attribute(attributeName) != null;
            }

            /// <summary>
            /// Writes only when the attribute is absent, so an existing status is never
            /// overwritten.
            /// </summary>
            private void AddChangeTypeAttribute(XElement xElement, XName attributeName, object value)
            {
                if (!HasDataChangeAttribute(xElement, attributeName))
                {
                    SetChangeTypeAttribute(xElement, attributeName, value);
                }
            }

            /// <summary>
            /// Without a filter, only xElement is marked. With a filter, xElement is marked when
            /// its unindexed path is listed, then every ancestor up to the root is visited and
            /// marked modified if listed, each mark still subject to AddChangeTypeAttribute.
            /// </summary>
            private void SetChangeTypeAttributeToAllowedElement(XElement xElement, string[] elementsToApplyStatus, XName attributeName, object value)
            {
                if (xElement == null)
                {
                    return;
                }

                if (elementsToApplyStatus == null || !elementsToApplyStatus.Any())
                {
                    AddChangeTypeAttribute(xElement, attributeName, value);
                    return;
                }


                if (elementsToApplyStatus.Contains(GetXElementPath(xElement)))
                {
                    AddChangeTypeAttribute(xElement, attributeName, value);
                }

                SetChangeTypeAttributeToAllowedElement(xElement.Parent, elementsToApplyStatus, attributeName, XmlElementChangeType.modified);
            }

            /// <summary>
            /// Removes every bracketed numeric index, so Root/Item[2]/Name[1] becomes
            /// Root/Item/Name, the form used in the allowed-path lists.
            /// </summary>
            private string GetXElementPath(XElement xElement)
            {
                return Regex.Replace(xElement.GetXPath(), @"\[\d+\]", string.Empty);
            }

            /// <summary>
            /// Deep-copies the tree first, so the caller's element keeps its children.
            /// </summary>
            private XElement CreateXmlWithoutCreatedElements(XElement xElement)
            {
                var newXElement = new XElement(xElement);
                var createdElements = GetCreatedElements(newXElement);
                createdElements?.ForEach(x => x.Remove());
                return newXElement;
            }

            /// <summary>
            /// Collects elements with id 0 without looking inside them. Any other element that has
            /// children, including one with no id, is searched further.
            /// </summary>
            private List<XElement> GetCreatedElements(XElement xElement)
            {
                var lst = new List<XElement>();
                foreach (var xSubElem in xElement.Elements())
                {
                    if (GetElementId(xSubElem) == 0)
                    {
                        lst.Add(xSubElem);
                    }
                    else
                    {
                        if (xSubElem.HasElements)
                        {
                            lst.AddRange(GetCreatedElements(xSubElem));
                        }
                    }
                }
                return lst;
            }

            private string GetDataChangeAttribute(XElement elem)
            {
                return elem.Attribute(_ChangeType)?.Value;
            }

            /// <summary>
            /// The cache key is the parent's local name, "/" and the element's own local name; for
            /// a root the parent part is empty. A null name from XElementExtensions is cached as
            /// well.
            /// </summary>
            private string GetIdElementName(XElement elem)
            {
                if (elem == null)
                {
                    return null;
                }

                var countStr = elem.Parent?.Name.LocalName + "/" + elem.Name.LocalName;
                if (idElementNameCache.TryGetValue(countStr, out var value))
                {
                    return value;
                }

                value = XElementExtensions.GetIdElementName(elem);
                idElementNameCache.Add(countStr, value);

                return value;
            }

            private int? GetElementId(XElement elem)
            {
                return elem.Id(GetIdElementName(elem));
            }
            

            #endregion
        }
    }
}
