using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Masters;
using Lanlavik.GC.GestionCom.Views;
using Lanlavik.GC.GestionCom.Documents;
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Web;
using System.Collections.Generic;




namespace Lanlavik.GC.GestionCom.Interop
{
    #region DocumentModaleEnvoiChorusProEntite

    /// <summary>
    /// Because the namespace is empty, the element names go on the wire without a namespace, and
    /// every client exchanging this type must use that empty namespace too. The explicit Order
    /// values set the element sequence; reordering or inserting members changes the XML that the
    /// other side expects.
    /// </summary>
    [DataContract(Namespace = "")]
    // *** send ***
    public class DocumentModaleEnvoiChorusProEntite
    {
        /// <summary>
        /// Gets or sets the NumeroDocument
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public string NumeroDocument { get; set; }

        /// <summary>
        /// Gets or sets the TypeDocumentCode
        /// </summary>
        /// 
        [DataMember(Order = 1)]
        public string TypeDocumentCode { get; set; }

        /// <summary>
        /// Gets or sets the SocieteCode
        /// </summary>
        /// 
        [DataMember(Order = 2)]
        public string SocieteCode { get; set; }

        /// <summary>
        /// Gets or sets the ClientId
        /// </summary>
        /// 
        [DataMember(Order = 3)]
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the EstDefinitif
        /// </summary>
        /// 
        [DataMember(Order = 4)]
        public bool EstDefinitif { get; set; }
    }
    #endregion

    #region DocumentPourSeuilTVAUEInterop

    /// <summary>
    /// With no Order given, DataContractSerializer writes the members in alphabetical order of
    /// name, so renaming a property moves its element as well as renaming it. The non-nullable
    /// DateTime, decimal and bool members come back as their defaults when their element is absent.
    /// </summary>
    [DataContract]
    public class DocumentPourSeuilExportTVAUE
    {
        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [DataMember]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the SocieteId
        /// </summary>
        [DataMember]
        public string SocieteId { get; set; }

        /// <summary>
        /// Gets or sets the TypDoc
        /// </summary>
        /// 
        [DataMember]
        public string TypDoc { get; set; }

        /// <summary>
        /// Gets or sets the PaysTx
        /// </summary>
        [DataMember]
        public string PaysTx { get; set; }

        /// <summary>
        /// Gets or sets the Date
        /// </summary>
        /// 
        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the MontantHt
        /// </summary>
        [DataMember]
        public decimal MontantHt { get; set; }

        /// <summary>
        /// Gets or sets the MontantTtc
        /// </summary>
        /// 
        [DataMember]
        public decimal MontantTtc { get; set; }

        /// <summary>
        /// Gets or sets the EstSiteCentral
        /// </summary>
        /// 
        [DataMember]
        public bool EstSiteCentral { get; set; }

        /// <summary>
        /// Gets or sets the EstIntegrationDepuisDistant
        /// </summary>
        /// 
        [DataMember]
        public bool EstIntegrationDepuisDistant { get; set; }

        /// <summary>
        /// Gets or sets the EstVenteDirecte
        /// </summary>
        /// 
        [DataMember]
        public bool EstVenteDirecte { get; set; }

        /// <summary>
        /// Gets or sets the TransporteurId
        /// </summary>
        /// 
        [DataMember]
        public string TransporteurId { get; set; }


    }
    #endregion

    #region GenererFichierFacturXXmlChorusProEntite

    // *** generer ***
    public class GenererFichierFacturXXmlChorusProEntite
    {
        /// <summary>
        /// Gets or sets the Document
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public DocumentBaseInterop Document { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceAcheteur
        /// </summary>
        /// 
        [DataMember(Order = 1)]
        public string ReferenceAcheteur { get; set; }

        /// <summary>
        /// Gets or sets the NumeroCommande
        /// </summary>
        /// 
        [DataMember(Order = 2)]
        public string NumeroCommande { get; set; }
    }
    #endregion

    #region GRCEvenementInterop

