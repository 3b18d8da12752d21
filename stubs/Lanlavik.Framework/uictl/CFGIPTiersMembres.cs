// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the members of the shared
// address, contact-details and natural-person entities that the GC screens' views read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Adresse
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string LibelleAdresse { get; set; }
        [DataMember] public string Complement { get; set; }
        [DataMember] public string CodePostal { get; set; }
        [DataMember] public string Commune { get; set; }
        [DataMember] public string Pays { get; set; }
    }

    public partial class Coordonnees
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string TelephoneFixe { get; set; }
        [DataMember] public string TelephoneFax { get; set; }
        [DataMember] public string TelephonePortable { get; set; }
        [DataMember] public string SiteWeb { get; set; }
    }

    public partial class PersonnePhysique
    {
        [DataMember] public string Prenom { get; set; }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands in for the maker's DependOnDocumentationAttribute: marks a view property as depending on the
    /// properties that a documentation entry (a text naming them) describes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public partial class DependOnDocumentationAttribute : Attribute
    {
        public DependOnDocumentationAttribute(string documentation) { Documentation = documentation; }

        public string Documentation { get; private set; }
    }
}
