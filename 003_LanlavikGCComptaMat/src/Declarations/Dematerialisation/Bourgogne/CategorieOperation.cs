using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// Direction of a movement; TypeOperation codes carry the same split through their E_ and S_
    /// prefixes.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum CategorieOperation
    {
        ENTREE,
        SORTIE,
        // No file shows these members' codes: their names stand as their codes.
        Catégorie1,
        Catégorie2,
    }
}
