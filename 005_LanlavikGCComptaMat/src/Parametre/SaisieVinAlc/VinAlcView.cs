/*
 * Backs the edit screen for a VinAlc entity: it exposes each entity field as a bindable property,
 * derives modifiable, read-only or hidden rights from those fields and from application, dossier
 * and data-provider context, and keeps related fields consistent through Changing and Changed
 * handlers. Changing handlers check ranges and clear dependent fields before a value is stored, so
 * appellation clears denomination and denomination clears product. Changed handlers then cascade
 * values such as country, vintage flag, capsule flag, demat INAO code, VCI data and CIEL label. A
 * quality change runs through three private fields that let the user refuse a confirmation and get
 * the previous quality back. INAO selection dialogs end in TesterResultatListeINAO, which confirms
 * and then writes type, quality, appellation, denomination and product in one edit, and the
 * instance Validating handler merges rule, demat and INAO code checks before saving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.Pays;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    /// <summary>
    /// View model over one VinAlc entity; the static descriptors below are shared by every
    /// instance, and handlers reach the edited view either through this or through e.EntityView.
    /// </summary>
    public class VinAlcView : EntityViewBase<VinAlc>
    {

        #region Variables

        /// <summary>
        /// Instance-level descriptor: SetDefaultValues is hooked once in the static constructor,
        /// while Validating and Initialized are hooked in the instance constructor.
        /// </summary>
        public static readonly EntityInstanceProperty<VinAlc, VinAlcView> VinAlcViewInstance = new EntityInstanceProperty<VinAlc, VinAlcView>();

        public static readonly EntityValueProperty<VinAlc, VinAlcView, Guid> IdProperty = new EntityValueProperty<VinAlc, VinAlcView, Guid>("Id");

        /// <summary>
        /// Top of the appellation, denomination, product chain: a different proposed appellation
        /// clears the denomination, and a different denomination clears the product, before the new
        /// value is stored.
        /// </summary>
        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> InaoAppelationIdProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("InaoAppelationId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> InaoDenominationIdProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("InaoDenominationId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> MillesimeProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("Millesime");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> EstReserveProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("EstReserve");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CertificationVinAlcIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CertificationVinAlcId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> QualiteAlcIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("QualiteAlcId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> ZoneViticoleIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("ZoneViticoleId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeAppInterprofProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CodeAppInterprof");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeAppINAOProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CodeAppINAO");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> TypeVinAlcIdProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("TypeVinAlcId");

        /// <summary>
        /// Rows of this list become read-only when UniquementAcquittes is set, through
        /// DroitsTaxesRightType.
        /// </summary>
        public static readonly EntityListProperty<VinAlc, VinAlcView, DroitsTaxesDouane, DroitsTaxesPourVinAlcView> DroitsTaxesProperty = new EntityListProperty<VinAlc, VinAlcView, DroitsTaxesDouane, DroitsTaxesPourVinAlcView>("DroitsTaxes");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> PaysIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("PaysId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeInterProfProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CodeInterProf");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> InaoProduitIdProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("InaoProduitId");

        /// <summary>
        /// Child view whose fields AfferterINAOPProduit overwrites with CopierProduit; its
        /// CouleurId and RevendicationCruId decide whether colour and cru stay editable.
        /// </summary>
        public static readonly EntityReferenceProperty<VinAlc, VinAlcView, INAOProduit, INAOProduitView> INAOProduitProperty = new EntityReferenceProperty<VinAlc, VinAlcView, INAOProduit, INAOProduitView>("INAOProduit");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, decimal?> TauxLieProperty = new EntityValueProperty<VinAlc, VinAlcView, decimal?>("TauxLie");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("Code");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int> DtJourLibProperty = new EntityValueProperty<VinAlc, VinAlcView, int>("DtJourLib");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int> DtMoisLibProperty = new EntityValueProperty<VinAlc, VinAlcView, int>("DtMoisLib");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> LibelleProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("Libelle");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CouleurIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CouleurId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> RevendicCruIdProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("RevendicCruId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, ParametreCst.AnneeLibVinAlcEnum> AnneeLiberationProperty = new EntityValueProperty<VinAlc, VinAlcView, ParametreCst.AnneeLibVinAlcEnum>("AnneeLiberation");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> SeparerVinCepageComptaMatProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("SeparerVinCepageComptaMat");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> CepageIdProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("CepageId");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, decimal?> TauxPerteDAIProperty = new EntityValueProperty<VinAlc, VinAlcView, decimal?>("TauxPerteDAI");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> EstSansCapsuleCRDProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("EstSansCapsuleCRD");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> EstPaiementMiseBtProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("EstPaiementMiseBt");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> VisibiliteProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("Visibilite");

        /// <summary>
        /// Per-establishment links; when exactly one establishment is visible,
        /// DtFinProductionMonoEF mirrors the end date of the matching entry.
        /// </summary>
        public static readonly EntityListProperty<VinAlc, VinAlcView, VinAlcEntrFisc, VinAlcEntrFiscView> ListeVinAlcEntrFiscProperty = new EntityListProperty<VinAlc, VinAlcView, VinAlcEntrFisc, VinAlcEntrFiscView>("ListeVinAlcEntrFisc");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, int?> PotentielGardeProperty = new EntityValueProperty<VinAlc, VinAlcView, int?>("PotentielGarde");

        /// <summary>
        /// Private descriptor with a public accessor; a non-blank new value triggers
        /// ActualiserLibelleCiel through DematLibelleFiscalProperty_Changed.
        /// </summary>
        private static readonly EntityValueProperty<VinAlc, VinAlcView, string> DematLibelleFiscalProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("DematLibelleFiscal");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> DematCodeINAOProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("DematCodeINAO");

        private static readonly EntityValueProperty<VinAlc, VinAlcView, string> DematLibelleCielProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("DematLibelleCiel");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, bool> UniquementAcquittesProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("UniquementAcquittes");

        /// <summary>
        /// Limited to 15 characters in the static constructor; filled from the appellation's
        /// EBacchus record and emptied on every quality change attempt.
        /// </summary>
        private static readonly EntityValueProperty<VinAlc, VinAlcView, string> EBacchusCodeProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("EBacchusCode");

        /// <summary>
        /// Turning it on fills LibelleVCI, CodeINAOVCI and, when allowed, CodeVCI; turning it off
        /// empties LibelleVCI and CodeINAOVCI but leaves CodeVCI as is.
        /// </summary>
        private static readonly EntityValueProperty<VinAlc, VinAlcView, bool> GestionVCIProperty = new EntityValueProperty<VinAlc, VinAlcView, bool>("GestionVCI");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, Guid?> IdVCIProperty = new EntityValueProperty<VinAlc, VinAlcView, Guid?>("IdVCI");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeVCIProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CodeVCI");

        private static readonly EntityValueProperty<VinAlc, VinAlcView, string> LibelleVCIProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("LibelleVCI");

        public static readonly EntityValueProperty<VinAlc, VinAlcView, string> CodeINAOVCIProperty = new EntityValueProperty<VinAlc, VinAlcView, string>("CodeINAOVCI");

        /// <summary>
        /// Only digits are accepted by the filter set in the static constructor; the value is
        /// recomputed by VinAlcRules when the appellation or Millesime changes.
        /// </summary>
        public static readonly EntityValueProperty<VinAlc, VinAlcView, int> NbMoisAvantCommercialisationProperty = new EntityValueProperty<VinAlc, VinAlcView, int>("NbMoisAvantCommercialisation");

        /// <summary>
        /// Source of the quality and wine-type lists; while it is null both lists are empty, so
        /// TestSiQualiteAlcoolAssocieINAO returns false.
        /// </summary>
        private IVinAlc _contratVinAlc;

        /// <summary>
        /// Gestion du mode wizard.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, Boolean> EnCreationProperty =
            new ViewValueProperty<VinAlcView, Boolean>("EnCreation", true);

        /// <summary>
        /// Cache for ExisteDematAvecLibelleCiel; null means not yet computed, and no shown code
        /// resets it once set.
        /// </summary>
        private Nullable<Boolean> _existeDematAvecLibelleCiel;

        public static readonly ViewValueProperty<VinAlcView, Visibility> VisibiliteEstReserveProperty = new ViewValueProperty<VinAlcView, Visibility>("VisibiliteEstReserve");

        /// <summary>
        /// View-only date that is not stored on VinAlc directly; its Changed handler copies it into
        /// the single establishment link in ListeVinAlcEntrFisc.
        /// </summary>
        public static readonly ViewValueProperty<VinAlc, VinAlcView, DateTime?> DtFinProductionMonoEFProperty = new ViewValueProperty<VinAlc, VinAlcView, DateTime?>("DtFinProductionMonoEF", ViewPropertyOptions.IsSelfBindable);

        /// <summary>
        /// Set once in the constructor from the application country and exposed through
        /// INAOVisible.
        /// </summary>
        private RightType _iNAOVisible;

        private RightType _estSansCapsuleCRDVisible;

        public static readonly ViewValueProperty<VinAlcView, Boolean> EstCommercialisationArreteProperty =
            new ViewValueProperty<VinAlcView, Boolean>("EstCommercialisationArrete", ViewPropertyOptions.IsSelfBindable);

        /// <summary>
        /// False when the user refused the confirmation in QualiteAlcoolIdProperty_Changing, which
        /// makes QualiteAlcIdProperty_Changed restore _ancienQualiteAlcool.
        /// </summary>
        private Boolean _autoriserChangementQualite;

        /// <summary>
        /// Quality held before the change in progress, written by the Changing handler and used to
        /// roll the value back.
        /// </summary>
        private string _ancienQualiteAlcool;

        /// <summary>
        /// Set while code writes QualiteAlcId itself, so the Changing handler skips the
        /// confirmation prompt and does not overwrite _ancienQualiteAlcool.
        /// </summary>
        private bool _qualiteAlcoolEnChangementAuto;

        /// <summary>
        /// Commande pour afficher un écran de sélection des paramètres INAO.
        /// </summary>
        public static RoutedCommand AfficherListeINAOCommand = new RoutedCommand("AfficherListeINAO", typeof(VinAlcView));

        /// <summary>
        /// View-side inverse of Visibilite: initialised from it in Initialized, and written back to
        /// it only while editing.
        /// </summary>
        public static readonly ViewValueProperty<VinAlc, VinAlcView, Boolean> NePasMontrerListeProperty =
            new ViewValueProperty<VinAlc, VinAlcView, Boolean>("NePasMontrerListe", ViewPropertyOptions.IsSelfBindable);

        /// <summary>
        /// Defaults to false; when it becomes false, GestionVCI is forced off, which empties the
        /// VCI label and INAO VCI code.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, Boolean> EstConcerneeParVCIProperty =
            new ViewValueProperty<VinAlcView, Boolean>("EstConcerneeParVCI", false, ViewPropertyOptions.IsSelfBindable);

        /// <summary>
        /// Accessibilité de la donnée : CodeVCI.
        /// Utilisé dans le modèle de vue pour une property dépendante entre "CodeVCI" et "CodeVCIRightType"
        /// afin de créer une commande.
        /// En mode création on peut gérer le libellé VCI et le code VCI pour les entrepositaires AOP en CEVIT
        /// En mode consultation on utilise les commandes de modification sécurisées
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, RightType> CodeVCIRightTypeProperty =
            new ViewValueProperty<VinAlcView, RightType>("CodeVCIRightType", RightType.Modifiable);

        /// <summary>
        /// Built lazily by FournisseurDonnee and kept for the life of the view.
        /// </summary>
        private DematerialisationManagerDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// Propriété représentant les informations de demat.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, VinAlcInfoDemat> InfoDematClotureProperty =
            new ViewValueProperty<VinAlcView, VinAlcInfoDemat>("InfoDematCloture");

        /// <summary>
        /// Propriété représentant les droits sur l'accessibilité des informations de demat.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, RightType> CodeInterproRightTypeProperty =
            new ViewValueProperty<VinAlcView, RightType>("CodeInterproRightType");

        /// <summary>
        /// Propriété représentant les droits sur l'appellation.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, RightType> AppelationRightTypeProperty =
            new ViewValueProperty<VinAlcView, RightType>("AppelationRightType");

        /// <summary>
        /// Commande permettant de modifier les libellés demat
        /// </summary>
        public static readonly ViewCommandProperty<VinAlcView> ModifierLibellesDRMCommandProperty =
            new ViewCommandProperty<VinAlcView>("ModifierLibellesDRMCommand", ModifierLibellesDRMCommandProperty_Execute);

        /// <summary>
        /// Propriété représentant si les libellés demat ont été modifiés.
        /// </summary>
        public static readonly ViewValueProperty<VinAlcView, bool> EstModifierLibellesDRMProperty =
            new ViewValueProperty<VinAlcView, bool>("EstModifierLibellesDRM");

        /// <summary>
        /// Commande permettant de vider les informations contenues dans la partie INAO Produit
        /// </summary>
        public static readonly ViewCommandProperty<VinAlcView> ViderINAOProduitCommandProperty =
            new ViewCommandProperty<VinAlcView>("ViderINAOProduitCommand", ViderINAOProduitCommandProperty_Execute, ViderINAOProduitCommandProperty_CanExecute, CanExecuteTrigger.IsEditingChanged);

        /// <summary>
        /// Commande permettant d'afficher l'écran de recherche d'un VinAlc ayant déjà un produit INAO
        /// </summary>
        public static readonly ViewCommandProperty<VinAlcView> AfficheVinAlcINAOCommandProperty =
            new ViewCommandProperty<VinAlcView>("AfficheVinAlcINAOCommand", AfficheVinAlcINAOCommandProperty_Execute, AfficheVinAlcINAOCommandProperty_CanExecute, CanExecuteTrigger.IsEditingChanged);

        /// <summary>
        /// Prompts for a code and, on success, makes CodeVCI modifiable; no shown code sets it back
        /// to read-only.
        /// </summary>
        public static readonly ViewCommandProperty<VinAlcView> ModifierCodeVCICommandProperty =
            new ViewCommandProperty<VinAlcView>("ModifierCodeVCICommand", ModifierCodeVCICommandProperty_Execute);

        /// <summary>
        /// Set by the appellation Changed handler: ParLot only for a new VinAlc in the champagne
        /// RCA context without the ERP module, Standard otherwise.
        /// </summary>
        public static readonly EntityValueProperty<VinAlcView, ModeGestionLotRegistreCaveEnum> ModeGestionLotRegistreCaveProperty =
            new EntityValueProperty<VinAlcView, ModeGestionLotRegistreCaveEnum>("ModeGestionLotRegistreCave");
        #endregion

        #region Accesseurs

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public Int32? InaoAppelationId
        {
            get { return GetValue(InaoAppelationIdProperty); }
            set { SetValue(InaoAppelationIdProperty, value); }
        }

        public Int32? InaoDenominationId
        {
            get { return GetValue(InaoDenominationIdProperty); }
            set { SetValue(InaoDenominationIdProperty, value); }
        }

        public Boolean Millesime
        {
            get { return GetValue(MillesimeProperty); }
            set { SetValue(MillesimeProperty, value); }
        }

        public Boolean EstReserve
        {
            get { return GetValue(EstReserveProperty); }
            set { SetValue(EstReserveProperty, value); }
        }

        public string CertificationVinAlcId
        {
            get { return GetValue(CertificationVinAlcIdProperty); }
            set { SetValue(CertificationVinAlcIdProperty, value); }
        }

        public string QualiteAlcId
        {
            get { return GetValue(QualiteAlcIdProperty); }
            set { SetValue(QualiteAlcIdProperty, value); }
        }

        public string ZoneViticoleId
        {
            get { return GetValue(ZoneViticoleIdProperty); }
            set { SetValue(ZoneViticoleIdProperty, value); }
        }

        public string CodeAppInterprof
        {
            get { return GetValue(CodeAppInterprofProperty); }
            set { SetValue(CodeAppInterprofProperty, value); }
        }

        public string CodeAppINAO
        {
            get { return GetValue(CodeAppINAOProperty); }
            set { SetValue(CodeAppINAOProperty, value); }
        }

        public Int32? TypeVinAlcId
        {
            get { return GetValue(TypeVinAlcIdProperty); }
            set { SetValue(TypeVinAlcIdProperty, value); }
        }

        /// <summary>
        /// Only a getter: rows are changed through the returned list view, never by replacing it.
        /// </summary>
        public ListView<DroitsTaxesPourVinAlcView> DroitsTaxes
        {
            get { return GetValue(DroitsTaxesProperty); }
        }

        public string PaysId
        {
            get { return GetValue(PaysIdProperty); }
            set { SetValue(PaysIdProperty, value); }
        }

        public string CodeInterProf
        {
            get { return GetValue(CodeInterProfProperty); }
            set { SetValue(CodeInterProfProperty, value); }
        }

        public Int32? InaoProduitId
        {
            get { return GetValue(InaoProduitIdProperty); }
            set { SetValue(InaoProduitIdProperty, value); }
        }

        /// <summary>
        /// Produit Inao correspondant à la sélection.
        /// Il peut être nul. Pas de fonctionnel définit.
        /// </summary>
        public INAOProduitView INAOProduit
        {
            get { return GetValue(INAOProduitProperty); }
        }

        public Nullable<Decimal> TauxLie
        {
            get { return GetValue(TauxLieProperty); }
            set { SetValue(TauxLieProperty, value); }
        }

        public String Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public int DtJourLib
        {
            get { return GetValue(DtJourLibProperty); }
            set { SetValue(DtJourLibProperty, value); }
        }

        public int DtMoisLib
        {
            get { return GetValue(DtMoisLibProperty); }
            set { SetValue(DtMoisLibProperty, value); }
        }

        public String Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        public string CouleurId
        {
            get { return GetValue(CouleurIdProperty); }
            set { SetValue(CouleurIdProperty, value); }
        }

        public string RevendicCruId
        {
            get { return GetValue(RevendicCruIdProperty); }
            set { SetValue(RevendicCruIdProperty, value); }
        }

        public ParametreCst.AnneeLibVinAlcEnum AnneeLiberation
        {
            get { return GetValue(AnneeLiberationProperty); }
            set { SetValue(AnneeLiberationProperty, value); }
        }

        public bool SeparerVinCepageComptaMat
        {
            get { return GetValue(SeparerVinCepageComptaMatProperty); }
            set { SetValue(SeparerVinCepageComptaMatProperty, value); }
        }

        public Nullable<Int32> CepageId
        {
            get { return GetValue(CepageIdProperty); }
            set { SetValue(CepageIdProperty, value); }
        }

        public Nullable<decimal> TauxPerteDAI
        {
            get { return GetValue(TauxPerteDAIProperty); }
            set { SetValue(TauxPerteDAIProperty, value); }
        }

        public bool EstSansCapsuleCRD
        {
            get { return GetValue(EstSansCapsuleCRDProperty); }
            set { SetValue(EstSansCapsuleCRDProperty, value); }
        }

        public bool EstPaiementMiseBt
        {
            get { return GetValue(EstPaiementMiseBtProperty); }
            set { SetValue(EstPaiementMiseBtProperty, value); }
        }

        public bool Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
            set { SetValue(VisibiliteProperty, value); }
        }

        public ListView<VinAlcEntrFiscView> ListeVinAlcEntrFisc
        {
            get { return GetValue(ListeVinAlcEntrFiscProperty); }
        }

        public int? PotentielGarde
        {
            get { return GetValue(PotentielGardeProperty); }
            set { SetValue(PotentielGardeProperty, value); }
        }

        /// <summary>
        /// Setting a non-blank value also recomputes DematLibelleCiel through the Changed handler.
        /// </summary>
        public string DematLibelleFiscal
        {
            get { return GetValue(DematLibelleFiscalProperty); }
            set { SetValue(DematLibelleFiscalProperty, value); }
        }

        public string DematCodeINAO
        {
            get { return GetValue(DematCodeINAOProperty); }
            set { SetValue(DematCodeINAOProperty, value); }
        }

        public string DematLibelleCiel
        {
            get { return GetValue(DematLibelleCielProperty); }
            set { SetValue(DematLibelleCielProperty, value); }
        }

        /// <summary>
        /// La donnée sur laquelle elle est rattachée n'est utilisée dans tout système de
        /// circuit de vinification. Rien dans le métier n'est fait.
        /// Pour interdire de modifier le tableau dans ce cas
        /// </summary>
        public bool UniquementAcquittes
        {
            get { return GetValue(UniquementAcquittesProperty); }
            set { SetValue(UniquementAcquittesProperty, value); }
        }

        public string EBacchusCode
        {
            get { return GetValue(EBacchusCodeProperty); }
            set { SetValue(EBacchusCodeProperty, value); }
        }

        public bool GestionVCI
        {
            get { return GetValue(GestionVCIProperty); }
            set { SetValue(GestionVCIProperty, value); }
        }

        public Guid? IdVCI
        {
            get { return GetValue(IdVCIProperty); }
            set { SetValue(IdVCIProperty, value); }
        }

        public string CodeVCI
        {
            get { return GetValue(CodeVCIProperty); }
            set { SetValue(CodeVCIProperty, value); }
        }

        public string LibelleVCI
        {
            get { return GetValue(LibelleVCIProperty); }
            set { SetValue(LibelleVCIProperty, value); }
        }

        public string CodeINAOVCI
        {
            get { return GetValue(CodeINAOVCIProperty); }
            set { SetValue(CodeINAOVCIProperty, value); }
        }

        public int NbMoisAvantCommercialisation
        {
            get { return GetValue(NbMoisAvantCommercialisationProperty); }
            set { SetValue(NbMoisAvantCommercialisationProperty, value); }
        }

        /// <summary>
        /// Propriété représentant le statut du vin contenu dans les cuves.
        /// </summary>
        public ModeGestionLotRegistreCaveEnum ModeGestionLotRegistreCave
        {
            get { return GetValue(ModeGestionLotRegistreCaveProperty); }
            set { SetValue(ModeGestionLotRegistreCaveProperty, value); }
        }

        /// <summary>
        /// Donne le libellé Fiscal pour affichage en tooltip. 
        /// </summary>
        [DependOn("DematLibelleFiscal")]
        public String LibelleFiscalInfoBulle
        {
            get
            {
                // Looks the code up on each read; a failed lookup or a missing element leaves the
                // tooltip empty.
                String libelleFiscal = string.Empty;
                BusinessResult<DRMDematLibelleFiscal> value = ParametreComptaMatDataProvider.DRMDematLibelleFiscalUIService.DonnerElement(this.DematLibelleFiscal);
                if (CheckBusinessResult(value))
                {
                    if (value.Value != null)
                    {
                        libelleFiscal = value.Value.Libelle;
                    }
                }
                return libelleFiscal;
            }
        }

        /// <summary>
        /// Donne le libellé Ciel pour affichage en tooltip. 
        /// </summary>
        [DependOn("DematLibelleCiel")]
        public String LibelleCielInfoBulle
        {
            get
            {
                // Same lookup pattern as LibelleFiscalInfoBulle, against the CIEL label service.
                String libelleCiel = string.Empty;
                BusinessResult<DRMDematLibelleCiel> value = ParametreComptaMatDataProvider.DRMDematLibelleCielUIService.DonnerElement(this.DematLibelleCiel);
                if (CheckBusinessResult(value))
                {
                    if (value.Value != null)
                    {
                        libelleCiel = value.Value.Libelle;
                    }
                }
                return libelleCiel;
            }
        }

        /// <summary>
        /// Donne le code INAO pour affichage en tooltip. 
        /// </summary>
        [DependOn("DematCodeINAO")]
        public String CodeINAOInfoBulle
        {
            get
            {
                // Empty when there is no module or service; otherwise "variant - label", or only
                // the variant when the label is blank, so variant V with label L shows "V - L" and
                // with a blank label shows "V".
                String codeINAO = string.Empty;
                if (ParametreComptaMatDataProvider != null && ParametreComptaMatDataProvider.DRMDematCodeINAOUIService != null)
                {
                    BusinessResult<DRMDematCodeINAO> value = ParametreComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerElement(this.DematCodeINAO);
                    if (CheckBusinessResult(value))
                    {
                        if (value.Value != null)
                        {
                            if (!string.IsNullOrWhiteSpace(value.Value.Libelle))
                            {
                                codeINAO = string.Format(CultureInfo.CurrentUICulture, "{0} - {1}", value.Value.Variante, value.Value.Libelle);
                            }
                            else
                            {
                                codeINAO = string.Format(CultureInfo.CurrentUICulture, "{0}", value.Value.Variante);
                            }
                        }
                    }
                }

                return codeINAO;
            }
        }

        private CommonDataProvider CommonDataProvider
        {
            // Resolved from Module on every access, not cached.
            get { return Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription); }
        }

        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                // Returns null when no Module is attached; CodeINAOInfoBulle and
                // DtFinProductionMultiEFRightType check for this before use.
                return Module != null ? Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription) : null;
            }
        }

        /// <summary>
        /// Obtient l'interface de contrat vin Alc
        /// </summary>
        public IVinAlc ContratVinAlc
        {
            get { return _contratVinAlc; }
            set
            {
                // The notification refreshes every property marked DependOn("ContratVinAlc"),
                // including the two lists and the INAO rights.
                _contratVinAlc = value;
                RaisePropertyChanged("ContratVinAlc");
            }
        }

        /// <summary>
        /// Liste des qualités Alcool
        /// </summary>
        [DependOn("ContratVinAlc")]
        public IEnumerable<QualiteAlc> ListeQualiteAlcool
        {
            get
            {
                // An empty list is returned instead of null so that bindings and FirstOrDefault in
                // TestSiQualiteAlcoolAssocieINAO work before a contract is attached.
                if (ContratVinAlc != null)
                {
                    return ContratVinAlc.ListeQualiteVinAlc();
                }
                else
                {
                    return new List<QualiteAlc>();
                }
            }
            // The assigned value is ignored; setting the property only forces a rebinding of the
            // list.
            set
            {
                RaisePropertyChanged("ListeQualiteAlcool");
            }
        }

        /// <summary>
        /// Liste des Type Vin Alc
        /// </summary>
        [DependOn("ContratVinAlc")]
        public IEnumerable<TypeVinAlc> ListeTypeVinAlc
        {
            get
            {
                if (ContratVinAlc != null)
                {
                    return ContratVinAlc.ListeTypeVinAlc();
                }
                else
                {
                    return new List<TypeVinAlc>();
                }
            }
            // Like ListeQualiteAlcool, assigning only raises the change notification.
            set
            { RaisePropertyChanged("ListeTypeVinAlc"); }
        }

        /// <summary>
        /// Negation of EstAssocieINAO: true unless all three ids are present and non-zero, so
        /// appellation 12, denomination 4 and product null gives true.
        /// </summary>
        [DependOn("InaoAppelationId")]
        [DependOn("InaoDenominationId")]
        [DependOn("InaoProduitId")]
        public Boolean EstPasAssocierINAO
        {
            get
            {
                if (InaoAppelationId != null && InaoDenominationId != null && InaoProduitId != null
                    && InaoAppelationId != 0 && InaoDenominationId != 0 && InaoProduitId != 0)
                {
                    return false;
                }

                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Donne si les données INAO doivent être saisie.
        /// </summary>
        [DependOn("QualiteAlcId")]
        [DependOn("ContratVinAlc")]
        public RightType INAOEstAccessible
        {
            // Modifiable only when the current quality is flagged as INAO-associated, which
            // TestSiQualiteAlcoolAssocieINAO checks in the French application only.
            get
            {
                return this.TestSiQualiteAlcoolAssocieINAO(QualiteAlcId) ? RightType.Modifiable : RightType.LectureSeule;
            }
        }

        [DependOn("QualiteAlcId")]
        [DependOn("ContratVinAlc")]
        [DependOn("TypeVinAlcId")]
        public RightType INAOAppellationEstAccessible
        {
            get
            {
                // First link of a cascade: appellation needs an INAO quality and a positive type,
                // denomination needs an editable appellation with a positive id, product needs an
                // editable denomination with a positive id; with type 2 and no appellation, only
                // the appellation is modifiable.
                if (TestSiQualiteAlcoolAssocieINAO(QualiteAlcId))
                {
                    if (this.TypeVinAlcId != null && this.TypeVinAlcId.HasValue && this.TypeVinAlcId.Value > 0)
                    {
                        return RightType.Modifiable;
                    }
                }
                return RightType.LectureSeule;
            }
        }

        [DependOn("ContratVinAlc")]
        [DependOn("InaoAppelationId")]
        public RightType INAODenominationEstAccessible
        {
            get
            {
                // Reads INAOAppellationEstAccessible, so any condition that locks the appellation
                // also locks the denomination.
                if (this.INAOAppellationEstAccessible == RightType.Modifiable)
                {
                    if (InaoAppelationId != null && InaoAppelationId.HasValue && InaoAppelationId.Value > 0)
                    {
                        return RightType.Modifiable;
                    }
                }
                return RightType.LectureSeule;

            }
        }


        [DependOn("ContratVinAlc")]
        [DependOn("InaoDenominationId")]
        public RightType INAOProduitEstAccessible
        {
            get
            {
                // Reads INAODenominationEstAccessible, so the product unlocks only once the whole
                // chain above it is filled.
                if (this.INAODenominationEstAccessible == RightType.Modifiable)
                {
                    if (InaoDenominationId != null && InaoDenominationId.HasValue && InaoDenominationId.Value > 0)
                    {
                        return RightType.Modifiable;
                    }
                }
                return RightType.LectureSeule;

            }
        }

        [DependOn("InaoAppelationId")]
        [DependOn("InaoDenominationId")]
        [DependOn("InaoProduitId")]
        public Boolean EstAssocieINAO
        {
            get
            {
                // Requires all three ids to be set and non-zero; a partly filled chain counts as
                // not associated.
                if (InaoAppelationId != null && InaoDenominationId != null && InaoProduitId != null
                    && InaoAppelationId.Value != 0 && InaoDenominationId.Value != 0 && InaoProduitId.Value != 0)
                {
                    return true;
                }

                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Donne si l'entité est en cours de création.
        /// </summary>
        public Boolean EnCreation
        {
            get { return GetValue(EnCreationProperty); }
            set { SetValue(EnCreationProperty, value); }
        }

        /// <summary>
        /// Donne le droit sur le code produit en fonction du mode création.
        /// </summary>
        [DependOn("EnCreation")]
        public RightType EnCreationRight
        {
            // The product code is editable only during creation.
            get { return EnCreation ? RightType.Modifiable : RightType.LectureSeule; }
        }

        /// <summary>
        /// Donne si la couleur peut être saisie.
        /// </summary>
        [DependOn("InaoProduitId")]
        [DependOn("INAOProduit.CouleurId")]
        public RightType CouleurEstAccessible
        {
            get
            {
                // Read-only when a product is linked and carries a colour, because
                // AfferterINAOPProduit copies that colour onto the wine.
                return InaoProduitId.HasValue && InaoProduitId != 0 && INAOProduit != null && !string.IsNullOrEmpty(INAOProduit.CouleurId) ? RightType.LectureSeule : RightType.Modifiable;
            }
        }

        /// <summary>
        /// Donne si la couleur est obligatoire 
        /// </summary>
        [DependOn("TypeVinAlcId")]
        public bool CouleurObligatoire
        {
            get
            {
                // In the Spanish application, type ids 4 to 6 and 8 to 15 inclusive require a
                // colour; in every application VIN_TRANQUILLE does too.
                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne && TypeVinAlcId != null && (TypeVinAlcId > 3 && TypeVinAlcId < 7 || TypeVinAlcId > 7 && TypeVinAlcId < 16))
                    return true;

                if (TypeVinAlcId != null && TypeVinAlcId == ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Donne si la revendication cru peut être saisie par rapport au droits INAO.
        /// </summary>
        [DependOn("QualiteAlcId")]
        [DependOn("InaoProduitId")]
        [DependOn("INAOProduit.RevendicationCruId")]
        public RightType RevendicCruEstAccessible
        {
            get
            {
                // Same rule as CouleurEstAccessible, applied to the product's cru value.
                return InaoProduitId.HasValue && InaoProduitId != 0 && INAOProduit != null && !string.IsNullOrEmpty(INAOProduit.RevendicationCruId) ? RightType.LectureSeule : RightType.Modifiable;
            }
        }

        /// <summary>
        /// Donne si le pays peut être consulté ou modifié
        /// </summary>
        [DependOn("InaoAppelationId")]
        public RightType PaysEstAccessible
        {
            get
            {
                // Outside France the country is always modifiable; in France it is locked once a
                // positive appellation is set, since the appellation Changed handler then forces
                // the French code.
                return !InfosAppliUIContext.DefaultContext.EstAppliFrance
                    || !(InaoAppelationId.HasValue && InaoAppelationId.Value > 0) ? RightType.Modifiable : RightType.LectureSeule;
            }
        }


        [DependOn("QualiteAlcId")]
        public RightType SeparerVinCepageAccessible
        {
            get
            {
                // Modifiable only for VDT or IGP; unlike most checks in this class the comparison
                // here is case-sensitive, and a null quality gives read-only.
                if (QualiteAlcId != null)
                {
                    if (QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.VDT) || QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.IGP))
                    {
                        return RightType.Modifiable;
                    }
                    else
                    {
                        return RightType.LectureSeule;
                    }
                }

                return RightType.LectureSeule;
            }
        }

        [DependOn("TypeVinAlcId")]
        [DependOn("EstSansCapsuleCRD")]
        public RightType PaiementMiseBtRightType
        {
            get
            {
                // Takes the more restrictive, through GetMoreRestritive, of a right built from the
                // type's compatibility with bottling payment and a right built from the negated
                // capsule flag.
                return (TypeVinAlcId != null && VinAlcRules.EstCompatiblePaiementMiseBouteille(TypeVinAlcId.Value))
                    .VisibilityToRightType()
                    .GetMoreRestritive((!EstSansCapsuleCRD)
                        .ReadOnlyToRightType());

            }
        }

        /// <summary>
        /// Donne si la case à cocher de séparation des vins et des cépages en droit de la comptabilité matière doit être activée.
        /// </summary>
        [DependOn("SeparerVinCepageComptaMat")]
        public RightType SeparerVinCepageComptaMatRight
        {
            // The checkbox's own value decides whether the related fields are modifiable.
            get { return SeparerVinCepageComptaMat ? RightType.Modifiable : RightType.LectureSeule; }

        }

        /// <summary>
        /// Donne si le potentiel de garde doit être saisie.
        /// </summary>
        [DependOn("Millesime")]
        public RightType PotentielGardeRightType
        {
            get
            {
                // NonDefini rather than read-only when the software is not the wine edition or the
                // wine has no vintage; MillesimeProperty_Changed also clears PotentielGarde in
                // that second case.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && Millesime)
                {
                    return RightType.Modifiable;
                }
                else
                {
                    return RightType.NonDefini;
                }
            }
        }

        [DependOn("QualiteAlcId")]
        public RightType EBacchusRightType
        {
            get
            {
                // Modifiable only in the French application for AOP or IGP, NonDefini otherwise.
                return QualiteAlcId != null && InfosAppliUIContext.DefaultContext.EstAppliFrance && (QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.AOP) || QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.IGP))
                       ? RightType.Modifiable
                       : RightType.NonDefini;
            }
        }

        /// <summary>
        /// Donne les droits sur la date de fin de production multi-établissement
        /// </summary>
        public RightType DtFinProductionMultiEFRightType
        {
            get
            {
                // NonDefini without a data provider; with one, more than one visible establishment
                // means multi-establishment. The business result is thrown only after the count is
                // computed.
                RightType rightType = RightType.NonDefini;
                if (ParametreComptaMatDataProvider != null)
                {
                    BusinessResult result;
                    Int32 countEntrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible(out result).Count();
                    rightType = (countEntrFisc > 1).VisibilityToRightType();
                    ThrowBusinessResult(result);
                }
                return rightType;
            }
        }

        /// <summary>
        /// Donne la visibilité de la date de fin de production multi-établissement
        /// </summary>
        public Visibility DtFinProductionMultiEFVisibility
        {
            get
            {
                // Hidden whenever the multi-establishment right is NonDefini.
                return DtFinProductionMultiEFRightType == RightType.NonDefini ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Donne les droits sur la date de fin de production mono-établissement
        /// </summary>
        public RightType DtFinProductionMonoEFRightType
        {
            get
            {
                // Exactly one visible establishment enables the single date, so a count of 1
                // enables it and a count of 2 hands over to the multi-establishment right.
                BusinessResult result;
                RightType rightType = (ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible(out result).Count() == 1).VisibilityToRightType();
                ThrowBusinessResult(result);
                return rightType;
            }
        }

        private Boolean ExisteDematAvecLibelleCiel
        {
            get
            {
                // Computed on first read: each demat portal of the current domain gets a manager
                // built for the Principal status, and the loop stops at the first manager that
                // handles the CIEL label.
                if (!_existeDematAvecLibelleCiel.HasValue)
                {
                    _existeDematAvecLibelleCiel = false;
                    foreach (ParametreCst.TypeDRMPortailDemat portail in DonnerListePortailDematPourDomaineCourant())
                    {
                        DematerialisationManager manage = DematerialisationRules.InstancierDRMDematManager(portail, ParametreCst.StatutDeclarantEnum.Principal, false);
                        if (manage.EstGereLibelleCiel())
                        {
                            _existeDematAvecLibelleCiel = true;
                            break;
                        }
                    }
                }
                return _existeDematAvecLibelleCiel.Value;
            }
        }

        [DependOn("EnCreation")]
        public RightType LibelleVinAlcRightType
        {
            get
            {
                // Modifiable during creation, or when no portal other than DEM_DRMLINK is
                // configured, which includes an empty portal list; a saved wine with DEM_DRMLINK
                // plus another portal is read-only.
                if (EnCreation || !DonnerListePortailDematPourDomaineCourant().Any(portail => portail != ParametreCst.TypeDRMPortailDemat.DEM_DRMLINK))
                {
                    return RightType.Modifiable;
                }

                return RightType.LectureSeule;
            }
        }

        [DependOn("UniquementAcquittes")]
        public RightType DroitsTaxesRightType
        {
            get
            {
                // Derived from UniquementAcquittes through ReadOnlyToRightType.
                return UniquementAcquittes.ReadOnlyToRightType();
            }
        }

        public Visibility VisibiliteEstReserve
        {
            get { return GetValue(VisibiliteEstReserveProperty); }
            set { SetValue(VisibiliteEstReserveProperty, value); }
        }
        #endregion

        #region Méthodes accesseurs

        /// <summary>
        /// Donne la liste des portails Demat pour le domaine courant.
        /// </summary>
        public List<ParametreCst.TypeDRMPortailDemat> DonnerListePortailDematPourDomaineCourant()
        {
            // A failed or empty lookup at either step yields an empty list, never null.
            List<ParametreCst.TypeDRMPortailDemat> listePortailDemat = new List<ParametreCst.TypeDRMPortailDemat>();

            BusinessResult<IEnumerable<EntrFisc>> brListeEntrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe();
            if (CheckBusinessResult(brListeEntrFisc))
            {
                if (!brListeEntrFisc.Value.IsNullOrEmpty())
                {
                    // Ids of the parameter records linked to the company's establishments;
                    // establishments without a link are skipped.
                    IEnumerable<Guid> listeParamEntrFiscPourSocieteCourante = brListeEntrFisc.Value.Where(entrFisc => entrFisc.ParamEntrFiscId.HasValue).Select(entrFisc => entrFisc.ParamEntrFiscId.Value);
                    BusinessResult<IEnumerable<ParamEntrFisc>> brListeParamEntrFisc = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerListe();
                    if (CheckBusinessResult(brListeParamEntrFisc))
                    {
                        if (!brListeParamEntrFisc.Value.IsNullOrEmpty())
                        {
                            // One entry per DRM-enabled parameter record, so two records on the
                            // same portal give that portal twice.
                            listePortailDemat.AddRange(brListeParamEntrFisc.Value
                                .Where(param => param.EstDematDRM
                                            && listeParamEntrFiscPourSocieteCourante.Contains(param.Id))
                                .Select(param => param.PortailDematDRM));
                        }
                    }
                }
            }

            return listePortailDemat;

        }
        #endregion

        #region Gestion du mode wizard.

        /// <summary>
        /// Donne le droit sur la date de fin de production par raison sociale.
        /// </summary>
        public RightType DtFinProductionRaisonSocialeRightType
        {
            get
            {
                BusinessResult result;
                // More than one visible billing company enables the field, but the result is
                // capped through GetMoreRestritive with LectureSeule.
                RightType rightType = (CommonDataProvider.EntrepriseFacturanteUIService.DonnerListeVisible(out result).Count() > 1).VisibilityToRightType();
                if (result.HasViolations())
                {
                    ThrowBusinessResult(result);
                }
                return rightType.GetMoreRestritive(RightType.LectureSeule);
            }
        }

        public Nullable<DateTime> DtFinProductionMonoEF
        {
            get { return GetValue(DtFinProductionMonoEFProperty); }
            set { SetValue(DtFinProductionMonoEFProperty, value); }
        }

        public RightType INAOVisible
        {
            // Set by the constructor from VinAlcRules.EstINAOVisible with the French-application
            // flag.
            get { return _iNAOVisible;; }
            set
            {
                _iNAOVisible = value;
                this.RaisePropertyChanged("INAOVisible");
            }
        }

        public RightType EstSansCapsuleCRDVisible
        {
            get { return _estSansCapsuleCRDVisible; ; }
            set
            {
                _estSansCapsuleCRDVisible = value;
                this.RaisePropertyChanged("EstSansCapsuleCRDVisible");
            }
        }

        /// <summary>
        /// Donne si on est en cuve.
        /// </summary>
        public static RightType CuveRightType
        {
            // Static: NonDefini when the running product is SuiviCuve, modifiable otherwise.
            get { return !EstEnCuve ? RightType.Modifiable : RightType.NonDefini; }
        }

        public static bool EstEnCuve
        {
            get { return Lanlavik.Progiciel.Windows.Application.Current.ProductCode == ProductCode.SuiviCuve; }
        }

        /// <summary>
        /// Liste des communes de production
        /// </summary>
        public List<CommuneProduction> ListeCommunesProduction { get; set; }

        /// <summary>
        /// When true, TesterResultatListeINAO checks the chosen product against the wine before
        /// anything is assigned.
        /// </summary>
        public bool ControlerChangementProduitINAO { get; set; }

        public Boolean EstCommercialisationArrete
        {
            get { return GetValue(EstCommercialisationArreteProperty); }
            set { SetValue(EstCommercialisationArreteProperty, value); }
        }

        public static String DateJourPourExemple
        {
            // Padded with a leading space and a trailing comma and space so it can be placed
            // inside a sentence.
            get { return " " + DateTime.Today.ToShortDateString() + ", "; }
        }

        [DependOn("DateJourPourExemple")]
        [DependOn("NbMoisAvantCommercialisation")]
        public string DateJourAvecDelaiCommercialisation
        {
            get
            {
                // AddMonths keeps the day of month when it can and otherwise moves to the last day
                // of the target month, so a day 31 plus one month lands on the last day of a
                // shorter month.
                DateTime dateCommercialisation = DateTime.Today.AddMonths(NbMoisAvantCommercialisation);
                return dateCommercialisation.ToShortDateString();
            }
        }

        public Boolean EstContexteChampagneRCA
        {
            get
            {
                // Calls the service on every read; the Value is returned even after
                // CheckBusinessResult has reported a failure.
                BusinessResult<Boolean> result = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).EstVinAlcContexteChampagneRCA(UpdatingEntity);
                CheckBusinessResult(result);
                return result.Value;
            }
        }

        [DependOn("InaoAppelationId")]
        public Visibility VisibiliteDelaiCommercialisation
        {
            get
            {
                // Visible only in the champagne RCA context, which is re-evaluated when the
                // appellation changes.
                if (!EstContexteChampagneRCA)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        [DependOn("InaoAppelationId")]
        public INAOAppellation INAOAppellationCourante
        {
            get
            {
                // Without an appellation id this is a new blank instance rather than null, so
                // callers' null checks pass and rules receive the blank instance's flags.
                INAOAppellation result = new INAOAppellation();
                if (InaoAppelationId.HasValue)
                {
                    BusinessResult businessResult;
                    result = ParametreComptaMatDataProvider.INAOAppellationUIService.DonnerElement(InaoAppelationId.Value, out businessResult);
                    CheckBusinessResult(businessResult);
                }
                return result;
            }
        }

        public static Boolean EstParametrageRCAActif
        {
            // True when either cave register module, standard or standalone, is active in the
            // dossier.
            get { return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif; }
        }
        #endregion

        #region Constructeur

        /// <summary>
        /// Runs once for the type: sets lengths, filters and the nullable flag on the shared
        /// descriptors and hooks SetDefaultValues.
        /// </summary>
        static VinAlcView()
        {
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE;
            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            CodeVCIProperty.MaxLength = CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE;
            LibelleVCIProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            DematCodeINAOProperty.MaxLength = DematerialisationCst.TailleDonnees.TAILLE_MAX_INAO;
            CodeINAOVCIProperty.MaxLength = DematerialisationCst.TailleDonnees.TAILLE_MAX_INAO;
            VinAlcViewInstance.SetDefaultValues += VinAlcViewInstance_SetDefaultValues;
            EBacchusCodeProperty.MaxLength = 15;
            DematLibelleCielProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            // Default filter mode with the digit character set, so the delay field takes only
            // digits.
            NbMoisAvantCommercialisationProperty.FilterCharMode = default(FilterCharMode);
            NbMoisAvantCommercialisationProperty.FilterChar = CommonCst.CARACTERES_CHIFFRE;
            NbMoisAvantCommercialisationProperty.MaxLength = CommonCst.TailleDonnees.DELAIAVANTCOMMERCIALISATIONTAILLE;
            CertificationVinAlcIdProperty.IsNullable = true;
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public VinAlcView()
        {
            // The descriptors are static, so each constructed view adds its handlers to them
            // again; the Code filter is reassigned on every construction.
            CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_VIN_ALC;
            // The Changing handler records the previous quality and asks for confirmation, then
            // the Changed handler applies or reverts the change.
            QualiteAlcIdProperty.Changing += QualiteAlcoolIdProperty_Changing;
            QualiteAlcIdProperty.Changed += QualiteAlcIdProperty_Changed;
            VinAlcViewInstance.Validating += VinAlcViewInstance_Validating;
            TypeVinAlcIdProperty.Changed += TypeVinAlcIdProperty_Changed;
            CouleurIdProperty.Changed += CouleurIdProperty_Changed;
            PaysIdProperty.Changed += PaysIdProperty_Changed;
            // INAO Visible
            if (VinAlcRules.EstINAOVisible(InfosAppliUIContext.DefaultContext.EstAppliFrance))
            {
                INAOVisible = RightType.Modifiable;
            }
            else
            {
                INAOVisible = RightType.NonDefini;
            }

            // EstSansCapsuleCRD
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                EstSansCapsuleCRDVisible = RightType.Modifiable;
            }
            else
            {
                EstSansCapsuleCRDVisible = RightType.NonDefini;
            }
            // Any capsule flag change re-checks the bottling payment flag.
            EstSansCapsuleCRDProperty.Changed += EstSansCapsuleCRDProperty_Changed;

            InaoAppelationIdProperty.Changing += InaoAppelationIdProperty_Changing;

            EstReserveProperty.Changed += EstReserveProperty_Changed;

            InaoDenominationIdProperty.Changing += InaoDenominationIdProperty_Changing;

            InaoProduitIdProperty.Changed += InaoProduitIdProperty_Changed;

            InaoAppelationIdProperty.Changed += InaoAppelationIdProperty_Changed;

            DematLibelleFiscalProperty.Changed += DematLibelleFiscalProperty_Changed;

            // The three Initialize overloads are chosen by filter type, each passing the parent
            // level of the chain as a filter to its lookup.
            INAOAppellationLookupModule.LookupEvents[InaoAppelationIdProperty].Initialize += VinAlcView_Initialize;
            INAODenominationLookupModule.LookupEvents[InaoDenominationIdProperty].Initialize += VinAlcView_Initialize;
            INAOProduitLookupModule.LookupEvents[InaoProduitIdProperty].Initialize += VinAlcView_Initialize;
            TauxLieProperty.Changing += TauxLieProperty_Changing;
            DtJourLibProperty.Changing += DtJourLibProperty_Changing;
            DtMoisLibProperty.Changing += DtMoisLibProperty_Changing;
            VinAlcViewInstance.Initialized += VinAlcViewInstance_Initialized;
            NePasMontrerListeProperty.Changed += NePasMontrerListeProperty_Changed;
            DtFinProductionMonoEFProperty.Changed += DtFinProductionMonoEFProperty_Changed;
            MillesimeProperty.Changing += MillesimeProperty_Changing;
            MillesimeProperty.Changed += MillesimeProperty_Changed;
            SeparerVinCepageComptaMatProperty.Changed += SeparerVinCepageComptaMatProperty_Changed;
            GestionVCIProperty.Changed += GestionVCIProperty_Changed;
            EstConcerneeParVCIProperty.Changed += EstConcerneeParVCIProperty_Changed;
            LibelleProperty.Changed += LibelleProperty_Changed;
            DematCodeINAOProperty.Changed += DematCodeINAOProperty_Changed;
            CodeINAOVCIProperty.Changed += CodeINAOVCIProperty_Changed;
        }

        /// <summary>
        /// Merges the reserve and vintage rule on the proposed value; EstReserveProperty_Changed
        /// can itself set Millesime to true, which runs this check again.
        /// </summary>
        void MillesimeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, bool> e)
        {
            e.BusinessResult.Merge(VinAlcRules.ControlerVinAlcReserveMillesime(e.EntityView.UpdatingEntity, EstReserve, e.ProposedValue));
        }

        #endregion

        /// <summary>
        /// Updates the label first, then forces a vintage when the wine becomes a reserve, which
        /// runs the Millesime Changing and Changed handlers.
        /// </summary>
        private void EstReserveProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            GererLibelleReserve(e.CurrentValue);
            if (e.CurrentValue == true)
            {
                Millesime = true;
            }

        }

        /// <summary>
        /// For a reserve in a champagne dossier the label becomes the reserve constant, a space and
        /// the colour code, so colour code C gives the constant followed by " C"; a reserve
        /// elsewhere keeps its label.
        /// </summary>
        private void GererLibelleReserve(Boolean estReserve)
        {
            if (estReserve)
            {
                // Asks the protection service whether the dossier is champagne; the result is
                // reported through CheckBusinessResult before its Value is read.
                BusinessResult<Boolean> estDossierChampenois = ServiceProviderHelper<IProtectionService>.Instance.EstDossierChampenois();
                CheckBusinessResult(estDossierChampenois);
                if (estDossierChampenois.Value)
                {
                    Libelle = ParametreCst.LibelleReserve.RESERVE_CHAMPAGNE + " " + CouleurId;
                }
            }
            else
            {
                // Not a reserve: the label falls back to the INAO product label when a product is
                // linked.
                if (INAOProduit != null)
                {
                    Libelle = INAOProduit.Libelle;
                }
            }
        }

        /// <summary>
        /// Acts only on direct value changes and only for a non-empty code; an inconsistent colour
        /// gives a warning, not an error, and a null colour is checked as an empty string.
        /// </summary>
        private void CodeINAOVCIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.CurrentValueChanged)
            {
                if (!string.IsNullOrEmpty(CodeINAOVCI))
                {
                    if (!VinAlcRules.EstCouleurVCICoherente(CouleurId ?? string.Empty, CodeINAOVCI))
                    {
                        BusinessResult warning = new BusinessResult();
                        warning.AddWarning(() => e.EntityView.CodeINAOVCI, BusinessErrorKindsComptaMat.VinAlc.AvertissementCodeINAO,
                                                            ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.CouleurVCIDifférente"));
                        CheckBusinessResult(warning);
                    }
                }
            }
        }

        /// <summary>
        /// The VCI code follows the main INAO code only while VCI management is on; the CIEL label
        /// is refreshed on every change.
        /// </summary>
        private void DematCodeINAOProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            if (GestionVCI)
            {
                CodeINAOVCI = DonnerCodeINAOVCI(e.CurrentValue);
            }
            ActualiserLibelleCiel();
        }

        /// <summary>
        /// The VCI label follows the label cut to LibelleVCI's length by the rule; a blank result
        /// leaves the previous VCI label.
        /// </summary>
        private void LibelleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            if (GestionVCI)
            {
                String libelle = VinAlcRules.DeterminerLibelleVCI(e.CurrentValue, LibelleVCIProperty.MaxLength);
                if (!StringHelperGc.IsNullOrEmptyWithTrim(libelle))
                {
                    LibelleVCI = libelle;
                }
            }
        }

        /// <summary>
        /// Losing VCI eligibility switches VCI management off; gaining it does not switch it on.
        /// </summary>
        private void EstConcerneeParVCIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            if (!e.CurrentValue)
            {
                GestionVCI = false;
            }
        }

        /// <summary>
        /// On activation the VCI code is derived from Code only while CodeVCIRightType is
        /// modifiable; the label and INAO VCI code are always recomputed, a blank derived label
        /// excepted.
        /// </summary>
        private void GestionVCIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            if (e.CurrentValue)
            {
                if (CodeVCIRightType == RightType.Modifiable)
                {
                    String codeVCI = VinAlcRules.DeterminerCodeVCI(Code, CodeVCIProperty.MaxLength);
                    if (!StringHelperGc.IsNullOrEmptyWithTrim(codeVCI))
                    {
                        CodeVCI = codeVCI;
                    }
                }

                String libelle = VinAlcRules.DeterminerLibelleVCI(Libelle, LibelleVCIProperty.MaxLength);
                if (!StringHelperGc.IsNullOrEmptyWithTrim(libelle))
                {
                    LibelleVCI = libelle;
                }

                CodeINAOVCI = DonnerCodeINAOVCI(DematCodeINAO);
            }
            else
            {
                LibelleVCI = String.Empty;
                CodeINAOVCI = String.Empty;
            }
        }

        /// <summary>
        /// The CIEL label depends on the country only when a fiscal label exists, so nothing is
        /// refreshed without one.
        /// </summary>
        private void PaysIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            if (!e.EntityView.DematLibelleFiscal.IsNullOrWhiteSpace())
            {
                ActualiserLibelleCiel();
            }
        }

        /// <summary>
        /// Refreshes the CIEL label like the country handler, then, for VDT quality without
        /// vine-variety separation, recomputes the demat INAO code from type and the new colour.
        /// </summary>
        private void CouleurIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            if (!e.EntityView.DematLibelleFiscal.IsNullOrWhiteSpace())
            {
                ActualiserLibelleCiel();
            }

            if (String.Equals(e.EntityView.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase)
                          && !e.EntityView.SeparerVinCepageComptaMat)
            {
                e.EntityView.DematCodeINAO = VinAlcRules.DonnerCodeINAOVDT(e.EntityView.TypeVinAlcId, e.CurrentValue);
            }
        }

        /// <summary>
        /// Enabling separation clears the demat INAO code; disabling it leaves the code empty until
        /// type, colour or quality change again.
        /// </summary>
        private void SeparerVinCepageComptaMatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            if (e.CurrentValue)
            {
                e.EntityView.DematCodeINAO = null;
            }
        }

        /// <summary>
        /// Losing the vintage clears the ageing potential, then VCI eligibility and the delay
        /// before sale are recomputed against the updated entity.
        /// </summary>
        private void MillesimeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            if (!e.CurrentValue)
            {
                PotentielGarde = null;
            }

            // Il faut recalculer si le vin est concerné par une VCI
            e.EntityView.EstConcerneeParVCI = VinAlcRules.ConcerneVCI(e.EntityView.UpdatingEntity, InfosAppliUIContext.DefaultContext.EstAppliFrance);

            // Gestion du délai avant commercialisation
            if (INAOAppellationCourante != null)
            {
                e.EntityView.NbMoisAvantCommercialisation = VinAlcRules.DonnerDelaiCommercialisation(e.EntityView.UpdatingEntity, INAOAppellationCourante.EstSoumisDelaiCommercialisation, EstParametrageRCAActif);
            }
        }

        /// <summary>
        /// Met à jour les fins de production mono-établissement dans la liste des liaisons paramétrées.
        /// </summary>
        private void DtFinProductionMonoEFProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, DateTime?> e)
        {
            // Only while editing; the target is the first visible establishment, which
            // DtFinProductionMonoEFRightType requires to be the only one.
            if (IsEditing && ListeVinAlcEntrFisc != null)
            {
                BusinessResult businessResult;
                Guid entrFiscId = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible(out businessResult).ElementAt(0).Id;
                if (CheckBusinessResult(businessResult) && ListeVinAlcEntrFisc.Any(ve => GuidHelper.IsEqual(ve.EntrFiscId, entrFiscId)))
                {
                    VinAlcEntrFiscView vinAlcEntrFiscView = ListeVinAlcEntrFisc.First(ve => GuidHelper.IsEqual(ve.EntrFiscId, entrFiscId));
                    // Both dates are compared with GetValueOrDefault, so null against null counts
                    // as equal and no edit is opened; a difference is written inside BeginEdit and
                    // EndEdit.
                    if (DateTime.Compare(DtFinProductionMonoEF.GetValueOrDefault(), vinAlcEntrFiscView.DtFinProduction.GetValueOrDefault()) != 0)
                    {
                        vinAlcEntrFiscView.BeginEdit();
                        vinAlcEntrFiscView.DtFinProduction = DtFinProductionMonoEF;
                        vinAlcEntrFiscView.EndEdit();
                    }
                }
                else
                {
                    // No link exists yet for that establishment, so one is created with the chosen
                    // end date.
                    VinAlcEntrFisc vinAlcEntrFisc = new VinAlcEntrFisc();
                    vinAlcEntrFisc.EntrFiscId = entrFiscId;
                    vinAlcEntrFisc.DtFinProduction = DtFinProductionMonoEF;
                    ListeVinAlcEntrFisc.AddEntity(vinAlcEntrFisc);
                }
            }
        }

        private void NePasMontrerListeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            // Outside editing the flag is only display state; Initialized sets it without touching
            // Visibilite.
            if (IsEditing)
            {
                e.EntityView.Visibilite = !NePasMontrerListe;
            }
        }

        /// <summary>
        /// Called from the capsule handler; unchecks bottling payment when the type forbids it or
        /// the capsule flag is off, and never checks it.
        /// </summary>
        private void ActualiserPaiementMiseBouteille()
        {
            if (EstPaiementMiseBt)
            {
                if (TypeVinAlcId != null && !VinAlcRules.EstCompatiblePaiementMiseBouteille(TypeVinAlcId.Value))
                {
                    EstPaiementMiseBt = false;
                }
                if (!EstSansCapsuleCRD)
                {
                    EstPaiementMiseBt = false;
                }
            }


        }

        private void EstSansCapsuleCRDProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            ActualiserPaiementMiseBouteille();
        }

        /// <summary>
        /// Resets the three quality guard fields so a reused view starts without a pending refusal,
        /// then syncs the view-only values from the loaded entity.
        /// </summary>
        private void VinAlcViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinAlc, VinAlcView> e)
        {
            e.EntityView._autoriserChangementQualite = false;
            e.EntityView._ancienQualiteAlcool = String.Empty;
            e.EntityView._qualiteAlcoolEnChangementAuto = false;

            e.EntityView.NePasMontrerListe = !e.EntityView.Visibilite;
            e.EntityView.EstConcerneeParVCI = VinAlcRules.ConcerneVCI(e.EntityView.UpdatingEntity, InfosAppliUIContext.DefaultContext.EstAppliFrance);

            // The single-establishment date is loaded only when that mode is active and exactly
            // one link exists.
            if (e.EntityView.DtFinProductionMonoEFRightType != RightType.NonDefini
            && e.EntityView.ListeVinAlcEntrFisc != null && e.EntityView.ListeVinAlcEntrFisc.Count == 1)
            {
                e.EntityView.DtFinProductionMonoEF = e.EntityView.ListeVinAlcEntrFisc[0].DtFinProduction;
            }

            VisibiliteEstReserve = Visibility.Collapsed;
        }

        /// <summary>
        /// Accepts 0 to 31 inclusive, so 0 and 31 pass and 32 or -1 add an error on DtJourLib.
        /// </summary>
        void DtJourLibProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, Int32> e)
        {
            const int MAX_JOUR_DESIGNATION = 31;
            const int MIN_JOUR_DESIGNATION = 0;
            if (e.ProposedValue < MIN_JOUR_DESIGNATION || e.ProposedValue > MAX_JOUR_DESIGNATION)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DtJourLibProperty.Name].Violations
                    .Add(BusinessErrorKindsComptaMat.VinAlc.JourEntre1Et31, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.JourEntre1Et31);
            }
        }

        /// <summary>
        /// Controle que la saisie du mois de la désignation est entre 0 et 12
        /// </summary>
        void DtMoisLibProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, Int32> e)
        {
            const int MAX_MOIS_DESIGNATION = 12;
            const int MIN_MOIS_DESIGNATION = 0;
            if (e.ProposedValue < MIN_MOIS_DESIGNATION || e.ProposedValue > MAX_MOIS_DESIGNATION)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DtMoisLibProperty.Name].Violations
                    .Add(BusinessErrorKindsComptaMat.VinAlc.MoisEntre1Et31, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.MoisEntre1Et12);
            }
        }

        /// <summary>
        /// A null rate passes because lifted comparisons with null are false; 100 is accepted and
        /// 100.01 is rejected.
        /// </summary>
        void TauxLieProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, Nullable<Decimal>> e)
        {
            const int POURCENTAGE_MAX = 100;
            if (e.ProposedValue < 0 || e.ProposedValue > POURCENTAGE_MAX)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TauxLieProperty.Name].Violations
                    .Add(BusinessErrorKindsCommon.ErreursCommunes.PourcentageEntre0Et100, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.PourcentageEntre0Et100);
            }
        }

        /// <summary>
        /// The product lookup is filtered by the current denomination and the production communes.
        /// </summary>
        void VinAlcView_Initialize(object sender, InitializeLookupModuleEventArgs<INAOProduitListeFilter> e)
        {
            e.Params.InaoDenominationId = InaoDenominationId;
            e.Params.ListeCommunesProduction.AddRange(ListeCommunesProduction);
        }

        /// <summary>
        /// The denomination lookup is filtered by the current appellation and the production
        /// communes.
        /// </summary>
        void VinAlcView_Initialize(object sender, InitializeLookupModuleEventArgs<INAODenominationListeFilter> e)
        {
            e.Params.INAOAppellationId = InaoAppelationId;
            e.Params.ListeCommunesProduction.AddRange(ListeCommunesProduction);
        }

        /// <summary>
        /// The appellation lookup is filtered by type, quality and production communes.
        /// </summary>
        void VinAlcView_Initialize(object sender, InitializeLookupModuleEventArgs<INAOAppellationListeFilter> e)
        {
            e.Params.TypeVinAlcId = TypeVinAlcId;
            e.Params.QualiteAlcId = QualiteAlcId;
            e.Params.ListeCommunesProduction.AddRange(ListeCommunesProduction);
        }

        /// <summary>
        /// Nullable comparison treats null and a value as different, so clearing the denomination
        /// also clears the product.
        /// </summary>
        void InaoDenominationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, Int32?> e)
        {
            if (e.ProposedValue != e.CurrentValue)
            {
                InaoProduitId = null;
            }
        }

        /// <summary>
        /// Clearing the denomination here cascades to the product through the denomination Changing
        /// handler.
        /// </summary>
        void InaoAppelationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, int?> e)
        {
            BusinessResult businessResult = null;
            if (e.ProposedValue != e.CurrentValue)
            {
                InaoDenominationId = null;
            }

            if (e.ProposedValue != null)
            {
                // The appellation is read from the proposed id, because this runs in Changing
                // before the new value is stored.
                BusinessResult appellationResult;
                INAOAppellation inaoAppelation = ParametreComptaMatDataProvider.INAOAppellationUIService.DonnerElement(e.ProposedValue.Value, out appellationResult);
                CheckBusinessResult(appellationResult);
                // The EBacchus code is copied only when the appellation has a non-zero EBacchus
                // id; otherwise the current code stays.
                if (inaoAppelation != null && inaoAppelation.EBacchusId != 0 && inaoAppelation.EBacchusId != null)
                {
                    EBacchus eBacchus = ParametreComptaMatDataProvider.EBacchusUIService.DonnerElement(inaoAppelation.EBacchusId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    EBacchusCode = eBacchus.Code;
                }
            }
            ThrowBusinessResult(businessResult);
        }

        /// <summary>
        /// Every new VinAlc starts visible in lists.
        /// </summary>
        private static void VinAlcViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<VinAlc, VinAlcView> e)
        {
            e.NewEntity.Visibilite = true;
        }

        /// <summary>
        /// A new type removes the INAO link without asking and clears colour violations, since
        /// CouleurObligatoire depends on the type.
        /// </summary>
        private void TypeVinAlcIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, int?> e)
        {
            GestionVinAlcoolMillesime();
            SupprimerLienInaoSansConfirmation();
            CouleurIdProperty.ClearViolations(this);

            // Outside France the wine is always without capsule; in France the rule decides from
            // the type, and nothing changes when the type is cleared.
            if (InfosAppliUIContext.DefaultContext.EstAppliHorsFrance)
            {
                EstSansCapsuleCRD = true;
            }
            else if (TypeVinAlcId.HasValue)
            {
                EstSansCapsuleCRD = VinAlcRules.VinAlcEstSansCapsuleCRD(TypeVinAlcId.Value);
            }

            // For VDT without vine-variety separation the demat INAO code follows type and colour.
            if (String.Equals(e.EntityView.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase)
                          && !e.EntityView.SeparerVinCepageComptaMat)
            {
                e.EntityView.DematCodeINAO = VinAlcRules.DonnerCodeINAOVDT(e.CurrentValue, e.EntityView.CouleurId);
            }
        }

        private void InaoAppelationIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, int?> e)
        {
            // In France any positive appellation forces the French country code, which
            // PaysEstAccessible then locks.
            if (e.CurrentValue.HasValue && e.CurrentValue.Value > 0 && InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                PaysId = CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2];
            }

            if (e.CurrentValue.HasValue && VinAlcRules.EstChampagneOuPourElaborationChampagne(e.CurrentValue.Value))
            {
                Millesime = false;
            }

            // Always non-null here, so the lie rate and delay are recomputed even when the
            // appellation was cleared.
            if (INAOAppellationCourante != null)
            {
                e.EntityView.TauxLie = VinAlcRules.InitialiserPourcentageLieRecolte(e.EntityView.UpdatingEntity, INAOAppellationCourante.EstSoumisDelaiCommercialisation, EstParametrageRCAActif);
                e.EntityView.NbMoisAvantCommercialisation = VinAlcRules.DonnerDelaiCommercialisation(e.EntityView.UpdatingEntity, INAOAppellationCourante.EstSoumisDelaiCommercialisation, EstParametrageRCAActif);
            }

            VisibiliteEstReserve = VinAlcRules.EstReserveVisible(InaoAppelationId, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                ? Visibility.Visible
                : Visibility.Collapsed;

            // Lot mode is chosen only at creation; an existing wine is set to Standard whenever
            // its appellation changes.
            if (e.EntityView.EnCreation && EstContexteChampagneRCA && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                ModeGestionLotRegistreCave = ModeGestionLotRegistreCaveEnum.ParLot;
            }
            else
            {
                ModeGestionLotRegistreCave = ModeGestionLotRegistreCaveEnum.Standard;
            }

            // Runs after the type-based capsule rule so a ratafia appellation ends with the
            // capsule flag off.
            if (e.CurrentValue.HasValue && VinAlcRules.EstRatafia(e.CurrentValue.Value))
            {
                EstSansCapsuleCRD = false;
            }
        }

        private void InaoProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, int?> e)
        {
            // With a positive product id the product is fetched; if demat INAO is not closed it is
            // fully applied, and if closed only the child view's colour is aligned when it
            // differs.
            if (e.CurrentValue.HasValue && e.CurrentValue.Value > 0)
            {
                BusinessResult businessResult;
                INAOProduit produit = ParametreComptaMatDataProvider.INAOProduitUIService.DonnerElement(InaoProduitId.Value, out businessResult);
                if (CheckBusinessResult(businessResult) && produit != null && InfoDematCloture != null && !InfoDematCloture.EstSurDematINAOCloture)
                {
                    AfferterINAOPProduit(produit);
                }
                else if (CheckBusinessResult(businessResult) && produit != null && InfoDematCloture != null && InfoDematCloture.EstSurDematINAOCloture
                    && !string.Equals(CouleurId, produit.CouleurId, StringComparison.OrdinalIgnoreCase))
                {
                    INAOProduit.BeginEdit();
                    INAOProduit.CouleurId = produit.CouleurId;
                }

                // The demat INAO code follows the product variant only when demat INAO is not
                // closed; a blank variant clears it.
                if (InfoDematCloture != null && !InfoDematCloture.EstSurDematINAOCloture)
                {
                    if (INAOProduit != null && !string.IsNullOrWhiteSpace(INAOProduit.InaoProduitVarianteVariante))
                    {
                        DematCodeINAO = INAOProduit.InaoProduitVarianteVariante;
                    }
                    else
                    {
                        DematCodeINAO = null;
                    }
                }
            }
            else if (InfoDematCloture != null && !InfoDematCloture.EstSurDematINAOCloture)
            {
                DematCodeINAO = null;
            }
        }

        private void DematLibelleFiscalProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            // A blank fiscal label leaves the CIEL label as it is.
            if (!string.IsNullOrWhiteSpace(e.CurrentValue))
            {
                ActualiserLibelleCiel();
            }
        }

        private void VinAlcViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<VinAlc, VinAlcView> e)
        {
            // Rule checks are merged only when they carry violations, so a clean result adds
            // nothing.
            BusinessResult controleVinAlc = new BusinessResult();
            controleVinAlc.Merge(VinAlcRules.ControlerVinAlc(UpdatingEntity, InfosAppliUIContext.DefaultContext.PaysAppli, EnCreation, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif));
            if (controleVinAlc.HasViolations())
            {
                e.BusinessResult.Merge(controleVinAlc);
            }

            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                e.BusinessResult.Merge(ControlerVinAlcPourDemat(UpdatingEntity));
            }

            // The vine variety is dropped only when all checks so far passed and separation is
            // off.
            if (e.BusinessResult.IsSuccess && !SeparerVinCepageComptaMat)
            {
                CepageId = null;
            }

            BusinessResult<DRMDematCodeINAO> brCodeINAO = ParametreComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerElement(e.EntityView.DematCodeINAO);
            if (CheckBusinessResult(brCodeINAO))
            {
                // An unknown non-blank code asks Yes or No; No clears the code, Yes keeps it and
                // adds no error.
                if (brCodeINAO.Value == null)
                {
                    if (!string.IsNullOrWhiteSpace(e.EntityView.DematCodeINAO)
                        && DialogBox.Warning(BusinessErrorResComptaMat.VinAlc.CodeINAOInexistant, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        e.EntityView.DematCodeINAO = null;
                    }
                }
                else if (brCodeINAO.Value.EstSupprime)
                {
                    VinAlc vinAlc = e.EntityView.Entity;
                    e.BusinessResult.AddWarning(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlc.CodeINAOSupprime, BusinessErrorResComptaMat.VinAlc.CodeINAOSupprime);
                }
            }

            BusinessResult<IEnumerable<ParamEntrFisc>> brListeParamEntrFisc = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerListe();
            // Runs only when exactly one parameter record exists and it is DRM-enabled on the
            // Bordeaux portal or a France-link portal.
            if (CheckBusinessResult(brListeParamEntrFisc) && brListeParamEntrFisc.Value.Count() == 1)
            {
                if (brListeParamEntrFisc.Value.Any(param => param.EstDematDRM
                    && (param.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.DEM_BORDEAUX || DematerialisationRules.EstPortailFranceLink(param.PortailDematDRM))))
                {
                    BusinessResult<IEnumerable<VinAlc>> brListeVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
                    if (CheckBusinessResult(brListeVinAlc))
                    {
                        // The uniqueness result is reported through CheckBusinessResult, not
                        // merged into the validation result.
                        CheckBusinessResult(DematerialisationBordeauxRules.ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(UpdatingEntity, brListeVinAlc.Value));
                    }
                }
            }
        }

        private BusinessResult ControlerVinAlcPourDemat(VinAlc vinAlc)
        {
            BusinessResult resultat = new BusinessResult();
            // A fiscal label made only of whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(vinAlc.DematLibelleFiscal))
            {
                resultat.AddError(() => vinAlc.DematLibelleFiscal, BusinessErrorKindsComptaMat.VinAlcObligatoire.LibelleFiscalObligatoire, BusinessErrorResComptaMat.VinAlc.LibelleFiscalObligatoire);
            }

            // The CIEL label is required only when a configured portal manages it; IsNullOrEmpty
            // is used, so whitespace passes.
            if (ExisteDematAvecLibelleCiel && string.IsNullOrEmpty(vinAlc.DematLibelleCiel))
            {
                resultat.AddError(() => vinAlc.DematLibelleCiel, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResComptaMat.VinAlc.LibelleCielObligatoire);
            }

            return resultat;
        }

        private bool ControlerDonnneesCorrect(out BusinessResult gestionErreur)
        {
            bool estCorrect = true;
            gestionErreur = new BusinessResult();
            bool confirmationDemandee = false;
            // Nothing is checked for a quality that is not INAO-associated, and the result stays
            // true.
            if (TestSiQualiteAlcoolAssocieINAO(QualiteAlcId))
            {
                BusinessResult resultat;
                bool existeParamRegion = ParamRegionUIService.ExisteParamRegionIsaSelectionne(out resultat);
                if (!resultat.IsSuccess)
                {
                    gestionErreur.Merge(resultat);
                    estCorrect = false;
                }
                else if (existeParamRegion)
                {
                    if (!InaoAppelationId.HasValue || InaoAppelationId.Value <= 0)
                    {
                        // With a selected region parameter and no appellation, the user confirms;
                        // refusing makes the result false, and the later INAO prompt is skipped.
                        estCorrect = DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.PasAppellationParamRegionIsa")) == MessageBoxResult.OK;
                        confirmationDemandee = true;
                    }
                }

                // Otherwise an incomplete appellation, denomination and product chain asks for
                // confirmation, whose answer becomes the result.
                if (!confirmationDemandee && EstPasAssocierINAO)
                {
                    estCorrect = DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.VinAlcNonRattacheINAO")) == MessageBoxResult.OK;
                }
            }
            return estCorrect;
        }

        /// <summary>
        /// Public entry: reports collected errors through CheckBusinessResult and returns whether
        /// saving may go on.
        /// </summary>
        public bool ControlerDonnees(out BusinessResult gestionErreurs)
        {
            bool estCorrect = ControlerDonnneesCorrect(out gestionErreurs);
            CheckBusinessResult(gestionErreurs);
            return estCorrect;
        }

        private void QualiteAlcIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            // Applies the change when allowed: an existing INAO link is removed with its colour,
            // cru and label, and the appellation is always cleared.
            if (_autoriserChangementQualite)
            {
                if (EstAssocieINAO)
                {
                    SupprimerLienInaoSansConfirmation();
                    CouleurId = null;
                    RevendicCruId = null;
                    Libelle = "";
                }
                InaoAppelationId = null;

                // Any non-empty quality other than VDT turns off vine-variety separation.
                if (!string.IsNullOrEmpty(e.CurrentValue) && !e.CurrentValue.Equals(ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
                {
                    SeparerVinCepageComptaMat = false;
                }

                GestionVinAlcoolMillesime();

                if (String.Equals(e.CurrentValue, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase)
                    && !e.EntityView.SeparerVinCepageComptaMat)
                {
                    e.EntityView.DematCodeINAO = VinAlcRules.DonnerCodeINAOVDT(e.EntityView.TypeVinAlcId, e.EntityView.CouleurId);
                }
            }
            else
            {
                // The user refused: the previous quality is written back with the auto flag set,
                // so the Changing handler does not prompt again.
                _qualiteAlcoolEnChangementAuto = true;
                QualiteAlcId = _ancienQualiteAlcool;
                _qualiteAlcoolEnChangementAuto = false;
            }

            // VCI eligibility is recomputed in both branches.
            e.EntityView.EstConcerneeParVCI = VinAlcRules.ConcerneVCI(e.EntityView.UpdatingEntity, InfosAppliUIContext.DefaultContext.EstAppliFrance);
        }

        private void QualiteAlcoolIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, string> e)
        {
            // Skipped for automatic changes, so _ancienQualiteAlcool and
            // _autoriserChangementQualite keep their earlier values then.
            if (!_qualiteAlcoolEnChangementAuto)
            {
                _autoriserChangementQualite = true;
                _ancienQualiteAlcool = e.CurrentValue;
                // Confirmation is asked only when leaving an INAO-associated quality with
                // appellation and denomination both set and non-zero; anything but OK forbids the
                // change.
                if (TestSiQualiteAlcoolAssocieINAO(e.CurrentValue)
                    && InaoAppelationId.HasValue && InaoAppelationId != 0
                    && InaoDenominationId.HasValue && InaoDenominationId != 0
                    && DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.SupprVinAlcAssocierINAO")) != MessageBoxResult.OK)
                {
                    _autoriserChangementQualite = false;
                }
            }
            // The EBacchus code is emptied on every attempt, automatic or refused ones included.
            EBacchusCode = "";
        }

        private bool TestSiQualiteAlcoolAssocieINAO(string qualiteAlcoolId)
        {
            // Outside France no quality is INAO-associated; in France an unknown or null id finds
            // no entry and gives false.
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                QualiteAlc qualiteAlcool = ListeQualiteAlcool.FirstOrDefault(qua => qua.Id == qualiteAlcoolId);
                return qualiteAlcool != null && qualiteAlcool.EstAssocieINAO;
            }
            return false;
        }

        /// <summary>
        /// Type and appellation must not be null. The type is set before the appellation because
        /// its Changed handler removes the INAO link, which would otherwise erase the new
        /// appellation.
        /// </summary>
        public void AffecterTypeVinAppellationDenomination(TypeVinAlc typeVin, INAOAppellation appellationINAO, INAODenomination denominationINAO, INAOProduit produitINAO)
        {
            Requires.NotNull(typeVin, "typeVin");
            Requires.NotNull(appellationINAO, "appellationINAO");
            _qualiteAlcoolEnChangementAuto = true;
            BeginEdit();
            TypeVinAlcId = typeVin.Id;
            QualiteAlcId = appellationINAO.QualiteAlcId;
            AffecterTypeVinAppellationDenomination(appellationINAO, denominationINAO, produitINAO);
            _qualiteAlcoolEnChangementAuto = false;
        }

        private void AffecterTypeVinAppellationDenomination(INAOAppellation appellationINAO, INAODenomination denominationINAO, INAOProduit produitINAO)
        {
            // Id 0 is stored as null; denominationINAO is read without a check, so callers pass an
            // instance even when there is no denomination.
            InaoAppelationId = appellationINAO.Id == 0 ? (int?)null : appellationINAO.Id;
            InaoDenominationId = denominationINAO.Id == 0 ? (int?)null : denominationINAO.Id;
            AfferterINAOPProduit(produitINAO);
        }

        /// <summary>
        /// The product id is written only when it differs, so this method, also called from the
        /// product Changed handler, does not trigger itself again.
        /// </summary>
        public void AfferterINAOPProduit(INAOProduit produitINAO)
        {
            Requires.NotNull(produitINAO, "produitINAO");
            if (!InaoProduitId.HasValue || !InaoProduitId.Value.Equals(produitINAO.Id))
            {
                InaoProduitId = produitINAO.Id == 0 ? (int?)null : produitINAO.Id;
            }

            // Copies the product into the child view and overwrites colour and zone even when the
            // product's values are empty.
            INAOProduit.BeginEdit();
            INAOProduit.CopierProduit(produitINAO);
            CouleurId = produitINAO.CouleurId;
            ZoneViticoleId = produitINAO.ZoneViticoleId;
            // A non-empty product label lets GererLibelleReserve pick either the reserve label or
            // the product label.
            if (INAOProduit.Libelle != null && string.Compare(INAOProduit.Libelle, "", StringComparison.OrdinalIgnoreCase) != 0)
            {
                GererLibelleReserve(EstReserve);
            }
            RevendicCruId = produitINAO.RevendicationCruId;
            CodeInterProf = produitINAO.CodeInterprofession;
        }

        /// <summary>
        /// Binds the routed INAO list command to AfficherListeINAO for the hosting screen.
        /// </summary>
        public void AssocierCommandsBindingManager(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(AfficherListeINAOCommand, AfficherListeINAO));
        }

        /// <summary>
        /// The coherence check runs only when ControlerChangementProduitINAO is true, and any
        /// violations are shown before deciding.
        /// </summary>
        private void TesterResultatListeINAO(TypeVinAlc typeVinAlcSelection, INAOAppellation appellationSelection, INAODenomination denominationSelection, INAOProduit produitSelection)
        {
            BusinessResult resultat = new BusinessResult();
            if (ControlerChangementProduitINAO)
            {
                resultat.Merge(VinAlcRules.ControlerCoherenceProduitINAOAvecVinAlc(typeVinAlcSelection.Id, appellationSelection.QualiteAlcId, produitSelection.CouleurId, Entity));
            }
            UIBusinessResultHelper.ShowViolations(resultat, true);

            if (resultat.IsSuccess)
            {
                // A new entry with no INAO ids, label, colour, zone, country or interprofession
                // code is replaced without asking; any filled field requires confirmation.
                bool estSaisieVierge = EnCreation
                    && !InaoAppelationId.HasValue
                    && !InaoDenominationId.HasValue
                    && !InaoProduitId.HasValue
                    && string.IsNullOrEmpty(Libelle)
                    && string.IsNullOrEmpty(CouleurId)
                    && string.IsNullOrEmpty(ZoneViticoleId)
                    && string.IsNullOrEmpty(PaysId)
                    && string.IsNullOrEmpty(CodeInterProf);

                if (estSaisieVierge || DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.SupprVinAlcAssocierINAO")) == MessageBoxResult.OK)
                {
                    AffecterTypeVinAppellationDenomination(typeVinAlcSelection, appellationSelection, denominationSelection, produitSelection);
                }
            }
        }

        /// <summary>
        /// Same flow as AfficherListeINAO, with the label and the DRM activation filter passed to
        /// the dialog.
        /// </summary>
        public void AfficherListeProduitsINAOFiltree(bool estFiltreActivationDRM)
        {
            TypeVinAlc typeVinAlc;
            INAOAppellation appellation;
            INAODenomination denomination;
            INAOProduit produit;
            if (INAOVinAlcListeFormProxy.Instance.ShowModalSurCommunesProductionEtTypeVinAlc(ListeCommunesProduction, out typeVinAlc, out appellation, out denomination, out produit, Libelle, QualiteAlcId, estFiltreActivationDRM) == DialogResult.OK)
            {
                TesterResultatListeINAO(typeVinAlc, appellation, denomination, produit);
            }
        }

        /// <summary>
        /// Handler for AfficherListeINAOCommand; assignments happen only when the dialog returns
        /// OK.
        /// </summary>
        public void AfficherListeINAO(object sender, ExecutedRoutedEventArgs e)
        {
            TypeVinAlc typeVinAlc;
            INAOAppellation appellation;
            INAODenomination denomination;
            INAOProduit produit;
            if (INAOVinAlcListeFormProxy.Instance.ShowModalSurCommunesProduction(ListeCommunesProduction, out typeVinAlc, out appellation, out denomination, out produit, QualiteAlcId) == DialogResult.OK)
            {
                TesterResultatListeINAO(typeVinAlc, appellation, denomination, produit);
            }
        }

        public void SupprimerLienINAOAppellationDenomination()
        {
            if (DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.SupprimerAssoINAO")) == MessageBoxResult.OK)
            {
                SupprimerLienInaoSansConfirmation();
            }
        }

        /// <summary>
        /// Opens an edit when none is active, then clears the three ids from the top; the Changing
        /// handlers already cascade the lower ones.
        /// </summary>
        private void SupprimerLienInaoSansConfirmation()
        {
            if (EditState == default(EditState))
            {
                BeginEdit();
            }
            InaoAppelationId = null;
            InaoDenominationId = null;
            InaoProduitId = null;
        }

        public void AffecterInterface(IVinAlc interfaceVinAlc)
        {
            ContratVinAlc = interfaceVinAlc;
        }

        /// <summary>
        /// Forces a vintage for still wine in AOP or IGP; it never turns the vintage off.
        /// </summary>
        private void GestionVinAlcoolMillesime()
        {
            if (QualiteAlcId != null && TypeVinAlcId.HasValue
                && TypeVinAlcId.Value.Equals(ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE)
                && (string.Equals(QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(QualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase)))
            {
                Millesime = true;
            }
        }

        public Boolean NePasMontrerListe
        {
            get { return GetValue(NePasMontrerListeProperty); }
            set { SetValue(NePasMontrerListeProperty, value); }
        }

        [DependOn("Visibilite")]
        [DependOn("IsSelected")]
        public string CouleurFonte
        {
            // The font colour depends on row selection and list visibility.
            get { return CouleurUIHelper.CouleurFonteLigneGrid(IsSelected, Visibilite); }
        }

        public Boolean EstConcerneeParVCI
        {
            get { return GetValue(EstConcerneeParVCIProperty); }
            set { SetValue(EstConcerneeParVCIProperty, value); }
        }

        public RightType CodeVCIRightType
        {
            get { return GetValue(CodeVCIRightTypeProperty); }
            set { SetValue(CodeVCIRightTypeProperty, value); }
        }

        /// <summary>
        /// Donne le code INAO VCI correspondant au code INAO.
        /// </summary>
        public string DonnerCodeINAOVCI(string codeINAO)
        {
            // A blank code, an unknown code or a failed lookup returns an empty string.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(codeINAO))
            {
                BusinessResult<DRMDematCodeINAO> brCodeINAO = ParametreComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerElement(codeINAO);
                if (CheckBusinessResult(brCodeINAO) && brCodeINAO.Value != null)
                {
                    BusinessResult<IEnumerable<DRMDematCodeINAO>> brListeCodeINAO = ParametreComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerListe();
                    if (CheckBusinessResult(brListeCodeINAO))
                    {
                        // Candidates share the first five characters of the source root, have a
                        // root longer than five and a label containing the VCI marker; the source
                        // root must be at least five characters for Substring.
                        IEnumerable<DRMDematCodeINAO> listeCodeINAOVCI = brListeCodeINAO.Value.Where(code => code.Racine.Length > 5
                            && string.Equals(code.Racine.Substring(0, 5), brCodeINAO.Value.Racine.Substring(0, 5), StringComparison.OrdinalIgnoreCase)
                            && code.Libelle.IndexOf(ParametreCst.LibelleVCI.VCI, StringComparison.OrdinalIgnoreCase) >= 0);
                        // Exactly one candidate gives its variant; none or several return empty,
                        // so two matches leave CodeINAOVCI blank.
                        if (!listeCodeINAOVCI.IsNullOrEmpty() && listeCodeINAOVCI.Count() == 1)
                        {
                            return listeCodeINAOVCI.First().Variante;
                        }
                    }
                }
            }
            return string.Empty;
        }

        public void ActualiserLibelleCiel()
        {
            // The portal type is known only inside the regional settings module; elsewhere the
            // rule receives null.
            ParametreCst.TypeDRMPortailDemat? typePortail = null;
            if (Module is SaisieControlesParamGenerauxRegionauxModule)
            {
                typePortail = ((SaisieControlesParamGenerauxRegionauxModule)Module).TypePortailEntrFiscEnCours;
            }

            BusinessResult<string> brLibelleCiel = VinAlcRules.DonnerLibellePersonnaliseParDefaut(UpdatingEntity, FournisseurDonnee, typePortail);
            // A failed rule call keeps the previous CIEL label.
            if (CheckBusinessResult(brLibelleCiel))
            {
                DematLibelleCiel = brLibelleCiel.Value;
            }
        }

        [DependOn("GestionVCI")]
        public RightType InfosVCIRightType
        {
            // Derived from the negated GestionVCI flag, so VCI fields follow the checkbox.
            get { return (!GestionVCI).ReadOnlyToRightType(); }
        }

        private DematerialisationManagerDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created on first use from the current Module and reused afterwards.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new DematerialisationManagerDataProviderUI(Module);
                }
                return _fournisseurDonnee;
            }
        }

        public VinAlcInfoDemat InfoDematCloture
        {
            get { return GetValue(InfoDematClotureProperty); }
            set { SetValue(InfoDematClotureProperty, value); }
        }

        public static Visibility DematDRMVisibilite
        {
            get
            {
                Visibility visibilite = Visibility.Collapsed;
                // Visible only in the French application with the stocks module active.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif && InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    visibilite = Visibility.Visible;
                }
                return visibilite;
            }
        }

        [DependOn("EstModifierLibellesDRM")]
        public RightType LibelleFiscalAccessibilite
        {
            get
            {
                // Locked when fiscal demat is closed, unless the code prompt set
                // EstModifierLibellesDRM.
                if (InfoDematCloture != null && InfoDematCloture.EstSurDematCloture && !EstModifierLibellesDRM)
                {
                    return RightType.LectureSeule;
                }
                return RightType.Modifiable;
            }
        }

        public Visibility CodeINAOVisibilite
        {
            get
            {
                // Re-queries the portals on each read; hidden when only DEM_DRMLINK or no portal
                // is configured.
                if (!DonnerListePortailDematPourDomaineCourant().Any(portail => portail != ParametreCst.TypeDRMPortailDemat.DEM_DRMLINK))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        [DependOn("EstModifierLibellesDRM")]
        public RightType CodeINAOAccessibilite
        {
            get
            {
                // Locked when demat INAO is closed, with the same code-prompt override as the
                // fiscal label.
                if (InfoDematCloture != null && InfoDematCloture.EstSurDematINAOCloture && !EstModifierLibellesDRM)
                {
                    return RightType.LectureSeule;
                }
                return RightType.Modifiable;
            }
        }

        [DependOn("InfosVCIRightType")]
        public RightType CodeINAOVCIVisibilite
        {
            get { return InfosVCIRightType; }
        }

        public RightType CodeINAOVCIAccessibilite
        {
            get
            {
                // No override exists here: a closed VCI demat always locks the INAO VCI code.
                if (InfoDematCloture != null && InfoDematCloture.EstVCISurDematCloture)
                {
                    return RightType.LectureSeule;
                }
                return RightType.Modifiable;
            }
        }

        public Visibility LibelleCielVisibilite
        {
            get
            {
                // Hidden when no portal manages a CIEL label, using the cached flag.
                if (!ExisteDematAvecLibelleCiel)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        [DependOn("EstModifierLibellesDRM")]
        public RightType LibelleCIELAccessibilite
        {
            get
            {
                // Locked when CIEL demat is closed, unless the code prompt unlocked DRM labels.
                if (InfoDematCloture != null && InfoDematCloture.EstSurDematCIELCloture && !EstModifierLibellesDRM)
                {
                    return RightType.LectureSeule;
                }
                return RightType.Modifiable;
            }
        }

        public RightType CodeInterProfAccessibilite
        {
            get
            {
                // A closed interprofession demat always locks the code; no override applies.
                if (InfoDematCloture != null && InfoDematCloture.EstSurDematInterproCloture)
                {
                    return RightType.LectureSeule;
                }
                return RightType.Modifiable;
            }
        }

        public RightType CodeInterproRightType
        {
            get { return GetValue(CodeInterproRightTypeProperty); }
            set { SetValue(CodeInterproRightTypeProperty, value); }
        }

        public RightType AppelationRightType
        {
            get { return GetValue(AppelationRightTypeProperty); }
            set { SetValue(AppelationRightTypeProperty, value); }
        }

        public ViewCommand ModifierLibellesDRMCommand
        {
            get { return GetValue(ModifierLibellesDRMCommandProperty); }
        }

        private static void ModifierLibellesDRMCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<VinAlcView> e)
        {
            // The prompt result is stored as is, so a failed or cancelled prompt locks the labels
            // again.
            e.EntityView.EstModifierLibellesDRM = SavCodeForm.AskSavCode();
        }

        public bool EstModifierLibellesDRM
        {
            get { return GetValue(EstModifierLibellesDRMProperty); }
            set { SetValue(EstModifierLibellesDRMProperty, value); }
        }

        [DependOn("InaoProduitId")]
        public ViewCommand ViderINAOProduitCommand
        {
            get { return GetValue(ViderINAOProduitCommandProperty); }
        }

        private static void ViderINAOProduitCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<VinAlcView> e)
        {
            ViderINAOProduit(e.EntityView);
        }

        private static void ViderINAOProduitCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<VinAlcView> e)
        {
            // Enabled only while a product id is set, re-evaluated when the editing state changes.
            e.CanExecute = e.EntityView.InaoProduitId.HasValue;
        }

        [DependOn("Id")]
        public ViewCommand AfficheVinAlcINAOCommand
        {
            get { return GetValue(AfficheVinAlcINAOCommandProperty); }
        }

        private static void AfficheVinAlcINAOCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<VinAlcView> e)
        {
            // Enabled only for AOP or IGP quality, compared without case.
            e.CanExecute = string.Equals(e.EntityView.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(e.EntityView.QualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase);
        }

        private static void AfficheVinAlcINAOCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<VinAlcView> e)
        {
            // Opens the filtered product list with the DRM activation filter on.
            e.EntityView.AfficherListeProduitsINAOFiltree(true);
        }

        public ViewCommand ModifierCodeVCICommand
        {
            get { return GetValue(ModifierCodeVCICommandProperty); }
        }

        private static void ModifierCodeVCICommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<VinAlcView> e)
        {
            // Only a successful code prompt unlocks the VCI code.
            if (SavCodeForm.AskSavCode())
            {
                e.EntityView.CodeVCIRightType = RightType.Modifiable;
            }
        }

        internal static void ViderINAOProduit(VinAlcView vinAlcView)
        {
            // Starts an edit when needed, then clears product, appellation and denomination
            // without asking for confirmation.
            if (!vinAlcView.IsEditing)
            {
                vinAlcView.BeginEdit();
            }
            vinAlcView.InaoProduitId = null;
            vinAlcView.InaoAppelationId = null;
            vinAlcView.InaoDenominationId = null;
        }
    }
}
