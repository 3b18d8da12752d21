using System;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité fournisseur
    /// </summary>
    [DataContract]
    public class FournisseurListe
    {
        /// <summary>
        /// Id
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AO"), Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Adresse (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AA")]
        public string Adresse { get; set; }
        /// <summary>
        /// Bloc-notes
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AB")]
        public string BlocNotes { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AC")]
        public string Code { get; set; }
        /// <summary>
        /// Code postal (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AD")]
        public string CodePostal { get; set; }
        /// <summary>
        /// Commune (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AE")]
        public string Commune { get; set; }
        /// <summary>
        /// Complement d'adresse (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AF")]
        public string Complement { get; set; }
        /// <summary>
        /// Coordonnées
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AG")]
        public ClientFournisseurListeCoordonnees Coordonnees { get; set; }
        /// <summary>
        /// Coordonnees bancaires
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AH")]
        public ClientFournisseurListeCoordonneesBancaires CoordonneesBancaires { get; set; }
        /// <summary>
        /// Coordonnées de livraison
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AI")]
        public ClientFournisseurListeCoordonneesLivraison CoordonneesLivraisonDefaut { get; set; }
        /// <summary>
        ///  Département (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AJ")]
        public string Departement { get; set; }
        /// <summary>
        /// Documents
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AK")]
        public ClientFournisseurListeDocuments Documents { get; set; }
        /// <summary>
        /// Email (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AL")]
        public string Email { get; set; }
        /// <summary>
        /// Famille de tiers.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AM")]
        public string FamilleLibelle { get; set; }
        /// <summary>
        /// Identifiant Famille tiers.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AN")]
        public Guid FamilleTiersId { get; set; }

        /// <summary>
        /// Informations accises
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AP")]
        public InformationsAccises InfosAccises { get; set; }
        /// <summary>
        /// Informations comptables
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AQ")]
        public InformationsComptables InfosComptables { get; set; }
        /// <summary>
        /// Informations entreprises
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AR")]
        public ClientFournisseurListeEntreprise InfosEntreprise { get; set; }
        /// <summary>
        /// Informations financieres
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AS")]
        public ClientFournisseurListeFacturation InfosFacturation { get; set; }
        /// <summary>
        /// Informations GRC
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AT")]
        public ClientFournisseurListeGRC InfosGRC { get; set; }
        /// <summary>
        /// Informations transport.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AU")]
        public ClientFournisseurListeTransport InfosTransport { get; set; }
        /// <summary>
        /// Inutilisable
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AV")]
        public bool Inutilisable { get; set; }
        /// <summary>
        /// Nom du tiers (raison sociale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AW")]
        public string Nom { get; set; }
        /// <summary>
        /// 0 pour un particulier (champs nom/prenom)
        /// 1 pour une entreprise (champs nom)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AX")]
        public string NomContacts { get; set; }

        /// <summary>
        /// Pays (Adresse principale)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AY")]
        public string Pays { get; set; }
        /// <summary>
        /// 0 pour un particulier (champs nom/prenom)
        /// 1 pour une entreprise (champs nom)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AZ")]
        public string Prenom { get; set; }

        /// <summary>
        /// Informations sur gestion des regroupements / des transferts
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BA")]
        public RegroupementsTransfertsDocuments Regroupements { get; set; }
        /// <summary>
        /// Téléphone
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BB")]
        public string Tel1 { get; set; }

        /// <summary>
        /// Le titre d'un tiers (quand c'est une personne physique)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BC")]
        public Guid TitreId { get; set; }

        /// <summary>
        /// Type du tiers (personne morale ou physique)
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BD")]
        public TypeDenomination TypeTiers { get; set; }

        /// <summary>
        /// Visible
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BE")]
        public bool Visible { get; set; }

        /// <summary>
        /// Informations des zones libres du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BF")]
        public ClientFournisseurListeZonesLibres ZonesLibres { get; set; }

        /// <summary>
        /// Numéro matricule
        /// Concerne : Etablissements (Siret) - NrInterProfession
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BG")]
        public string NrIdentification { get; set; }
    }
}
