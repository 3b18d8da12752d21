/*
 * Restructures LINQ to XML trees in place: wrapping the first or all matching descendants in a new
 * element, moving matches after another element, and qualifying unqualified names with a
 * namespace. All methods mutate the tree they get and return nothing; they rely on the LINQ to XML
 * rule that an element already in a tree is copied, not moved, when added elsewhere, so originals
 * are replaced or removed explicitly. When nothing matches, the tree is left unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Lanlavik.GC.Gamma.Serialization
{
    /// <summary>
    /// Helper pour manipuler les éléments XML
    /// </summary>
    public static class LinqToXmlHelper
    {
        /// <summary>
        /// Déplace un élément dans un autre élément
        /// </summary>
        /// <param name="source">Elément source</param>
        /// <param name="elementToMove">Elément à déplacer</param>
        /// <param name="elementDestination"> Elément Destination</param>
        public static void DeplacerElement(XContainer source, XName elementToMove, XName elementDestination)
        {
            Requires.NotNull(source, "source");

            // Only the first match in document order is wrapped. Example: with x into w,
            // <a><x/><x/></a> becomes <a><w><x/></w><x/></a>; the copy goes into w and ReplaceWith
            // drops the original.
            IEnumerable<XElement> descendants = source.Descendants(elementToMove);
            if (descendants.Any())
            {
                XElement descendant = descendants.First();
                if (descendant != null)
                {
                    descendant.ReplaceWith(new XElement(elementDestination, descendant));
                }
            }
        }

        /// <summary>
        /// Déplace une liste d'élément dans un élément
        /// </summary>
        /// <param name="source">Elément source</param>
        /// <param name="elementToMove">Liste des éléments à déplacer</param>
        /// <param name="elementDestination"> Elément Destination</param>
        public static void DeplacerListeElement(XContainer source, XName elementToMove, XName elementDestination)
        {
            Requires.NotNull(source, "source");

            List<XElement> listDescendants = source.Descendants(elementToMove).ToList();

            if (listDescendants.Count > 0)
            {
                XElement descendant = listDescendants.First();
                if (descendant != null)
                {
                    // The wrapper takes copies of all matches and replaces the first one; the
                    // other originals are removed next. Example: <a><x/><y/><x/></a> with x into w
                    // gives <a><w><x/><x/></w><y/></a>.
                    descendant.ReplaceWith(new XElement(elementDestination, listDescendants));
                }
                if (listDescendants.Count > 1)
                {
                    for (int i = 1; i < listDescendants.Count; i++)
                    {
                        listDescendants[i].Remove();
                    }
                }
            }


        }

        /// <summary>
        /// Déplace un élément après un deuxième élément
        /// </summary>
        /// <param name="source">Elément source</param>
        /// <param name="elementToMove">Elément à déplacer</param>
        /// <param name="elementAfter">Elément après lequel le premier sera placé</param>
        public static void DeplacerApresElement(XContainer source, XName elementToMove, XName elementAfter)
        {
            Requires.NotNull(source, "source");

            // Nothing moves when elementAfter is absent; when it occurs several times, the last
            // one is the anchor.
            if (source.Descendants(elementAfter).Any())
            {
                XElement element = source.Descendants(elementAfter).Last();
                if (element != null)
                {
                    List<XElement> lsElements = source.Descendants(elementToMove).ToList();
                    // Each copy is inserted directly after the anchor, so copies end up in reverse
                    // order: x1, x2 give anchor, x2, x1. The originals are then removed from the
                    // tree.
                    foreach (XElement elEl in lsElements)
                    {
                        element.AddAfterSelf(new XElement(elEl));
                    }
                    lsElements.Remove();
                }
            }
        }

        /// <summary>
        /// Renseigner le NameSpace des éléments descendants qui en sont dépourvus
        /// </summary>
        /// <param name="element">Element qui va etre traité</param>
        /// <param name="xNamespace">Namespace qui sera ajouté aux éléments</param>
        /// <param name="inclureAttributs">true si l'on veut modifier les attributs</param>
        public static void RenseignerNamespace(XElement element, XNamespace xNamespace, bool inclureAttributs)
        {
            Requires.NotNull(element, "element");

            // Renaming in place keeps each element and its children, so every element under the
            // root is still visited; qualified elements are left untouched.
            foreach (XElement elem in element.DescendantsAndSelf())
            {
                if (elem.Name.Namespace == "")
                {
                    // xNamespace is checked only when an unqualified element is found, so a null
                    // namespace passes if every name is already qualified.
                    Requires.NotNull(xNamespace, "xNamespace");
                    elem.Name = xNamespace.GetName(elem.Name.LocalName);
                    if (inclureAttributs)
                    {
                        // Attributes are captured, removed and re-added in the same order with the
                        // namespace, since an attribute's name cannot be changed in place.
                        List<XAttribute> attributs = elem.Attributes().ToList();

                        elem.Attributes().Remove();

                        foreach (XAttribute att in attributs)
                        {
                            elem.Add(new XAttribute(xNamespace.GetName(att.Name.LocalName), att.Value));
                        }
                    }
                }
            }
        }
    }
}
