using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Linq.Expressions;

using Lanlavik.Build.Windows.FormCodeDom;
using Lanlavik.Windows;
using Lanlavik.Windows.Command;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Composition;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Dynamic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Form;
using Lanlavik.Windows.Graphics.VisualEditing;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Form.Controls;
using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.Validation;

using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.StockPhy;
using Lanlavik.GC.GestionCom.VisibiliteLigneAccompOptDialCol;
using Lanlavik.GC.GestionCom.Stock.SaisieSorties;
using System.Globalization;
using Lanlavik.Report;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegustFam
{
    using RightType = Lanlavik.Rights.RightType;
    using Lanlavik.ServiceModel;
	/// <summary>
	/// <para>View of the <see cref="DegustFam" /> entity.</para>
	/// </summary>
	[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
	public class DegustFamView : EntityViewBase<DegustFam>
	{
		//======================= DEBUT PERSONNALISATION =========================
		//------ Constructeur

		public DegustFamView()
		{
			DegustFamViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DegustFam, DegustFamView>>(DegustFamViewInstance_Validating);
			DegustFamViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DegustFam, DegustFamView>>(DegustFamViewInstance_SetDefaultValues);
			DegustFamViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DegustFam, DegustFamView>>(DegustFamViewInstance_Initialized);
		}

		//------ Evenements sur une instance de la View

		/// <summary>
		/// Gère l'évenement Initialized de l'instance DegustFamViewInstance
		/// </summary>
		private void DegustFamViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DegustFam, DegustFamView> e)
		{
			TypeSortieVPD = StockCst.DegustFamTypeSortie.DegustationProduits;
		}

		/// <summary>
		/// Contrôle de la date de saisie dans les périodes
		/// </summary>
		/// <param name="e"></param>
		private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<DegustFam, DegustFamView> e)
		{
			if (Dt != null)
			{
				List<Guid> listDepots = new List<Guid>();
				listDepots.Add(DepotId);

				// The campaign and monthly return checks are made for this single depot. Both
				// services take a list, so the depot is wrapped in a one-item list.
				BusinessResult<bool> bizDateCampagne = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(SocieteId, listDepots, Dt.Value);
				e.BusinessResult.Merge(bizDateCampagne);
				// The campaign error is added only when the service call itself succeeded. A
				// failed call already brought its own errors through Merge, and a false Value from
				// it would otherwise add a second, misleading date error.
				if (e.BusinessResult.IsSuccess && bizDateCampagne.Value == false)
				{
					DegustFam dfEntite = e.EntityView.Entity;
					e.BusinessResult.AddError(() => dfEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
				}

				// The monthly return check runs only if everything so far passed. A date outside
				// the open season never reaches the question dialog.
				if (e.BusinessResult.IsSuccess)
				{
					bool asDrmEnCours;
					DateTime premierJourDrmEnCours;
					BusinessResult<bool> bizDateDrmEnCours = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(SocieteId, listDepots, Dt.Value, out asDrmEnCours, out premierJourDrmEnCours);
					e.BusinessResult.Merge(bizDateDrmEnCours);
					if (e.BusinessResult.IsSuccess && bizDateDrmEnCours.Value == false)
					{
						DegustFam dfEntite = e.EntityView.Entity;
						// When the date is outside the current return, the user is asked only if a
						// return is open. With no open return the date is accepted silently, since
						// no error or warning is added.
						if (asDrmEnCours)
						{
							// The month of the open return is shown as "MM/yyyy" in the current
							// culture, next to the entered date, so the user can compare the two
							// before answering.
							var resultDialog = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", premierJourDrmEnCours.ToString("MM/yyyy", CultureInfo.CurrentCulture), Dt.Value.ToShortDateString()), MessageBoxButton.YesNo);
							// Any answer other than Yes, including closing the dialog, blocks the
							// save with an error. Yes keeps the same kind and message, but only as
							// a warning.
							if (resultDialog != MessageBoxResult.Yes)
							{
								e.BusinessResult.AddError(() => dfEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
							else
							{
								e.BusinessResult.AddWarning(() => dfEntite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Gestion de la validation
		/// </summary>
		private void DegustFamViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DegustFam, DegustFamView> e)
		{
			if (e.EntityView != this)
				return;
			// Date checks run first. Capsule and entity rules are still merged afterwards, so
			// every error is reported in a single pass, not only the first one.
			ControlerDateSaisieCampagneEtDrm(e);

			// Capsules are checked against packaging only when physical stock of bottles is not
			// kept by tax status. This getter reads the stock settings from the service each time
			// it is used.
			if (!ParametreStock.StockPhyBtParFisca)
			{
				//Contrôle capsules
				foreach (DegustFamDetailView ligneDetail in Details)
				{
					// A line with no capsule leaves capsule null, and the check further down skips
					// it. A line with a capsule but no packaging is skipped as well.
					Capsule capsule = null;
					if (!GuidHelper.IsNullOrEmpty(ligneDetail.CapsuleId))
					{
						BusinessResult biCapsule;
						capsule = produitProvider.CapsuleUIService.DonnerElement(ligneDetail.CapsuleId.Value, out biCapsule);
						CheckBusinessResult(biCapsule);
					}

					BusinessResult<Produits.Conditionnement> biConditionnement = null;
					if (!GuidHelper.IsNullOrEmpty(ligneDetail.ProduitDetail.CondiId))
					{
						biConditionnement = produitProvider.ConditionnementUIService.DonnerElement(ligneDetail.ProduitDetail.CondiId);
						CheckBusinessResult(biConditionnement);
					}

					if (capsule != null)
					{
						// The capsule rule needs the packaging's Loge value. Both the capsule and
						// the packaging must be found, otherwise the line is not checked.
						if (biConditionnement?.Value != null)
						{
							e.BusinessResult.Merge(DegustFamRules.ControlerCapsule(ligneDetail.UpdatingEntity, capsule, biConditionnement.Value.Loge));
						}
					}
				}
			}
            // Rules on the whole tasting run always, whatever the stock setting. They are applied
            // to UpdatingEntity, which carries the edited values.
            e.BusinessResult.Merge(DegustFamRules.ControlerDegustFam(e.EntityView.UpdatingEntity));
		}

		/// <summary>
		/// Gère l'évenement SetDefaultValues de l'instance DegustFamViewInstance
		/// </summary>
		private void DegustFamViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegustFam, DegustFamView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
            // Company and depot are taken from the entry depot only when it has a bonded
            // warehouse. Otherwise they stay empty and the user must choose them.
            BusinessResult<DepotSociete> biDegustFam = Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();
			if (CheckBusinessResult(biDegustFam) && biDegustFam.Value != null && !GuidHelper.IsNullOrEmpty(biDegustFam.Value.EntrFiscId)) 
			{
				e.NewEntity.SocieteId = biDegustFam.Value.SocieteId;
				e.NewEntity.DepotId = biDegustFam.Value.DepotId;
			}
            // The date defaults to the working date of the file. It is checked against the season
            // and the return only when the entity is validated.
            e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
		}

		//----------------- Méthodes métier appelées par le code genéré ------------------------

		/// <summary>
		/// Mise à jour de l'affichage de l'état de réintégration
		/// </summary>
		public void MajEtatDetail()
		{
			// Raising a change on the whole list makes every binding on Details, and the totals
			// that depend on it, refresh together.
			RaisePropertyChanged("Details");
		}

		/// <summary>Propriété calculée pour le détail VolTotalBouteille</summary>
		[DependOn("Details[AnyItems].NbBouteilles")]
		public double VolTotalBouteille
		{
			get
			{
				// Lines with no bottle count are skipped, so they add nothing. For example, lines
				// with 6, empty and 12 bottles give 18, and an empty list gives 0.
				double volume = 0;
				foreach (DegustFamDetailView bouteille in Details)
				{
					if (bouteille.NbBouteilles != null) volume += bouteille.NbBouteilles.Value;
				}
				return volume;
			}
		}

        /// <summary>Propriété calculée pour le détail VolTotalVolume</summary>
        [DependOn("Details[AnyItems].Volume")]
        public decimal VolTotalVolume
        {
            get
            {
                // Lines with no volume are skipped. The sum is kept in decimal so the four-decimal
                // display format does not show rounding drift.
                decimal volume = 0;
                foreach (DegustFamDetailView bouteille in Details)
                {
                    if (bouteille.Volume != null) volume += bouteille.Volume.Value;
                }
                return volume;
            }
        }

        /// <summary>Propriété calculée pour le détail VolTotalVolAlcPur</summary>
        [DependOn("Details[AnyItems].VolAlcPur")]
        public decimal VolTotalVolAlcPur
        {
            get
            {
                // Same rule as the volume total: an empty pure alcohol value adds nothing. For
                // example, 0.5625 and 0.2813 give 0.8438.
                decimal vol = 0;
                foreach (DegustFamDetailView bouteille in Details)
                {
                    if (bouteille.VolAlcPur != null) vol += bouteille.VolAlcPur.Value;
                }
                return vol;
            }
        }

        public bool DepotGestionEmplacement
        {
            get
            {
                BusinessResult biDepot;
                // The depot is fetched before DepotId is checked for empty. An empty id still
                // calls the service, and the result is read before the service errors are thrown.
                bool gestionEmplacement = stockProvider.DepotUIService.DonnerElement(this.DepotId, out biDepot).GestionEmplacement;
                ThrowBusinessResult(biDepot);
                // The non-short-circuit & evaluates both sides. The result is true only for a
                // chosen depot that manages locations.
                if (!GuidHelper.IsNullOrEmpty(this.DepotId) & gestionEmplacement) return true;
                return false;
            }
        }

		/// <summary>
		/// Retourne l'entrepot fiscal choisi dans le dépôt de la dégustation en entrée
		/// </summary>
		public EntrFisc EntrepotFiscalUtilise
		{
			get
			{
				// Both keys must be set before the company-depot link is looked up. Until then the
				// warehouse is null, and the rights below that depend on it stay hidden.
				if (this.SocieteId != Guid.Empty && this.DepotId != Guid.Empty)
				{
                    BusinessResult biDepotSociete;
                    DepotSociete depotSociete = Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out biDepotSociete);
                    ThrowBusinessResult(biDepotSociete);
					// A depot without a bonded warehouse gives null. It does not raise an error.
					if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
					{
                        BusinessResult biEntrFisc;
                        EntrFisc entrepotFiscal = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out biEntrFisc);
                        ThrowBusinessResult(biEntrFisc);
						return entrepotFiscal;
					}
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// Retourne la région fiscale choisi dans le dépôt de la dégustation en entrée
		/// </summary>
		public ParamRegion ParamRegion
		{
			get
			{
				// This getter is read twice here, so the depot and warehouse services are called
				// again for each read.
				if (this.EntrepotFiscalUtilise != null && !string.IsNullOrEmpty(this.EntrepotFiscalUtilise.ParamRegionId))
				{
                    return Module.InstanceFor<ParametreComptaMatDataProvider>().ParamRegionUIService.DonnerElementParEntrFisc(this.EntrepotFiscalUtilise.ParamRegionId, this.EntrepotFiscalUtilise.Id);
				}
				return null;
			}
		}

		/// <summary>
		/// Retourne la région fiscale choisi dans le dépôt de la dégustation en entrée
		/// </summary>
		public ParamRegion ParamRegionUtilise
		{
			get
			{
				if (this.EntrepotFiscalUtilise != null && !string.IsNullOrEmpty(this.EntrepotFiscalUtilise.ParamRegionId))
				{
                    return Module.InstanceFor<ParametreComptaMatDataProvider>().ParamRegionUIService.DonnerElementParEntrFisc(EntrepotFiscalUtilise.ParamRegionId, EntrepotFiscalUtilise.Id);
				}
				return null;
			}
		}

		/// <summary>
		/// Permet de savoir si l'entête de la dégustation est modifiable
		/// </summary>
		[DependOn("Details.Count")]
		public bool DepotSocieModifiable
		{
			// The header is locked as soon as one line exists, so lines are never entered against
			// one depot and then saved under another.
			get
			{
				if (Details != null)
				{
					if (Details.Count > 0) //La liste contient des éléments : entête non modifiable
					{
						return false;
					}
					return true;
				}
				return true;
			}
		}

		/// <summary>
		/// Permet de savoir si l'entête est disponible 
		/// </summary>
		[DependOn("DepotSocieModifiable")]
		public RightType DepotSocieModifiableRightType
		{
			get
			{
				return DepotSocieModifiable.IsEnabledToRightType();
			}
		}

		/// <summary>
		/// Gère le type de sortie (licence militaire ou non)
		/// </summary>
		public StockCst.DegustFamTypeSortie TypeSortieVPD { get; set; }

        public static string FormatageVolume { get { return CommonCst.FormatageTexteGC.QuatreDecimales; } }

		/// <summary>
		/// Représente le mode de paiement des capsules qui s'applique au dépôt de la dégustation en entrée
		/// </summary>
		/// <value>The type of the mode paie caps.</value>
		public ParametreCst.ModePaieCapsEnum ModePaieCapsBanal { get { return this.EntrepotFiscalUtilise.ModePaieCapsBanal; } }

		/// <summary>
		/// Rights de la colonne détention
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public RightType DetentionDroitRightType
		{
			get
			{
				BusinessResult biVin;
				// The full list of wine and alcohol settings is loaded on every read of this
				// right. It decides whether payment happens when bottling.
				List<VinAlc> lVin = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out biVin).ToList();
				ThrowBusinessResult(biVin);

				// The column is editable only when the depot has a bonded warehouse and the
				// warehouse rules allow it. Otherwise it is hidden, not read-only.
				if (EntrepotFiscalUtilise != null && EntrFiscRules.AfficherColonneDetention(EntrepotFiscalUtilise, VinAlcRules.EstPaiementMiseBt(lVin)))
				{
					return RightType.Edit;
				}
				return RightType.Hidden;
			}
		}

        /// <summary>
        /// Rights de la colonne emplacement
        /// </summary>
        [DependOn("DepotId")]
        public RightType EmplacementRightType
        {
            get
            {
                if (DepotGestionEmplacement) return RightType.Edit;
                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Rights de la colonne millesime
        /// </summary>
        public static RightType MillesimeRightType
        {
            get
            {
                return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Rights de la colonne cuvée
        /// </summary>
        public static RightType CuveeRightType
        {
            get
            {
                return VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Cuvee).Visible.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Rights de la colonne A.F.52
        /// </summary>
        public static RightType AlcoolFortRightType
        {
            get
            {
                return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.AlcoolFort).Visible.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Rights de la colonne etat fisc
        /// </summary>
        public static RightType EtatFiscRightType
        {
            get
            {
                return VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.EtatFisc).Visible.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Rights de la colonne CRD
        /// </summary>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public RightType EstCRDTiersRightType
        {
            get
            {
                // The column takes the more restrictive of two rights: the global visibility
                // setting, and being shown only when the warehouse's declarant status is not
                // Declarant. A missing warehouse hides it.
                return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.PaiementCRD).Visible.VisibilityToRightType().GetMoreRestritive(
                BoolToVisibility(EntrepotFiscalUtilise != null && EntrepotFiscalUtilise.StatutDeclarant != ParametreCst.StatFiscId.Declarant)
                    .VisibilityToRightType());
            }
        }

        /// <summary>
        /// Rights de la colonne encrée avec contenant
        /// </summary>
        public static RightType ColonneContenantRightType
        {
            get
            {
                // The container column depends only on the active module of the file, not on the
                // depot.
                if (!InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) return RightType.Hidden;
                return RightType.Edit;
            }
        }

        /// <summary>
        /// Récupère les paramètres de gestion de stock par dépôt
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult bizParamStock;
                // The stock settings are fetched again on every read, so loops should read them
                // only once.
                ParamStock paramStock = stockProvider.ParamStockUIService.DonnerElement(out bizParamStock);
                ThrowBusinessResult(bizParamStock);
                return paramStock;
            }
        }

        //======================= FIN PERSONNALISATION =================================

        //------------------------------- Fournisseur de données associées -------------------------------
        /// <summary>
        /// Represent the produit data provider
        /// </summary>
        private Produits.ProduitDataProvider produitProvider => Module.InstanceFor<Produits.ProduitDataProvider>();

        /// <summary>
        /// Represent the stock data provider
        /// </summary>
        private StockDataProvider stockProvider => Module.InstanceFor<StockDataProvider>();

        /// <summary>
        /// Represent the ParametreComptaMatDataProvider
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider => Module.InstanceFor<ParametreComptaMatDataProvider>();

		//======== DEBUT CODE GENERE =========
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityInstanceProperty<DegustFam, DegustFamView> DegustFamViewInstance = new EntityInstanceProperty<DegustFam, DegustFamView>();

		/// <summary>
		/// <para>Gets or sets the <b>Id</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, Guid> IdProperty = new EntityValueProperty<DegustFam, DegustFamView, Guid>("Id");
		/// <summary>
		/// <para>Gets or sets the <b>Id</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>DepotId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, Guid> DepotIdProperty = new EntityValueProperty<DegustFam, DegustFamView, Guid>("DepotId");
		/// <summary>
		/// <para>Gets or sets the <b>DepotId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public Guid DepotId
		{
			get { return GetValue<Guid>(DepotIdProperty); }
			set { SetValue(DepotIdProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>SocieteId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, Guid> SocieteIdProperty = new EntityValueProperty<DegustFam, DegustFamView, Guid>("SocieteId");
		/// <summary>
		/// <para>Gets or sets the <b>SocieteId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public Guid SocieteId
		{
			get { return GetValue<Guid>(SocieteIdProperty); }
			set { SetValue(SocieteIdProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>MvtStockId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, Guid> MvtStockIdProperty = new EntityValueProperty<DegustFam, DegustFamView, Guid>("MvtStockId");
		/// <summary>
		/// <para>Gets or sets the <b>MvtStockId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public Guid MvtStockId
		{
			get { return GetValue<Guid>(MvtStockIdProperty); }
			set { SetValue(MvtStockIdProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>NrPiece</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, int?> NrPieceProperty = new EntityValueProperty<DegustFam, DegustFamView, int?>("NrPiece");
		/// <summary>
		/// <para>Gets or sets the <b>NrPiece</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public int? NrPiece
		{
			get { return GetValue<int?>(NrPieceProperty); }
			set { SetValue(NrPieceProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>Commentaire</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, string> CommentaireProperty = new EntityValueProperty<DegustFam, DegustFamView, string>("Commentaire");
		/// <summary>
		/// <para>Gets or sets the <b>Commentaire</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public string Commentaire
		{
			get { return GetValue<string>(CommentaireProperty); }
			set { SetValue(CommentaireProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>Dt</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, DateTime?> DtProperty = new EntityValueProperty<DegustFam, DegustFamView, DateTime?>("Dt");
		/// <summary>
		/// <para>Gets or sets the <b>Dt</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public DateTime? Dt
		{
			get { return GetValue<DateTime?>(DtProperty); }
			set { SetValue(DtProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>DtSysteme</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, DateTime?> DtSystemeProperty = new EntityValueProperty<DegustFam, DegustFamView, DateTime?>("DtSysteme");
		/// <summary>
		/// <para>Gets or sets the <b>DtSysteme</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public DateTime? DtSysteme
		{
			get { return GetValue<DateTime?>(DtSystemeProperty); }
			set { SetValue(DtSystemeProperty, value); }
		}

		/// <summary>
		/// <para>Gets or sets the <b>MvtComptaMatId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityValueProperty<DegustFam, DegustFamView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<DegustFam, DegustFamView, Guid>("MvtComptaMatId");
		/// <summary>
		/// <para>Gets or sets the <b>MvtComptaMatId</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public Guid MvtComptaMatId
		{
			get { return GetValue<Guid>(MvtComptaMatIdProperty); }
			set { SetValue(MvtComptaMatIdProperty, value); }
		}


		/// <summary>
		/// <para>Gets or sets the <b>Details</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public static readonly EntityListProperty<DegustFam, DegustFamView, DegustFamDetail, DegustFamDetailView> DetailsProperty = new EntityListProperty<DegustFam, DegustFamView, DegustFamDetail, DegustFamDetailView>("Details");
		/// <summary>
		/// <para>Gets or sets the <b>Details</b> property.</para>
		/// </summary>
		[CodeGeneration(typeof(EntityViewCodeDomGenerator))]
		public ListView<DegustFamDetailView> Details
		{
			get { return GetValue<ListView<DegustFamDetailView>>(DetailsProperty); }
		}
		//======================== FIN CODE GENERE =================================
	}
}
