/*
 * Wraps a StockProduit entity for editing and keeps its product, packaging, cuvée, vintage, fiscal
 * state, stock unit, sale unit, duty holding, lot and degree consistent with each other. The main
 * input is ProduitKey, an EntityKey built over a ProduitListe. When it changes,
 * ProduitKeyProperty_Changed copies its fields into the entity properties while
 * IsSelectLookupProduit is set. When one of those fields is then edited on its own, its Changed
 * handler rebuilds the key through RenseignerProduitKey. Setting Id derives duty holding, fiscal
 * state, default lot and degree, and the many read-only properties look up product, family, VinAlc
 * and packaging through the module's data providers on every read to drive editor RightTypes,
 * stock figures and validation.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.UIStatique.Services;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.UIResources.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.LookupDialog;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Res = Lanlavik.ApplicationResources;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Vue pour l'entité <see cref="StockProduit" />.
    /// </summary>
    public partial class StockProduitView : EntityViewBase<StockProduit>
    {
        /// <summary>
        /// Backing field of IsSelectLookupProduit. It is true only while ProduitKeyProperty_Changed
        /// copies key fields into the properties. During that time the Changed handlers for
        /// CondiId, CuveeId, MillesimeId, EtatFiscalId and ProduitKey do not rebuild the key, and
        /// EvolutionStockDisponible reports false.
        /// </summary>
        private bool _isSelectLookupProduit = false;

        /// <summary>
        /// Indique si le conditionnement est en cours d'affectation.
        /// </summary>
        private bool _estSetCondiId;

        /// <summary>
        /// Obtient ou définit l'indicateur permettant de synchroniser
        /// automatiquement les informations du conditionnement.
        /// </summary>
        public bool SynchroAutoCondi { get; set; } = true;

        /// <summary>
        /// Obtient ou définit l'indicateur permettant de savoir si un élément est
        /// sélectionné à partir du loookup
        /// </summary>
        public bool IsSelectLookupProduit
        {
            get { return this._isSelectLookupProduit; }
            set { this._isSelectLookupProduit = value; }
        }

        /// <summary>
        /// La clé du produit associé.
        /// </summary>
        public EntityKey ProduitKey
        {
            // The key's indexer is read by field name ("Id", "CondiId", "CuveeId", "MillesimeId",
            // "EtatFiscalLogeId", "UniteStockId") in the handlers below. Assigning this property
            // starts the copy in ProduitKeyProperty_Changed.
            get { return GetValue(ProduitKeyProperty); }
            set { SetValue(ProduitKeyProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="ProduitKey" />.
        /// </summary>
        public static readonly ViewValueProperty<StockProduit, StockProduitView, EntityKey> ProduitKeyProperty = new ViewValueProperty<StockProduit, StockProduitView, EntityKey>("ProduitKey", ViewPropertyOptions.Initializable);

        /// <summary>
        /// Indicateur permettant de demander la validation lors du Validate de l'entité.
        /// </summary>
        public bool ExecuteValidate
        {
            // Set to true by the Initialized handler for every instance.
            // StockProduitViewInstance_Validating builds and merges the StockProduitRules checks
            // only while it is true.
            get { return GetValue(ExecuteValidateProperty); }
            set { SetValue(ExecuteValidateProperty, value); }
        }

        /// <summary>
        ///  Descripteur de la propriété <see cref="ExecuteValidate" />.
        /// </summary>
        public static readonly ViewValueProperty<StockProduit, StockProduitView, bool> ExecuteValidateProperty = new ViewValueProperty<StockProduit, StockProduitView, bool>("ExecuteValidate");

        #region Constructeur statique

        /// <summary>
        /// Initialise les membres statiques de la view <see cref="StockProduitView"/>.
        /// </summary>
        static StockProduitView()
        {
            // The Initialized handler is static and subscribed once for the type; it reaches the
            // concrete view through e.EntityView. The lines after it constrain Degre input: a
            // numeric range taken from the VinAlcRules minimum and maximum, a maximum text length,
            // only the characters of the permitted filter set, two-decimal formatting and a fixed
            // decimal part.
            StockProduitViewInstance.Initialized += StockProduitViewInstance_Initialized;
            LotIdProperty.MaxLength = ProduitCst.TailleDonnees.CodeLotTaille;
            DegreProperty.MinValue = VinAlcRules.DegreAlcoolMinimumAdmis;
            DegreProperty.MaxValue = VinAlcRules.DegreAlcoolMaximumAdmis;
            DegreProperty.MaxLength = CommonCst.TailleDonnees.DEGRETAILLE;
            DegreProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            DegreProperty.FilterCharMode = FilterCharMode.Permitted;
            DegreProperty.FormatText = CommonCst.FormatageTexteGC.DeuxDecimales;
            DegreProperty.FixedDecimal = true;
        }

        #endregion

        #region Propriétés de l'entité

        /// <summary>
        /// Descripteur de l'instance de l'entité.
        /// </summary>
        public static readonly EntityInstanceProperty<StockProduit, StockProduitView> StockProduitViewInstance = new EntityInstanceProperty<StockProduit, StockProduitView>();

        /// <summary>
        /// Identifiant du produit.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="Id" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid> IdProperty = new EntityValueProperty<StockProduit, StockProduitView, Guid>("Id");

        /// <summary>
        /// Identifiant du conditionnement.
        /// </summary>
        public Guid CondiId
        {
            get { return GetValue(CondiIdProperty); }
            set
            {
                try
                {
                    // The flag stays true for the whole SetValue, including handlers it raises.
                    // For example, CondiIdProperty_Changed may call RenseignerProduitKey, which
                    // reassigns ProduitKey. ProduitKeyProperty_Changed then sees the flag and
                    // skips GererConditionnement, so the packaging being set is not replaced by
                    // the key's or the product's default.
                    _estSetCondiId = true;
                    SetValue(CondiIdProperty, value);
                }
                finally
                {
                    // Reset in finally so the flag is cleared even when a handler raised by
                    // SetValue throws. Otherwise, every later key change would skip packaging
                    // sync.
                    _estSetCondiId = false;
                }
            }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="CondiId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid> CondiIdProperty =
            new EntityValueProperty<StockProduit, StockProduitView, Guid>("CondiId");

        /// <summary>
        /// Identifiant de l'état fiscal.
        /// </summary>
        public string EtatFiscalId
        {
            get { return GetValue(EtatFiscalIdProperty); }
            set { SetValue(EtatFiscalIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EtatFiscalId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, string> EtatFiscalIdProperty = new EntityValueProperty<StockProduit, StockProduitView, string>("EtatFiscalId");

        /// <summary>
        /// Identifiant du lot.
        /// </summary>
        public Guid? LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="LotId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid?> LotIdProperty = new EntityValueProperty<StockProduit, StockProduitView, Guid?>("LotId");

        /// <summary>
        /// Identifiant du millésime.
        /// </summary>
        public Guid? MillesimeId
        {
            get { return GetValue(MillesimeIdProperty); }
            set { SetValue(MillesimeIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="MillesimeId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid?> MillesimeIdProperty = new EntityValueProperty<StockProduit, StockProduitView, Guid?>("MillesimeId");

        /// <summary>
        /// Identifiant de la cuvéee du produit.
        /// </summary>
        public Guid? CuveeId
        {
            get { return GetValue(CuveeIdProperty); }
            set { SetValue(CuveeIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="CuveeId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid?> CuveeIdProperty = new EntityValueProperty<StockProduit, StockProduitView, Guid?>("CuveeId");

        /// <summary>
        /// Degré alcool du produit.
        /// </summary>
        public double? Degre
        {
            get { return GetValue(DegreProperty); }
            set { SetValue(DegreProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="Degre" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, double?> DegreProperty = new EntityValueProperty<StockProduit, StockProduitView, double?>("Degre");

        /// <summary>
        /// Unité de stock (i.e. le type de quantité que l'on modifiera en achat et/ou vente).
        /// </summary>
        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="UniteStockId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, string> UniteStockIdProperty = new EntityValueProperty<StockProduit, StockProduitView, string>("UniteStockId");

        /// <summary>
        /// Code de l'unité de vente.
        /// </summary>
        public string UniteVenteCode
        {
            get { return GetValue(UniteVenteCodeProperty); }
            set { SetValue(UniteVenteCodeProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="UniteVenteCode" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, string> UniteVenteCodeProperty = new EntityValueProperty<StockProduit, StockProduitView, string>("UniteVenteCode");

        /// <summary>
        /// Obtient ou définit l'identifiant de la détention des droits.
        /// </summary>
        public string DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="DetentionDroitId" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, string> DetentionDroitIdProperty =
            new EntityValueProperty<StockProduit, StockProduitView, string>("DetentionDroitId");

        /// <summary>
        /// Connecteur sur l'identifiant technique.
        /// </summary>
        public Guid IdTech
        {
            get { return GetValue(IdTechProperty); }
            set { SetValue(IdTechProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="IdTech" />.
        /// </summary>
        public static readonly EntityValueProperty<StockProduit, StockProduitView, Guid> IdTechProperty =
            new EntityValueProperty<StockProduit, StockProduitView, Guid>("IdTech");

        /// <summary>
        /// Obtient ou initialise la liste des propriétés identifiant les contenus.
        /// </summary>
        public IList<Guid> ListeContenuId
        {
            get { return GetValue(ListeContenuIdProperty); }
            set { SetValue(ListeContenuIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="ListeContenuId" />.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<StockProduit, StockProduitView, Guid> ListeContenuIdProperty = new EntityListPrimitiveProperty<StockProduit, StockProduitView, Guid>("ListeContenuId");

        /// <summary>
        /// Obtient ou initialise la liste des propriétés identifiant les contenants.
        /// </summary>
        public IList<Guid> ListeContenantId
        {
            get { return GetValue(ListeContenantIdProperty); }
            set { SetValue(ListeContenantIdProperty, value); }
        }
        /// <summary>
        /// Descripteur de la propriété <see cref="ListeContenantId" />.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<StockProduit, StockProduitView, Guid> ListeContenantIdProperty = new EntityListPrimitiveProperty<StockProduit, StockProduitView, Guid>("ListeContenantId");

        #endregion

        #region Constructeur de l'instance

        /// <summary>
        /// Initialise une nouvelle instance de la view <see cref="StockProduitView"/>.
        /// </summary>
        public StockProduitView()
        {
            // Changing handlers can add violations to e.BusinessResult against the proposed value
            // before it is applied. Changed handlers react to the applied value and may write
            // other properties, which in turn raise their own handlers.
            StockProduitViewInstance.Validating += StockProduitViewInstance_Validating;
            IdProperty.Changing += IdProperty_Changing;
            IdProperty.Changed += IdProperty_Changed;
            ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
            CondiIdProperty.Changed += CondiIdProperty_Changed;
            EtatFiscalIdProperty.Changing += EtatFiscalIdProperty_Changing;
            EtatFiscalIdProperty.Changed += EtatFiscalIdProperty_Changed;
            MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
            CuveeIdProperty.Changed += CuveeIdProperty_Changed;
            ListeContenuIdProperty.ItemsChanged += ListeContenuIdProperty_ItemsChanged;
        }

        /// <summary>
        /// Se produit quand l'etat fiscal en cours de modification.
        /// </summary>
        private void EtatFiscalIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, string> e)
        {
            // The check runs only for the SousCRD fiscal state, compared case-insensitively. It
            // resolves product, then family, then VinAlc. If the VinAlc has EstSansCapsuleCRD, it
            // adds an Error violation carrying the product code. Any missing link adds nothing: no
            // product, no family id, no family, or no VinAlc id.
            if (string.Equals(e.ProposedValue, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult resultat;
                // While the fields are copied out of a selected key, Id is not yet set, so the
                // product is taken from the key.
                var produitId = this.IsSelectLookupProduit && this.ProduitKey != null ? (Guid)this.ProduitKey["Id"] : this.Id;
                // Each lookup's BusinessResult is passed to ThrowBusinessResult before the next
                // step uses its value. A failed service call therefore stops the check instead of
                // continuing with a null.
                var produit = this._produitProvider.ProduitUIService.DonnerElement(produitId, out resultat);
                ThrowBusinessResult(resultat);
                FamArt famille = null;
                if (produit != null && !produit.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultat2;
                    famille = this._produitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value, out resultat2);
                    ThrowBusinessResult(resultat2);
                }

                if (produit != null && famille != null && !famille.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult resultat3;
                    var vinAlc = this._parametreComptaMatProvider.VinAlcUIService.DonnerElement(famille.VinAlcId, out resultat3);
                    ThrowBusinessResult(resultat3);
                    if (vinAlc != null && vinAlc.EstSansCapsuleCRD)
                    {
                        // The violation is filed under this entity and under the property name
                        // carried by the event. The Error level is what lets it block the proposed
                        // fiscal state.
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.Produit.VinAlcNonCRD, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.VinAlcNonCRD, produit.Code);
                    }

                }
            }
        }

        /// <summary>
        /// Runs only for user-driven changes to a non-empty cuvée, and only when the key points at
        /// an existing product. If the key's CuveeId differs from the new value, the key is rebuilt
        /// from the current fields so it follows the edit. Clearing the cuvée leaves the key
        /// unchanged.
        /// </summary>
        private void CuveeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            if (!this.IsSelectLookupProduit && !e.CurrentValue.IsNullOrEmpty())

            {
                var produit = DonnerProduit(this.ProduitKey);
                if (produit != null
                    && !object.Equals(this.ProduitKey["CuveeId"], e.CurrentValue))
                {
                    RenseignerProduitKey(this);
                }
            }
        }

        /// <summary>
        /// Lorsque le Millesime est modifié, il faut vérifier si le Degre doit être modifié.
        /// </summary>
        /// <param name="sender">expediteur</param>
        /// <param name="e">argument</param>
        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            // Outside a key copy, a non-empty vintage rebuilds the key only for products of type
            // PRODUIT_VIN_ALCOOL_VRAC whose key carries a different MillesimeId. Other product
            // types keep their key as is.
            if (!this.IsSelectLookupProduit && !e.CurrentValue.IsNullOrEmpty())
            {
                var produit = this.DonnerProduit(this.ProduitKey);
                if (produit != null && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    if (!object.Equals(this.ProduitKey["MillesimeId"], e.CurrentValue))
                    {
                        RenseignerProduitKey(this);
                    }
                }
            }

            // The degree is recomputed after every vintage change, including a cleared value and
            // changes made during a key copy, because the VinAlc/vintage pair can change the
            // expected degree.
            MettreAJourDegre();
        }

        /// <summary>
        /// Met à jour le degré en fonction du Millesime et du VinAlc utilisés
        /// </summary>
        private void MettreAJourDegre()
        {
            // The rule receives a lookup delegate for VinAlcMillesime by entity key, plus the
            // current product, VinAlc and vintage, and returns the degree to use. If
            // CheckBusinessResult rejects the result, Degre keeps its current value.
            var degreResult = StockProduitRules.DonnerDegreVinAlc(this.Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcMillesimeUIService.DonnerElementParEntityKey,
                    this.ProduitUtilise,
                    this.VinAlcUtilise,
                    this.MillesimeId);

            if (CheckBusinessResult(degreResult))
            {
                // The write is skipped when the value is already equal, so an unchanged degree
                // does not go through SetValue again.
                if (degreResult.Value != this.Degre)
                {
                    this.Degre = degreResult.Value;
                }
            }
        }

        /// <summary>
        /// Se produit quand l'etat fiscal a été modifiée.
        /// </summary>
        private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
        {
            BusinessResult resultat;
            // The stock parameters are read on every change, before any of the conditions below
            // are tested. A failed lookup throws.
            var gererEtatFiscal = this._stockProvider.ParamStockUIService.DonnerElement(out resultat).StockPhyBtParFisca;
            ThrowBusinessResult(resultat);
            // The key is rebuilt only when all of these hold: the change is not part of a key
            // copy, the new state is not empty, StockPhyBtParFisca is enabled, and the key's
            // EtatFiscalLogeId differs from the new value according to
            // StringHelperGc.CompareNullable.
            if (!this.IsSelectLookupProduit && !string.IsNullOrEmpty(e.CurrentValue) && gererEtatFiscal && StringHelperGc.CompareNullable((string)this.ProduitKey["EtatFiscalLogeId"], e.CurrentValue) != 0)
            {
                RenseignerProduitKey(this);
            }
        }

        /// <summary>
        /// Runs once per view when its entity instance is initialized.
        /// </summary>
        private static void StockProduitViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<StockProduit, StockProduitView> e)
        {
            e.EntityView.ExecuteValidate = true;
            // A view created without a key gets a key over an empty ProduitListe. Handlers that
            // index ProduitKey then have a key to read.
            if (e.EntityView.ProduitKey == null)
            {
                var produitListe = new ProduitListe();
                e.EntityView.ProduitKey = EntityKey.Create(produitListe);
            }

            // The key is then rebuilt from the entity's own values. An entity that already has a
            // product Id gets a key carrying its packaging, cuvée, vintage, stock unit and fiscal
            // state. An entity with an empty Id gets a bare key.
            e.EntityView.RenseignerProduitKey(e.EntityView);
        }

        /// <summary>
        /// Renseigner le produit key du stock produit
        /// </summary>
        /// <param name="view"></param>
        private void RenseignerProduitKey(StockProduitView view)
        {
            // Builds a fresh ProduitListe from the view's current values and assigns its key to
            // the view passed in; every caller here passes this. Empty Guids become null in
            // ProduitInfosListe, so an empty CondiId is stored as null rather than Guid.Empty.
            // With an empty Id, only a bare ProduitListe is used.
            var produitListe = new ProduitListe();
            if (!this.Id.IsNullOrEmpty())
            {
                produitListe.Id = this.Id;
                produitListe.ProduitInfosListe = new ProduitInfosListe();
                produitListe.ProduitInfosListe.CondiId = !this.CondiId.IsNullOrEmpty() ? this.CondiId : (Guid?)null;
                produitListe.ProduitInfosListe.CuveeId = !this.CuveeId.IsNullOrEmpty() ? this.CuveeId : (Guid?)null;
                produitListe.ProduitInfosListe.MillesimeId = !this.MillesimeId.IsNullOrEmpty() ? this.MillesimeId : (Guid?)null;
                produitListe.ProduitInfosListe.UniteStockId = this.UniteStockId;
                produitListe.ProduitInfosListe.EtatFiscalId = this.EtatFiscalId;
            }

            // When this assignment raises ProduitKeyProperty_Changed, that handler returns at once
            // if a key copy is already running. Otherwise, it copies the new key's fields back
            // into the properties.
            view.ProduitKey = EntityKey.Create(produitListe);
        }

        /// <summary>
        /// Évènement survenant lorsque la propriété ProduitKey a été modifiée.
        /// </summary>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // Returning here breaks the cycle: the property writes below fire Changed handlers
            // that may call RenseignerProduitKey, which reassigns ProduitKey while this copy is
            // still running.
            if (this.IsSelectLookupProduit)
            {
                return;
            }

            // A null key means no product, so every field derived from a product is cleared
            // instead of copied.
            if (e.CurrentValue == null)
            {
                ViderProprietesLiesProduitKey();
                return;
            }

            // The flag is set before the first property write and cleared in finally, even when
            // ThrowBusinessResult throws part way through. While it is set,
            // CondiIdProperty_Changed also skips AffecterUniteStock, because the stock unit is
            // handled further down.
            this.IsSelectLookupProduit = true;
            try
            {
                BusinessResult resultat;
                var produit = this._produitProvider.ProduitUIService.DonnerElement((Guid)e.CurrentValue["Id"], out resultat);
                ThrowBusinessResult(resultat);

                // Packaging is left alone when this key change was raised from inside the CondiId
                // setter; see _estSetCondiId. Otherwise, with SynchroAutoCondi, it follows the key
                // or product through GererConditionnement. Without SynchroAutoCondi, it is reset
                // to Guid.Empty.
                if (!_estSetCondiId)
                {
                    if (SynchroAutoCondi)
                    {
                        GererConditionnement(e, produit);
                    }
                    else
                    {
                        CondiId = Guid.Empty;
                    }
                }

                // Cuvée priority: the key's value, then the product's default cuvée, then null.
                // Example: the key has no CuveeId and the product's CuveeId is X, so CuveeId
                // becomes X.
                if (!((Guid?)e.CurrentValue["CuveeId"]).IsNullOrEmpty())
                {
                    CuveeId = (Guid?)e.CurrentValue["CuveeId"];
                }
                else if (produit != null && !produit.CuveeId.IsNullOrEmpty())
                {
                    CuveeId = produit.CuveeId.Value;
                }
                else
                {
                    CuveeId = null;
                }

                // A key without EtatFiscalLogeId falls back to the Aucun code, never to null. The
                // Changing handler's SousCRD check still runs for this write, and it reads the
                // product from the key because Id is not yet assigned.
                if (!string.IsNullOrEmpty((string)e.CurrentValue["EtatFiscalLogeId"]))
                {
                    EtatFiscalId = (string)e.CurrentValue["EtatFiscalLogeId"];
                }
                else
                {
                    EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }

                // Vintage follows the same priority as the cuvée: the key, then the product's
                // default, then null.
                if (!((Guid?)e.CurrentValue["MillesimeId"]).IsNullOrEmpty())
                {
                    MillesimeId = (Guid?)e.CurrentValue["MillesimeId"];
                }
                else if (produit != null && !produit.MillesimeId.IsNullOrEmpty())
                {
                    MillesimeId = produit.MillesimeId.Value;
                }
                else
                {
                    MillesimeId = null;
                }

                // When the key has no stock unit, one is derived from the product and the CondiId
                // settled above. The packaging step must therefore run before this one.
                if (!string.IsNullOrEmpty((string)e.CurrentValue["UniteStockId"]))
                {
                    UniteStockId = (string)e.CurrentValue["UniteStockId"];
                }
                else
                {
                    AffecterUniteStock((Guid)e.CurrentValue["Id"], CondiId);
                }

                AffecterUniteVente((Guid)e.CurrentValue["Id"]);

                // Id is written last, so IdProperty_Changing and IdProperty_Changed see the other
                // fields already copied. IdProperty_Changed may then overwrite EtatFiscalId and
                // DetentionDroitId, set the lot and recompute the degree. Its RenseignerProduitKey
                // call returns through the early exit above, because the flag is still set.
                Id = (Guid)e.CurrentValue["Id"];

            }
            finally
            {
                this.IsSelectLookupProduit = false;
            }


            // EvolutionStockDisponible depends on IsSelectLookupProduit, a plain field-backed
            // property. Its change notification is raised here, once the flag is back to false.
            RaisePropertyChanged("EvolutionStockDisponible");
        }

        /// <summary>
        /// Vider les propriétés liées au produit key.
        /// </summary>
        private void ViderProprietesLiesProduitKey()
        {
            // Id is cleared first. Values that IdProperty_Changed derives from it, such as
            // DetentionDroitId and LotId, are cleared again by the later steps. The other fields
            // are written only when they are not already empty, so unchanged fields are not set
            // again.
            Id = Guid.Empty;

            if (!CondiId.IsNullOrEmpty())
            {
                CondiId = Guid.Empty;
            }

            if (!CuveeId.IsNullOrEmpty())
            {
                CuveeId = null;
            }

            if (!string.IsNullOrEmpty(EtatFiscalId))
            {
                EtatFiscalId = null;
            }

            if (!string.IsNullOrEmpty(UniteStockId))
            {
                UniteStockId = null;
            }

            if (!MillesimeId.IsNullOrEmpty())
            {
                MillesimeId = null;
            }

            if (!string.IsNullOrEmpty(DetentionDroitId))
            {
                DetentionDroitId = null;
            }

            if (!LotId.IsNullOrEmpty())
            {
                LotId = null;
            }

            if (!string.IsNullOrEmpty(UniteStockId))
            {
                UniteStockId = null;
            }

            if (!string.IsNullOrEmpty(UniteVenteCode))
            {
                UniteVenteCode = null;
            }
        }

        /// <summary>
        /// Gérer le conditionnement
        /// </summary>
        private void GererConditionnement(UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e, Produit nouveauProduit)
        {
            // Packaging priority: the key's CondiId, then the product's CondiProduitId. Derived
            // products with neither get the packaging whose code is Vrac. All others get
            // Guid.Empty. Example: a PRODUIT_DERIVE product with no default packaging ends up with
            // the Vrac packaging's Id. Every write goes through the CondiId setter, so
            // _estSetCondiId is raised while it runs.
            if (!((Guid?)e.CurrentValue["CondiId"]).IsNullOrEmpty())
            {
                this.CondiId = (Guid)e.CurrentValue["CondiId"];
            }
            else if (nouveauProduit != null && !nouveauProduit.CondiProduitId.IsNullOrEmpty())
            {
                this.CondiId = nouveauProduit.CondiProduitId.Value;
            }
            else if (nouveauProduit != null &&
                     string.Equals(nouveauProduit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE,
                         StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult dataCondi;
                // The Vrac lookup result goes through ExceptionHelper.CheckNullRef, with a message
                // from the application resources in the current UI culture, before its Id is read.
                // dataCondi is only passed to ThrowBusinessResult after that.
                this.CondiId = ExceptionHelper.CheckNullRef(_produitProvider.ConditionnementUIService
                        .DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out dataCondi), Lanlavik.ApplicationResources.Instance
                        .GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Conditionnement,
                            System.Globalization.CultureInfo.CurrentUICulture))
                    .Id;
                ThrowBusinessResult(dataCondi);
            }
            else
            {
                this.CondiId = Guid.Empty;
            }
        }

        /// <summary>
        /// Obtient la valeur qui détermine s'il peut y avoir des actions ou pas.
        /// </summary>
        [DependOn(nameof(Id), nameof(UniteStockId), nameof(LotId), nameof(CondiId), nameof(MillesimeId), nameof(DetentionDroitId), nameof(EtatFiscalId), nameof(CuveeId))]
        public bool EvolutionStockDisponible
        {
            // False only while a key copy is running. The DependOn list makes bindings re-read it
            // whenever one of the stock-defining fields changes.
            get { return !this.IsSelectLookupProduit; }
        }

        /// <summary>
        /// Calculer le stock disponible
        /// </summary>
        /// <param name="emplacementId">Emplacement de stockage.</param>
        /// <returns>le stock disponible</returns>
        public double? DonnerStockDisponible(Guid? emplacementId)
        {
            // Returns null until both a product Id and a stock unit are set. For products that are
            // not VinAlc, the figure comes from the ProduitListe lookup by key. For VinAlc
            // products, or when that lookup gives no infos, the figure is computed from stock
            // quantities. That needs a module implementing IStockProduit and a resolvable product;
            // without them, the result stays null.
            double? stockDisponible = null;

            if (!Id.IsNullOrEmpty() && !string.IsNullOrEmpty(UniteStockId))
            {
                BusinessResult resultat;
                var produitInfos = _produitProvider.ProduitListeUIService.DonnerElement(this.ProduitKey, out resultat);
                ThrowBusinessResult(resultat);

                if (produitInfos != null && produitInfos.ProduitInfosListe != null && !this.EstVinAlcool)
                {
                    stockDisponible = produitInfos.ProduitInfosListe.StockDisponible;
                }
                else if (this.ModuleProduitStockViti != null && this.Produit != null)
                {
                    // The depot of the module's current item decides whether emplacementId is part
                    // of the stock criteria. A missing depot means locations are not managed. The
                    // same resultat variable is reused, and it is checked only after the depot has
                    // been read.
                    var depot = this.Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerElement(
                        this.ModuleProduitStockViti.CurrentItemDepotId, out resultat);
                    var gererEmplacement = false;
                    if (depot != null)
                    {
                        gererEmplacement = depot.GestionEmplacement;
                    }

                    ThrowBusinessResult(resultat);
                    // The criteria are built from a StockProduitRules detail line that exists only
                    // in memory for this view's updating entity, company, depot and location. They
                    // also use the stock parameters, product, family, VinAlc, whether the
                    // packaging is Loge, and the application's viticultural flag.
                    var stockCriteres =
                        StockRules.DetermineCritereStock(
                            StockProduitRules.StockProduitVersMvtStockDetailFictif(this.UpdatingEntity, this.ModuleProduitStockViti.CurrentItemSocieteId,
                                this.ModuleProduitStockViti.CurrentItemDepotId, emplacementId), this.ParametreStock, this.Produit,
                            this.FamArt, this.VinAlc, this.CondiUtilise?.Loge ?? false, InfosAppliUIContext.DefaultContext.EstLogicielViticole,
                            gererEmplacement);
                    var resultatStock = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(stockCriteres);
                    if (CheckBusinessResult(resultatStock) && resultatStock.Value != null)
                    {
                         // Example: QtPhysique 100, QtBCVente 20, QtBRVente 5 and QtBCAchat 10
                         // give 100 - 20 - 5 + 10 = 85. If the result is rejected or has no value,
                         // stockDisponible stays null.
                         stockDisponible = resultatStock.Value.QtPhysique - resultatStock.Value.QtBCVente - resultatStock.Value.QtBRVente 
                        + resultatStock.Value.QtBCAchat;

                    }
                }
            }

            return stockDisponible;
        }

        /// <summary>
        /// Se produit au moment de la validation (gestion des propriétés dynamiques).
        /// </summary>
        private void StockProduitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<StockProduit, StockProduitView> e)
        {
            // Builds a StockProduitPropriete describing the line and merges the result of
            // StockProduitRules.ControlerStockProduit into the validation result. With
            // ExecuteValidate false, nothing is merged and only VinAlcMillesime has been set.
            var stockProduitPropriete = new StockProduitPropriete();
            stockProduitPropriete.VinAlcMillesime = false;
            if (ExecuteValidate)
            {
                // The vintage and cuvée flags are set only for VinAlc products: VinAlcMillesime
                // from the VinAlc's Millesime, and VinAlcDistinctionCuvee from the family's
                // StockDetailCuvee. For other products they keep their defaults.
                if (EstVinAlcool)
                {
                    if (this.VinAlcUtilise != null && this.VinAlcUtilise.Millesime)
                    {
                        stockProduitPropriete.VinAlcMillesime = true;
                    }

                    if (this.FamArt != null)
                    {
                        if (this.FamArt.StockDetailCuvee)
                        {
                            stockProduitPropriete.VinAlcDistinctionCuvee = true;
                        }
                    }
                }

                stockProduitPropriete.EstReintegrationPreleveeEnAcquitte = false;
                stockProduitPropriete.EstRepliAvecProduitDerive = false;

                // Modules that do not implement ISaisieReintegrationModule or
                // ISaisieDeclassementRepliModule leave both flags at false. A module implementing
                // both sets both.
                if (e.EntityView.Module is ISaisieReintegrationModule module)
                {
                    stockProduitPropriete.EstReintegrationPreleveeEnAcquitte = module.EstPreleveEnAcquitte;
                }

                if (e.EntityView.Module is ISaisieDeclassementRepliModule module2)
                {
                    stockProduitPropriete.EstRepliAvecProduitDerive = module2.EstRepliAvecProduitDerive;
                }

                stockProduitPropriete.EstVinAlcool = EstVinAlcool;
                stockProduitPropriete.ProduitEstVracVinAlc = EstVracVinAlc;
                e.BusinessResult.Merge(
                    StockProduitRules.ControlerStockProduit(e.EntityView.UpdatingEntity,
                        stockProduitPropriete, this.ProduitUtilise, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif,
                        this.CondiUtilise, this.FamArtUtilise, this.VinAlcUtilise));
            }
        }

        private void IdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {

            BusinessResult resultat;
            // Checks the proposed product before it is applied. It resolves product, family and
            // VinAlc, each lookup throwing on failure. A COMMERCIALISABLE product without a
            // default packaging then gets an Error violation ProduitObligatoire with the
            // CondiManquant message. The check applies only when the family resolves to a VinAlc.
            var produit = this._produitProvider.ProduitUIService.DonnerElement(e.ProposedValue, out resultat);
            ThrowBusinessResult(resultat);
            FamArt famille = null;
            if (produit != null&&!produit.FamPdtId.IsNullOrEmpty())
            {
                BusinessResult resultat2;
                famille = this._produitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value, out resultat2);
                ThrowBusinessResult(resultat2);
            }
            if (produit != null && famille != null)
            {
                BusinessResult resultat3;
                var vinAlc = this._parametreComptaMatProvider.VinAlcUIService.DonnerElement(famille.VinAlcId, out resultat3);
                ThrowBusinessResult(resultat3);
                if (vinAlc != null)
                {
                    if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase) && produit.CondiProduitId.IsNullOrEmpty())
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.CondiManquant);
                    }
                }
            }


        }

        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Duty holding after a product change. An acquitted-only VinAlc becomes Acquitte, with
            // the fiscal state given by VinAlcRules. A Loge packaging becomes Acquitte for a beer
            // with EstPaiementMiseBt, and is otherwise decided from existing stock. Any other
            // VinAlc case, and any product that is not VinAlc, becomes Suspendu. Each property
            // read here repeats its service lookups.
            if (this.EstVinAlcool)
            {
                if (this.VinAlc != null && this.VinAlc.UniquementAcquittes)
                {
                    this.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                    this.EtatFiscalId = VinAlcRules.DeterminerEtatFiscalDroitAcquitte(this.VinAlc);
                }
                else if (this.ProduitUtilise != null && this.CondiUtilise != null && this.CondiUtilise.Loge)
                {
                    if (this.VinAlc.EstPaiementMiseBt && this.VinAlc.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere)
                    {
                        this.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                        this.EtatFiscalId = VinAlcRules.DeterminerEtatFiscalDroitAcquitte(this.VinAlc);
                    }
                    else
                    {
                        this.DefinirDetentionDroitEtEtatFiscSelonStockSuspenduOuAcquitte(e.CurrentValue);
                    }
                }
                else
                {
                    this.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                }
            }
            else
            {
                this.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }

            // Order matters: the lot rule needs the product, family and packaging. The key is
            // rebuilt after the duty holding and fiscal state are set, so it carries them. The
            // degree comes last, from the final product and vintage.
            this.DefinirLotParDefaut();
            this.RenseignerProduitKey(this);
            MettreAJourDegre();
        }

        /// <summary>
        /// Définir la détentiondroid et l'état fiscal selon si le stock est acquitte ou suspendu
        /// </summary>
        /// <param name="produitId">Produit Id</param>
        private void DefinirDetentionDroitEtEtatFiscSelonStockSuspenduOuAcquitte(Guid produitId)
        {
            // Asks the stock service whether this product already has acquitted and/or suspended
            // stock for the module's current company and depot. ModuleProduitStockViti is
            // dereferenced directly, so the module must implement IStockProduit.
            bool isAcquitte;
            bool isSuspendu;
            BusinessResult resultat;
            ServiceProviderHelper<IStockService>.Instance.ExisterProduitStock(this.ModuleProduitStockViti.CurrentItemSocieteId, this.ModuleProduitStockViti.CurrentItemDepotId, produitId, out isAcquitte, out isSuspendu, out resultat);
            // Only acquitted stock gives Acquitte plus the fiscal state. Only suspended stock
            // gives Suspendu. Both or neither fall back to Suspendu when the fiscal warehouse is
            // NonDeclarant, and to null otherwise. Example: acquitted true and suspended true,
            // with a declarant warehouse, gives null.
            if (CheckBusinessResult(resultat) && isAcquitte && !isSuspendu)
            {
                this.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                this.EtatFiscalId = VinAlcRules.DeterminerEtatFiscalDroitAcquitte(this.VinAlc);
            }
            else if (isSuspendu && !isAcquitte)
            {
                this.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
            else if (this.EntrepotFiscalUtilise != null && this.EntrepotFiscalUtilise.StatutDeclarant ==
                     ParametreCst.StatutDeclarantEnum.NonDeclarant)
            {
                this.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
            else
            {
                this.DetentionDroitId = null;
            }
        }

        /// <summary>
        /// Définir le lot par défaut
        /// </summary>
        private void DefinirLotParDefaut()
        {
            if (this.ProduitUtilise != null)
            {
                // EstLotObligatoire receives the product plus delegates that wrap the family and
                // packaging in a BusinessResult only when the rule invokes them. For a mandatory
                // lot, the Article sharing the product's Id supplies LotId. A non-mandatory lot, a
                // rejected result or no product all give null.
                var estLotObligatoireresult = LotRules.EstLotObligatoire(this.ProduitUtilise,
                    () => new BusinessResult<FamArt>() { Value = this.FamArt },
                    () => new BusinessResult<Conditionnement>() { Value = this.CondiUtilise});
                if (CheckBusinessResult(estLotObligatoireresult))
                {
                    if (estLotObligatoireresult.Value)
                    {
                        this.LotId = this.ArticleUtilise.LotId;
                    }
                    else
                    {
                        this.LotId = null;
                    }
                }
                else
                {
                    this.LotId = null;
                }
            }
            else
            {
                this.LotId = null;
            }
        }

        /// <summary>
        /// Se produit quand le conditionnement a changé.
        /// </summary>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Outside a key copy, every packaging change recomputes the stock unit from the
            // product and the new packaging, including when the packaging is cleared.
            if (!this.IsSelectLookupProduit)
            {
                this.AffecterUniteStock(this.Id, this.CondiId);
            }

            if (!this.IsSelectLookupProduit && !e.CurrentValue.IsNullOrEmpty())
            {
                var produit = this.DonnerProduit(this.ProduitKey);
                // The key is rebuilt only for PRODUIT_VIN_ALCOOL_VRAC products whose key packaging
                // differs from the new one. Other product types keep their key.
                if (produit != null && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) && !object.Equals(this.ProduitKey["CondiId"], e.CurrentValue))
                {
                    this.RenseignerProduitKey(this);
                }

                // With a Loge packaging and the ERP module active in the dossier, the content list
                // is cleared. This raises ListeContenuIdProperty_ItemsChanged.
                if (CondiUtilise != null && CondiUtilise.Loge && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    e.EntityView.ListeContenuId.Clear();
                }
            }
        }

        /// <summary>
        /// Affecter l'unité de stock en fonction des informations.
        /// </summary>
        /// <param name="produitId">Id du produit.</param>
        /// <param name="conditionnementId">Id du conditionnement choisi.</param>
        private void AffecterUniteStock(Guid produitId, Guid conditionnementId)
        {
            // Both the product and the packaging are fetched, and either failure throws before any
            // decision is made. Volume is used when the product has SortirVracAuto, or when a
            // PRODUIT_VIN_ALCOOL_VRAC product has the Vrac packaging. Other
            // PRODUIT_VIN_ALCOOL_VRAC products use Quantite, and all remaining products use their
            // own stock unit. Example: a bulk VinAlc product with a non-Vrac packaging gives
            // Quantite. With no product, UniteStockId is left unchanged.
            BusinessResult resultat;
            var produit = this._produitProvider.ProduitUIService.DonnerElement(produitId, out resultat);
            ThrowBusinessResult(resultat);
            BusinessResult resultat2;
            var condi = this._produitProvider.ConditionnementUIService.DonnerElement(conditionnementId, out resultat2);
            ThrowBusinessResult(resultat2);
            if (produit != null)
            {
                if (produit.SortirVracAuto || (condi != null &&
                                               string.Equals(produit.TypeProduitId,
                                                   ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC,
                                                   StringComparison.OrdinalIgnoreCase) &&
                                               string.Equals(condi.Code, ProduitCst.CodeCondiCst.Vrac,
                                                   StringComparison.OrdinalIgnoreCase)))
                {
                    this.UniteStockId = StockCst.UniteStockCode.Volume;
                }

                else if (string.Equals(produit.TypeProduitId,
                    ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    this.UniteStockId = StockCst.UniteStockCode.Quantite;
                }
                else
                {
                    this.UniteStockId = produit.UniteStockId;
                }
            }
        }

        /// <summary>
        /// Affecter Unite de vente à partir produitId
        /// </summary>
        /// <param name="produitId">Id du produit.</param>
        private void AffecterUniteVente(Guid produitId)
        {
            // Copies the product's sale unit. A product that is not found leaves UniteVenteCode
            // unchanged rather than clearing it.
            BusinessResult resultat;
            var produit = _produitProvider.ProduitUIService.DonnerElement(produitId, out resultat);
            ThrowBusinessResult(resultat);
            if (produit != null)
            {
                this.UniteVenteCode = produit.UniteVenteCode;
            }
        }

        #endregion

        #region Methode

        /// <summary>
        /// Donner le produit
        /// </summary>
        /// <param name="produitKey">Clé du produit.</param>
        /// <returns>Le produit</returns>
        public Produit DonnerProduit(EntityKey produitKey)
        {
            // Returns null for a null key or a key whose Id is empty, without calling the service.
            // Handlers use it to test that the key refers to a real product before reading its
            // other fields. The Id field is cast to Guid, so the key must hold a value for it.
            Produit produit = null;
            if (produitKey != null && !((Guid)produitKey["Id"]).IsNullOrEmpty())
            {
                BusinessResult resultat;
                produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement((Guid)produitKey["Id"], out resultat);
                ThrowBusinessResult(resultat);
            }

            return produit;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Retour le produit de type <see cref="Produit"/>
        /// </summary>
        public Produit Produit
        {
            // Not cached: every read fetches the product again. FamArt and VinAlc read this
            // property several times each, so one VinAlc read repeats the product lookup several
            // times. Unlike ProduitUtilise, it does not check that Module is set.
            get
            {
                if (!Id.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(Id, out resultat);
                    ThrowBusinessResult(resultat);
                    return produit;
                }

                return null;
            }
        }

        /// <summary>
        /// Retour la famille de type <see cref="FamArt"/>
        /// </summary>
        public FamArt FamArt
        {
            get
            {
                // The family is resolved from the product's FamPdtId. A product without a family
                // id gives null.
                if (this.Produit != null && !this.Produit.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var famille = this.Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(this.Produit.FamPdtId.Value, out resultat);
                    ThrowBusinessResult(resultat);
                    return famille;
                }

                return null;
            }
        }

        /// <summary>
        /// Donner Vinalc lié à la famille.
        /// </summary>
        public VinAlc VinAlc
        {
            get
            {
                // The VinAlc is resolved from the family's VinAlcId. A missing family or an empty
                // id gives null.
                if (this.FamArt != null && !this.FamArt.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var result = this.Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(this.FamArt.VinAlcId, out resultat);
                    ThrowBusinessResult(resultat);
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Donner le conditionnement d'un produit key
        /// </summary>
        /// <param name="produitKey">Produit key.</param>
        /// <returns>Le conditionnement</returns>
        public Conditionnement DonnerConditionnement(EntityKey produitKey)
        {
            // Uses the key's CondiId when present. Otherwise it uses the product's CondiProduitId,
            // which is turned into Guid.Empty by GetValueOrDefault when the product has none; the
            // outcome for that id is left to the service. Without a product, it returns null
            // without any lookup.
            Conditionnement conditionnement = null;
            var produit = this.DonnerProduit(produitKey);
            if (produit != null)
            {
                if (produitKey["CondiId"] == null || ((Guid)produitKey["CondiId"]).IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    conditionnement = this.Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(produit.CondiProduitId.GetValueOrDefault(), out resultat);
                    ThrowBusinessResult(resultat);
                }
                else
                {
                    BusinessResult resultat;
                    conditionnement = this.Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement((Guid)produitKey["CondiId"], out resultat);
                    ThrowBusinessResult(resultat);
                }
            }

            return conditionnement;
        }

        /// <summary>
        /// Donner l'état fiscal par défaut.
        /// </summary>
        /// <param name="produitKey">Produit Key.</param>
        /// <returns>Etat fiscal par défaut</returns>
        public string DonnerEtatFiscalId(EntityKey produitKey)
        {
            // Returns Aucun when the key has no packaging, and the key's EtatFiscalLogeId
            // otherwise. Example: a key whose CondiId is Guid.Empty gives Aucun, whatever
            // EtatFiscalLogeId holds. Without a product, it returns null.
            string etatFiscalId = null;
            var produit = this.DonnerProduit(produitKey);
            if (produit != null)
            {
                if (produitKey["CondiId"] == null || ((Guid)produitKey["CondiId"]).IsNullOrEmpty())
                {
                    etatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
                else
                {
                    etatFiscalId = (string)produitKey["EtatFiscalLogeId"];
                }
            }

            return etatFiscalId;
        }

        /// <summary>
        /// Donner le millesime par défaut.
        /// </summary>
        /// <param name="produitKey">Produit Key.</param>
        /// <returns>Millesime par défaut</returns>
        public Millesime DonnerMillesime(EntityKey produitKey)
        {
            // Same rule as DonnerConditionnement, applied to the vintage: the key's MillesimeId
            // first, otherwise the product's default vintage, or Guid.Empty when it has none.
            Millesime millesime = null;
            var produit = this.DonnerProduit(produitKey);
            if (produit != null)
            {
                if (produitKey["MillesimeId"] == null || ((Guid)produitKey["MillesimeId"]).IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    millesime = this.Module.InstanceFor<ParametreComptaMatDataProvider>().MillesimeUIService.DonnerElement(produit.MillesimeId.GetValueOrDefault(), out resultat);
                    ThrowBusinessResult(resultat);
                }
                else
                {
                    BusinessResult resultat;
                    millesime = this.Module.InstanceFor<ParametreComptaMatDataProvider>().MillesimeUIService.DonnerElement((Guid)produitKey["MillesimeId"], out resultat);
                    ThrowBusinessResult(resultat);
                }
            }

            return millesime;
        }

        /// <summary>
        /// Définir la visibilité du cell editor de millesime.
        /// </summary>
        /// <value>L'indicateur de visibilité du cell editor de millesime.</value>
        [DependOn(nameof(Id))]
        public bool MillesimeLectureSeule
        {
            // Editable, that is false, only for a PRODUIT_VIN_ALCOOL_VRAC product whose VinAlc
            // tracks vintages. Every other case, including no product or no VinAlc, is read-only.
            get
            {
                if (EstVinAlcool && this.ProduitUtilise != null && this.VinAlcUtilise != null)
                {
                    if (string.Equals(this.ProduitUtilise.TypeProduitId,
                        ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) &&
                        this.VinAlcUtilise.Millesime)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }
        }

        /// <summary>
        /// Définir la lecture seule de la droit acquitte.
        /// </summary>
        /// <value>L'indicateur de droit acquitte lecture seule.</value>
        [DependOn(nameof(CondiId))]
        public bool DetentionDroitLectureSeule
        {
            get
            {
                // Editable only for a VinAlc product whose packaging is in the Loge list and whose
                // VinAlc is not acquitted-only. The Loge test goes through EstCondiLoge and its
                // cached list, not through CondiUtilise.
                if (EstVinAlcool && this.EstCondiLoge(this.CondiId) && !this.VinAlcUtilise.UniquementAcquittes)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Null when the module does not implement IStockProduit. DonnerStockDisponible checks for
        /// that. EntrepotFiscalUtilise and
        /// DefinirDetentionDroitEtEtatFiscSelonStockSuspenduOuAcquitte dereference it directly.
        /// </summary>
        private IStockProduit ModuleProduitStockViti => this.Module as IStockProduit;

        /// <summary>
        /// Retourner le produit en cours d'utilisation.
        /// </summary>
        public Produit ProduitUtilise
        {
            get
            {
                // Returns null while no module is attached or while Id is empty. Otherwise, every
                // read fetches the product again through the module's product provider.
                if (this.Module != null && !Id.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var produit = this._produitProvider.ProduitUIService.DonnerElement(Id, out resultat);
                    ThrowBusinessResult(resultat);
                    return produit;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtenir l'article en cours d'utilisation.
        /// </summary>
        public Article ArticleUtilise
        {
            get
            {
                // The Article is fetched with the product Id. DefinirLotParDefaut reads its LotId
                // when a lot is mandatory.
                if (!Id.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var article = this.Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(Id, out resultat);
                    ThrowBusinessResult(resultat);
                    return article;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient la liste des conditionnements loges.
        /// </summary>
        private List<Article> _condiLogeListe = null;

        /// <summary>
        /// Retourne le conditionnement a vérifier si la condiId n'est pas nulle.
        /// </summary>
        [DependOn(nameof(CondiId))]
        public Conditionnement CondiUtilise
        {
            get
            {
                // Returns null without a module or a packaging. This lookup uses the
                // BusinessResult-returning overload: it goes through CheckBusinessResult rather
                // than ThrowBusinessResult, and then returns the result's Value.
                if (this.Module != null && !CondiId.IsNullOrEmpty())
                {
                    var resultat = this._produitProvider.ConditionnementUIService.DonnerElement(CondiId);
                    CheckBusinessResult(resultat);
                    return resultat.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Obtenir l'entrepot fiscal en cours d'utilisation.
        /// </summary>
        public EntrFisc EntrepotFiscalUtilise
        {
            get
            {
                // Both the company and the depot of the module's current item must be set. The
                // depot/company link supplies EntrFiscId, which is then resolved to the fiscal
                // warehouse. A missing link or an empty EntrFiscId gives null.
                if (!this.ModuleProduitStockViti.CurrentItemDepotId.IsNullOrEmpty() && !this.ModuleProduitStockViti.CurrentItemSocieteId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var depotSociete = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.ModuleProduitStockViti.CurrentItemSocieteId, this.ModuleProduitStockViti.CurrentItemDepotId, out resultat);
                    ThrowBusinessResult(resultat);
                    if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        BusinessResult resultat2;
                        var entrepot = this.Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out resultat2);
                        ThrowBusinessResult(resultat2);
                        return entrepot;
                    }

                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne si le conditionnement sélectionné est loge.
        /// </summary>
        /// <param name="condiId">Identifiant du conditionnement à vérifier.</param>
        /// <returns>Si le conditionnement sélectionné est loge.</returns>
        public bool EstCondiLoge(Guid? condiId)
        {
            // An empty or null id gives false without loading anything. The list is loaded only
            // while the field is null, and then reused for the rest of the view's life. A rejected
            // load gives false. The id is Loge when any Article in the list has it as ProduitId.
            if (!condiId.IsNullOrEmpty())
            {
                if (this._condiLogeListe == null)
                {
                    BusinessResult resultat;
                    this._condiLogeListe = ArticleInteropServiceProxy.Instance.ChargerListeCondiLoge(out resultat);
                    if (!CheckBusinessResult(resultat))
                    {
                        return false;
                    }
                }

                return this._condiLogeListe.Exists(condi => condi.ProduitId.IsEqual(condiId));
            }

            return false;
        }


        /// <summary>
        /// Retourne si le type de produit est vrac alcool.
        /// </summary>
        [DependOn(nameof(Id))]
        public bool EstVracVinAlc
        {
            get
            {
                // True only for a VinAlc product whose type is PRODUIT_VIN_ALCOOL_VRAC. Being a
                // VinAlc product already implies that the product was found.
                if (EstVinAlcool && this.ProduitUtilise != null)
                {
                    if (string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Retourne si le produit sélectionné est du vin alcool.
        /// </summary>
        public bool EstVinAlcool
        {
            // True when product, family and VinAlc all resolve, so it is false while Id is empty
            // or when the family has no VinAlcId.
            get { return this.VinAlcUtilise != null; }
        }


        /// <summary>
        /// Retourner si c'est une capsule neutre.
        /// </summary>
        public bool EstCapsuleNeutre
        {
            get
            {
                // Only capsule-type products are looked up as capsules. A capsule that is not
                // found, or any other product type, gives false.
                if (this.ProduitUtilise != null && string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    BusinessResult resultat;
                    var capsule = this._produitProvider.CapsuleUIService.DonnerElement(this.ProduitUtilise.Id, out resultat);
                    ThrowBusinessResult(resultat);
                    if (capsule != null)
                    {
                        return capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Neutre;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Obtenir le libelle depuis uniteStockUtilise.
        /// </summary>
        [DependOn(nameof(Id))]
        public string LibUniteStock
        {
            get
            {
                // Uses the product's own stock unit, not the UniteStockId property. The " - "
                // placeholder is shown when there is no product or unit.
                if (this.UniteStockUtilise != null)
                {
                    return this.UniteStockUtilise.Libelle;
                }

                return " - ";
            }
        }

        private FamArt FamArtUtilise
        {
            get
            {
                // Same lookup as FamArt, but based on ProduitUtilise. It is re-evaluated on each
                // read.
                if (this.ProduitUtilise != null && !this.ProduitUtilise.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var famille = this._produitProvider.FamArtUIService.DonnerElement(this.ProduitUtilise.FamPdtId.Value, out resultat);
                    ThrowBusinessResult(resultat);
                    return famille;
                }

                return null;
            }
        }

        public VinAlc VinAlcUtilise
        {
            get
            {
                // The VinAlc is resolved through FamArtUtilise and the module's ComptaMat
                // parameter provider. EstVinAlcool, and most rules that depend on VinAlc, go
                // through this property.
                if (this.FamArtUtilise != null && !this.FamArtUtilise.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    var result = this._parametreComptaMatProvider.VinAlcUIService.DonnerElement(this.FamArtUtilise.VinAlcId, out resultat);
                    ThrowBusinessResult(resultat);
                    return result;
                }

                return null;
            }
        }

        public UniteStock UniteStockUtilise
        {
            get
            {
                // Based on the product's default unit. It can differ from UniteStockId, which
                // AffecterUniteStock may set to Volume or Quantite.
                if (this.ProduitUtilise != null && this.ProduitUtilise.UniteStockId != null)
                {
                    BusinessResult resultat;
                    var result = this.Module.InstanceFor<StockDataProvider>().UniteStockUIService.DonnerElement(this.ProduitUtilise.UniteStockId, out resultat);
                    ThrowBusinessResult(resultat);
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Est ce que le produit peut il mouvementé le ComptaMat.
        /// </summary>
        public bool PeutMvterComptaMat
        {
            get
            {
                // No product gives false. A non-neutral capsule gives true. Any other product
                // gives true only when it is VinAlc or PRODUIT_DERIVE. Example: a neutral capsule
                // without a VinAlc gives false, and a plain commercial product gives false.
                if (this.ProduitUtilise != null)
                {
                    if (!string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) || this.EstCapsuleNeutre)
                    {
                        if (!this.EstVinAlcool && !string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Donner la valeur du RightType de l'état fiscal.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(CondiId))]
        public RightType EtatFiscRightType
        {
            get
            {
                // With stock parameters and a packaging, visibility follows StockPhyBtParFisca and
                // is combined with read-only when the packaging is not Loge or the VinAlc is
                // acquitted-only; && binds tighter than ||. GetMoreRestritive keeps the stricter
                // of the two. Example: visible, with a non-Loge packaging, gives read-only.
                if (this.ParametreStock != null && this.CondiUtilise != null)
                {
                    return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(BoolToVisibility(this.ParametreStock.StockPhyBtParFisca)),
                        RightTypeHelper.ReadOnlyToRightType(!this.CondiUtilise.Loge || this.EstVinAlcool && this.VinAlcUtilise.UniquementAcquittes));
                }

                // Without a packaging, only the visibility setting applies, and ParametreStock is
                // read without a null check.
                return RightTypeHelper.VisibilityToRightType(BoolToVisibility(this.ParametreStock.StockPhyBtParFisca));
            }
        }

        /// <summary>
        /// Donner la valeur du RightType de la cell editor de l'état fiscal.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(CondiId))]
        public RightType EtatFiscCellRightType
        {
            get
            {
                if (this.ParametreStock != null && this.CondiUtilise != null)
                {
                    // Hidden without stock parameters or a packaging. Otherwise, it uses the same
                    // read-only rule as EtatFiscRightType, with no visibility part.
                    return RightTypeHelper.ReadOnlyToRightType(!this.CondiUtilise.Loge || this.EstVinAlcool && this.VinAlcUtilise.UniquementAcquittes);
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Définir la visibilité du millesime.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType MillesimeRightType
        {
            get
            {
                // Products that are not VinAlc are always read-only. VinAlc products follow the
                // VisibMillesimeProduit visibility setting. When product and VinAlc resolve, that
                // setting is also made read-only unless the product is PRODUIT_VIN_ALCOOL_VRAC
                // with a vintage-tracking VinAlc.
                if (this.EstVinAlcool)
                {
                    if (this.ProduitUtilise != null && this.VinAlcUtilise != null)
                    {
                        return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.VisibMillesimeProduit).Visible), RightTypeHelper.ReadOnlyToRightType(!string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) || !this.VinAlcUtilise.Millesime));
                    }

                    return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.VisibMillesimeProduit).Visible);
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Définir la visibilité du cell editor du millesime.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType MillesimeCellRightType
        {
            get
            {
                // Hidden without a product or VinAlc, or when the VinAlc does not track vintages.
                // Editable for PRODUIT_VIN_ALCOOL_VRAC, and read-only for the other types.
                if (this.ProduitUtilise != null && this.VinAlcUtilise != null)
                {
                    if (!this.VinAlcUtilise.Millesime)
                    {
                        return RightType.Hidden;
                    }

                    if (string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return RightType.Editable;
                    }

                    return RightType.ReadOnly;
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Définir la visibilité du cell editor du Cuvée.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType CuveeCellRightType
        {
            get
            {
                // Hidden with no product or for capsules. Otherwise, read-only exactly when the
                // type is COMMERCIALISABLE.
                if (this.ProduitUtilise != null && !this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    return RightTypeHelper.ReadOnlyToRightType(string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase));
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Définir la visibilité de la cuvée.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType CuveeRightType
        {
            get
            {
                // Visibility comes from VisibCuvee. Read-only applies when there is no VinAlc,
                // when the family lacks StockDetailCuvee, or when the product is COMMERCIALISABLE.
                // Short-circuiting means the family and product are read only once a VinAlc
                // exists, which implies both resolved.
                var cuveeVisibility = RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.VisibCuvee).Visible);

                var cuveeReadOnly = RightTypeHelper.ReadOnlyToRightType(
                    this.VinAlcUtilise == null ||
                    !this.FamArtUtilise.StockDetailCuvee ||
                    string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase)  );

                return RightTypeHelper.GetMoreRestritive(cuveeVisibility, cuveeReadOnly);
            }
        }

        /// <summary>
        /// Définir la visibilité du conditionnement.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType CondiRightType
        {
            get
            {
                // Derived products, and the no-product case, are read-only. Other products are
                // read-only exactly when they are COMMERCIALISABLE.
                if (this.ProduitUtilise != null && !string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                {
                    return RightTypeHelper.ReadOnlyToRightType(string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase));
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Définir la visibilité du conditionnement.
        /// </summary>
        /// <value>La visibilité du produit.</value>
        [DependOn(nameof(Id))]
        public Visibility CondiVisibility
        {
            get
            {
                // Shown only inside SaisieMvtProduitOenoModule. Hidden, unlike Collapsed, still
                // reserves the editor's layout space.
                if (this.Module is SaisieMvtProduitOenoModule)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Définir la visibilité du cell editor de l'emplacement.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(Id))]
        public RightType EmplacementCellRightType
        {
            get
            {
                // Location is editable only for products with GestionEmplacement, and read-only
                // when there is no product.
                if (this.ProduitUtilise != null && this.ProduitUtilise.GestionEmplacement)
                {
                    return RightType.Editable;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Définir la visibilité du cell editor de la détention droit .
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(CondiId))]
        public RightType DetentionDroitCellRightType
        {
            get
            {
                // Same rule as DetentionDroitLectureSeule, except that the Loge test reads
                // CondiUtilise.Loge instead of the cached Loge list.
                if (this.CondiUtilise != null && this.CondiUtilise.Loge && this.EstVinAlcool && !this.VinAlcUtilise.UniquementAcquittes)
                {
                    return RightType.Editable;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Définir la visibilité du cell editor de la contenant.
        /// </summary>
        /// <value>La valeur du RightType.</value>
        [DependOn(nameof(CondiId))]
        public RightType ContenantCellRightType
        {
            get
            {
                // Containers can be edited only for a packaging that is not Loge. With no
                // packaging, they are read-only.
                if (this.CondiUtilise != null && !this.CondiUtilise.Loge)
                {
                    return RightType.Editable;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Obtient les paramètres de stocks.
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                // Not cached: each read asks the service again and throws on failure.
                // EtatFiscRightType reads it more than once per evaluation.
                BusinessResult resultat;
                var parametreStock = this._stockProvider.ParamStockUIService.DonnerElement(out resultat);
                ThrowBusinessResult(resultat);
                return parametreStock;
            }
        }

        /// <summary>
        /// Donner le fournisseur de données du stock.
        /// </summary>
        private StockDataProvider _stockProvider => this.Module.InstanceFor<StockDataProvider>();

        /// <summary>
        /// Donner le fournisseur de données des produits.
        /// </summary>
        private ProduitDataProvider _produitProvider => this.Module.InstanceFor<ProduitDataProvider>();

        /// <summary>
        /// Donner le fournisseur de données des paramètres ComptaMat.
        /// </summary>
        private ParametreComptaMatDataProvider _parametreComptaMatProvider => this.Module.InstanceFor<ParametreComptaMatDataProvider>();

        /// <summary>
        /// Donner le fournisseur de données de l'inventaire.
        /// </summary>
        private InventaireDataProvider InventaireDataProvider => this.Module.InstanceFor<InventaireDataProvider>();

        #endregion

        #region Evenements

        /// <summary>
        /// Convertir les décontenus en contenants.
        /// </summary>
        private void ListeContenuIdProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // Runs only when the new content list has items. A cleared or null list, as after
            // CondiIdProperty_Changed clears it, leaves ListeContenantId as it was. Otherwise, the
            // container list is rebuilt from each content's ContenantId. Example: contents [c1,
            // c2], where c1 holds container A and c2 has none, give [A].
            if (e.CurrentItems != null && e.CurrentItems.Count > 0)
            {
                ListeContenantId.Clear();
                foreach (Guid guid in e.CurrentItems)
                {
                    BusinessResult result;
                    var contenuListe = InventaireDataProvider.ListeContenusUIService.DonnerElement(guid, out result);
                    if (contenuListe != null)
                    {
                        if (contenuListe.ContenantId.HasValue)
                        {
                            // Contents without a container, or not found, add nothing. Two
                            // contents sharing a container add it twice.
                            ListeContenantId.Add(contenuListe.ContenantId.Value);
                        }
                    }

                    // The result is checked after each item is processed, so a failure on the
                    // third item leaves the containers of the first two already added.
                    ThrowBusinessResult(result);
                }
            }
        }

        #endregion
    }
}
