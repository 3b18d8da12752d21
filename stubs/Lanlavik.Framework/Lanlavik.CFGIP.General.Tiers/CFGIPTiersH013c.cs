// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the members of the natural person, the company,
// their descriptions and the establishment that part 013's reception of third parties copies from a received third party onto
// the stored one. No file shows their types; chosen from how they are read: texts where tested with string.IsNullOrEmpty, dates and
// numbers where tested with HasValue, an id where tested with GuidHelper, the user of the user entity, a photo as its bytes, and
// plain objects for the groups of information that are only copied whole.
using System;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;

namespace Lanlavik.CFGIP.General.Tiers
{
    /// <summary>A person's family situation (married, single...); callers name none of its values.</summary>
    public enum SituationFamiliale
    {
    }

    public partial class PersonnePhysique
    {
        [DataMember] public string CleControleNir { get; set; }
        [DataMember] public string CommuneNaissance { get; set; }
        [DataMember] public DateTime? DateNaissance { get; set; }
        [DataMember] public string DepartementNaissance { get; set; }
        [DataMember] public string DepartementNaissanceId { get; set; }
        [DataMember] public string Nir { get; set; }
        [DataMember] public string PaysNaissance { get; set; }
        [DataMember] public byte[] Photo { get; set; }
        [DataMember] public char? Sexe { get; set; }
        [DataMember] public Utilisateur Utilisateur { get; set; }
    }

    public partial class PersonnePhysiqueDescription
    {
        [DataMember] public SituationFamiliale? SituationFamiliale { get; set; }
    }

    public partial class Entreprise
    {
        [DataMember] public Guid? AssocieSignataireId { get; set; }
        [DataMember] public DateTime? CessationDate { get; set; }
        [DataMember] public DateTime? CreationDate { get; set; }
        [DataMember] public DateTime? DateInscriptionRCS { get; set; }
        [DataMember] public DateTime? DateInscriptionRM { get; set; }
        [DataMember] public string Ics { get; set; }
        [DataMember] public string LieuInscriptionRM { get; set; }
        [DataMember] public string NrFiscal { get; set; }
        [DataMember] public string NrNationalEmetteur { get; set; }
        [DataMember] public string NrRCS { get; set; }
        [DataMember] public string NrRM { get; set; }
    }

    public partial class EntrepriseDescription
    {
        [DataMember] public Adresse AdresseCorrespondance { get; set; }
        [DataMember] public string TypeAdresseCorrespondance { get; set; }
        [DataMember] public string CategorieRevenu { get; set; }
        [DataMember] public string CodeCPF { get; set; }
        [DataMember] public string CodeNAFU { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public string LibelleActivite { get; set; }
        [DataMember] public int? NbPartsSociales { get; set; }
        [DataMember] public int? RegimeFiscal { get; set; }
        [DataMember] public object MentionsLegales { get; set; }
        [DataMember] public EntrepriseDescriptionInfosComptables InformationsComptables { get; set; }
        [DataMember] public object InformationsFiscales { get; set; }
        [DataMember] public object InformationsSociales { get; set; }
        [DataMember] public object InformationsTva { get; set; }
    }

    public partial class Etablissement
    {
        [DataMember] public string Code { get; set; }
    }
}