    /// <summary>
    /// Dt and DtFin are both non-nullable, and Duree is carried separately. Nothing in this class
    /// keeps the three consistent with one another.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GRCEvenementInterop
    {

        /// <summary>
        /// Gets or sets the CollaCode
        /// </summary>
        /// 
        [DataMember]
        public string CollaCode { get; set; }

        /// <summary>
        /// Gets or sets the Dt
        /// </summary>
        /// 
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Gets or sets the Duree.
        /// </summary>
        /// 
        [DataMember]
        public Decimal Duree { get; set; }

        /// <summary>
        /// Gets or sets the Libelle
        /// </summary>
        /// 
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Gets or sets the dtfin.
        /// </summary>
        [DataMember]
        public DateTime DtFin { get; set; }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        /// 
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the TiersCode
        /// </summary>
        /// 
        [DataMember]
        public string TiersCode { get; set; }
    }
    #endregion

    #region MajCommuneInterop

    /// <summary>
    /// Each instance pairs an old and a new name and postal code for one town. All four are plain
    /// strings with no validation here.
    /// </summary>
    [DataContract]
    public class MajCommuneInterop
    {

        /// <summary>
        /// Gets or sets the AncienNomCommune
        /// </summary>
        /// 
        [DataMember]
        public string AncienNomCommune { get; set; }

        /// <summary>
        /// Gets or sets the NouveauNomCommune
        /// </summary>
        /// 
        [DataMember]
        public string NouveauNomCommune { get; set; }

        /// <summary>
        /// Gets or sets the AncienCodePostal
        /// </summary>
        /// 
        [DataMember]
        public string AncienCodePostal { get; set; }

        /// <summary>
        /// Gets or sets the NouveauCodePostal
        /// </summary>
        /// 
        [DataMember]
        public string NouveauCodePostal { get; set; }
    }
    #endregion

    #region MajCommunesInteropCollection

    /// <summary>
    /// CollectionDataContract makes the list serialize as a sequence of its items rather than as an
    /// object with members. Its empty namespace matches the containers that hold it.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class MajCommuneInteropCollection : List<MajCommuneInterop>
    {

    }

    /// <summary>
    /// This wraps the collection in a data contract so it can be sent as a single object. Items is
    /// non-null for instances built in code.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MajCommuneInteropCollectionContainer
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        [DataMember]
        public MajCommuneInteropCollection Items
        {
            // DataContractSerializer does not run field initializers when it deserializes. After a
            // round trip, this returns whatever the payload held, which is null if the Items
            // element was absent.
            get { return _items; }
            // The private setter is still used by DataContractSerializer, which fills data members
            // through non-public setters. Code outside the class can only change the list's
            // contents, not swap the instance.
            private set { _items = value; }
        }

        /// <summary>
        /// Gets the _items
        /// </summary>
        private MajCommuneInteropCollection _items = new MajCommuneInteropCollection();
    }
    #endregion

    #region ParamImpressionTPVInterop

    /// <summary>
    /// NbExemplaireMinimun is an int that defaults to 0 when it is not sent.
    /// </summary>
    [DataContract]
    public class ParamImpressionTPVInterop
    {
        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [DataMember]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the EstLienBalanceActif
        /// </summary>
        /// 
        [DataMember]
        public bool EstLienBalanceActif { get; set; }

        /// <summary>
        /// Gets or sets the EstReedition
        /// </summary>
        /// 
        [DataMember]
        public bool EstReedition { get; set; }

        /// <summary>
        /// Gets or sets the NbExemplaireMinimun
        /// </summary>
        /// 
        [DataMember]
        public int NbExemplaireMinimun { get; set; }
    }
    #endregion

    #region PurgeParadoxInterop

    /// <summary>
    /// PurgeParadoxInterop
    /// </summary>
    [DataContract(Namespace = "")]
    public class PurgeParadoxInterop
    {
        /// <summary>
        /// Gets or sets the DateSuppression
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public DateTime DateSuppression { get; set; }

        /// <summary>
        /// Gets or sets the SocieteId.
        /// </summary>
        [DataMember(Order = 1)]
        public Guid SocieteId { get; set; }


    }
    #endregion

    #region SynchroWebServiceParametersInterop

    /// <summary>
    /// Members are ordered 0 to 5 and travel in the empty namespace. MotDePasse is carried as a
    /// plain string member of the message.
    /// </summary>
    [DataContract(Namespace = "")]
    public class SynchroWebServiceParametersInterop
    {

        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public string NomUtilisateur { get; set; }

        /// <summary>
        /// Gets or sets the MotDePasse
        /// </summary>
        /// 
        [DataMember(Order = 1)]
        public string MotDePasse { get; set; }

        /// <summary>
        /// Gets or sets the NomDossier
        /// </summary>
        /// 
        [DataMember(Order = 2)]
        public string NomDossier { get; set; }

