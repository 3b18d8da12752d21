// Stands in for members of the CFGIP third-party entities (Lanlavik.CFGIP.General.Tiers / .Parametres.Tiers) that the
// import of third parties (part 013's ImportTiersRules) fills: bank accounts and their mandates, company registration,
// contact remarks, title list label.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class CompteBancaire
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public bool EstDefaut { get; set; }
        [DataMember] public string Pays { get; set; }
        [DataMember] public string CodeBanque { get; set; }
        [DataMember] public string CodeGuichet { get; set; }
        [DataMember] public string NumeroCompte { get; set; }
        [DataMember] public string CleRib { get; set; }
        [DataMember] public string Domiciliation { get; set; }
        [DataMember] public string Iban { get; set; }
        [DataMember] public string CodeBic { get; set; }
    }

    public partial class ReferenceUniqueMandat
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public bool Defaut { get; set; }
        [DataMember] public Guid IdEntreprise { get; set; }
        [DataMember] public DateTime? DateSignature { get; set; }
        [DataMember] public string Etat { get; set; }
    }

    public partial class Entreprise
    {
        [DataMember] public List<CompteBancaire> ComptesBancaires { get; set; } = new List<CompteBancaire>();
        [DataMember] public string LieuInscriptionRCS { get; set; }
    }

    public partial class ContactTiers
    {
        [DataMember] public string Commentaire { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial class Titre
    {
        [DataMember] public string LibelleListe { get; set; }
    }
}

namespace Lanlavik.Data
{
    public static partial class ComparableExtensions
    {
        /// <summary>True when the value lies between the two bounds, both included.</summary>
        public static bool IsBetween<T>(this T valeur, T minimum, T maximum) where T : IComparable<T>
        {
            return valeur.CompareTo(minimum) >= 0 && valeur.CompareTo(maximum) <= 0;
        }
    }
}

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [DataMember] public Coordonnees Coordonnees { get; set; }
    }
}
