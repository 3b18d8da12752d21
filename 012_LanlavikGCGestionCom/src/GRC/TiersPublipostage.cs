/*
 * Carries one third party's data for a mail merge as a plain data contract with no behaviour: the
 * main address, a delivery address set (the Livraison fields), a billing-responsible set and a
 * delivery-responsible contact, plus contact channels, identity and free zones. Every member uses
 * DataMember without a Name, so each serialized element takes the property's own name, and
 * renaming a property changes the contract seen by whatever reads or writes it. All values are
 * independent settable strings except Id and ListeZonesLibres.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Tiers pour le publipostage
    /// </summary>
    [DataContract]
    public class TiersPublipostage
    {
        /// <summary>
        /// Main address block; fields sharing its stem with a Livraison or ResponsableFacturation
        /// suffix hold the same kind of value for those other address sets.
        /// </summary>
        [DataMember]
        public string Adresse { get; set; }

        [DataMember]
        public string AdresseLivraison { get; set; }

        [DataMember]
        public string AdresseResponsableFacturation { get; set; }

        [DataMember]
        public string BoitePostal { get; set; }

        [DataMember]
        public string BoitePostalLivraison { get; set; }

        [DataMember]
        public string Cedex { get; set; }

        [DataMember]
        public string CedexLivraison { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CodeInseeCommuneResponsableFacturation { get; set; }

        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// The serialized element name is exactly this property name, spelling included, so data
        /// exchanged under it only matches while the name stays unchanged.
        /// </summary>
        [DataMember]
        public string CodePostalBureauDistibution { get; set; }

        [DataMember]
        public string CodePostalBureauDistributionLivraison { get; set; }

        [DataMember]
        public string CodePostalLivraison { get; set; }

        [DataMember]
        public string CodePostalResponsableFacturation { get; set; }

        [DataMember]
        public string Commune { get; set; }

        [DataMember]
        public string CommuneBureauDistribution { get; set; }

        [DataMember]
        public string CommuneBureauDistributionLivraison { get; set; }

        [DataMember]
        public string CommuneLivraison { get; set; }

        [DataMember]
        public string CommuneResponsableFacturation { get; set; }

        [DataMember]
        public string Complement { get; set; }

        [DataMember]
        public string ComplementLivraison { get; set; }

        [DataMember]
        public string ComplementResponsableFacturation { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Fax { get; set; }

        /// <summary>
        /// The only non-string scalar here; unlike the text fields it cannot be null.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public string NomLivraison { get; set; }

        [DataMember]
        public string NomResponsableFacturation { get; set; }

        [DataMember]
        public string NomResponsableLivraison { get; set; }

        [DataMember]
        public string Pays { get; set; }

        [DataMember]
        public string PaysLivraison { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string PrenomLivraison { get; set; }

        [DataMember]
        public string PrenomResponsableFacturation { get; set; }

        [DataMember]
        public string PrenomResponsableLivraison { get; set; }

        [DataMember]
        public string Telephone { get; set; }

        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string TitreLivraison { get; set; }

        [DataMember]
        public string TitreResponsableFacturation { get; set; }

        [DataMember]
        public string TitreResponsableLivraison { get; set; }

        /// <summary>
        /// Typed from the Tiers namespace, which is why that using is present; it stays null unless
        /// assigned, since the class has no constructor that fills it.
        /// </summary>
        [DataMember]
        public ClientFournisseurListeZonesLibres ListeZonesLibres { get; set; }

        [DataMember]
        public string NomCommercial { get; set; }

    }
}
