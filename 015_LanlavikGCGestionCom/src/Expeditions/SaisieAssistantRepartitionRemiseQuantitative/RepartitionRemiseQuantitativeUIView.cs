#pragma warning disable 1591

#region Usings

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Logistique;
using Lanlavik.GC.GestionCom.Reglement;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Linq;

#endregion

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative
{
	/// <summary>
	/// View for the <see cref="RepartitionRemiseQuantitativeUI"/> entity.
	/// </summary>
	public partial class RepartitionRemiseQuantitativeUIView : EntityViewBase<RepartitionRemiseQuantitativeUI>
	{
		#region Const and fields
		private TiersDoc _tiersLivre;
        private CategorieTarifaireInterop _categorieTarifaire;
        private Devise _devise;
		#endregion

		#region Properties

		#region Model properties exposed for view

		/// <summary>
		/// Instance en cours de saisie de l'objet 'Model'
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView> RepartitionRemiseQuantitativeUIViewInstance = new EntityInstanceProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView>();

		/// <summary>
		/// Identifiant du tiers à facturer
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Guid> TiersLivreIdProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Guid>("TiersLivreId");

		/// <summary>
		/// Code de la catégorie tarifaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, string> CodeCategorieTarifaireProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, string>("CodeCategorieTarifaire");

		/// <summary>
		/// Type de l'affectation (dans le document en cours, sans lots, tous les documents en attente sans lots)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, ExpeditionCst.TypeChoixAffectationRemiseEnum> TypeAffectationProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, ExpeditionCst.TypeChoixAffectationRemiseEnum>("TypeAffectation");

		/// <summary>
		/// Quantité totale de produits remisables
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<double>> QuantiteTotaleRemisableProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<double>>("QuantiteTotaleRemisable");

		/// <summary>
		/// Montant total du montant des lignes remisables (toujours HT)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<decimal>> MontantTotalLignesRemisablesProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<decimal>>("MontantTotalLignesRemisables");

		/// <summary>
		/// Montant total de la remise (HT ou TTC)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<decimal>> MontantRemiseProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, System.Nullable<decimal>>("MontantRemise");
		/// <summary>
		/// Type de facturation des documents selectionnés
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, DocumentCst.TypeFacturationEnum> TypeFacturationProperty = new EntityValueProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, DocumentCst.TypeFacturationEnum>("TypeFacturation");

		/// <summary>
		/// Détails de l'écran de choix de la repartition des remises quantitatives
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView> DetailsProperty = new EntityListProperty<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView>("Details");
		#endregion

		#region Additional properties

		/// <summary>
		/// Ayant droit des articles à facturer
		/// </summary>
        [DependOn("TiersLivreId")]
        public TiersDoc TiersLivre
        {
            get
            {
                if (_tiersLivre == null || TiersLivreId != _tiersLivre.TiersId)
                {
                    BusinessResult result = new BusinessResult();
                    BusinessResult methodResult;
                    var clientTL = Module.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(TiersLivreId, out methodResult);
                    result.Merge(methodResult);
                    if (result.IsSuccess)
                    {
                        if (clientTL != null)
                        {
                            _tiersLivre = TiersTransformation.ClientVersTiersDoc(clientTL);
                        }
                        else
                        {
                            var depotDoc = Module.InstanceFor<DepotUIService>().DonnerElement(TiersLivreId, out methodResult);
                            result.Merge(methodResult);
                            if (result.IsSuccess && depotDoc != null)
                            {
                                _tiersLivre = TiersTransformation.DepotVersTiersDoc(depotDoc);
                            }
                        }
                    }
                    ThrowBusinessResult(result);
                    if (_tiersLivre != null)
                    {
                        CodeCategorieTarifaire = _tiersLivre.CategorieTarifaire;
                    }
                }

                return _tiersLivre;
            }
        }

		#region Documents

		/// <summary>
		/// Adresse complete par defaut
		/// </summary>
        [DependOn("TiersLivreId")]
        public string TiersLivreAdresse
        {
            get
            {
                if (TiersLivre == null) return "";

                return AdressePostaleRules.AdresseComplete("", TiersLivre.AdresFac.Nom, TiersLivre.AdresFac.Prenom, TiersLivre.AdresFac.Libelle, string.Empty, TiersLivre.AdresFac.Cp, TiersLivre.AdresFac.Commune, TiersLivre.AdresFac.Pays, "", TiersLivre.AdresFac.Pays);
            }
        }

		#endregion
        #endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Initialise le format d'affichage du montant de la remise.
		/// </summary>
		static RepartitionRemiseQuantitativeUIView()
		{
			MontantRemiseProperty.FormatText = "#0.00";
			MontantRemiseProperty.FixedDecimal = true;
			RepartitionRemiseQuantitativeUIViewInstance.SetDefaultValues += RepartitionRemiseQuantitativeUIViewInstance_SetDefaultValues;
			CodeCategorieTarifaireProperty.Changed += CodeCategorieTarifaireProperty_Changed;
		}

		/// <summary>
		/// Handler qui initialise les valeurs par défaut de l'entité
		/// </summary>
		private static void RepartitionRemiseQuantitativeUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView> e)
		{
				e.NewEntity.TypeAffectation = ExpeditionCst.TypeChoixAffectationRemiseEnum.AffectationTousDocumentsClients;
		}
        #endregion
        #region Additional methods

		/// <summary>
		/// Evénement sur la catégorie tarifaire
		/// </summary>
        static void CodeCategorieTarifaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView, string> e)
        {
            e.EntityView.QuantiteTotaleRemisable = 0;

            if (e.EntityView.Details.Count > 0
                && CategorieTarifaireInteropRules.EstCategorieTarifaireRemiseQuantitative(e.EntityView.CategorieTarifaire))
            {
                double quantiteEnCatTarifaireParDoc;

                foreach (var detail in e.EntityView.Details)
                {
                    detail.BeginEdit();

                    quantiteEnCatTarifaireParDoc =
                        DocumentBaseRules.DonnerSommeQuantiteDocumentDetailLignesPourUniteStock(
                            detail.Entity.DocumentDetailsRemisablesQuantitativements,
                            e.EntityView.CategorieTarifaire.TypeUniteRemiseQuantitative);

                    detail.QuantiteEnUniteRemiseQuant = quantiteEnCatTarifaireParDoc;
                    e.EntityView.QuantiteTotaleRemisable += quantiteEnCatTarifaireParDoc;
                }

                CategorieTarifaireRemiseInterop categorieRemise = CategorieTarifaireInteropRules.DonnerCategorieTarifaireRemiseInteropPourQuantiteParCategorieTarifaireInterop(e.EntityView.QuantiteTotaleRemisable.Value, e.EntityView.CategorieTarifaire);
                if (categorieRemise != null)
                {
                    var valeurRemise = Convert.ToDecimal(categorieRemise.ValeurRemise);
                    if (e.EntityView.CategorieTarifaire.TypeRemiseQuantitative == TiersCst.TypeRemiseQuantitative.TYPE_REMISE_QUANTITATIVE_MONTANT)
                    {
                        e.EntityView.MontantRemise = Convert.ToDecimal(e.EntityView.QuantiteTotaleRemisable.Value) * valeurRemise;
                    }
                    else if (e.EntityView.CategorieTarifaire.TypeRemiseQuantitative == TiersCst.TypeRemiseQuantitative.TYPE_REMISE_QUANTITATIVE_POURCENTAGE)
                    {
                        e.EntityView.MontantRemise = e.EntityView.MontantTotalLignesRemisables.Value * valeurRemise / 100;
                    }
                }
                else
                {
                    e.EntityView.MontantRemise = 0;
                }
            }
            else
                e.EntityView.MontantRemise = 0;
        }

        #endregion

		#region Properties for view

		/// <summary>
		/// Identifiant du tiers à facturer
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TiersLivreId
		{
			get { return GetValue(TiersLivreIdProperty); }
			set { SetValue(TiersLivreIdProperty, value); }
		}

		/// <summary>
		/// Code de la catégorie tarifaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeCategorieTarifaire
		{
			get { return GetValue(CodeCategorieTarifaireProperty); }
			set { SetValue(CodeCategorieTarifaireProperty, value); }
		}

		/// <summary>
		/// Type de l'affectation (dans le document en cours, sans lots, tous les documents en attente sans lots)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ExpeditionCst.TypeChoixAffectationRemiseEnum TypeAffectation
		{
			get { return GetValue(TypeAffectationProperty); }
			set { SetValue(TypeAffectationProperty, value); }
		}

		/// <summary>
		/// Quantité totale de produits remisables
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> QuantiteTotaleRemisable
		{
			get { return GetValue(QuantiteTotaleRemisableProperty); }
			set { SetValue(QuantiteTotaleRemisableProperty, value); }
		}

		/// <summary>
		/// Montant total du montant des lignes remisables (toujours HT)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantTotalLignesRemisables
		{
			get { return GetValue(MontantTotalLignesRemisablesProperty); }
			set { SetValue(MontantTotalLignesRemisablesProperty, value); }
		}

		/// <summary>
		/// Montant total de la remise (HT ou TTC)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantRemise
		{
			get { return GetValue(MontantRemiseProperty); }
			set { SetValue(MontantRemiseProperty, value); }
		}
		/// <summary>
		/// Type de facturation des documents selectionnés
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DocumentCst.TypeFacturationEnum TypeFacturation
		{
			get { return GetValue(TypeFacturationProperty); }
			set { SetValue(TypeFacturationProperty, value); }
		}

		/// <summary>
		/// Détails de l'écran de choix de la repartition des remises quantitatives
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<RepartitionRemiseQuantitativeDetailUIView> Details
		{
			get { return GetValue(DetailsProperty); }
		}
		#endregion

		#region Additional properties for view

		/// <summary>
		/// Categorie tarifaire associé au tiers de livraison
		/// </summary>
        [DependOn("CodeCategorieTarifaire")]
        public CategorieTarifaireInterop CategorieTarifaire
        {
            get
            {
                if (!string.IsNullOrEmpty(CodeCategorieTarifaire))
                {
                    if (_categorieTarifaire == null || !CodeCategorieTarifaire.Equals(_categorieTarifaire.Code))
                    {
                        BusinessResult businessResult;
                        _categorieTarifaire = this.Module.InstanceFor<TiersDataProvider>().CategorieTarifaireUIService.DonnerElement(CodeCategorieTarifaire, out businessResult);
                        ThrowBusinessResult(businessResult);
                    }
                }
                else if (string.IsNullOrEmpty(CodeCategorieTarifaire))
                {
                    _categorieTarifaire = null;
                }

                return _categorieTarifaire;
            }
        }

        /// <summary>
        /// Vrai si la catégorie tarifaire a des remises quantitatives
        /// </summary>
        [DependOn("CodeCategorieTarifaire")]
        public bool EstCategorieTarifaireRemise
        {
            get
            {
                return CategorieTarifaire != null && CategorieTarifaireInteropRules.EstCategorieTarifaireRemiseQuantitative(CategorieTarifaire);
            }
        }

        /// <summary>
        /// Donne le libellé de l'unité de remise de la catégorie tarifaire en fonction de la remise quantitative
        /// </summary>
        [DependOn("CodeCategorieTarifaire")]
        public string LibelleUniteRemise
        {
            get
            {
                if (CategorieTarifaire != null && EstCategorieTarifaireRemise)
                {
                    string ressource = "GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitativeForm.UniteStock";

                    if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "Colis";
                    }
                    else if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.Equivalent75, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "Equivalent75";
                    }
                    else if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.KG, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "KG";
                    }
                    else if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "Quantite";
                    }
                    else if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.Quantite2, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "Quantite2";
                    }
                    else if (string.Equals(CategorieTarifaire.TypeUniteRemiseQuantitative,
                        StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                    {
                        ressource += "Volume";
                    }
                    else
                    {
                        return string.Empty;
                    }

                    return ApplicationResources.Instance.GetString(ressource);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le libellé du totalen fonction de la remise quantitative
        /// </summary>
        [DependOn("CodeCategorieTarifaire")]
        public string LibelleTotalEnUnite
        {
            get
            {
                if (CategorieTarifaire != null)
                {
                    return string.Format(CultureInfo.CurrentUICulture, 
                        ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitativeForm.LibelleTotalUnite"),
                        LibelleUniteRemise);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le nombre de documents candidats pour la repartition des remises
        /// </summary>
        [DependOn("TypeAffectation")]
        public long NombreDocumentCandidat
        {
            get
            {
                long count;
                switch (this.TypeAffectation)
                {
                    case ExpeditionCst.TypeChoixAffectationRemiseEnum.AffectationTousDocumentsBrouillon:
                        count = Details.Count(detail => detail.RemisePersonnalisable);
                        break;
                    case ExpeditionCst.TypeChoixAffectationRemiseEnum.AffectationTousDocumentsClients:
                        count = Details.Count(detail => detail.Document.DocumentTiers.TiersId.Equals(this.TiersLivreId) && detail.RemisePersonnalisable);
                        break;
                    default:
                        count = 0;
                        break;
                }

                return count;
            }
        }

        /// <summary>
        /// Donne le libellé de la remise en fonction de la remise quantitative
        /// </summary>
        [DependOn("CodeCategorieTarifaire")]
        public string LibelleRemiseUniteMontant
        {
            get
            {
                if (!string.IsNullOrEmpty(this.CodeCategorieTarifaire))
                {
                    if (CategorieTarifaireInteropRules.EstCategorieTarifaireRemiseQuantitative(this.CategorieTarifaire))
                    {
                        return string.Format(
                            CultureInfo.CurrentUICulture,
                            ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitativeForm.RemiseUniteMontant"),
                            this.QuantiteTotaleRemisable.Value.ToString(CultureInfo.CurrentUICulture),
                            LibelleUniteRemise,
                            MontantRemiseEnDevise);

                    }
                    else
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitativeForm.RemiseNonCalculable");
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le montant de la remise en devise
        /// </summary>
        [DependOn("MontantRemise")]
        public string MontantRemiseEnDevise
        {
            get
            {
                string montantRemiseEnDevise = string.Empty;
                if (this.MontantRemise.HasValue)
                {
                    if (this.Devise != null)
                    {
                        montantRemiseEnDevise = this.MontantRemise.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(this.Devise, true), CultureInfo.CurrentUICulture);
                    }
                    else
                    {
                        montantRemiseEnDevise = this.MontantRemise.Value.ToString(CultureInfo.CurrentUICulture);
                    }
                }

                return montantRemiseEnDevise;
            }
        }

        /// <summary>
        /// Donne le libellé d'information pour l'écran de selection
        /// </summary>
        [DependOn("MontantRemise")]
        public string LibelleInformation
        {
            get
            {
                if (this.MontantRemise.HasValue)
                {
                    return
                        string.Format(
                        CultureInfo.CurrentUICulture,
                    ApplicationResources.Instance.GetString(
                        "GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitativeForm.TexteInformation"),
                    this.MontantRemiseEnDevise);

                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Donne le devise.
        /// </summary>
        public Devise Devise
        {
            get
            {
                if (this.Module != null && this._devise == null)
                {
                    var commonProvider = this.Module.InstanceFor<CommonDataProvider>();
                    BusinessResult appelResult;
                    this._devise = commonProvider.DeviseUIService.DonnerDeviseCourante(out appelResult);
                    ThrowBusinessResult(appelResult);
                }
                return this._devise;
            }
        }

        /// <summary>
        /// Retourne le droit sur la remise en fonction du type de facturation HT de premier niveau.
        /// </summary>
        [DependOn("TypeFacturation")]
        public Rights.RightType RemiseHTRightType
        {
            get
            {
                return this.TypeFacturation == DocumentCst.TypeFacturationEnum.TypeFacturationTTC
                    ? Rights.RightType.Invisible
                    : Rights.RightType.Read;
            }
        }

        /// <summary>
        /// Retourne le droit sur la remise en fonction du type de facturation TTC de second niveau.
        /// </summary>
        [DependOn("TypeFacturation")]
        public Rights.RightType RemiseTTCRightType
        {
            get
            {
                return this.TypeFacturation == DocumentCst.TypeFacturationEnum.TypeFacturationHT
                    ? Rights.RightType.Invisible
                    : Rights.RightType.Read;
            }
        }

		#endregion
	}
}

#pragma warning restore 1591
