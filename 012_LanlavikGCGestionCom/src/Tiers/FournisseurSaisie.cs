using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Entité Fournisseur en saisie
    /// </summary>
    [DataContract]
    public class FournisseurSaisie : IInutilisableEntite, IVisibiliteEntite, IClientFournisseurSaisie
    {
        #region Propriétés implémentées par IInutilisableEntite

        /// <summary>
        /// Inutilisable
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        #endregion

        #region Propriétés implémentées par IVisibiliteEntite

        /// <summary>
        /// Visible ou non
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        #endregion

        #region Propriétés implémentées par IClientFournisseurSaisie

        /// <summary>
        /// Bloc-notes
        /// </summary>
        [DataMember]
        public string BlocNotes { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// ConsignesToutesAdrLivr
        /// </summary>
        [DataMember]
        public bool ConsignesToutesAdrLivr { get; set; }

        /// <summary>
        /// Company identifiers start as an empty list, so a supplier entity built in code never
        /// exposes a null list.
        /// </summary>
        private List<Guid> _entreprises = new List<Guid>();

        /// <summary>
        /// Entreprises
        /// </summary>
        [DataMember]
        public List<Guid> Entreprises
        {
            // Callers edit this list in place; the setter is private, so the instance cannot be
            // replaced from outside.
            get { return _entreprises; }
            private set { _entreprises = value; }
        }

        /// <summary>
        /// Etablissement du tiers
        /// </summary>
        [DataMember]
        public Etablissement Etablissement { get; set; }

        /// <summary>
        /// FamilleTiersId
        /// </summary>
        [DataMember]
        public Guid FamilleTiersId { get; set; }

        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Multiadresse
        /// </summary>
        [DataMember]
        public GestionMultiAdressesEnum LivrerAAdresseFact { get; set; }

        /// <summary>
        /// RemarquesToutesAdrLivr
        /// </summary>
        [DataMember]
        public bool RemarquesToutesAdrLivr { get; set; }

        /// <summary>
        /// Kept as an empty list so that old clients that still read Taxes do not receive null; the
        /// property's own comment marks it obsolete.
        /// </summary>
        private List<string> _taxes = new List<string>();

        /// <summary>
        /// Taxes (Obsolète, utilisez la propriété pour les Familles de prix)
        /// </summary>
        [DataMember]
        public List<string> Taxes
        {
            // Returns the stored list itself, so any change made through it is kept on the entity.
            get { return _taxes; }
            private set { _taxes = value; }
        }

        /// <summary>
        /// Type de tiers (personne morale ou physique)
        /// </summary>
        [DataMember]
        public TypeDenomination TypeDenomination { get; set; }

        /// <summary>
        /// ValeursExpedToutesAdrLivr
        /// </summary>
        [DataMember]
        public bool ValeursExpedToutesAdrLivr { get; set; }

        /// <summary>
        /// Telephones and emails start empty so that code can add entries directly when it creates
        /// a supplier.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();

        /// <summary>
        /// Numéro de téléphone.
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones
        {
            // The private setter is for deserialization only; other code works on the contents of
            // this list.
            get { return _telephones; }
            private set { _telephones = value; }
        }

        /// <summary>
        /// Same pattern as Telephones: the list is created here and only the serializer replaces
        /// it.
        /// </summary>
        private List<Email> _emails = new List<Email>();

        /// <summary>
        /// Adresse email.
        /// </summary>
        [DataMember]
        public List<Email> Emails
        {
            // Changes made to the returned list are carried in the next message.
            get { return _emails; }
            private set { _emails = value; }
        }

        /// <summary>
        /// Personne physique
        /// </summary>
        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }

        /// <summary>
        /// Entreprise
        /// </summary>
        [DataMember]
        public Entreprise Entreprise { get; set; }

        /// <summary>
        /// Classeur "Facturation"
        /// </summary>
        [DataMember]
        public InformationsFacturation InformationsFacturation { get; set; }

        /// <summary>
        /// Classeur "Infos comptables"
        /// </summary>
        [DataMember]
        public InformationsComptables InformationsComptables { get; set; }

        /// <summary>
        /// Classeur "Formes doc."
        /// </summary>
        [DataMember]
        public ListeFormesDocuments ListeFormesDocuments { get; set; }

        /// <summary>
        /// Classeur "Accises"
        /// </summary>
        [DataMember]
        public InformationsAccises InformationsAccises { get; set; }

        /// <summary>
        /// Classeur "Regroupts/transferts"
        /// </summary>
        [DataMember]
        public RegroupementsTransfertsDocuments RegroupementsTransfertsDocuments { get; set; }

        /// <summary>
        ///  Classeur "Zrs libres"
        /// </summary>
        [DataMember]
        public ListeValeursZonesLibresTiers ListeValeursZonesLibresTiers { get; set; }

        /// <summary>
        /// Classeur "GRC"
        /// </summary>
        [DataMember]
        public InformationsGRC InformationsGRC { get; set; }

        /// <summary>
        /// Classeur "Adr livraison"
        /// </summary>
        private List<AdresseLivraison> _adressesLivraison = new List<AdresseLivraison>();
        /// <summary>
        /// Delivery addresses start as an empty list. The serializer may set this property through
        /// the private setter.
        /// </summary>
        [DataMember]
        public List<AdresseLivraison> AdressesLivraison { get { return _adressesLivraison; } private set { _adressesLivraison = value; } }

        /// <summary>
        ///  Identification du fournisseur possédant le client en cours
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }


        /// <summary>
        /// Statut de la réception des données du client liées à un connecteur
        /// </summary>
        [DataMember]
        public StatutReceptionTiersEnum? StatutReceptionTiersConnecteur { get; set; }

        /// <summary>
        /// Autre identification : code interne au Tiers ...
        /// </summary>
        [DataMember]
        public string AutreIdentification { get; set; }

        /// <summary>
        /// Numéro matricule
        /// Concerne : Etablissements (Siret) - NrInterProfession
        /// </summary>
        [DataMember]
        public string NumeroInterprofession { get; set; }

        #endregion
    }
}