        /// <summary>
        /// Gets or sets the NomFichier
        /// </summary>
        /// 
        [DataMember(Order = 3)]
        public string NomFichier { get; set; }

        /// <summary>
        /// Gets or sets the ExtensionFichier
        /// </summary>
        /// 
        [DataMember(Order = 4)]
        public string ExtensionFichier { get; set; }

        /// <summary>
        /// Gets or sets the CheminRepertoire
        /// </summary>
        /// 
        [DataMember(Order = 5)]
        public string CheminRepertoire { get; set; }
    }
    #endregion

    #region SynchroWebServiceResponseInterop

    /// <summary>
    /// ListeFichiers has no initializer and may be null when the response holds no list.
    /// </summary>
    [DataContract(Namespace = "")]
    public class SynchroWebServiceResponseInterop
    {

        /// <summary>
        /// Gets or sets the ListeFichiers.
        /// </summary>
        [DataMember(Order = 0)]
        public StringCollectionContainer2 ListeFichiers { get; set; }
    }
    #endregion

    #region TPVModeRgltTypeCompta

    /// <summary>
    /// The Order values fix the element order. ModeReglement is written before TypeComptabilisation
    /// whatever the declaration order is.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TPVModeRgltTypeCompta
    {

        /// <summary>
        /// Gets or sets the ModeReglement
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public string ModeReglement { get; set; }

        /// <summary>
        /// Gets or sets the TypeComptabilisation
        /// </summary>
        /// 
        [DataMember(Order = 1)]
        public string TypeComptabilisation { get; set; }
    }
    #endregion

    #region TPVModeRgltTypeComptaCollection

    /// <summary>
    /// Serialized as a plain sequence of TPVModeRgltTypeCompta items in the empty namespace. It is
    /// wrapped by TPVModeRgltTypeComptaCollectionContainer.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class TPVModeRgltTypeComptaCollection : List<TPVModeRgltTypeCompta>
    {

    }
    #endregion

    #region TPVModeRgltTypeComptaCollectionContainer

    /// <summary>
    /// This wraps the collection so it can be a member of TPVComptabiliserReglement. Items starts
    /// as an empty list when the object is created with new.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TPVModeRgltTypeComptaCollectionContainer
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        [DataMember]
        public TPVModeRgltTypeComptaCollection Items
        {
            // As with the other containers, the initializer only applies to instances created with
            // new. Deserialized instances take Items from the message.
            get { return _items; }
            // Kept private so callers add to the existing collection. The serializer can still
            // assign through it when it reads a message.
            private set { _items = value; }
        }

