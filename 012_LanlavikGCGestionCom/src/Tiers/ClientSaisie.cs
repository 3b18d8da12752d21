/*
 * Data contract carrying a client's full record. It holds scalar identity and option fields,
 * nullable links to other records, and nested objects and lists for contacts, delivery addresses,
 * phones, emails, taxes, and the accounting, billing, EDI and excise details. The class holds data
 * only and has no behaviour.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data.Paradox;
using System.Xml.Serialization;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ClientSaisie : IInutilisableEntite, IVisibiliteEntite, IClientFournisseurSaisie
    {
        [DataMember]
        public string BlocNotes { get; set; }
        [DataMember]
        public ClientChorusPro ClientChorusPro { get; set; }

        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nullable, so null means no link. FamilleTiersId below is a plain Guid instead and
        /// defaults to Guid.Empty when unset.
        /// </summary>
        [DataMember]
        public Guid? ComiteEntrepriseId { get; set; }

        [DataMember]
        public bool ConsignesToutesAdrLivr { get; set; }

        /// <summary>
        /// Each list property is backed by a field initialised to an empty list and has a private
        /// setter, so code using a new instance can add or remove items but cannot replace the list
        /// or set it to null. The initialiser runs only for instances created with new. The
        /// data-contract serializer runs no constructors or field initialisers, so a deserialized
        /// instance holds whatever list the data carried, or null if the member was absent.
        /// </summary>
        private List<Guid> _entreprises = new List<Guid>();
        [DataMember]
        public List<Guid> Entreprises { get => _entreprises; private set => _entreprises = value; }

        [DataMember]
        public Etablissement Etablissement { get; set; }

        [DataMember]
        public string EtatSynchroId { get; set; }

        [DataMember]
        public Guid FamilleTiersId { get; set; }

        /// <summary>
        /// Id is the only member of this class marked with Data.KeyAttribute.
        /// </summary>
        [Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }

        [DataMember]
        public GestionMultiAdressesEnum LivrerAAdresseFact { get; set; }

        /// <summary>
        /// ParrainId is likewise null when unset.
        /// </summary>
        [DataMember]
        public Guid? ParrainId { get; set; }

        [DataMember]
        public bool RemarquesToutesAdrLivr { get; set; }

        private List<string> _taxes = new List<string>();
        [DataMember]
        public List<string> Taxes { get => _taxes; private set => _taxes = value; }

        [DataMember]
        public TypeDenomination TypeDenomination { get; set; }

        [DataMember]
        public bool ValeursExpedToutesAdrLivr { get; set; }

        [DataMember]
        public bool Visibilite { get; set; }

        [DataMember]
        public RegroupementsTransfertsDocuments RegroupementsTransfertsDocuments { get; set; }

        private List<Lanlavik.GC.Common.Telephone> _telephones = new List<Lanlavik.GC.Common.Telephone>();
        [DataMember]
        public List<Telephone> Telephones { get => _telephones; private set => _telephones = value; }

        private List<Email> _emails = new List<Email>();
        [DataMember]
        public List<Email> Emails { get => _emails; private set => _emails = value; }

        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }
        [DataMember]
        public Entreprise Entreprise { get; set; }

        private List<ContactTiersGC> _listeContactTiers = new List<ContactTiersGC>();
        [DataMember]
        public List<ContactTiersGC> ListeContactTiers { get => _listeContactTiers; private set => _listeContactTiers = value; }

        [DataMember]
        public ListeValeursZonesLibresTiers ListeValeursZonesLibresTiers { get; set; }

        [DataMember]
        public InformationsComptables InformationsComptables { get; set; }

        [DataMember]
        public ListeFormesDocuments ListeFormesDocuments { get; set; }

        [DataMember]
        public InformationsGRC InformationsGRC { get; set; }

        private List<AdresseLivraison> _adressesLivraison = new List<AdresseLivraison>();
        [DataMember]
        public List<AdresseLivraison> AdressesLivraison { get => _adressesLivraison; private set => _adressesLivraison = value; }

        [DataMember]
        public InformationsAccises InformationsAccises { get; set; }

        [DataMember]
        public InformationsFacturation InformationsFacturation { get; set; }
        [DataMember]
        public InformationsEDI InformationsEDI { get; set; }

        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }
        /// <summary>
        /// Nullable enum, so it stays null when no value is set.
        /// </summary>
        [DataMember]
        public Import.Connecteurs.StatutReceptionTiersEnum? StatutReceptionTiersConnecteur { get; set; }
    }
}
