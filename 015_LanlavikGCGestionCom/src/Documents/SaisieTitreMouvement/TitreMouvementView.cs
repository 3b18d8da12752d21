/*
 * Presents a movement-title record to the editing form. Typed properties read and write entity
 * fields through static descriptors. View-only properties hold screen state such as the
 * loaded-document flag, the allowed fiscal warehouses and the volume right. The constructor
 * attaches handlers to those descriptors, so a change to the fiscal warehouse, volume, duration,
 * title ids or circulation flags cascades into derived fields, line filtering and copied
 * addresses. Rights and visibility getters build on TypeTitreMvtId, on the two-letter prefix of
 * NrDocument and on DocumentCharge, and several of them call data services on each read.
 * Validation gathers errors on the business result, and RenseignerCompteurTitreMouvement proposes
 * the next title number from the domain counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Globalization;
using System.Text.RegularExpressions;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Resources;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents.Lookup;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

using PostalAddress = Lanlavik.Progiciel.PostalAddress;

namespace Lanlavik.GC.GestionCom.Documents.SaisieTitreMouvement
{
    using RepresentantFiscal = Lanlavik.GC.GestionCom.Tiers.RepresentantFiscal;

    // Classe permettant de gérer la vue d'une entité de type TitreMouvement.
    public class TitreMouvementView
        : EntityViewBase<TitreMouvement>
    {
        #region Properties gérées par le framework IP (ne pas modifier)

        // Modélisation de la propriété de type instance.
        public static readonly EntityInstanceProperty<TitreMouvement, TitreMouvementView> TitreMouvementViewInstance = new EntityInstanceProperty<TitreMouvement, TitreMouvementView>();

        // Propriété associées à l'entité TitreMouvement.
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> IdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("Id");
        /// <summary>
        /// Movement-title type code. EstDSA, EstDAA, EstDSAExo and the DAA/DSA right getters
        /// compare it with data values of TypeTitreMvtEnum. Any change runs
        /// TypeTitreMvtIdProperty_Changed, which clears both circulation flags and sets the
        /// specific type back to Aucun.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TypeTitreMvtIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TypeTitreMvtId");
        /// <summary>
        /// The three address identifiers are Guid-typed, but the static constructor marks their
        /// descriptors nullable, so a record without these addresses is accepted.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> DestAdresseIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("DestAdresseId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> LieuLivrAdresseIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("LieuLivrAdresseId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> TranspAdresseIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("TranspAdresseId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> Certificat1Property = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("Certificat1");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> Certificat2Property = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("Certificat2");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> Certificat3Property = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("Certificat3");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime> DtApurementProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime>("DtApurement");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime> DtDocumentProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime>("DtDocument");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime> DtEnlevProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.DateTime>("DtEnlev");
        /// <summary>
        /// Pickup time kept as text rather than as a DateTime. HeureEnlevProperty_Changing adds a
        /// violation for any proposed value that DateTime.TryParse cannot read, including an empty
        /// one.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> HeureEnlevProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("HeureEnlev");
        /// <summary>
        /// Transport duration, bounded together with DureeTranspType: at most 24 in Heures and at
        /// most 92 in Jours. Both the number and its unit feed the DureeTotaleTransp label.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Int32> DureeTranspProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Int32>("DureeTransp");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, DocumentCst.TitreMvtDureeTranspType> DureeTranspTypeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, DocumentCst.TitreMvtDureeTranspType>("DureeTranspType");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuDeDestinationProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuDeDestination");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuDeDestinationViaProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuDeDestinationVia");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuDExpeditionProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuDExpedition");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NumAchatProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NumAchat");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NumBordereauProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NumBordereau");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NumImmatriculationProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NumImmatriculation");
        /// <summary>
        /// Pure-alcohol volume of the whole title. Its Changed handler compares it with the sum of
        /// Degre × Volume / 100 over the lines to decide whether RecalcVolumeRightType becomes
        /// Editable.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Decimal> VolAlcPurProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Decimal>("VolAlcPur");
        /// <summary>
        /// Total volume of the title. DetailsProperty_PreviewFilter adds up line volumes into it,
        /// and EntrFiscIdProperty_Changed sets it back to zero. Each change recomputes VolAlcPur
        /// from the mean degree of the lines.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Decimal> VolumeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Decimal>("Volume");
        /// <summary>
        /// Transport mode code. The literal "0" is handled apart from the other codes: only then is
        /// ModeTransportInfosCompl editable for a DAA, required by validation, and kept when the
        /// mode changes.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> ModeTransportProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("ModeTransport");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> ModeTransportInfosComplProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("ModeTransportInfosCompl");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> MoyenTranspProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("MoyenTransp");
        /// <summary>
        /// Fiscal representative. Setting it to a representative that is found overwrites the
        /// recipient fields and the recipient address in RepreFiscIdProperty_Changed.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Nullable<System.Guid>> RepreFiscIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Nullable<System.Guid>>("RepreFiscId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TypeGarantProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TypeGarant");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> OrganTransportProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("OrganTransport");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, ParametreCst.OrigineExpeEnum> OrigineExpeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, ParametreCst.OrigineExpeEnum>("OrigineExpe");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> UniteTransportProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("UniteTransport");
        /// <summary>
        /// Destination type code from the reference-data lookup. The warehouse handler overwrites
        /// it with the EntrepotFiscal data value, and the representative handler with the
        /// RepresentantFiscal data value.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TypeDestinationProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TypeDestination");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrTitreProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrTitre");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrTitreCodeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrTitreCode");
        /// <summary>
        /// The LieuLivr, Dest and Transp groups each pair a title identifier with its text.
        /// Changing the Guid makes the matching handler reload that title's Libelle into the string
        /// property, or leave it empty when nothing is found.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> LieuLivrTitreIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("LieuLivrTitreId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrNomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrNom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrPrenomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrPrenom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrNumAcciseProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrNumAccise");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuLivrNumTVAProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuLivrNumTVA");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestTitreProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestTitre");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestTitreCodeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestTitreCode");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> DestTitreIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("DestTitreId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestNomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestNom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestPrenomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestPrenom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestNumAcciseProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestNumAccise");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> DestNumTVAProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("DestNumTVA");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TranspTitreProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TranspTitre");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TranspTitreCodeProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TranspTitreCode");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> TranspTitreIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("TranspTitreId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TranspNomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TranspNom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TranspPrenomProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TranspPrenom");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> TranspNumTVAProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("TranspNumTVA");
        /// <summary>
        /// Assigned title number, at most 21 characters. RenseignerCompteurTitreMouvement fills it
        /// from a domain counter, and NrCRAProperty_Changed copies into it any non-empty CRA.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NrTitreMvtProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NrTitreMvt");

        // Ces propriétés ne peuvent être "calculée" car il faut que bindingOneWayToSource soit actif comme un semi-couplage
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, ParametreCst.TypeTitreMvtSpecifiqueEnum> TypeTitreMvtSpecifiqueProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, ParametreCst.TypeTitreMvtSpecifiqueEnum>("TypeTitreMvtSpecifique");

        /// <summary>
        /// Lines of the title. PreviewFilter keeps only the lines of the current EntrFiscId.
        /// Several handlers read Details[0] for its depot or its country, so the first line decides
        /// those values.
        /// </summary>
        public static readonly EntityListProperty<TitreMouvement, TitreMouvementView, TitreMouvementDetail, TitreMouvementDetailView> DetailsProperty = new EntityListProperty<TitreMouvement, TitreMouvementView, TitreMouvementDetail, TitreMouvementDetailView>("Details");
        /// <summary>
        /// Delivery-place, carrier and recipient addresses are child views. The handlers edit them
        /// inside BeginEdit/EndEdit, and the commune visibility getters depend on their Pays.
        /// </summary>
        public static readonly EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView> LieuLivrAdresseProperty = new EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView>("LieuLivrAdresse");
        public static readonly EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView> TranspAdresseProperty = new EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView>("TranspAdresse");
        public static readonly EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView> DestAdresseProperty = new EntityReferenceProperty<TitreMouvement, TitreMouvementView, AdressePostale, AdressePostaleView>("DestAdresse");

        /// <summary>
        /// Source document number. Its first two characters select TypeDocument, from which the
        /// purchase, sale, reservation, order and EDI flags below are derived.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NrDocumentProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NrDocument");
        /// <summary>
        /// Fiscal warehouse of the title. Changing it re-filters the lines and resets the volumes.
        /// For purchase documents it also rewrites the recipient and the delivery place from that
        /// warehouse.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> EntrFiscIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("EntrFiscId");

        /// <summary>
        /// Nullable ids looked up through BureauDouanesUIService. The first builds
        /// AutoriteCompetente, which validation requires for a DSA under DTIPlus or Concerto
        /// parameters. The second fills NrBureauDouane.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Nullable<System.Guid>> AutoriteCompIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, Nullable<System.Guid>>("AutoriteCompId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Nullable<System.Guid>> BureauDouaneIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, Nullable<System.Guid>>("BureauDouaneId");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NrBureauDouaneProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NrBureauDouane");

        /// <summary>
        /// When false, validation requires a BureauDouaneId.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Boolean> ClientCEEProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Boolean>("ClientCEE");
        /// <summary>
        /// Both numbers must match the pattern in VerifierFormatCRA whenever they are not empty. A
        /// non-empty NrCRA is also copied into NrTitreMvt.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NrProcSecoursProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NrProcSecours");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NrCRAProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NrCRA");

        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Boolean> EnlevProprieteProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Boolean>("EnlevPropriete");

        /// <summary>
        /// The shipper and shipping-place excise numbers become mandatory in validation whenever
        /// VisibiliteExpedition returns Editable. On a new record, ExpediteurNrAccise is prefilled
        /// from the warehouse when it is empty.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> ExpediteurNrAcciseProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("ExpediteurNrAccise");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> LieuExpeNrAcciseProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("LieuExpeNrAccise");
        /// <summary>
        /// Shown only for an exempt DSA, through NumUTVisibility. Limited to 35 characters.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NumUTProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NumUT");
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid> DocumentIdProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.Guid>("DocumentId");
        /// <summary>
        /// Its length limit comes from CommonCst.TailleDonnees.NR_EORI. UtiliseEORI tells whether
        /// this number applies to the recipient country.
        /// </summary>
        public static readonly EntityValueProperty<TitreMouvement, TitreMouvementView, System.String> NumEORIProperty = new EntityValueProperty<TitreMouvement, TitreMouvementView, System.String>("NumEORI");
        #endregion
        
        #region RessourcesNames

        /// <summary>
        /// Prefix of this form's resource keys. It is joined with "Duree", "DetailCacher" or
        /// "DetailAfficher" before the lookup in ApplicationResources.
        /// </summary>
        private const string TITREMOUVENTRESX = "GestionCom.Documents.SaisieTitreMouvementForm.";

        #endregion
        #region Properties

        #region Properties gérées par le framework IP (ne pas modifier)

        /// <summary>
        /// Identifiant du Titre de mouvement.
        /// </summary>
        public System.Guid Id
        {
            // Each wrapper reads and writes the entity field through its static descriptor.
            // Assignments, including those made by the handlers of this class, therefore pass
            // where the constructor attached its Changing and Changed handlers.
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Indentifiant du type du Titre de mouvement.
        /// </summary>
        public System.String TypeTitreMvtId
        {
            get { return GetValue<System.String>(TypeTitreMvtIdProperty); }
            set { SetValue(TypeTitreMvtIdProperty, value); }
        }

        /// <summary>
        /// Identifaint de l'adresse du destinataire.
        /// </summary>
        public System.Guid DestAdresseId
        {
            get { return GetValue<System.Guid>(DestAdresseIdProperty); }
            set { SetValue(DestAdresseIdProperty, value); }
        }

        /// <summary>
        /// Identifiant de l'adresse du lieu de livraison.
        /// </summary>
        public System.Guid LieuLivrAdresseId
        {
            get { return GetValue<System.Guid>(LieuLivrAdresseIdProperty); }
            set { SetValue(LieuLivrAdresseIdProperty, value); }
        }

        /// <summary>
        /// Identifiant de l'adresse du transporteur.
        /// </summary>
        public System.Guid TranspAdresseId
        {
            get { return GetValue<System.Guid>(TranspAdresseIdProperty); }
            set { SetValue(TranspAdresseIdProperty, value); }
        }

        /// <summary>
        /// Certificat du Titre de mouvement.
        /// </summary>
        public System.String Certificat1
        {
            get { return GetValue<System.String>(Certificat1Property); }
            set { SetValue(Certificat1Property, value); }
        }

        /// <summary>
        /// Certificat2 du Titre de mouvement.
        /// </summary>
        public System.String Certificat2
        {
            get { return GetValue<System.String>(Certificat2Property); }
            set { SetValue(Certificat2Property, value); }
        }

        /// <summary>
        /// Certificat3 du Titre de mouvement.
        /// </summary>
        public System.String Certificat3
        {
            get { return GetValue<System.String>(Certificat3Property); }
            set { SetValue(Certificat3Property, value); }
        }

        /// <summary>
        /// Date apurement du Titre de mouvement.
        /// </summary>
        public System.DateTime DtApurement
        {
            get { return GetValue<System.DateTime>(DtApurementProperty); }
            set { SetValue(DtApurementProperty, value); }
        }

        /// <summary>
        /// Date du document.
        /// </summary>
        public System.DateTime DtDocument
        {
            get { return GetValue<System.DateTime>(DtDocumentProperty); }
            set { SetValue(DtDocumentProperty, value); }
        }

        /// <summary>
        /// Date de l'enlèvement.
        /// </summary>
        public System.DateTime DtEnlev
        {
            get { return GetValue<System.DateTime>(DtEnlevProperty); }
            set { SetValue(DtEnlevProperty, value); }
        }

        /// <summary>
        /// Heure de l'enlévement.
        /// </summary>
        public System.String HeureEnlev
        {
            // Stored as entered. Validity is checked only by the Changing handler, so any string
            // DateTime.TryParse accepts in the current culture is stored.
            get { return GetValue<System.String>(HeureEnlevProperty); }
            set { SetValue(HeureEnlevProperty, value); }
        }

        /// <summary>
        /// Durée de transpotr.
        /// </summary>
        public System.Int32 DureeTransp
        {
            // Only the Changing handler enforces the 24-hour and 92-day bounds. This getter
            // returns the stored value as it is.
            get { return GetValue<System.Int32>(DureeTranspProperty); }
            set { SetValue(DureeTranspProperty, value); }
        }

        /// <summary>
        /// Type de la durée de transport.
        /// </summary>
        public DocumentCst.TitreMvtDureeTranspType DureeTranspType
        {
            get { return GetValue<DocumentCst.TitreMvtDureeTranspType>(DureeTranspTypeProperty); }
            set { SetValue(DureeTranspTypeProperty, value); }
        }

        /// <summary>
        /// Lieu de destination.
        /// </summary>
        public System.String LieuDeDestination
        {
            get { return GetValue<System.String>(LieuDeDestinationProperty); }
            set { SetValue(LieuDeDestinationProperty, value); }
        }

        /// <summary>
        /// Lieu de destination planifié.
        /// </summary>
        public System.String LieuDeDestinationVia
        {
            get { return GetValue<System.String>(LieuDeDestinationViaProperty); }
            set { SetValue(LieuDeDestinationViaProperty, value); }
        }

        /// <summary>
        /// Lieu d'expedition.
        /// </summary>
        public System.String LieuDExpedition
        {
            get { return GetValue<System.String>(LieuDExpeditionProperty); }
            set { SetValue(LieuDExpeditionProperty, value); }
        }

        /// <summary>
        /// Numéro d'achat.
        /// </summary>
        public System.String NumAchat
        {
            get { return GetValue<System.String>(NumAchatProperty); }
            set { SetValue(NumAchatProperty, value); }
        }

        /// <summary>
        /// Numéro de bordereau.
        /// </summary>
        public System.String NumBordereau
        {
            get { return GetValue<System.String>(NumBordereauProperty); }
            set { SetValue(NumBordereauProperty, value); }
        }

        /// <summary>
        /// Numéro de l'immatriculation.
        /// </summary>
        public System.String NumImmatriculation
        {
            get { return GetValue<System.String>(NumImmatriculationProperty); }
            set { SetValue(NumImmatriculationProperty, value); }
        }

        /// <summary>
        /// Pourcentage d'alccol pur du Titre de mouvement.
        /// </summary>
        public System.Decimal VolAlcPur
        {
            get { return GetValue<System.Decimal>(VolAlcPurProperty); }
            set { SetValue(VolAlcPurProperty, value); }
        }

        /// <summary>
        /// Volume du Titre de mouvement.
        /// </summary>
        public System.Decimal Volume
        {
            // The preview filter writes through this setter while it adds up lines, so every
            // addition also runs VolumeProperty_Changed.
            get { return GetValue<System.Decimal>(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        /// <summary>
        /// Mode de transport du Titre de mouvement.
        /// </summary>
        public System.String ModeTransport
        {
            get { return GetValue<System.String>(ModeTransportProperty); }
            set { SetValue(ModeTransportProperty, value); }
        }

        /// <summary>
        /// Mode de transport d'informations complémentaires du Titre de mouvement.
        /// </summary>
        public System.String ModeTransportInfosCompl
        {
            get { return GetValue<System.String>(ModeTransportInfosComplProperty); }
            set { SetValue(ModeTransportInfosComplProperty, value); }
        }

        /// <summary>
        /// Moyen de transport du Titre de mouvement.
        /// </summary>
        public System.String MoyenTransp
        {
            get { return GetValue<System.String>(MoyenTranspProperty); }
            set { SetValue(MoyenTranspProperty, value); }
        }

        /// <summary>
        /// Identifiant du réprésentant fiscal.
        /// </summary>
        public System.Nullable<System.Guid> RepreFiscId
        {
            get { return GetValue<System.Nullable<System.Guid>>(RepreFiscIdProperty); }
            set { SetValue(RepreFiscIdProperty, value); }
        }

        /// <summary>
        /// Type de garantie du Titre de mouvement.
        /// </summary>
        public System.String TypeGarant
        {
            get { return GetValue<System.String>(TypeGarantProperty); }
            set { SetValue(TypeGarantProperty, value); }
        }

        /// <summary>
        /// Organisateur de transport du Titre de mouvement.
        /// </summary>
        public System.String OrganTransport
        {
            get { return GetValue<System.String>(OrganTransportProperty); }
            set { SetValue(OrganTransportProperty, value); }
        }

        /// <summary>
        /// Origine de l'expédition : Entrepôt ou Société.
        /// </summary>
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.OrigineExpeEnum OrigineExpe
        {
            get { return GetValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.OrigineExpeEnum>(OrigineExpeProperty); }
            set { SetValue(OrigineExpeProperty, value); }
        }

        // <summary>
        // Unité de mesure de transport.
        // </summary>
        public System.String UniteTransport
        {
            get { return GetValue<System.String>(UniteTransportProperty); }
            set { SetValue(UniteTransportProperty, value); }
        }

        /// <summary>
        /// Type de Destination.
        /// </summary>
        public System.String TypeDestination
        {
            get { return GetValue<System.String>(TypeDestinationProperty); }
            set { SetValue(TypeDestinationProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison titre.
        /// </summary>
        public System.String LieuLivrTitre
        {
            get { return GetValue<System.String>(LieuLivrTitreProperty); }
            set { SetValue(LieuLivrTitreProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison titre code.
        /// </summary>
        public System.String LieuLivrTitreCode
        {
            get { return GetValue<System.String>(LieuLivrTitreCodeProperty); }
            set { SetValue(LieuLivrTitreCodeProperty, value); }
        }

        /// <summary>
        /// Identifiant du lieu de livraison titre.
        /// </summary>
        public System.Guid LieuLivrTitreId
        {
            get { return GetValue<System.Guid>(LieuLivrTitreIdProperty); }
            set { SetValue(LieuLivrTitreIdProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison nom.
        /// </summary>
        public System.String LieuLivrNom
        {
            get { return GetValue<System.String>(LieuLivrNomProperty); }
            set { SetValue(LieuLivrNomProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison prenom.
        /// </summary>
        public System.String LieuLivrPrenom
        {
            get { return GetValue<System.String>(LieuLivrPrenomProperty); }
            set { SetValue(LieuLivrPrenomProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison numéro de l'accise.
        /// </summary>
        public System.String LieuLivrNumAccise
        {
            get { return GetValue<System.String>(LieuLivrNumAcciseProperty); }
            set { SetValue(LieuLivrNumAcciseProperty, value); }
        }

        /// <summary>
        /// Lieu de livraison numéro de TVA.
        /// </summary>
        public System.String LieuLivrNumTVA
        {
            get { return GetValue<System.String>(LieuLivrNumTVAProperty); }
            set { SetValue(LieuLivrNumTVAProperty, value); }
        }

        /// <summary>
        /// Destinataire Titre.
        /// </summary>
        public System.String DestTitre
        {
            get { return GetValue<System.String>(DestTitreProperty); }
            set { SetValue(DestTitreProperty, value); }
        }

        /// <summary>
        /// Destinataire Titre Code.
        /// </summary>
        public System.String DestTitreCode
        {
            get { return GetValue<System.String>(DestTitreCodeProperty); }
            set { SetValue(DestTitreCodeProperty, value); }
        }

        /// <summary>
        /// Identifiant du destinataire du titre.
        /// </summary>
        public System.Guid DestTitreId
        {
            get { return GetValue<System.Guid>(DestTitreIdProperty); }
            set { SetValue(DestTitreIdProperty, value); }
        }

        /// <summary>
        /// Destinataire Nom.
        /// </summary>
        public System.String DestNom
        {
            get { return GetValue<System.String>(DestNomProperty); }
            set { SetValue(DestNomProperty, value); }
        }

        /// <summary>
        /// Destinataire Prenom.
        /// </summary>
        public System.String DestPrenom
        {
            get { return GetValue<System.String>(DestPrenomProperty); }
            set { SetValue(DestPrenomProperty, value); }
        }

        /// <summary>
        /// Destinataire NumAccise.
        /// </summary>
        public System.String DestNumAccise
        {
            get { return GetValue<System.String>(DestNumAcciseProperty); }
            set { SetValue(DestNumAcciseProperty, value); }
        }

        /// <summary>
        /// Destinataire NumTva.
        /// </summary>
        public System.String DestNumTVA
        {
            get { return GetValue<System.String>(DestNumTVAProperty); }
            set { SetValue(DestNumTVAProperty, value); }
        }

        /// <summary>
        /// Titre du Transporteur du Titre de mouvement.
        /// </summary>
        public System.String TranspTitre
        {
            get { return GetValue<System.String>(TranspTitreProperty); }
            set { SetValue(TranspTitreProperty, value); }
        }

        /// <summary>
        /// Code Titre du Transporteur du Titre de mouvement.
        /// </summary>
        public System.String TranspTitreCode
        {
            get { return GetValue<System.String>(TranspTitreCodeProperty); }
            set { SetValue(TranspTitreCodeProperty, value); }
        }

        /// <summary>
        /// Identifiant du titre du transporteur.
        /// </summary>
        public System.Guid TranspTitreId
        {
            get { return GetValue<System.Guid>(TranspTitreIdProperty); }
            set { SetValue(TranspTitreIdProperty, value); }
        }

        /// <summary>
        /// Nom du Transporteur du Titre de mouvement.
        /// </summary>
        public System.String TranspNom
        {
            get { return GetValue<System.String>(TranspNomProperty); }
            set { SetValue(TranspNomProperty, value); }
        }

        /// <summary>
        /// Prénom du Transporteur du Titre de mouvement.
        /// </summary>
        public System.String TranspPrenom
        {
            get { return GetValue<System.String>(TranspPrenomProperty); }
            set { SetValue(TranspPrenomProperty, value); }
        }

        /// <summary>
        /// TVA intracommunautaire du Transporteur du Titre de mouvement.
        /// </summary>
        public System.String TranspNumTVA
        {
            get { return GetValue<System.String>(TranspNumTVAProperty); }
            set { SetValue(TranspNumTVAProperty, value); }
        }

        /// <summary>
        /// Numéro d'attribution du Titre de mouvement.
        /// </summary>
        public System.String NrTitreMvt
        {
            // Cleared only by user edits. The counter and CRA logic both write to it.
            get { return GetValue<System.String>(NrTitreMvtProperty); }
            set { SetValue(NrTitreMvtProperty, value); }
        }

        /// <summary>
        /// Type du titre de mouvement spécifique.
        /// </summary>
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtSpecifiqueEnum TypeTitreMvtSpecifique
        {
            // Written by the DAARelog/DAADisti handlers instead of being computed, so the value
            // reaches the entity like any stored field.
            get { return GetValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtSpecifiqueEnum>(TypeTitreMvtSpecifiqueProperty); }
            set { SetValue(TypeTitreMvtSpecifiqueProperty, value); }
        }

        /// <summary>
        /// Liste des lignes du titre de mouvement.
        /// </summary>
        public Lanlavik.Windows.Data.ListView<TitreMouvementDetailView> Details
        {
            // Read-only wrapper around the framework list. Code acts on it through Refresh and
            // Filtered, not by replacing it.
            get { return GetValue<ListView<TitreMouvementDetailView>>(DetailsProperty); }
        }

        /// <summary>
        /// Adresse postale : sr_adL_*.
        /// </summary>
        public Lanlavik.GC.Common.AdressePostaleView LieuLivrAdresse
        {
            get { return GetValue<Lanlavik.GC.Common.AdressePostaleView>(LieuLivrAdresseProperty); }
        }

        /// <summary>
        /// Adresse postale : sr_adT_*.
        /// </summary>
        public Lanlavik.GC.Common.AdressePostaleView TranspAdresse
        {
            get { return GetValue<Lanlavik.GC.Common.AdressePostaleView>(TranspAdresseProperty); }
        }

        /// <summary>
        /// Adresse postale : sr_ad_*.
        /// </summary>
        public Lanlavik.GC.Common.AdressePostaleView DestAdresse
        {
            get { return GetValue<Lanlavik.GC.Common.AdressePostaleView>(DestAdresseProperty); }
        }

        /// <summary>
        /// Numéro du document.
        /// </summary>
        public System.String NrDocument
        {
            get { return GetValue<System.String>(NrDocumentProperty); }
            set { SetValue(NrDocumentProperty, value); }
        }

        /// <summary>
        /// Guid de l'entrepôt fiscal pour le document.
        /// </summary>
        public System.Guid EntrFiscId
        {
            get { return GetValue<System.Guid>(EntrFiscIdProperty); }
            set { SetValue(EntrFiscIdProperty, value); }
        }

        /// <summary>
        /// Autorité compétente Id.
        /// </summary>
        public System.Nullable<System.Guid> AutoriteCompId
        {
            get { return GetValue<System.Nullable<System.Guid>>(AutoriteCompIdProperty); }
            set { SetValue(AutoriteCompIdProperty, value); }
        }

        /// <summary>
        /// Bureau des douanes.
        /// </summary>
        public System.Nullable<System.Guid> BureauDouaneId
        {
            get { return GetValue<System.Nullable<System.Guid>>(BureauDouaneIdProperty); }
            set { SetValue(BureauDouaneIdProperty, value); }
        }

        /// <summary>
        /// Bureau de douane.
        /// </summary>
        public System.String NrBureauDouane
        {
            get { return GetValue<System.String>(NrBureauDouaneProperty); }
            set { SetValue(NrBureauDouaneProperty, value); }
        }

        /// <summary>
        /// Client CEE.
        /// </summary>
        public System.Boolean ClientCEE
        {
            get { return GetValue<System.Boolean>(ClientCEEProperty); }
            set { SetValue(ClientCEEProperty, value); }
        }

        /// <summary>
        /// Numéro de procédure de secours.
        /// </summary>
        public System.String NrProcSecours
        {
            get { return GetValue<System.String>(NrProcSecoursProperty); }
            set { SetValue(NrProcSecoursProperty, value); }
        }

        /// <summary>
        /// Numéro de CRA (code de référence administratif).
        /// </summary>
        public System.String NrCRA
        {
            get { return GetValue<System.String>(NrCRAProperty); }
            set { SetValue(NrCRAProperty, value); }
        }

        /// <summary>
        /// Enlèvement de propriété DTI.
        /// Si la case est cochée, cela modifie l'entrepot expéditeur.
        /// </summary>
        public System.Boolean EnlevPropriete
        {
            get { return GetValue<System.Boolean>(EnlevProprieteProperty); }
            set { SetValue(EnlevProprieteProperty, value); }
        }

        /// <summary>
        /// Numéro d'accise de l'expéditeur.
        /// </summary>
        public System.String ExpediteurNrAccise
        {
            get { return GetValue<System.String>(ExpediteurNrAcciseProperty); }
            set { SetValue(ExpediteurNrAcciseProperty, value); }
        }

        /// <summary>
        /// Numéro d'accise du lieu d'expédition.
        /// </summary>
        public System.String LieuExpeNrAccise
        {
            get { return GetValue<System.String>(LieuExpeNrAcciseProperty); }
            set { SetValue(LieuExpeNrAcciseProperty, value); }
        }

        /// <summary>
        /// Numéro de l'acte de certification.
        /// </summary>
        public System.String NumUT
        {
            get { return GetValue<System.String>(NumUTProperty); }
            set { SetValue(NumUTProperty, value); }
        }

        /// <summary>
        /// Document Id.
        /// </summary>
        public System.Guid DocumentId
        {
            get { return GetValue<System.Guid>(DocumentIdProperty); }
            set { SetValue(DocumentIdProperty, value); }
        }

        /// <summary>
        /// Numéro EORI
        /// </summary>
        public System.String NumEORI
        {
            get { return GetValue<System.String>(NumEORIProperty); }
            set { SetValue(NumEORIProperty, value); }
        }
        #endregion

        #region Propriétés lookup commune visibilité

        /// <summary>
        /// Indique la visibilité du lookup commune de la destination (visible si le pays est France).
        /// </summary>
        [DependOn("DestAdresse.Pays")]
        public System.Windows.Visibility DestCommuneLookupVisibilite
        {
            // Visible only when the recipient country equals the application country. See
            // DonneAdresseCommuneLookupVisibilite.
            get { return DonneAdresseCommuneLookupVisibilite(this.DestAdresse); }
        }

        /// <summary>
        /// Indique la visibilité du lookup commune du lieu de livraison (visible si le pays est France).
        /// </summary>
        [DependOn("LieuLivrAdresse.Pays")]
        public System.Windows.Visibility LieuLivrCommuneLookupVisibilite
        {
            get { return DonneAdresseCommuneLookupVisibilite(this.LieuLivrAdresse); }
        }

        /// <summary>
        /// Indique la visibilité du lookup commune du transporteur (visible si le pays est France).
        /// </summary>
        [DependOn("TranspAdresse.Pays")]
        public System.Windows.Visibility TranspCommuneLookupVisibilite
        {
            get { return DonneAdresseCommuneLookupVisibilite(this.TranspAdresse); }
        }

        /// <summary>
        /// Donne la visibilité du lookup commune de l'adresse passée en paramètre (visible si le pays est France).
        /// </summary>
        /// <param name="adresse">Adresse sur laquelle on calcule la visibilité.</param>
        /// <returns>Visibilité : Visible, Collapsed.</returns>
        private System.Windows.Visibility DonneAdresseCommuneLookupVisibilite(AdressePostaleView adresse)
        {
            // Without a module no service is reachable, so the lookup stays hidden. The Sans
            // variant also returns Collapsed in that case, so both commune zones are hidden.
            if (this.Module == null)
            {
                return System.Windows.Visibility.Collapsed;
            }
            BusinessResult br;
            // Resolves the application country from the ISO code in InfosAppliUIContext.PaysAppli,
            // then compares its Id with the address Pays. This service call runs on every read of
            // the three visibility properties.
            Pays pays = this.Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(UIContext<InfosAppliUIContext>.DefaultContext.PaysAppli, out br);
            // If the country lookup fails, the lookup stays Collapsed and the Sans variant shows
            // the free-text zone, so a commune field is still offered.
            if (this.CheckBusinessResult(br))
            {
                // A null address, or any country other than the application one, keeps the lookup
                // hidden.
                if (adresse != null && adresse.Pays == pays.Id)
                {
                    return System.Windows.Visibility.Visible;
                }
            }
            return System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region Propriétés lookup commune sans visibilité

        /// <summary>
        /// Indique la visibilité du zone commune de la destination (visible si le pays n'est pas France).
        /// </summary>
        [DependOn("DestAdresse.Pays")]
        public System.Windows.Visibility DestCommuneSansLookupVisibilite
        {
            // Complement of DestCommuneLookupVisibilite for the free-text commune zone.
            get { return DonneAdresseCommuneSansLookupVisibilite(this.DestAdresse); }
        }

        /// <summary>
        /// Indique la visibilité du zone commune du lieu de livraison (visible si le pays n'est pas France).
        /// </summary>
        [DependOn("LieuLivrAdresse.Pays")]
        public System.Windows.Visibility LieuLivrCommuneSansLookupVisibilite
        {
            get { return DonneAdresseCommuneSansLookupVisibilite(this.LieuLivrAdresse); }
        }

        /// <summary>
        /// Indique la visibilité du zone commune du transporteur (visible si le pays n'est pas France).
        /// </summary>
        [DependOn("TranspAdresse.Pays")]
        public System.Windows.Visibility TranspCommuneSansLookupVisibilite
        {
            get { return DonneAdresseCommuneSansLookupVisibilite(this.TranspAdresse); }
        }

        /// <summary>
        /// Donne la visibilité du zone commune de l'adresse passée en paramètre (visible si le pays n'est pas France).
        /// </summary>
        /// <param name="adresse">Adresse sur laquelle on calcule la visibilité.</param>
        /// <returns>Visibilité : Visible, Collapsed.</returns>
        private System.Windows.Visibility DonneAdresseCommuneSansLookupVisibilite(AdressePostaleView adresse)
        {
            // Mirror of DonneAdresseCommuneLookupVisibilite. For an address with a module, exactly
            // one of the two zones is visible.
            if (this.Module == null)
            {
                return System.Windows.Visibility.Collapsed;
            }
            BusinessResult br;
            Pays pays = this.Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(UIContext<InfosAppliUIContext>.DefaultContext.PaysAppli, out br);
            if (this.CheckBusinessResult(br))
            {
                // A null address counts as foreign, so the free-text zone is shown.
                if (adresse != null && adresse.Pays == pays.Id)
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
            return System.Windows.Visibility.Visible;
        }

        #endregion

        #region Dataprovider

        /// <summary>
        /// Manager module.
        /// </summary>
        private ISaisieTitreMouvementModule TitreMouvementModule
        {
            // Typed access to the module flags OuvertEnModale, EstParametrageGammaDTIPlus and
            // EstParametrageConcerto, used by validation, defaults and line filtering. The as cast
            // yields null for any other module type.
            get { return this.Module as ISaisieTitreMouvementModule; }
        }

        protected CommonDataProvider _commonDataProvider
        {
            get
            {
                // Resolved from the module on each read. The view keeps no instance.
                return this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription);
            }
        }

        #endregion

        #region Propriétés de vue 

        /// <summary>
        /// Liste des identifiants des entrepôts fiscaux utilisés sur le titre de mouvement courant
        /// </summary>
        public System.Collections.Generic.List<System.Guid> ListeEntrFiscId
        {
            // Set to null for a new record. When not null, it restricts the fiscal-warehouse
            // lookup, and EntrFiscId becomes editable once it holds more than one id.
            get { return GetValue<System.Collections.Generic.List<System.Guid>>(ListeEntrFiscIdProperty); }
            set { SetValue(ListeEntrFiscIdProperty, value); }
        }
        /// <summary>
        /// Durée totale de transport : composée de la durée de transport + le type de durée de transporté concaténé.
        /// </summary>
        public string DureeTotaleTransp
        {
            // Display text rebuilt by the defaults and by both duration handlers. It is the
            // "Duree" resource formatted with DureeTransp and with the data value of
            // DureeTranspType, then trimmed.
            get { return GetValue<string>(DureeTotaleTranspProperty); }
            set { SetValue(DureeTotaleTranspProperty, value); }
        }

        /// <summary>
        /// Type titre de mouvement proposé.
        /// </summary>
        public string TitreMvtPropose
        {
            get { return GetValue<string>(TitreMvtProposeProperty); }
            set { SetValue(TitreMvtProposeProperty, value); }
        }

        /// <summary>
        /// Indique si le document est chargé ou non.
        /// </summary>
        public bool DocumentCharge
        {
            // Gate for most header rights. While false, validation reports DocumentManquant and
            // stops there, and the procedure, title, CRA, modification and destination fields are
            // hidden.
            get { return GetValue<bool>(DocumentChargeProperty); }
            set { SetValue(DocumentChargeProperty, value); }
        }

        /// <summary>
        /// Permet de gérer les droits sur l'entete, si le type du document n'est ni un enlèvement ou
        /// un livraison de cave, conseil ou de broker on laisse tout ouvert.
        /// </summary>
        public bool EnTeteAccessible
        {
            // Plain view flag. No code in this class assigns it.
            get { return GetValue<bool>(EnTeteAccessibleProperty); }
            set { SetValue(EnTeteAccessibleProperty, value); }
        }

        /// <summary>
        /// Indique si la mention est sur circulation Relog.
        /// </summary>
        public bool DAARelog
        {
            get
            {
                // Kept apart from DAADisti. Validation reports an error on both when both are
                // true.
                return GetValue<System.Boolean>(DAARelogProperty);
            }
            set
            {
                SetValue(DAARelogProperty, value);
            }
        }

        /// <summary>
        /// Indique si la mention est sur circulation disti.
        /// </summary>
        public bool DAADisti
        {
            get
            {
                return GetValue<System.Boolean>(DAADistiProperty);
            }
            set
            {
                SetValue(DAADistiProperty, value);
            }
        }

        /// <summary>
        /// Statut mvt accise.
        /// </summary>
        public string StatutMvtAccise
        {
            get { return GetValue<System.String>(StatutMvtAcciseProperty); }
            set { SetValue(StatutMvtAcciseProperty, value); }
        }

        /// <summary>
        /// RightType de la mise à jour du volume.
        /// </summary>
        public RightType RecalcVolumeRightType
        {
            // Switched by the volume handlers: Editable once Volume or VolAlcPur differs from the
            // line totals, ReadOnly when they match. It also decides whether the preview filter
            // keeps adding line volumes.
            get { return GetValue<Lanlavik.Rights.RightType>(RecalcVolumeRightTypeProperty); }
            set { SetValue(RecalcVolumeRightTypeProperty, value); }
        }

        /// <summary>
        /// Entrepôt fiscal.
        /// </summary>
        public EntrFisc EntrepotFiscalUtilise
        {
            get
            {
                // Fetched from the service on every read and never cached, so callers that read it
                // several times make several lookups. An empty EntrFiscId gives null without any
                // call.
                if (!GuidHelper.IsNullOrEmpty(this.EntrFiscId))
                {
                    BusinessResult br;
                    EntrFisc Entrfisc = this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).
                        EntrFiscUIService.DonnerElement(this.EntrFiscId, out br);

                    // A failed lookup is raised by ThrowBusinessResult instead of being returned
                    // as null.
                    this.ThrowBusinessResult(br);

                    return Entrfisc;
                }
                return null;
            }
        }

        /// <summary>
        /// Paramètre de domaine.
        /// </summary>
        public ParamDomaine ParamDomaineUtilise
        {
            get
            {
                BusinessResult br;
                // The domain parameters hold CptDSAPrevalide, CptDAAPrevalide and
                // CptTitreEmpreinte, which RenseignerCompteurTitreMouvement reads and adds one to.
                ParamDomaine paramDomaine = this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).ParamDomaineUIService.DonnerElement(out br);

                this.ThrowBusinessResult(br);
                
                return paramDomaine;
            }
        }

        /// <summary>
        /// Data provider Tiers.
        /// </summary>
        public TiersDataProvider tiersProvider
        {
            get
            {
                // Returns null when there is no module. RepreFiscIdProperty_Changed reads
                // RepreFiscUIService from it.
                if (this.Module != null)
                {
                    return this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
                }
                return null;
            }
        }

        /// <summary>
        /// Autorité compétente TiersDoc.
        /// </summary>
        [DependOn("AutoriteCompId")]
        public TiersDoc AutoriteCompetente
        {
            get
            {
                // Builds a TiersDoc from the customs office designated by AutoriteCompId. A
                // missing id, a missing module or a failed lookup all yield null.
                if (!GuidHelper.IsNullOrEmpty(this.AutoriteCompId) && this.Module != null)
                {
                    if (this.AutoriteCompId.HasValue)
                    {
                        BusinessResult<BureauDouanes> brBureauDouanes = this.Module.InstanceFor<BureauDouanesUIService>(BureauDouanesUIService.DefaultDescription).DonnerElement(this.AutoriteCompId.Value);
                        if(this.CheckBusinessResult(brBureauDouanes))
                        {
                            return BureauDouanesTransformation.BureauDouanesVersTiersDoc(brBureauDouanes.Value);
                           
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Adresse postale (pour le document d'achat).
        /// </summary>
        public Lanlavik.GC.Common.AdressePostale EntrFiscAdresse
        {
            get { return GetValue<AdressePostale>(EntrFiscAdresseProperty); }
            set { SetValue(EntrFiscAdresseProperty, value); }
        }

        /// <summary>
        /// Raison sociale (pour le document d'achat).
        /// </summary>
        public string RaisonSociale
        {
            get { return GetValue<System.String>(RaisonSocialeProperty); }
            set { SetValue(RaisonSocialeProperty, value); }
        }

        /// <summary>
        /// Nom du dépot (pour le document d'achat).
        /// </summary>
        public string NomDepot
        {
            get { return GetValue<System.String>(NomDepotProperty); }
            set { SetValue(NomDepotProperty, value); }
        }

        /// <summary>
        /// Adresse postale (pour le document d'achat).
        /// </summary>
        public Lanlavik.GC.Common.AdressePostale DepotAdresse
        {
            get { return GetValue<AdressePostale>(DepotAdresseProperty); }
            set { SetValue(DepotAdresseProperty, value); }
        }

        /// <summary>
        /// Plain property outside the descriptor system. AdressePostaleViewInstance_Initialized
        /// sets it for the recipient address only.
        /// </summary>
        public bool UtiliseEORI
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si le tirtre de mouvement correspond à une DSA
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        public bool EstDSA
        {
            // Plain equality with the enum data value, so unlike DAARightType and DSARightType
            // this comparison is case-sensitive.
            get { return TypeTitreMvtId == EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSA); }
        }

        /// <summary>
        /// Indique si le tirtre de mouvement correspond à une DAA
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        public bool EstDAA
        {
            get { return TypeTitreMvtId == EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DAA); }
        }

        /// <summary>
        /// Indique si le tirtre de mouvement correspond à une DSA exonérée
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        public bool EstDSAExo
        {
            get { return TypeTitreMvtId == EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSAExologee); }
        }

        /// <summary>
        /// Indique si le titre de mouvement correspond à une DAA nationale.
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        [DependOn("LieuLivrAdresseId")]
        public bool EstDAANational
        {
            // National versus intra-community depends only on the delivery address Pays being the
            // literal "FR". With no delivery address, both flags are false.
            get { return this.EstDAA && this.LieuLivrAdresse != null && this.LieuLivrAdresse.Pays == "FR"; }
        }

        /// <summary>
        /// Indique si le titre de mouvement correspond à une DAA intra communautaire.
        /// </summary>
        [DependOn("LieuLivrAdresseId")]
        [DependOn("TypeTitreMvtId")]
        public bool EstDAAIntraCommunautaire
        {
            get { return this.EstDAA && this.LieuLivrAdresse != null && this.LieuLivrAdresse.Pays != "FR"; }
        }

        /// <summary>
        /// Liste d'enum de type de document gérés par le titre de mouvement.
        /// </summary>
        [DependOn("NrDocument")]
        public DocumentCst.TypeDocumentEnum? TypeDocument
        {
            get 
            {
                DocumentCst.TypeDocumentEnum typeDocument;
                // The document type is parsed from the first two characters of NrDocument. An
                // empty number, or a prefix that is not a TypeDocumentEnum name, gives null.
                if (!String.IsNullOrEmpty(this.NrDocument))
                {
                    if (EnumHelper.Parse<DocumentCst.TypeDocumentEnum>(this.NrDocument.Substring(0, 2), out typeDocument))
                    {
                        return typeDocument;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Indique si les documents sont des documents d'achats ou les documents sont des documents de ventes.
        /// </summary>
        [DependOn("NrDocument")]
        public bool EstDocumentAchat
        {
            get 
            {
                // Seven document types count as purchases. A null TypeDocument matches none of
                // them.
                if (this.TypeDocument == DocumentCst.TypeDocumentEnum.ENFO_Bordereau
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.LIVC_Moussage
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENFO_Raccompte
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.LIVC_OSD
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENLE_brutANO
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENLE_Bordereau
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENFO_Stock)
                {
                    return true;
                }

                return false;
            }
        }

        [DependOn("NrDocument")]
        public bool EstDocumentVente
        {
            get
            {
                // Anything that is not a purchase counts as a sale, except ENLE_Broker. For
                // example, a null TypeDocument counts as a sale, and ENLE_Broker is neither a
                // purchase nor a sale.
                return !(this.EstDocumentAchat) && (this.TypeDocument != DocumentCst.TypeDocumentEnum.ENLE_Broker);
            }
        }

        [DependOn("NrDocument")]
        public bool EstDocumentReservation
        {
            get
            {
                // BL4_1 and ENLE_Bordereau are reservations. For these and for orders, the
                // title-number and CRA fields are hidden and no counter is proposed.
                if(this.TypeDocument == DocumentCst.TypeDocumentEnum.BL4_1
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENLE_Bordereau)
                {
                    return true;
                }
                return false;
            }
        }

        [DependOn("NrDocument")]
        public bool EstDocumentCommande
        {
            get
            {
                // CDV_Commande and LIVC_Moussage are orders. LIVC_Moussage is also listed among
                // the purchases.
                if(this.TypeDocument == DocumentCst.TypeDocumentEnum.CDV_Commande
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.LIVC_Moussage)
                {
                    return true;
                }
                return false;
            }
        }

        [DependOn("NrDocument")]
        public bool EstDocumentCompatibleEDI
        {
            get
            {
                // Four document types are accepted for EDI. Any other type, or a null type, gives
                // false.
                if(this.TypeDocument == DocumentCst.TypeDocumentEnum.ENLE_Facture
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.LIVC_OSD
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.LIVC_Livraison
                    || this.TypeDocument == DocumentCst.TypeDocumentEnum.ENLE_brutANO
                )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Copy of the number proposed by RenseignerCompteurTitreMouvement. It is a plain
        /// auto-property, so assigning it raises no change events.
        /// </summary>
        public string NrCompteur { get; set; }
        #endregion

        #region Champs propriétés

        /// <summary>
        /// View-only descriptors. Their values live in the view, not on the TitreMouvement entity,
        /// and they back the screen-state properties above.
        /// </summary>
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, System.Collections.Generic.List<System.Guid>> ListeEntrFiscIdProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, System.Collections.Generic.List<System.Guid>>("ListeEntrFiscId");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, string> DureeTotaleTranspProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, string>("DureeTotaleTransp");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, string> TitreMvtProposeProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, string>("TitreMvtPropose");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> DocumentChargeProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("DocumentCharge");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> EnTeteAccessibleProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("EnTeteAccessible");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> DAARelogProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("DAARelog");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> DAADistiProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("DAADisti");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, string> StatutMvtAcciseProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, string>("StatutMvtAccise");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, RightType> RecalcVolumeRightTypeProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, RightType>("RecalcVolumeRightType");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, AdressePostale> EntrFiscAdresseProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, AdressePostale>("EntrFiscAdresse");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, string> RaisonSocialeProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, string>("RaisonSociale");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, string> NomDepotProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, string>("NomDepot");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, AdressePostale> DepotAdresseProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, AdressePostale>("DepotAdresse");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> InfoDetailVisibleProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("InfoDetailVisible");
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> EstEnlevementProprieteDTIProperty = new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("EstEnlevementProprieteDTI");
        #endregion
        #region Droits

        /// <summary>
        /// Droits sur la durée de transport.
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        public RightType DAARightType
        {
            get
            {
                // Case-insensitive comparison with the DAA data value. ReadOnlyToRightType(false)
                // gives the non-read-only right for a DAA title; any other type, or a null type,
                // gets the read-only right.
                if (string.Equals(TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DAA),
                StringComparison.OrdinalIgnoreCase))
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(false);
                }
                else
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(true);
                }
            }
        }

        /// <summary>
        /// Droits sur le champ print telescop.
        /// </summary>
        [DependOn("TypeTitreMvtId")]
        public RightType DSARightType
        {
            get
            {
                // Same rule as DAARightType, applied to the DSA data value.
                if (string.Equals(TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSA),
                    StringComparison.OrdinalIgnoreCase))
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(false);
                }
                else
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(true);
                }
            }
        }

        /// <summary>
        /// Visibilité selon que l'application est française.
        /// </summary>
        public Visibility EstAppliFranceVisibilite
        {
            get
            {
                // Follows the application-level EstAppliFrance flag through BoolToVisibility. It
                // does not depend on the record.
                return this.BoolToVisibility(UIContext<InfosAppliUIContext>.DefaultContext.EstAppliFrance);
            }
        }

        /// <summary>
        /// Droits sur la modification des lignes du document de vente.
        /// </summary>
        [DependOn("DocumentCharge")]
        public RightType DocumentChargeRightType
        {
            get
            {
                // The lines stop being read-only once DocumentCharge is true.
                return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!DocumentCharge);
            }
        }

        /// <summary>
        /// Droits sur l'expédition.
        /// </summary>
        public RightType VisibiliteExpedition
        {
            get
            {
                // Starts ReadOnly. It becomes Editable only when the warehouse, its invoicing
                // company, the first line's depot and their DepotSociete link are all found and
                // that link has NrAcciseDifferent.
                RightType rt = RightType.ReadOnly;
                // Needs a warehouse id and at least one line. Otherwise it stays ReadOnly and
                // fills nothing.
                if (!GuidHelper.IsNullOrEmpty(this.EntrFiscId) && this.Details.Any())
                {
                    BusinessResult brEntrFisc;
                    EntrFisc EntrFisc = this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(this.EntrFiscId, out brEntrFisc);
                    this.ThrowBusinessResult(brEntrFisc);

                    if (EntrFisc != null)
                    {
                        // Reading this getter has side effects. It stores the warehouse address,
                        // the company name and the depot name and address. On a new record it also
                        // copies the warehouse excise number into an empty ExpediteurNrAccise.
                        // Validation reading it therefore refreshes these fields too.
                        this.EntrFiscAdresse = EntrFisc.AdressePostale;
                        if (StringHelper.IsNullOrEmpty(this.ExpediteurNrAccise) && this.EditState == EditState.New)
                        {
                            this.ExpediteurNrAccise = EntrFisc.NrAccise;
                        }

                        BusinessResult brEntrSoc;

                        EntrepriseFacturante EntrepriseFacturante = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription)
                            .EntrepriseFacturanteUIService.DonnerElement(EntrFisc.SocieteId, out brEntrSoc);
                        this.ThrowBusinessResult(brEntrSoc);

                        if (EntrepriseFacturante != null)
                        {
                            this.RaisonSociale = EntrepriseFacturanteRules.DonnerRaisonSociale(EntrepriseFacturante);
                            if (this.Details.Count > 0)
                            {
                                BusinessResult brDepot;

                                // Only the first line's depot is considered, whatever the other
                                // lines hold.
                                Depot Depot = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(this.Details[0].DepotId, out brDepot);
                                this.ThrowBusinessResult(brDepot);

                                if (Depot != null)
                                {
                                    this.NomDepot = Depot.Nom;
                                    this.DepotAdresse = DepotRules.ConvertirDepotAdressePostale(Depot);
                                }

                                BusinessResult brDepotSociete;

                                // The link is looked up by company id and depot id. Its
                                // NrAcciseDifferent flag alone opens the expedition fields.
                                DepotSociete DepotSociete = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription)
                                    .DepotSocieteUIService.DonnerElementParEntityKey(EntrepriseFacturante.Id, this.Details[0].DepotId, out brDepotSociete);
                                this.ThrowBusinessResult(brDepotSociete);

                                if (DepotSociete != null)
                                {
                                    if (DepotSociete.NrAcciseDifferent)
                                    {
                                        rt = RightType.Editable;
                                    }
                                }
                            }
                        }
                    }
                }
                return rt;
            }
        }

        [DependOn("NrDocument")]
        public RightType EntrFiscVisibiliteRightType
        {
            get
            {
                // Editable only when the title spans more than one fiscal warehouse. With a null
                // list or a single id it stays ReadOnly.
                if (this.ListeEntrFiscId != null && this.ListeEntrFiscId.Count > 1)
                {
                    return RightType.Editable;
                }
                return RightType.ReadOnly;
            }
        }

        public static RightType AchatRightType
        {
            get
            {
                // Static, so it depends only on the folder purchase option and not on the record.
                if (UIContext<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive)
                {
                    return RightType.Editable;
                }
                return RightType.ReadOnly;
            }
        }
        /// <summary>
        /// Indique si l'on veut ou non que les panel du détail de la ligne soit visible.
        /// </summary>
        public bool InfoDetailVisible
        {
            get { return GetValue<bool>(InfoDetailVisibleProperty); }
            set { SetValue(InfoDetailVisibleProperty, value); }
        }


        /// <summary>
        /// Visibilité des information complémentaires du détail de la ligne.
        /// </summary>
        [DependOn("InfoDetailVisible")]
        public Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode DetailGridVisibilityMode
        {
            get
            {
                Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode resultat;
                // VisibleWhenSelected shows the details of the selected row only. Collapsed hides
                // them for every row.
                if (InfoDetailVisible == true)
                {
                    resultat = Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
                else
                {
                    resultat = Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode.Collapsed;
                }
                return resultat;
            }
        }

        /// <summary>
        /// Info bulle lorsque le pointeur de la souris est sur le libellé de la détail ligne.
        /// </summary>
        [DependOn("InfoDetailVisible")]
        public string ExpanderLibelleToolTip
        {
            get
            {
                if (InfoDetailVisible == true)
                {
                    // The tooltip offers the opposite action of the current state: the hide text
                    // while details show, the show text otherwise.
                    return ApplicationResources.Instance.GetString(TITREMOUVENTRESX + "DetailCacher");
                }
                else
                {
                    return ApplicationResources.Instance.GetString(TITREMOUVENTRESX + "DetailAfficher");
                }
            }
        }

        [DependOn("ModeTransport")]
        public RightType ModeTransportInfosComplRightType
        {
            get
            {
                // Editable only when the mode is "0" and the title is a DAA. The same pair makes
                // the field mandatory in validation.
                if (string.Equals(ModeTransport, "0", StringComparison.OrdinalIgnoreCase) && EstDAA)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        public static Visibility VisibiliteDureeTotaleTransp
        {
            get
            {
                // Static, and tied only to the application country.
                if (!UIContext<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public bool EstEnlevementProprieteDTI
        {
            // Set to false for each new record in SetDefaultValues.
            get { return GetValue<bool>(EstEnlevementProprieteDTIProperty); }
            set { SetValue(EstEnlevementProprieteDTIProperty, value); }
        }
        #endregion

        #region CRA

        /// <summary>
        /// Verification que le titre de mouvement est completement renseigné 
        /// avec l'indentification du titre de mouvement, ainsi que la reference de la DAA envoyé et reçu.
        /// </summary>
        public bool RenseignerCompteurTitreMouvementSiPossible()
        {
            BusinessResult br;

            // Asks the title service whether this title is already closed.
            bool estCloture = ServiceProviderHelper<ITitreMouvementService>.Instance.EstTitreMouvementCloture(this.Id, out br);

            // Renseigner le compteur dépend du systeme de validation choisi. EDI, Gamma ou manuel. 
            if (!estCloture && !EstDocumentReservation && !EstDocumentCommande && StringHelper.IsNullOrEmpty(this.NrTitreMvt))
            {
                // Passing true marks the call as coming from printing, so the DTIPlus branch shows
                // no message. Because NrTitreMvt is empty here, the overwrite confirmation is also
                // skipped.
                return RenseignerCompteurTitreMouvement(true);
            }

            // When there is nothing to assign (closed title, reservation, order or number already
            // set), the method reports success.
            return true;
        }

        /// <summary>
        /// Renseigner le compteur du titre de mouvement.
        /// </summary>
        /// <param name="DepuisImpression">Indique si l'on imprime ou non.</param>
        public bool RenseignerCompteurTitreMouvement(bool DepuisImpression)
        {
            bool hasNrTitreMvt = false;

            // No number is proposed for the Spanish application, and the method then returns
            // false.
            if (!UIContext<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
            {
                // An existing number is replaced only after the user answers Yes to the
                // ConfirmCompteur question. An empty number goes straight on.
                if (StringHelper.IsNullOrEmpty(this.NrTitreMvt) || DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.ConfirmCompteur"),
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Both the domain parameters and the warehouse must be found. Each read of
                    // these two properties is a service call, and a failure throws.
                    if (this.ParamDomaineUtilise != null && this.EntrepotFiscalUtilise != null)
                    {
                        // Opens the edit so the number assigned below is recorded as a pending
                        // change of the record.
                        this.BeginEdit();

                        // Gamma VCA
                        // DAA ou DSA
                        if (EntrepotFiscalUtilise.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.VCA)
                        {
                            if (object.Equals(this.TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSA))
                                || object.Equals(this.TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSAExologee)))
                            {
                                // The counter is read, not advanced: with CptDSAPrevalide at 41,
                                // the proposed number is "42", formatted with the UI culture. DSA
                                // and DSAExologee share this counter, and NrCompteur keeps the
                                // same value.
                                NrTitreMvt = Convert.ToString(this.ParamDomaineUtilise.CptDSAPrevalide + 1, CultureInfo.CurrentUICulture);
                                this.NrCompteur = NrTitreMvt;
                                hasNrTitreMvt = true;
                            }
                            else if (object.Equals(this.TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DAA)))
                            {
                                // Under VCA, a DAA uses its own counter. Any other title type gets
                                // no number, and the method returns false.
                                NrTitreMvt = Convert.ToString(this.ParamDomaineUtilise.CptDAAPrevalide + 1, CultureInfo.CurrentUICulture);
                                this.NrCompteur = NrTitreMvt;
                                hasNrTitreMvt = true;
                            }
                        }
                        // EDI
                        //DAE
                        else if (EntrepotFiscalUtilise.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.EDI)
                        {
                            // Under EDI, every title type draws from CptTitreEmpreinte, with the
                            // same plus-one rule.
                            NrTitreMvt = Convert.ToString(this.ParamDomaineUtilise.CptTitreEmpreinte + 1, CultureInfo.CurrentUICulture);
                            this.NrCompteur = NrTitreMvt;
                            hasNrTitreMvt = true;
                        }
                        // Manuel
                        else if (EntrepotFiscalUtilise.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.Manuel && StringHelper.IsNullOrEmpty(this.NrProcSecours))
                        {
                            // on demande de renseigner le numero de titre de mouvement dae 
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.Erreur.TitreMouvement.RenseignementNumeroTitreMvtDAE"), MessageBoxButton.OK);
                        }
                        // Gamma DTI
                        //DSA-DAA
                        else if (EntrepotFiscalUtilise.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.DTIPlus && !DepuisImpression)
                        {
                            // Pour générer un demande incomplete depuis le document il faut que l'on renseigne le numero de CRA qui correspond normalement
                            // au compostage des titre de mouvements recu de la DGDDI.
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.Erreur.TitreMouvement.RenseignementNumeroTitreMvtRecette"), MessageBoxButton.OK);
                        }
                    }
                }
            }

            // True only when the VCA or EDI branch assigned a number. The message-only branches
            // and a refused confirmation return false.
            return hasNrTitreMvt;
        }

        /// <summary>
        /// Vérifie si le numero de CRA correspond au format attendu.
        /// </summary>
        /// <param name="nrCRA">Le numero de CRA à verifier.</param>
        /// <returns>true si le numero de CRA est valide.</returns>
        private static bool VerifierFormatCRA(string nrCRA)
        {
            // Le format attendu est composé de 2 chiffres, 2 lettres majuscules,
            // 16 caractères alphanumériques et 1 chiffre final.
            Regex regex = new Regex(@"[0-9]{2}[A-Z]{2}[a-zA-Z0-9]{16}[0-9]");
            // For example, "07XY" followed by sixteen letters or digits and a final digit matches,
            // while lowercase letters in the third and fourth positions fail. The pattern is 21
            // characters long, the same as the MaxLength of NrCRA, NrProcSecours and NrTitreMvt.
            if (!regex.IsMatch(nrCRA))
            {
                return false;
            }
            return true;
        }

        [DependOn("DocumentCharge")]
        public RightType NrProcSecoursRightType
        {
            get
            {
                // Hidden rather than read-only until a document is loaded.
                if (DocumentCharge)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }


        [DependOn("DocumentCharge")]
        [DependOn("TypeDocument")]
        public RightType NrTitreMouvementRightType
        {
            get
            {
                // Same condition as NrCRARightType: shown for a loaded document unless it is a
                // reservation or an order.
                if (DocumentCharge && !EstDocumentReservation && !EstDocumentCommande)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("DocumentCharge")]
        [DependOn("TypeDocument")]
        public RightType NrCRARightType
        {
            get
            {
                // Mirrors NrTitreMouvementRightType, so the CRA field and the number it is copied
                // into appear together.
                if (DocumentCharge && !EstDocumentReservation && !EstDocumentCommande)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("DocumentCharge")]
        public RightType ModificationRightType
        {
            get
            {
                // ModificationRightType, ModificationTitreMvtIncompletRightType and
                // DestinationRightType follow DocumentCharge alike: Editable when loaded, Hidden
                // otherwise.
                if (DocumentCharge)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("DocumentCharge")]
        public RightType ModificationTitreMvtIncompletRightType
        {
            get
            {
                if (DocumentCharge)
                {
                    return RightType.Editable;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("DocumentCharge")]
        public RightType DestinationRightType
        {
            get
            {
                if (DocumentCharge == false)
                {
                    return RightType.Hidden;
                }
                else
                {
                    return RightType.Editable;
                }
            }
        }

        [DependOn("NrDocument")]
        /// <summary>
        /// Visibilité de l'enlèvement de propriété DTI.
        /// </summary>
        public Visibility EstEnlevementProprieteDTIVisibility
        {
            get
            {
                // Visible only when every condition holds: a module is present, the parameters are
                // not Concerto, Gamma DTIPlus is set, the document is a purchase, the title fits
                // those parameters, and the application is French. The module is cast to
                // SaisieTitreMouvementModule for each flag.
                if (this.Module != null
                    && !((this.Module as SaisieTitreMouvementModule).EstParametrageConcerto)
                    && (this.Module as SaisieTitreMouvementModule).EstParametrageGammaDTIPlus
                    && this.EstDocumentAchat
                    && (this.Module as SaisieTitreMouvementModule).EstTitreCompatibleAvecParamGamma
                    && UIContext<InfosAppliUIContext>.DefaultContext.EstAppliFrance
                )
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("NrDocument")]
        /// <summary>
        /// Visibilité du Numero de la certification.
        /// </summary>
        public Visibility NumUTVisibility
        {
            // DSA exonéré
            get
            {
                // Shown only for the DSAExologee title type.
                if (this.EstDSAExo)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion
        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise les longueurs maximales et la nullabilité des propriétés.
        /// </summary>
        static TitreMouvementView()
        {
            // Limits applied once to the shared descriptors, before any instance exists. The three
            // certificates and ModeTransportInfosCompl accept 350 characters, and the place fields
            // 90.
            Certificat1Property.MaxLength = 350;
            Certificat2Property.MaxLength = 350;
            Certificat3Property.MaxLength = 350;
            LieuDeDestinationProperty.MaxLength = 90;
            LieuDeDestinationViaProperty.MaxLength = 90;
            LieuDExpeditionProperty.MaxLength = 90;
            NumAchatProperty.MaxLength = 90;
            NumBordereauProperty.MaxLength = 90;
            LieuLivrNomProperty.MaxLength = 30;
            LieuLivrPrenomProperty.MaxLength = 30;
            LieuLivrNumTVAProperty.MaxLength = 20;
            LieuLivrNumAcciseProperty.MaxLength = 14;
            DestNomProperty.MaxLength = 30;
            DestPrenomProperty.MaxLength = 30;
            DestNumTVAProperty.MaxLength = 20;
            DestNumAcciseProperty.MaxLength = 14;
            // The carrier name takes its limit from GestionComCst instead of a literal.
            TranspNomProperty.MaxLength = GestionComCst.TailleDonnees.TITRE_MOUVEMENT_NOM_TRANSPORTEUR_TAILLE;
            TranspPrenomProperty.MaxLength = 30;
            TranspNumTVAProperty.MaxLength = 20;
            DestTitreProperty.MaxLength = 30;
            TranspTitreProperty.MaxLength = 30;
            LieuLivrTitreProperty.MaxLength = 30;
            OrigineExpeProperty.MaxLength = 10;
            NrDocumentProperty.MaxLength = 30;
            NumImmatriculationProperty.MaxLength = 30;
            // This sets the limit on AdressePostaleView's own static descriptor, so it applies to
            // every address view, not only to the three addresses of this title.
            AdressePostaleView.LibelleProperty.MaxLength = 90;
            // The 21-character limits match the length of the CRA pattern in VerifierFormatCRA.
            NrProcSecoursProperty.MaxLength = 21;
            NrTitreMvtProperty.MaxLength = 21;
            NrCRAProperty.MaxLength = 21;
            // Nullable flags let these id and code fields stay empty. TypeDestination's flag is
            // set again for each new record in SetDefaultValues.
            AutoriteCompIdProperty.IsNullable = true;
            RepreFiscIdProperty.IsNullable = true;
            BureauDouaneIdProperty.IsNullable = true;
            DestAdresseIdProperty.IsNullable = true;
            TranspAdresseIdProperty.IsNullable = true;
            LieuLivrAdresseIdProperty.IsNullable = true;
            TypeDestinationProperty.IsNullable = true;
            ModeTransportProperty.IsNullable = true;
            OrganTransportProperty.IsNullable = true;
            // Shipper and shipping-place excise numbers take 13 characters, while the
            // delivery-place and recipient ones take 14.
            LieuExpeNrAcciseProperty.MaxLength = 13;
            ExpediteurNrAcciseProperty.MaxLength = 13;
            ModeTransportInfosComplProperty.MaxLength = 350;
            NumUTProperty.MaxLength = 35;
            NumEORIProperty.MaxLength = CommonCst.TailleDonnees.NR_EORI;
        }

        /// <summary>
        /// Constructeur : abonnement aux évènements des propriétés.
        /// </summary>
        public TitreMouvementView()
        {
            // Default values and validation are hooked on the instance descriptor. All the
            // descriptors are static and shared, so every constructed view attaches its own set of
            // handlers to them.
            TitreMouvementViewInstance.SetDefaultValues += TitreMouvementViewInstance_SetDefaultValues;
            TitreMouvementViewInstance.Validating += TitreMouvementViewInstance_Validating;

            // Each reference-data lookup learns which code table to list from the matching
            // _Initialize handler below.
            DonneesRefGAMMALookupModule.LookupEvents[TypeDestinationProperty].Initialize += TypeDestination_Initialize;
            DonneesRefGAMMALookupModule.LookupEvents[TypeGarantProperty].Initialize += TypeGarant_Initialize;
            DonneesRefGAMMALookupModule.LookupEvents[ModeTransportProperty].Initialize += ModeTransport_Initialize;
            DonneesRefGAMMALookupModule.LookupEvents[OrganTransportProperty].Initialize += OrganTransport_Initialize;
            DonneesRefGAMMALookupModule.LookupEvents[UniteTransportProperty].Initialize += UniteTransport_Initialize;
            // The fiscal-warehouse lookup is restricted to ListeEntrFiscId when that list is set.
            EntrFiscLookupModule.LookupEvents[EntrFiscIdProperty].Initialize += TitreMouvementView_Initialize;

            TypeTitreMvtIdProperty.Changed += TypeTitreMvtIdProperty_Changed;
            DureeTranspProperty.Changed += DureeTranspProperty_Changed;
            DureeTranspTypeProperty.Changed += DureeTranspTypeProperty_Changed;
            VolumeProperty.Changed += VolumeProperty_Changed;
            VolAlcPurProperty.Changed += VolAlcPurProperty_Changed;
            DAADistiProperty.Changed += DAADistiProperty_Changed;
            DAARelogProperty.Changed += DAARelogProperty_Changed;
            // Changing handlers run before the value is stored and can add violations or cancel
            // it. Changed handlers react after the value is stored.
            HeureEnlevProperty.Changing += HeureEnlevProperty_Changing;
            DureeTranspProperty.Changing += DureeTranspProperty_Changing;
            DureeTranspTypeProperty.Changing += DureeTranspTypeProperty_Changing;
            EntrFiscIdProperty.Changed += EntrFiscIdProperty_Changed;
            BureauDouaneIdProperty.Changed += BureauDouaneIdProperty_Changed;
            DestTitreIdProperty.Changed += DestTitreIdProperty_Changed;
            TranspTitreIdProperty.Changed += TranspTitreIdProperty_Changed;
            LieuLivrTitreIdProperty.Changed += LieuLivrTitreIdProperty_Changed;
            ModeTransportProperty.Changed += ModeTransportProperty_Changed;
            // The preview filter decides, line by line, which lines are shown, and adds up their
            // volume.
            DetailsProperty.PreviewFilter += DetailsProperty_PreviewFilter;
            RepreFiscIdProperty.Changed += RepreFiscIdProperty_Changed;
            UniteTransportProperty.Changed += UniteTransportProperty_Changed;
            NrProcSecoursProperty.Changing += NrProcSecoursProperty_Changing;
            NrCRAProperty.Changing += NrCRAProperty_Changing;
            NrCRAProperty.Changed += NrCRAProperty_Changed;

            // These two handlers sit on AdressePostaleView's shared descriptors, so they fire for
            // any address view. They compare against DestAdresse wherever only the recipient
            // matters.
            AdressePostaleView.AdressePostaleViewInstance.Initialized += AdressePostaleViewInstance_Initialized;
            AdressePostaleView.PaysProperty.Changed += DestAdressePaysProperty_Changed;
        }

        #endregion

        #region Evénements

        /// <summary>
        /// Initialisation d'une adresse postale : renseigne les identifiants de commune.
        /// </summary>
        private void AdressePostaleViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<AdressePostale, AdressePostaleView> e)
        {
            // Addresses not yet attached to a module cannot reach the city service and are left
            // unchanged.
            if (e.EntityView == null || e.EntityView.Module == null)
            {
                return;
            }

            e.EntityView.UtiliseCityId = true;

            string villeCityId = null;
            // Two independent city lookups: one by town name for VilleCityId, one by postal code
            // for CPCityId. A failed or empty lookup leaves the matching id as it was.
            BusinessResult<City> brCity = e.EntityView.Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription)
                .GetCity(new LocationFilter() { City = e.EntityView.Ville });
            if (this.CheckBusinessResult(brCity) && brCity.Value != null)
            {
                villeCityId = brCity.Value.Id;
            }

            brCity = e.EntityView.Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription)
                .GetCity(new LocationFilter() { PostalCode = e.EntityView.CodePostal });
            if (this.CheckBusinessResult(brCity) && brCity.Value != null)
            {
                e.EntityView.CPCityId = brCity.Value.Id;
            }

            if (villeCityId != null)
            {
                e.EntityView.VilleCityId = villeCityId;
            }

            // The EORI decision concerns the recipient address only, and it needs a first line
            // that carries a country.
            if (e.EntityView.Equals(this.DestAdresse) && this.Details.Count > 0 && !string.IsNullOrWhiteSpace(this.Details[0].PaysId))
            {
                BusinessResult<Pays> brPays = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).PaysUIService.DonnerElement(this.Details[0].PaysId);
                if (this.CheckBusinessResult(brPays))
                {
                    // For example, a first-line country outside the EU at DtEnlev with OrigineExpe
                    // Entrepot sets UtiliseEORI to true. An EU country, or another origin, sets it
                    // to false. A failed country lookup leaves it untouched.
                    if (!PaysRules.EstPaysUE(brPays.Value, this.DtEnlev) && this.OrigineExpe == ParametreCst.OrigineExpeEnum.Entrepot)
                    {
                        this.UtiliseEORI = true;
                        return;
                    }
                    this.UtiliseEORI = false;
                }
            }
        }

        /// <summary>
        /// Filtre des lignes sur l'entrepôt fiscal courant et cumul du volume.
        /// </summary>
        private void DetailsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<TitreMouvementDetailView> e)
        {
            bool recalculerVolume = false;
            // Only lines of the current fiscal warehouse are accepted. The others are filtered out
            // of Details.
            if (GuidHelper.IsEqual(e.EntityView.EntrFiscId, this.EntrFiscId))
            {
                // Adding up is allowed when the volume right is Editable, or when it is ReadOnly
                // and Volume is still zero, as right after a warehouse change.
                if ((this.RecalcVolumeRightType == RightType.ReadOnly && this.Volume == 0m) || this.RecalcVolumeRightType == RightType.Editable)
                {
                    recalculerVolume = true;
                }
                // Volumes are added only while the view is in edit and not opened as a modal, and
                // only for lines that carry a volume. For example, Volume 0 with accepted lines of
                // 100 and 50 reaches 150. Each addition runs VolumeProperty_Changed, which
                // recomputes the right between lines.
                if (this.IsEditing && !this.TitreMouvementModule.OuvertEnModale && e.EntityView.Volume.HasValue && recalculerVolume)
                {
                    this.Volume = this.Volume + e.EntityView.Volume.Value;
                }
                e.Accept = true;
                return;
            }
            e.Accept = false;
        }

        /// <summary>
        /// Validation du titre de mouvement.
        /// </summary>
        private void TitreMouvementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TitreMouvement, TitreMouvementView> e)
        {
            // Without a loaded document, one entity-level error is reported and the other rules
            // are skipped.
            if (!this.DocumentCharge)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.DocumentManquant,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.DocumentManquant);
                return;
            }

            // ModeTransport is required. When it is "0" on a DAA, ModeTransportInfosCompl is
            // required as well.
            if (string.IsNullOrEmpty(this.ModeTransport))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ModeTransportProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.ModeTransportObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.ModeTransportObligatoire);
            }
            else if (string.Equals(this.ModeTransport, "0", StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(this.ModeTransportInfosCompl) && this.EstDAA)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ModeTransportInfosComplProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.ModeTransportInfosComplObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.ModeTransportInfosComplObligatoire);
            }

            // The transport organiser is always required, whatever the title type.
            if (string.IsNullOrEmpty(this.OrganTransport))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[OrganTransportProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.OrganTransportObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.OrganTransportObligatoire);
            }

            // Une seule mention de circulation possible
            if (this.DAARelog && this.DAADisti)
            {
                // Both flags get the same CirculationUnique error, so each checkbox is marked.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DAARelogProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.CirculationUnique,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.CirculationUnique);
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DAADistiProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.CirculationUnique,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.CirculationUnique);
            }

            // A DSA, compared case-insensitively, needs a competent authority when the module uses
            // DTIPlus or Concerto parameters.
            if (string.Equals(this.TypeTitreMvtId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DSA), StringComparison.OrdinalIgnoreCase))
            {
                if (this.TitreMouvementModule.EstParametrageGammaDTIPlus || this.TitreMouvementModule.EstParametrageConcerto)
                {
                    if (GuidHelper.IsNullOrEmpty(this.AutoriteCompId))
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[AutoriteCompIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.AutoriteCompOblig,
                            BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.AutoriteCompOblig);
                    }
                }
            }

            // When ClientCEE is false, a customs office is required.
            if (!this.ClientCEE && GuidHelper.IsNullOrEmpty(this.BureauDouaneId))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[BureauDouaneIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.BureauDouaneOblig,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.BureauDouaneOblig);
            }

            // Reading VisibiliteExpedition here runs its lookups and side effects. When it returns
            // Editable, both shipping-side excise numbers are required.
            if (this.VisibiliteExpedition == RightType.Editable)
            {
                if (string.IsNullOrEmpty(this.ExpediteurNrAccise))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ExpediteurNrAcciseProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.ExpediteurNrAcciseOblig,
                        BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.ExpediteurNrAcciseOblig);
                }
                if (string.IsNullOrEmpty(this.LieuExpeNrAccise))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LieuExpeNrAcciseProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.LieuExpeNrAcciseOblig,
                        BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.LieuExpeNrAcciseOblig);
                }
            }

            // An address present without a country is reported on its Pays property through
            // CheckBusinessError, for the recipient and for the delivery place.
            if (e.EntityView.DestAdresse != null && string.IsNullOrEmpty(e.EntityView.DestAdresse.Pays))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.DestAdresse.Pays,
                    BusinessErrorKindsGestionCom.TitreMouvement.DestAdressePaysObligatoire, BusinessErrorResGestionCom.TitreMouvement.DestAdressePaysObligatoire);
            }

            if (e.EntityView.LieuLivrAdresse != null && string.IsNullOrEmpty(e.EntityView.LieuLivrAdresse.Pays))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.LieuLivrAdresse.Pays,
                    BusinessErrorKindsGestionCom.TitreMouvement.LieuLivrAdressePaysObligatoire, BusinessErrorResGestionCom.TitreMouvement.LieuLivrAdressePaysObligatoire);
            }
        }

        /// <summary>
        /// Valeurs par défaut d'un nouveau titre de mouvement.
        /// </summary>
        private void TitreMouvementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TitreMouvement, TitreMouvementView> e)
        {
            // Keeps an Id the caller already supplied, and creates one only when it is empty.
            if (GuidHelper.IsNullOrEmpty(e.NewEntity.Id))
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
            // TypeGarant defaults to the code "1" of its reference table.
            e.NewEntity.TypeGarant = "1";

            // These IsNullable changes act on static descriptors, so they apply to every view of
            // this type from this point on.
            TypeDestinationProperty.IsNullable = this.TitreMouvementModule.EstParametrageGammaDTIPlus || this.TitreMouvementModule.EstParametrageConcerto;
            TypeTitreMvtIdProperty.IsNullable = false;
            TypeTitreMvtSpecifiqueProperty.IsNullable = true;

            // Screen state starts closed: no line details, no document loaded, no DTI property
            // removal.
            this.InfoDetailVisible = false;
            this.DocumentCharge = false;
            this.EstEnlevementProprieteDTI = false;

            // The shipping place defaults to the warehouse town when the warehouse and its address
            // are found. Each read here is a service lookup.
            if (this.EntrepotFiscalUtilise != null && this.EntrepotFiscalUtilise.AdressePostale != null)
            {
                e.NewEntity.LieuDExpedition = this.EntrepotFiscalUtilise.AdressePostale.Ville;
            }

            // A new record starts with pickup now and a 2-day transport, organised by the shipper,
            // by road, from the warehouse, with no specific circulation.
            e.NewEntity.DtEnlev = DateTime.Now;
            e.NewEntity.DureeTransp = 2;
            e.NewEntity.DureeTranspType = DocumentCst.TitreMvtDureeTranspType.Jours;
            e.NewEntity.OrganTransport = EnumHelper.GetDataValue<DocumentCst.OrganTransportEnum>(DocumentCst.OrganTransportEnum.Expediteur);
            e.NewEntity.ModeTransport = EnumHelper.GetDataValue<DocumentCst.ModeTransportEnum>(DocumentCst.ModeTransportEnum.Route);
            e.NewEntity.OrigineExpe = ParametreCst.OrigineExpeEnum.Entrepot;
            e.NewEntity.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Aucun;

            // Outside France, the title type defaults to DAA.
            if (UIContext<InfosAppliUIContext>.DefaultContext.EstAppliHorsFrance)
            {
                e.NewEntity.TypeTitreMvtId = EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.DAA);
            }

            // No warehouse list yet, so the warehouse lookup shows its default range and
            // EntrFiscId stays read-only.
            this.ListeEntrFiscId = null;

            // Builds the first label with the same formula as both duration handlers. For example,
            // 2 and Jours fill the "Duree" resource with "2" and the data value of Jours.
            this.DureeTotaleTransp = ApplicationResources.Instance.GetString(TITREMOUVENTRESX + "Duree",
                Convert.ToString(this.DureeTransp, CultureInfo.CurrentUICulture),
                EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(this.DureeTranspType)).Trim();
        }

        /// <summary>
        /// Changement de l'unité de transport : mise à jour du moyen de transport.
        /// </summary>
        private void UniteTransportProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // Cleared first, so an empty or unknown code leaves no stale label behind.
            this.MoyenTransp = "";
            if (!StringHelper.IsNullOrEmpty(e.CurrentValue))
            {
                // The reference row is found by its code within the UniteTransport table. Its
                // Libelle becomes MoyenTransp, and a failed lookup throws.
                DonneesRefGAMMA donneesRefRecherche = new DonneesRefGAMMA()
                {
                    Code = e.CurrentValue,
                    CodeTable = CommonCst.TypeFiltreDonneesRefGamma.UniteTransport
                };
                BusinessResult br;
                DonneesRefGAMMA donneesRef = this.Module.InstanceFor<DonneesRefGAMMAUIService>(DonneesRefGAMMAUIService.DefaultDescription)
                    .DonnerElement(EntityKey.Create(donneesRefRecherche), out br);
                this.ThrowBusinessResult(br);
                if (donneesRef != null)
                {
                    this.MoyenTransp = donneesRef.Libelle;
                }
            }
        }

        private void LieuLivrTitreIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid> e)
        {
            // Cleared first. An empty id, a failed lookup or a missing title leaves the
            // delivery-place title text empty.
            this.LieuLivrTitre = string.Empty;
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<Titre> brTitre = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
                    .LireTitre(new Titre() { Id = e.CurrentValue });
                if (this.CheckBusinessResult(brTitre) && brTitre.Value != null)
                {
                    this.LieuLivrTitre = brTitre.Value.Libelle;
                }
            }
        }

        private void TranspTitreIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid> e)
        {
            // Same pattern as the delivery-place title, applied to the carrier.
            this.TranspTitre = string.Empty;
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<Titre> brTitre = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
                    .LireTitre(new Titre() { Id = e.CurrentValue });
                if (this.CheckBusinessResult(brTitre) && brTitre.Value != null)
                {
                    this.TranspTitre = brTitre.Value.Libelle;
                }
            }
        }

        private void DestTitreIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid> e)
        {
            // Same pattern again, applied to the recipient. RepreFiscIdProperty_Changed sets
            // DestTitreId, which lands here.
            this.DestTitre = string.Empty;
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<Titre> brTitre = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
                    .LireTitre(new Titre() { Id = e.CurrentValue });
                if (this.CheckBusinessResult(brTitre) && brTitre.Value != null)
                {
                    this.DestTitre = brTitre.Value.Libelle;
                }
            }
        }

        private void BureauDouaneIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid?> e)
        {
            // Starts from an empty result, so an empty BureauDouaneId falls through to clearing
            // NrBureauDouane.
            BusinessResult<BureauDouanes> brBureauDouanes = new BusinessResult<BureauDouanes>();
            if (!GuidHelper.IsNullOrEmpty(this.BureauDouaneId))
            {
                brBureauDouanes = this.Module.InstanceFor<BureauDouanesUIService>(BureauDouanesUIService.DefaultDescription).DonnerElement(this.BureauDouaneId.Value);
                this.CheckBusinessResult(brBureauDouanes);
            }
            // Copies the office number when it is found. Every other case empties it.
            if (brBureauDouanes.Value != null)
            {
                this.NrBureauDouane = brBureauDouanes.Value.NrBureauDouane;
                return;
            }
            this.NrBureauDouane = "";
        }

        /// <summary>
        /// Changement du représentant fiscal : le destinataire devient le représentant fiscal.
        /// </summary>
        private void RepreFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid?> e)
        {
            BusinessResult br;
            RepresentantFiscal representantFiscal = null;
            // No representative, or one not found, leaves the recipient fields unchanged. A failed
            // lookup throws.
            if (this.RepreFiscId.HasValue)
            {
                representantFiscal = this.tiersProvider.RepreFiscUIService.DonnerElement(this.RepreFiscId.Value, out br);
                this.ThrowBusinessResult(br);
            }

            if (representantFiscal != null)
            {
                // The destination type becomes RepresentantFiscal. The recipient fields then take
                // the representative company's title, name, head-office address, excise number and
                // intra-EU VAT number.
                this.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.RepresentantFiscal);
                if (representantFiscal.Entreprise.Description.Titre.HasValue)
                {
                    BusinessResult<Titre> brTitre = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
                        .LireTitre(new Titre() { Id = representantFiscal.Entreprise.Description.Titre.Value });
                    if (this.CheckBusinessResult(brTitre) && brTitre.Value != null)
                    {
                        this.DestTitreCode = brTitre.Value.Code;
                        this.DestTitreId = brTitre.Value.Id;
                    }
                }
                this.DestNom = representantFiscal.Entreprise.Description.Nom;
                this.DestPrenom = representantFiscal.Entreprise.Description.Prenom;
                this.DestAdresse.BeginEdit();
                this.DestAdresse.Libelle = representantFiscal.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse;
                if (!string.IsNullOrWhiteSpace(representantFiscal.Entreprise.Description.AdresseSiegeSocial.Complement))
                {
                    // The address complement is added on a new line of the label, after a CRLF.
                    this.DestAdresse.Libelle += "\r\n" + representantFiscal.Entreprise.Description.AdresseSiegeSocial.Complement;
                }
                this.DestAdresse.Ville = representantFiscal.Entreprise.Description.AdresseSiegeSocial.Commune;
                this.DestAdresse.CodePostal = representantFiscal.Entreprise.Description.AdresseSiegeSocial.CodePostal;
                // Setting the recipient country goes through PaysProperty, whose Changed handler
                // copies it onto every line.
                this.DestAdresse.Pays = representantFiscal.Entreprise.Description.AdresseSiegeSocial.Pays;
                this.DestNumAccise = representantFiscal.NrAccise;
                this.DestNumTVA = representantFiscal.Entreprise.NrTvaIntracommunautaire;
            }
        }

        private void DAARelogProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, bool> e)
        {
            // Relog wins while it is checked. When it is cleared, the state falls back to Disti if
            // that flag is still set, else to Aucun.
            this.BeginEdit();
            if (e.CurrentValue)
            {
                this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Relog;
                return;
            }
            if (this.DAADisti)
            {
                this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Disti;
                return;
            }
            this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Aucun;
        }

        private void DAADistiProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, bool> e)
        {
            // Mirror of the Relog handler, with Disti winning while it is checked.
            this.BeginEdit();
            if (e.CurrentValue)
            {
                this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Disti;
                return;
            }
            if (this.DAARelog)
            {
                this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Relog;
                return;
            }
            this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Aucun;
        }

        /// <summary>
        /// Changement du volume : recalcul du volume d'alcool pur à partir du degré moyen des lignes.
        /// </summary>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, decimal> e)
        {
            decimal volumeTotal = 0m;
            decimal volAlcPurTotal = 0m;
            decimal degreMoyen;
            foreach (TitreMouvementDetailView detail in this.Details)
            {
                // A line with no volume counts as zero, as in the preview filter.
                volumeTotal += detail.Volume.GetValueOrDefault();
                volAlcPurTotal += StockRules.ConvVolumeVersVolAlcPur(detail.Volume.GetValueOrDefault(), detail.Degre);
            }
            // The mean degree is pure alcohol over volume, times 100, or 0 with no line volume.
            // For example, lines giving 150 litres and 19.5 litres of pure alcohol yield a mean of
            // 13.
            degreMoyen = volumeTotal != 0m ? volAlcPurTotal / volumeTotal * 100m : 0m;
            // VolAlcPur is recomputed from the title Volume at that mean degree, which in turn
            // runs VolAlcPurProperty_Changed.
            this.VolAlcPur = StockRules.ConvVolumeVersVolAlcPur(this.Volume, Convert.ToDouble(degreMoyen));

            // For example, lines totalling 150 with Volume 150 keep the right ReadOnly, while
            // Volume 160 makes it Editable.
            if (this.Volume != volumeTotal)
            {
                this.RecalcVolumeRightType = RightType.Editable;
                return;
            }
            this.RecalcVolumeRightType = RightType.ReadOnly;
        }

        private void VolAlcPurProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, decimal> e)
        {
            decimal volAlcPurTotal = 0m;
            foreach (TitreMouvementDetailView detail in this.Details)
            {
                // For example, lines of 100 at 12 and 50 at 15 give (1200 + 750) / 100 = 19.5. Any
                // other VolAlcPur makes the volume right Editable.
                volAlcPurTotal += Convert.ToDecimal(detail.Degre) * detail.Volume.GetValueOrDefault();
            }
            volAlcPurTotal /= 100m;

            if (this.VolAlcPur != volAlcPurTotal)
            {
                this.RecalcVolumeRightType = RightType.Editable;
                return;
            }
            this.RecalcVolumeRightType = RightType.ReadOnly;
        }

        private void DureeTranspTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, DocumentCst.TitreMvtDureeTranspType> e)
        {
            // Rebuilds the label after a unit change. Only units that passed
            // DureeTranspTypeProperty_Changing reach this handler.
            this.DureeTotaleTransp = ApplicationResources.Instance.GetString(TITREMOUVENTRESX + "Duree",
                Convert.ToString(this.DureeTransp, CultureInfo.CurrentUICulture),
                EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(this.DureeTranspType)).Trim();
        }

        private void DureeTranspProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, int> e)
        {
            // Rebuilds the label after a duration change, with the current unit.
            this.DureeTotaleTransp = ApplicationResources.Instance.GetString(TITREMOUVENTRESX + "Duree",
                Convert.ToString(this.DureeTransp, CultureInfo.CurrentUICulture),
                EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(this.DureeTranspType)).Trim();
        }

        private void TypeTitreMvtIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // Clearing DAADisti and then DAARelog runs their handlers. If both were set, the Disti
            // handler first falls back to Relog, then clearing DAARelog ends at Aucun.
            this.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.Aucun;
            this.DAADisti = false;
            this.DAARelog = false;
        }

        /// <summary>
        /// Changement de l'entrepôt fiscal : mise à jour de l'expédition, du destinataire et du lieu de livraison.
        /// </summary>
        private void EntrFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, Guid> e)
        {
            // With an empty or unknown warehouse, the header is untouched. Only the filter is
            // lifted and the right reset.
            if (this.EntrepotFiscalUtilise != null)
            {
                // Volumes are zeroed so that the refresh below can add them up again from the new
                // warehouse's lines.
                this.Volume = 0m;
                this.VolAlcPur = 0m;
                // The shipping place follows the town of the new warehouse address.
                this.LieuDExpedition = this.EntrepotFiscalUtilise.AdressePostale.Ville;

                // Only purchase documents have their recipient and delivery place rewritten from
                // the warehouse.
                if (this.EstDocumentAchat)
                {
                    EntrepriseFacturante entrepriseFacturante = null;

                    // Destinataire
                    this.DestAdresse.BeginEdit();
                    // The recipient becomes the warehouse itself: its address, its excise number
                    // and the EntrepotFiscal destination type.
                    this.DestTitreCode = "";
                    this.DestAdresse.CodePostal = this.EntrepotFiscalUtilise.AdressePostale.CodePostal;
                    this.DestAdresse.Libelle = this.EntrepotFiscalUtilise.AdressePostale.Libelle;
                    this.DestAdresse.Ville = this.EntrepotFiscalUtilise.AdressePostale.Ville;
                    this.DestAdresse.Pays = this.EntrepotFiscalUtilise.AdressePostale.Pays;
                    this.DestNumAccise = this.EntrepotFiscalUtilise.NrAccise;
                    this.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.EntrepotFiscal);

                    BusinessResult brEntrSoc;
                    entrepriseFacturante = this.Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription)
                        .DonnerElement(this.EntrepotFiscalUtilise.SocieteId, out brEntrSoc);
                    this.ThrowBusinessResult(brEntrSoc);
                    if (entrepriseFacturante != null)
                    {
                        // The company's intra-EU VAT number and trade name complete the recipient
                        // when the company is found.
                        this.DestNumTVA = entrepriseFacturante.Dossier.Entreprise.NrTvaIntracommunautaire;
                        this.DestNom = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
                    }
                    this.DestPrenom = "";
                    this.DestTitreCode = null;
                    this.DestAdresse.EndEdit();

                    // Lieu de livraison
                    this.LieuLivrAdresse.BeginEdit();
                    BusinessResult brLieuLivr;
                    // With lines, the delivery place is the first line's depot, and its excise
                    // number comes from the company's depot link: NrAcciseLieuExpe when
                    // NrAcciseDifferent is set, else the warehouse's. Without lines, the warehouse
                    // itself is used.
                    if (this.Details.Count > 0)
                    {
                        BusinessResult brDepot;
                        Depot depot = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(this.Details[0].DepotId, out brDepot);
                        this.ThrowBusinessResult(brDepot);
                        if (depot != null)
                        {
                            this.LieuLivrAdresse.CodePostal = depot.Adresse.CodePostal;
                            this.LieuLivrAdresse.Libelle = depot.Adresse.LibelleAdresse;
                            this.LieuLivrAdresse.Ville = depot.Adresse.Commune;
                            this.LieuLivrAdresse.Pays = depot.Adresse.Pays;
                        }

                        DepotSociete depotSociete = null;
                        if (!GuidHelper.IsNullOrEmpty(this.EntrepotFiscalUtilise.SocieteId))
                        {
                            BusinessResult brDepotSociete;
                            depotSociete = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription)
                                .DepotSocieteUIService.DonnerElementParEntityKey(this.EntrepotFiscalUtilise.SocieteId, this.Details[0].DepotId, out brDepotSociete);
                            // The depot-link result is merged into the earlier company result
                            // before the check, so an error from either one throws here.
                            brEntrSoc.Merge(brDepotSociete);
                            this.ThrowBusinessResult(brEntrSoc);
                            if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                            {
                                this.LieuLivrNumAccise = depotSociete.NrAcciseDifferent ? depotSociete.NrAcciseLieuExpe : this.EntrepotFiscalUtilise.NrAccise;
                            }
                        }
                    }
                    else
                    {
                        this.LieuLivrAdresse.CodePostal = this.EntrepotFiscalUtilise.AdressePostale.CodePostal;
                        this.LieuLivrAdresse.Libelle = this.EntrepotFiscalUtilise.AdressePostale.Libelle;
                        this.LieuLivrAdresse.Ville = this.EntrepotFiscalUtilise.AdressePostale.Ville;
                        this.LieuLivrAdresse.Pays = this.EntrepotFiscalUtilise.AdressePostale.Pays;
                        this.LieuLivrNumAccise = this.EntrepotFiscalUtilise.NrAccise;
                    }

                    // The company is read a second time, here to name the delivery place.
                    entrepriseFacturante = this.Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription)
                        .DonnerElement(this.EntrepotFiscalUtilise.SocieteId, out brLieuLivr);
                    this.ThrowBusinessResult(brLieuLivr);
                    if (entrepriseFacturante != null)
                    {
                        this.LieuLivrNom = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
                    }
                    this.LieuLivrNumTVA = "";
                    this.LieuLivrPrenom = "";
                    this.LieuLivrTitreCode = null;
                    this.LieuLivrAdresse.EndEdit();
                }

                // With a loaded document, the lines are re-filtered on the new warehouse and the
                // right goes back to ReadOnly. Otherwise filtering is turned off.
                if (this.DocumentCharge)
                {
                    this.Details.Refresh();
                    this.RecalcVolumeRightType = RightType.ReadOnly;
                    return;
                }
                this.Details.Filtered = false;
                return;
            }
            // An empty or unknown warehouse shows all lines and locks the volume right.
            this.Details.Filtered = false;
            this.RecalcVolumeRightType = RightType.ReadOnly;
        }

        private void NrCRAProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // A non-empty CRA also becomes the title number. Clearing the CRA keeps NrTitreMvt as
            // it is.
            if (!string.IsNullOrEmpty(e.CurrentValue))
            {
                e.EntityView.NrTitreMvt = e.CurrentValue;
            }
        }

        /// <summary>
        /// Changement du pays de l'adresse du destinataire : report sur les lignes.
        /// </summary>
        private void DestAdressePaysProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AdressePostale, AdressePostaleView, string> e)
        {
            // Only the recipient country is copied to the lines. Lines not yet in edit are put
            // into edit first.
            if (e.EntityView.Equals(this.DestAdresse))
            {
                foreach (TitreMouvementDetailView detail in this.Details)
                {
                    if (!detail.IsEditing)
                    {
                        detail.BeginEdit();
                    }
                    detail.PaysId = e.CurrentValue;
                }
            }
        }

        private void ModeTransportProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // Leaving mode "0" clears the additional info, and any violation on that field is
            // dropped, since it may no longer apply.
            if (e.CurrentValue != "0" && !string.IsNullOrEmpty(e.EntityView.ModeTransportInfosCompl))
            {
                e.EntityView.ModeTransportInfosCompl = "";
            }
            ModeTransportInfosComplProperty.ClearViolations(e.EntityView);
        }

        private void DureeTranspTypeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TitreMouvement, TitreMouvementView, DocumentCst.TitreMvtDureeTranspType> e)
        {
            // For example, DureeTransp 30 with a switch to Heures is refused with a warning, and
            // 100 with a switch to Jours likewise. The properties are then re-raised so the bound
            // unit control shows the value that was kept.
            if (e.ProposedValue == DocumentCst.TitreMvtDureeTranspType.Heures && this.DureeTransp > 24)
            {
                e.CancelValue = true;
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.Erreur.TitreMouvement.HeureSuperieure"));
            }
            if (e.ProposedValue == DocumentCst.TitreMvtDureeTranspType.Jours && this.DureeTransp > 92)
            {
                e.CancelValue = true;
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.Erreur.TitreMouvement.DateSuperieure"));
            }
            this.RaisePropertiesChanged();
        }

        private void DureeTranspProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TitreMouvement, TitreMouvementView, int> e)
        {
            // Unlike the unit change, a duration that is too large is not cancelled but reported
            // as a violation on the field.
            if (this.DureeTranspType == DocumentCst.TitreMvtDureeTranspType.Heures && e.ProposedValue > 24)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.HeureSuperieure,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.HeureSuperieure);
            }
            if (this.DureeTranspType == DocumentCst.TitreMvtDureeTranspType.Jours && e.ProposedValue > 92)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.DateSuperieure,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.DateSuperieure);
            }
        }

        private void HeureEnlevProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            DateTime heure;
            // DateTime.TryParse uses the current culture. An empty or null proposal also fails and
            // is reported.
            if (!DateTime.TryParse(e.ProposedValue, out heure))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.HeureIncorrecte,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.HeureIncorrecte);
            }
        }

        private void NrCRAProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // An empty CRA is allowed; only non-empty values are checked against the pattern.
            if (!string.IsNullOrEmpty(e.ProposedValue) && !VerifierFormatCRA(e.ProposedValue))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["NrCRA"].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.FormatNrCRAInvalide,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.FormatNrCRAInvalide);
            }
        }

        private void NrProcSecoursProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TitreMouvement, TitreMouvementView, string> e)
        {
            // The emergency procedure number is checked against the same CRA pattern and reported
            // with the same error kind.
            if (!string.IsNullOrEmpty(e.ProposedValue) && !VerifierFormatCRA(e.ProposedValue))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["NrProcSecours"].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.FormatNrCRAInvalide,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.TitreMouvement.FormatNrCRAInvalide);
            }
        }

        private void UniteTransport_Initialize(object sender, InitializeLookupModuleEventArgs<DonneesRefGAMMALookupFilter> e)
        {
            // Each of these handlers only sets the code table that its reference-data lookup
            // lists.
            e.Params.CodeTable = CommonCst.TypeFiltreDonneesRefGamma.UniteTransport;
        }

        private void OrganTransport_Initialize(object sender, InitializeLookupModuleEventArgs<DonneesRefGAMMALookupFilter> e)
        {
            e.Params.CodeTable = CommonCst.TypeFiltreDonneesRefGamma.OrganisateurTransport;
        }

        private void ModeTransport_Initialize(object sender, InitializeLookupModuleEventArgs<DonneesRefGAMMALookupFilter> e)
        {
            e.Params.CodeTable = CommonCst.TypeFiltreDonneesRefGamma.ModeTransport;
        }

        private void TypeGarant_Initialize(object sender, InitializeLookupModuleEventArgs<DonneesRefGAMMALookupFilter> e)
        {
            e.Params.CodeTable = CommonCst.TypeFiltreDonneesRefGamma.TypeGarant;
        }

        private void TypeDestination_Initialize(object sender, InitializeLookupModuleEventArgs<DonneesRefGAMMALookupFilter> e)
        {
            e.Params.CodeTable = CommonCst.TypeFiltreDonneesRefGamma.TypeDestination;
        }

        /// <summary>
        /// Restreint le lookup des entrepôts fiscaux à ceux du titre de mouvement.
        /// </summary>
        private void TitreMouvementView_Initialize(object sender, InitializeLookupModuleEventArgs<EntrFiscListeFilter> e)
        {
            // When the list is null, the lookup keeps its default filter.
            if (this.ListeEntrFiscId != null)
            {
                e.Params.EntrFiscId = this.ListeEntrFiscId;
            }
        }

        #endregion
    }
}
