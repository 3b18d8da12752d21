// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers, .Parametres.Tiers): the
// members of the shared third-party entities (natural person, company and their descriptions,
// address, contact details, export identity, bank mandates, titles) that the GestionCom rules read
// and write.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class PersonnePhysique
    {
        [DataMember] public string Prenom { get; set; }
        [DataMember] public string NomNaissance { get; set; }
        [DataMember] public string CodeInseeCommuneNaissance { get; set; }
        [DataMember] public PersonnePhysiqueDescription Description { get; set; }
        [DataMember] public TiersExport TiersExport { get; set; }
        [DataMember] public List<CompteBancaire> ComptesBancaires { get; set; }
    }

    [DataContract]
    public partial class PersonnePhysiqueDescription
    {
        [DataMember] public Guid PersonnePhysiqueId { get; set; }
        [DataMember] public DateTime DateDescription { get; set; }
        [DataMember] public string NomUsage { get; set; }
        [DataMember] public Guid? Titre { get; set; }
        [DataMember] public Adresse Adresse { get; set; }
    }

    public partial class Entreprise
    {
        [DataMember] public string Siren { get; set; }
        [DataMember] public string NrTvaIntracommunautaire { get; set; }
        [DataMember] public TiersExport TiersExport { get; set; }
    }

    public partial class EntrepriseDescription
    {
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public DateTime DateDescription { get; set; }
        [DataMember] public string Denomination { get; set; }
        [DataMember] public string Nom { get; set; }
        [DataMember] public string Prenom { get; set; }
        [DataMember] public Guid? Titre { get; set; }
        [DataMember] public string NomCommercial { get; set; }
        [DataMember] public string CategorieJuridique { get; set; }
        [DataMember] public string CodeApe2 { get; set; }
        [DataMember] public decimal? MontantCapital { get; set; }
        [DataMember] public Adresse AdresseSiegeSocial { get; set; }
    }

    /// <summary>The identity of a third party abroad (its foreign identification number).</summary>
    [DataContract]
    public partial class TiersExport
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string NrIdentification { get; set; }
    }

    public partial class Adresse
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string LibelleAdresse { get; set; }
        [DataMember] public string Complement { get; set; }
        [DataMember] public string BoitePostale { get; set; }
        [DataMember] public string CodePostal { get; set; }
        [DataMember] public string Commune { get; set; }
        [DataMember] public string CodeInseeCommune { get; set; }
        [DataMember] public string Cedex { get; set; }
        [DataMember] public string CodePostalBureauDistrib { get; set; }
        [DataMember] public string CommuneBureauDistrib { get; set; }
        [DataMember] public string Departement { get; set; }
        [DataMember] public string Province { get; set; }
        [DataMember] public string Pays { get; set; }
    }

    public partial class Coordonnees
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string TelephoneFixe { get; set; }
        [DataMember] public string TelephonePortable { get; set; }
        [DataMember] public string TelephoneFax { get; set; }
        [DataMember] public string SiteWeb { get; set; }
    }

    public partial class ContactTiers
    {
        [DataMember] public PersonnePhysique Contact { get; set; }
    }

    /// <summary>A direct-debit mandate (its unique reference number) given on a bank account.</summary>
    [DataContract]
    public partial class ReferenceUniqueMandat
    {
        [DataMember] public string Numero { get; set; }
    }

    public partial class CompteBancaire
    {
        [DataMember] public List<ReferenceUniqueMandat> ListeAutorisations { get; set; }
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial class Titre
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
    }
}