        /// <summary>
        /// Gets the _items
        /// </summary>
        private TPVModeRgltTypeComptaCollection _items = new TPVModeRgltTypeComptaCollection();
    }
    #endregion

    #region TPVComptabiliserReglement

    /// <summary>
    /// Members are serialized in Order sequence: site code, closing date, then the two lists. The
    /// list properties have public setters and no initializer, so they may be null and readers
    /// should check before iterating.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TPVComptabiliserReglement
    {
        /// <summary>
        /// Gets or sets the CodeSite
        /// </summary>
        /// 
        [DataMember(Order = 0)]
        public string CodeSite { get; set; }

        /// <summary>
        /// Gets or sets the DtCloture
        /// </summary>
        /// 
        [DataMember(Order = 1)]
        public DateTime DtCloture { get; set; }

        /// <summary>
        /// Gets or sets the ListeTPVModeRgltTypeCompta.
        /// </summary>
        [DataMember(Order = 2)]
        public TPVModeRgltTypeComptaCollectionContainer ListeTPVModeRgltTypeCompta { get; set; }

        /// <summary>
        /// Gets or sets the ListeSociete.
        /// </summary>
        [DataMember(Order = 3)]
        public StringCollectionContainer2 ListeSociete { get; set; }
    }
    #endregion

    #region TPVMvtEspeceComptabilisationInterop
    /// <summary>
    /// Both ids are Guids. Guid.Empty is what arrives when an element is missing.
    /// </summary>
    [DataContract]
    public class TPVMvtEspeceComptabilisationInterop
    {

        /// <summary>
        /// Gets or sets the 	Id de la journee caisse
        /// </summary>
        /// 
        [DataMember]
        public Guid JourneeCaisseId { get; set; }

        /// <summary>
        /// Gets or sets the SiteId de la journee caisse
        /// </summary>
        /// 
        [DataMember]
        public Guid SiteId { get; set; }
    }
    #endregion

    #region DocumentParamGenerationAvoirInterop

    /// <summary>
    /// The bool member defaults to false when it is not sent.
    /// </summary>
    [DataContract]
    public class DocumentParamGenerationAvoirInterop
    {
        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [DataMember]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the CodeSite
        /// </summary>
        /// 
        [DataMember]
        public string CodeSite { get; set; }

        /// <summary>
        /// Gets or sets the EstEditionBalanceTPV
        /// </summary>
        /// 
        [DataMember]
        public bool EstEditionBalanceTPV { get; set; }
    }
    #endregion

    #region SynchronisationProduitInterop

    /// <summary>
    /// Each Recup flag selects one category to fetch during product synchronisation. Every flag
    /// defaults to false, so a new instance requests nothing until flags are set.
    /// </summary>
    [DataContract]
    public class SynchronisationProduitInterop
    {
        /// <summary>
        /// Gets or sets the CheminDonnees
        /// </summary>
        /// 
        [DataMember]
        public string CheminDonnees { get; set; }

        /// <summary>
        /// Gets or sets the DomaineId
        /// </summary>
        /// 
        [DataMember]
        public int DomaineId { get; set; }

        /// <summary>
        /// Gets or sets the RecupArticles
        /// </summary>
        /// 
        [DataMember]
        public bool RecupArticles { get; set; }

        /// <summary>
        /// Gets or sets the RecupEmballages
        /// </summary>
        /// 
        [DataMember]
        public bool RecupEmballages { get; set; }

        /// <summary>
        /// Gets or sets the RecupConditionnements
        /// </summary>
        /// 
        [DataMember]
        public bool RecupConditionnements { get; set; }

        /// <summary>
        /// Gets or sets the RecupMillesimes
        /// </summary>
        /// 
        [DataMember]
        public bool RecupMillesimes { get; set; }

        /// <summary>
        /// Gets or sets the RecupCuvees
        /// </summary>
        /// 
        [DataMember]
        public bool RecupCuvees { get; set; }

        /// <summary>
        /// Gets or sets the RecupFamilles
        /// </summary>
        /// 
        [DataMember]
        public bool RecupFamilles { get; set; }

        /// <summary>
        /// Gets or sets the RecupCapsules
        /// </summary>
        /// 
        [DataMember]
        public bool RecupCapsules { get; set; }

        /// <summary>
        /// Gets or sets the RecupPalettes
        /// </summary>
        /// 
        [DataMember]
        public bool RecupPalettes { get; set; }

        /// <summary>
        /// Gets or sets the RecupProduitOenos
        /// </summary>
        /// 
        [DataMember]
        public bool RecupProduitOenos { get; set; }

        /// <summary>
        /// Gets or sets the RecupMatieresSeches
        /// </summary>
        /// 
        [DataMember]
        public bool RecupMatieresSeches { get; set; }

        /// <summary>
        /// Gets or sets the RecupStructurationCode
        /// </summary>
        /// 
        [DataMember]
        public bool RecupStructurationCode { get; set; }

        /// <summary>
        /// Gets or sets the RecupCommentaires
        /// </summary>
        /// 
        [DataMember]
        public bool RecupCommentaires { get; set; }

        /// <summary>
        /// Gets or sets the RecupTotaux
        /// </summary>
        /// 
        [DataMember]
        public bool RecupTotaux { get; set; }

        /// <summary>
        /// Gets or sets the RecupUnitesVente
        /// </summary>
        /// 
        [DataMember]
        public bool RecupUnitesVente { get; set; }

        /// <summary>
        /// Gets or sets the ZonesLibres
        /// </summary>
        /// 
        [DataMember]
        public bool RecupZonesLibres { get; set; }

        /// <summary>
        /// Gets or sets the NomenclaturesUE
        /// </summary>
        /// 
        [DataMember]
        public bool RecupNomenclaturesUE { get; set; }

        /// <summary>
        /// Gets or sets the PalettesStantdard.
        /// </summary>
        [DataMember]
        public Boolean RecupPalettesStantdard { get; set; }

    }
    #endregion

    #region SynchronisationTiersInterop

    /// <summary>
    /// Every id container starts empty for instances built in code. The Recup flags default to
    /// false, like those of SynchronisationProduitInterop.
    /// </summary>
    [DataContract]
    public class SynchronisationTiersInterop
    {
        /// <summary>
        /// Gets or sets the CheminDonnees
        /// </summary>
        /// 
        [DataMember]
        public string CheminDonnees { get; set; }

        /// <summary>
        /// Gets or sets the NomBase
        /// </summary>
        /// 
        [DataMember]
        public string NomBase { get; set; }

        /// <summary>
        /// Gets or sets the DomaineId
        /// </summary>
        /// 
        [DataMember]
        public int DomaineId { get; set; }

        /// <summary>
        /// Gets or sets the VendeursId
        /// </summary>
        private GuidNullableCollectionContainer _vendeursId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the vendeurs.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer VendeursId
        {
            // This returns the container created by the field initializer unless a caller or
            // deserialization replaced it. Deserialization bypasses the initializer, so the result
            // can be null when the element is missing.
            get { return _vendeursId; }
            // The public setter accepts null, so code reading any of these id containers cannot
            // rely on them being non-null.
            set { _vendeursId = value; }
        }

        /// <summary>
        /// Gets or sets the RepresentantsId
        /// </summary>
        private GuidNullableCollectionContainer _representantsId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the representants.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer RepresentantsId
        {
            get { return _representantsId; }
            set { _representantsId = value; }
        }

        /// <summary>
        /// Gets or sets the TransporteursId
        /// </summary>
        private GuidNullableCollectionContainer _transporteursId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the transporteurs.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer TransporteursId
        {
            get { return _transporteursId; }
            set { _transporteursId = value; }
        }

        /// <summary>
        /// Gets or sets the ReprFiscsId
        /// </summary>
        private GuidNullableCollectionContainer _reprFiscsId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the ReprFiscs.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer ReprFiscsId
        {
            get { return _reprFiscsId; }
            set { _reprFiscsId = value; }
        }

        /// <summary>
        /// Gets or sets the CollaborateursId
        /// </summary>
        private GuidNullableCollectionContainer _collaborateursId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the collaborateurs.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer CollaborateursId
        {
            get { return _collaborateursId; }
            set { _collaborateursId = value; }
        }

        /// <summary>
        /// Gets or sets the BureauxDouanesId
        /// </summary>
        private GuidNullableCollectionContainer _bureauxDouanesId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the BureauxDouanes.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer BureauxDouanesId
        {
            get { return _bureauxDouanesId; }
            set { _bureauxDouanesId = value; }
        }

        /// <summary>
        /// Gets or sets the DepotsId
        /// </summary>
        private GuidNullableCollectionContainer _depotsId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the depots.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer DepotsId
        {
            get { return _depotsId; }
            set { _depotsId = value; }
        }

        /// <summary>
        /// Gets or sets the ClientsId
        /// </summary>
        private GuidNullableCollectionContainer _clientsId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the clients.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer ClientsId
        {
            get { return _clientsId; }
            set { _clientsId = value; }
        }

        /// <summary>
        /// Gets or sets the FournisseursId
        /// </summary>
        private GuidNullableCollectionContainer _fournisseursId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the fournisseurs.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer FournisseursId
        {
            get { return _fournisseursId; }
            set { _fournisseursId = value; }
        }

        /// <summary>
        /// Gets or sets the FamTiersId
        /// </summary>
        private GuidNullableCollectionContainer _famTiersId = new GuidNullableCollectionContainer();

        /// <summary>
        /// Gets or sets the ids of the famTiers.
        /// </summary>
        [DataMember]
        public GuidNullableCollectionContainer FamTiersId
        {
            get { return _famTiersId; }
            set { _famTiersId = value; }
        }

        /// <summary>
        /// Gets or sets the RecupFamillesTiers
        /// </summary>
        /// 
        [DataMember]
        public bool RecupFamillesTiers { get; set; }

        /// <summary>
        /// Gets or sets the RecupSituationTVA
        /// </summary>
        /// 
        [DataMember]
        public bool RecupSituationTVA { get; set; }

        /// <summary>
        /// Gets or sets the RecupCategorieTarifaire
        /// </summary>
        /// 
        [DataMember]
        public bool RecupCategorieTarifaire { get; set; }

        /// <summary>
        /// Gets or sets the RecupDelaisReglement
        /// </summary>
        /// 
        [DataMember]
        public bool RecupDelaisReglement { get; set; }

        /// <summary>
        /// Gets or sets the RecupModesReglement
        /// </summary>
        /// 
        [DataMember]
        public bool RecupModesReglement { get; set; }

        /// <summary>
        /// Gets or sets the RecupFormesImpression
        /// </summary>
        /// 
        [DataMember]
        public bool RecupFormesImpression { get; set; }

        /// <summary>
        /// Gets or sets the RecupFoiresSalons.
        /// </summary>
        [DataMember]
        public bool RecupFoiresSalons { get; set; }

    }
    #endregion

    #region CompteInterop
    /// <summary>
    /// Both members are strings and may be null.
    /// </summary>
    [DataContract]
    public class CompteInterop
    {

        /// <summary>
        /// Gets or sets the Id du compte.
        /// </summary>
        [DataMember]
        public string CompteBancaireId { get; set; }

        /// <summary>
        /// Gets or sets le RUM.
        /// </summary>
        [DataMember]
        public string NrRUM { get; set; }

    }
    #endregion

    #region ControleIntegriteDocumentInformationInterop

    /// <summary>
    /// The dates are non-nullable DateTime values, so an unset date arrives as DateTime.MinValue
    /// rather than null. Callers that need "no date" must test for that value.
    /// </summary>
    [DataContract]
    public class ControleIntegriteDocumentInformationInterop
    {


        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [DataMember]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the DtDocument
        /// </summary>
        /// 
        [DataMember]
        public DateTime DtDocument { get; set; }

        /// <summary>
        /// Gets or sets the DtEditionDefinitive
        /// </summary>
        /// 
        [DataMember]
        public DateTime DtEditionDefinitive { get; set; }

        /// <summary>
        /// Gets or sets the Edition
        /// </summary>
        /// 
        [DataMember]
        public bool Edition { get; set; }

        /// <summary>
        /// Gets or sets the EntrepriseFacturanteId
        /// </summary>
        /// 
        [DataMember]
        public string EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Gets or sets the ModeReglement
        /// </summary>
        /// 
        [DataMember]
        public string ModeReglement { get; set; }

        /// <summary>
        /// Gets or sets the MontantTTC
        /// </summary>
        /// 
        [DataMember]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Gets or sets the NrDocument
        /// </summary>
        /// 
        [DataMember]
        public string NrDocument { get; set; }

        /// <summary>
        /// Gets or sets the NrTVA
        /// </summary>
        /// 
        [DataMember]
        public string NrTVA { get; set; }


        /// <summary>
        /// Gets or sets the SiteActionId
        /// </summary>
        [DataMember]
        public string SiteActionId { get; set; }

        /// <summary>
        /// Gets or sets the SiteFacturationId
        /// </summary>
        [DataMember]
        public string SiteFacturationId { get; set; }

        /// <summary>
        /// Gets or sets the TiersId
        /// </summary>
        /// 
        [DataMember]
        public string TiersId { get; set; }

        /// <summary>
        /// Gets or sets the TypeDocument
        /// </summary>
        /// 
        [DataMember]
        public string TypeDocument { get; set; }

    }
    #endregion

    #region ControleIntegriteDocumentInterop

    /// <summary>
    /// This pairs a document header with its VAT lines for the integrity check. Either member may
    /// be null if it is not set or not present in the message.
    /// </summary>
    [DataContract]
    public class ControleIntegriteDocumentInterop
    {

        /// <summary>
        /// Gets or sets the ControleIntegriteDocumentInformation
        /// </summary>

        [DataMember]
        public ControleIntegriteDocumentInformationInterop ControleIntegriteDocumentInformation { get; set; }

        /// <summary>
        /// Gets or sets the ControleIntegriteDocumentLigneTVA.
        /// </summary>
        [DataMember]
        public ControleIntegriteDocumentLigneTVAInteropCollectionContainer ControleIntegriteDocumentLigneTVA { get; set; }

    }
    #endregion

    #region ControleIntegriteDocumentLigneTVAInterop

    /// <summary>
    /// Id is marked as the key of a VAT line. DocumentId and NrDocument tie each line back to the
    /// ControleIntegriteDocumentInformationInterop it belongs to.
    /// </summary>
    [DataContract]
    public class ControleIntegriteDocumentLigneTVAInterop
    {
        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [DataMember]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [Key]
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the MtTVA
        /// </summary>
        /// 
        [DataMember]
        public decimal MtTVA { get; set; }

        /// <summary>
        /// Gets or sets the NrDocument
        /// </summary>
        /// 
        [DataMember]
        public string NrDocument { get; set; }

        /// <summary>
        /// Gets or sets the SiteId
        /// </summary>
        /// 
        [DataMember]
        public string SiteId { get; set; }

        /// <summary>
        /// Gets or sets the société du document
        /// </summary>
        /// 
        [DataMember]
        public string EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Gets or sets the TauxTVA
        /// </summary>
        /// 
        [DataMember]
        public decimal TauxTVA { get; set; }

        /// <summary>
        /// Gets or sets the TypeDocument
        /// </summary>
        /// 
        [DataMember]
        public string TypeDocument { get; set; }
    }
    #endregion

    #region ControleIntegriteReglementInterop

    /// <summary>
    /// MontantTTC is a double here, while the document amounts in this file are decimal. Comparing
    /// the two needs an explicit conversion.
    /// </summary>
    [DataContract]
    public class ControleIntegriteReglementInterop
    {

        /// <summary>
        /// Gets or sets the DtReglement
        /// </summary>
        /// 
        [DataMember]
        public DateTime DtReglement { get; set; }

        /// <summary>
        /// Gets or sets the MontantTTC
        /// </summary>
        /// 
        [DataMember]
        public double MontantTTC { get; set; }

        /// <summary>
        /// Gets or sets the ReglementId
        /// </summary>
        /// 
        [DataMember]
        public string ReglementId { get; set; }

        /// <summary>
        /// Gets or sets the Resultat
        /// </summary>
        /// 
        [DataMember]
        public bool Resultat { get; set; }
    }
    #endregion

    #region ControleIntegriteSyncEnInterop

    /// <summary>
    /// The DataMember names pin each element name to its current spelling. Id is typed as DateTime,
    /// like the matching member of ControleIntegriteSyncLiInterop.
    /// </summary>
    public class ControleIntegriteSyncEnInterop
    {
        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        /// 
        [DataMember(Name = "Id")]
        public DateTime Id { get; set; }

        /// <summary>
        /// Gets or sets the DtDebut
        /// </summary>
        /// 
        [DataMember(Name = "DtDebut")]
        public DateTime DtDebut { get; set; }

        /// <summary>
        /// Gets or sets the DtFin
        /// </summary>
        /// 
        [DataMember(Name = "DtFin")]
        public DateTime DtFin { get; set; }

        /// <summary>
        /// Gets or sets the Rmq
        /// </summary>
        /// 
        [DataMember(Name = "Rmq")]
        public String Rmq { get; set; }

        /// <summary>
        /// Gets or sets the Site
        /// </summary>
        /// 
        [DataMember(Name = "Site")]
        public string Site { get; set; }

        /// <summary>
        /// Gets or sets the TypeLigne
        /// </summary>
        /// 
        [DataMember(Name = "TypeLigne")]
        public string TypeLigne { get; set; }
    }
    #endregion

    #region DocumentGestionEditionInterop

    /// <summary>
    /// DocumentId is a Guid here, while most other types in this file carry document ids as
    /// strings. The three ChorusPro members only travel alongside EditionChorusPro.
    /// </summary>
    [DataContract]
    public class DocumentGestionEditionInterop
    {

        /// <summary>
        /// Gets or sets the ApposerFiligrane
        /// </summary>
        /// 
        [DataMember]
        public bool ApposerFiligrane { get; set; }

        /// <summary>
        /// Gets or sets the CheminFichier
        /// </summary>
        /// 
        [DataMember]
        public string CheminFichier { get; set; }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        /// 
        [DataMember]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the Reedition
        /// </summary>
        /// 
        [DataMember]
        public bool Reedition { get; set; }

        /// <summary>
        /// Gets or sets the Société
        /// </summary>
        /// 
        [DataMember]
        public string SocieteCode { get; set; }

        /// <summary>
        /// Gets or sets the mode édition balance TPV.
        /// </summary>
        [DataMember]
        public bool EstEditionBalanceTPV { get; set; }

        /// <summary>
        /// Gets or sets the imprimer edition.
        /// </summary>
        [DataMember]
        public bool ImprimerEdition { get; set; }

        /// <summary>
        /// Gets or sets the Repertoire
        /// </summary>
        /// 
        [DataMember]
        public string Repertoire { get; set; }

        /// <summary>
        /// Gets or sets the ImprimanteSpecifique
        /// </summary>
        /// 
        [DataMember]
        public string ImprimanteSpecifique { get; set; }

        /// <summary>
        /// Gets or sets the NomFichier
        /// </summary>
        /// 
        [DataMember]
        public string NomFichier { get; set; }

        /// <summary>
        /// Gets or sets EditionChorusPro
        /// </summary>
        /// 
        [DataMember]
        public Boolean EditionChorusPro { get; set; }

        /// <summary>
        /// Gets or sets ReferenceAcheteurChorusPro
        /// </summary>
        /// 
        [DataMember]
        public String ReferenceAcheteurChorusPro { get; set; }

        /// <summary>
        /// Gets or sets NumeroCommandeChorusPro
        /// </summary>
        /// 
        [DataMember]
        public String NumeroCommandeChorusPro { get; set; }
    }
    #endregion

    #region ControleIntegriteSyncLiInterop

    /// <summary>
    /// Each DataMember Name repeats the property name, so the wire name stays fixed even if the
    /// property is renamed in code. Id holds a DateTime here, not a string or Guid.
    /// </summary>
    [DataContract]
    public class ControleIntegriteSyncLiInterop
    {
        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        /// 
        [DataMember(Name = "Id")]
        public DateTime Id { get; set; }

        /// <summary>
        /// Gets or sets the Docen
        /// </summary>
        /// 
        [DataMember(Name = "Docen")]
        public string Docen { get; set; }

        /// <summary>
        /// Gets or sets the Guid
        /// </summary>
        [Key]
        [DataMember(Name = "Guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the Nr
        /// </summary>
        /// 
        [DataMember(Name = "Nr")]
        public int Nr { get; set; }

        /// <summary>
        /// Gets or sets the Site
        /// </summary>
        /// 
        [DataMember(Name = "Site")]
        public string Site { get; set; }

        /// <summary>
        /// Gets or sets the Socie
        /// </summary>
        /// 
        [DataMember(Name = "Socie")]
        public string Socie { get; set; }

        /// <summary>
        /// Gets or sets the TypDoc
        /// </summary>
        /// 
        [DataMember(Name = "TypDoc")]
        public string TypDoc { get; set; }

        /// <summary>
        /// Gets or sets the TypeDonnee
        /// </summary>
        /// 
        [DataMember(Name = "TypeDonnee")]
        public string TypeDonnee { get; set; }

        /// <summary>
        /// Gets or sets the TypeLigne
        /// </summary>
        /// 
        [DataMember(Name = "TypeLigne")]
        public string TypeLigne { get; set; }
    }
    #endregion

    #region DocumentSupprimeListeInterop
    /// <summary>
    /// This type is written with System.Xml.Serialization. XmlSerializer serializes every public
    /// read/write property, so each one becomes an element, including Commentaire whose DataMember
    /// attribute XmlSerializer does not read. The class needs a public parameterless constructor,
    /// which it has implicitly.
    /// </summary>
    public class DocumentSupprimeListeInterop
    {
        /// <summary>
        /// Gets or sets the AdresseTiers
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string AdresseTiers { get; set; }

        /// <summary>
        /// Gets or sets the DateDocument
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public DateTime DateDocument { get; set; }

        /// <summary>
        /// Gets or sets the DateSuppression
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public DateTime DateSuppression { get; set; }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the MontantHT
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public decimal MontantHT { get; set; }

        /// <summary>
        /// Gets or sets the MontantTTC
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Gets or sets the MontantTVA
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public decimal MontantTVA { get; set; }

        /// <summary>
        /// Gets or sets the NrDocument
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string NrDocument { get; set; }

        /// <summary>
        /// Gets or sets the SiteCode
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string SiteCode { get; set; }

        /// <summary>
        /// Gets or sets the SocieteCode
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string SocieteCode { get; set; }

        /// <summary>
        /// Gets or sets the TypeDocument
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string TypeDocument { get; set; }

        /// <summary>
        /// Gets or sets the EtatSync
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string EtatSync { get; set; }

        /// <summary>
        /// Gets or sets the Devise
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string Devise { get; set; }

        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        /// 
        [System.Xml.Serialization.XmlElement]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the Commentaire
        /// </summary>
        /// 
        [DataMember]
        public String Commentaire { get; set; }

    }
    #endregion

}
