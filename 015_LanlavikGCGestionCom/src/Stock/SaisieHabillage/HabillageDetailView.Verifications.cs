/*
 * Validates one detail line of an habillage entry and exposes the records its ids point to.
 * Verifier_CoherenceGenerale collects location errors into a BusinessResult, judged against the
 * parent HabillageView's depot. A static Changing handler rejects negative PuHabille values, and
 * VerifierDetentionEnDroitsTireBouche flags a missing PdtUtiliseDetentionDroitId. Each lookup
 * property turns an id into an entity through a data provider's UI service, returns null for an
 * empty id, and passes the service result to ThrowBusinessResult. None of these lookups caches, so
 * chained ones repeat the lookups beneath them; only the nomenclature flags are cached, keyed on
 * the habillé product id.
 */
using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using IP = Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes;
using IPR = Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes;
using HGC = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Habillage;
using GCR = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Habillage;
using EGC=Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Emplacement;
using EGCR=Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Emplacement;
using ConcreteEntityType = Lanlavik.GC.GestionCom.Stock.HabillageDetail;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    using IP = Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes;
    /// <summary>
    /// Vue détail des Habillages.
    /// </summary>
    public partial class HabillageDetailView : EntityViewBase<ConcreteEntityType>
    {
        #region Méthodes privées
         /// <summary>
         /// Checks presence only: any set PdtUtiliseDetentionDroitId passes, whatever record it
         /// points to.
         /// </summary>
         private void VerifierDetentionEnDroitsTireBouche()
    {
        if (PdtUtiliseDetentionDroitId.IsNullOrEmpty())
        {
            // The lambda tells CheckBusinessError which property the
            // PdtUtiliseDetentionDroitObligatoire error is attached to, paired with its message
            // resource.
            CheckBusinessError(() => PdtUtiliseDetentionDroitId, HGC.PdtUtiliseDetentionDroitObligatoire, GCR.PdtUtiliseDetentionDroitObligatoire);
        }
    }
        #endregion

        /// <summary>
        /// Procédure de verification général de la cohérence de l'entité.
        /// </summary>
        public void Verifier_CoherenceGenerale(out BusinessResult businessResult)
        {
            // A fresh result is built on each call, so errors never carry over between checks; the
            // caller reads the violations rather than getting an exception.
            businessResult = new BusinessResult();
            // When the parent entry has a depot that manages locations, each product that manages
            // them needs a location inside that depot; otherwise no location may be filled in.
            // ParentView must be a HabillageView for these casts.
            if (((HabillageView)ParentView).Depot != null && ((HabillageView)ParentView).Depot.GestionEmplacement)
            {
                //****utilisée
                if (ProduitUtilise != null && ProduitUtilise.GestionEmplacement)
                {
                    // Worked case, with both the depot and the produit utilisé managing locations:
                    // no EmplacementUtiliseId gives EmplacementObligatoire. An id whose location
                    // has another DepotId than the parent's gives EmplacementHorsDepot, with the
                    // location label and depot code as message arguments. A product that does not
                    // manage locations but has one filled in gives EmplacementDepotNonGere.
                    if (!EmplacementUtiliseId.HasValue)
                        businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementUtiliseIdProperty.Name].Violations.Add(
                                    EGC.EmplacementObligatoire, BusinessViolationLevel.Error, EGCR.EmplacementObligatoire);
                    else if(!EmplacementUtilise.DepotId.IsEqual(((HabillageView)ParentView).DepotId))
                        businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementUtiliseIdProperty.Name].Violations.Add(
                                    EGC.EmplacementHorsDepot, BusinessViolationLevel.Error, EGCR.EmplacementHorsDepot, EmplacementUtilise.Libelle,((HabillageView)ParentView).Depot.Code);
                }
                else if (!EmplacementUtiliseId.IsNullOrEmpty())
                    businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementUtiliseIdProperty.Name].Violations.Add(
                                    EGC.EmplacementDepotNonGere, BusinessViolationLevel.Error, EGCR.EmplacementDepotNonGere);
                //*****Habillé
                if(ProduitHabille != null && ProduitHabille.GestionEmplacement)
                {
                    // Unlike the utilisé side, this tests the loaded location, so an id for which
                    // the lookup yields null is also reported as EmplacementObligatoire.
                    if (EmplacementHabille == null)
                        businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementHabilleIdProperty.Name].Violations.Add(
                                    EGC.EmplacementObligatoire, BusinessViolationLevel.Error, EGCR.EmplacementObligatoire);
                    else if (!EmplacementHabille.DepotId.IsEqual(((HabillageView)ParentView).DepotId))
                        businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementHabilleIdProperty.Name].Violations.Add(
                                    EGC.EmplacementHorsDepot, BusinessViolationLevel.Error, EGCR.EmplacementHorsDepot, EmplacementHabille.Libelle,((HabillageView)ParentView).Depot.Code);
                }
                else if (!EmplacementHabilleId.IsNullOrEmpty())
                    businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementHabilleIdProperty.Name].Violations.Add(
                                    EGC.EmplacementDepotNonGere, BusinessViolationLevel.Error, EGCR.EmplacementDepotNonGere);
            }
            else
            {
                // Without a depot, or with one that does not manage locations, any filled-in
                // location on either side is an EmplacementDepotNonGere error; both sides are
                // tested separately, so two violations can be added.
                if (!EmplacementUtiliseId.IsNullOrEmpty())
                    businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementUtiliseIdProperty.Name].Violations.Add(
                                    EGC.EmplacementDepotNonGere, BusinessViolationLevel.Error, EGCR.EmplacementDepotNonGere);
                if (!EmplacementHabilleId.IsNullOrEmpty())
                    businessResult.EntitiesRef[Entity].PropertiesRef[EmplacementHabilleIdProperty.Name].Violations.Add(
                                    EGC.EmplacementDepotNonGere, BusinessViolationLevel.Error, EGCR.EmplacementDepotNonGere);
            }
        }

        /// <summary>
        /// Static handler for changes to PuHabille. A negative proposed price adds PrixNegatif on
        /// the line's entity; null and zero pass, because a lifted comparison with null is false.
        /// For example -0.5 is rejected and 0 is accepted.
        /// </summary>
        private static void PuHabilleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ConcreteEntityType, HabillageDetailView, double?> e)
        {
            // The violation is keyed by the literal property name, so it must match the PuHabille
            // property name.
            if (e.ProposedValue < 0)
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["PuHabille"].Violations.Add(IP.PrixNegatif, BusinessViolationLevel.Error, IPR.PrixNegatif);
        }
        /// <summary>
        /// Default location record for the parent's depot, fetched again on every read.
        /// </summary>
        public EmplacementDepotDefaut EmplacementParDefaut
        {
            get
            {
                // Returns null when the view has no parent yet or the parent has no depot id, so
                // callers must handle a missing default.
                if (ParentView != null && !(((HabillageView)ParentView).DepotId.IsNullOrEmpty()))
                {
                    BusinessResult businessResult;
                    // The service result goes to ThrowBusinessResult before the record is
                    // returned, the same pattern each lookup property below follows.
                    var emplacementdepdfaut = Module.InstanceFor<StockDataProvider>().EmplacementDepotDefautUIService.DonnerElement(((HabillageView)ParentView).DepotId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return emplacementdepdfaut;
                }
                return null;
            }
        }
        /// <summary>
        /// Loads the produit utilisé from its id on every read; code that reads it several times,
        /// as the location check does, makes one service call per read.
        /// </summary>
        public Produit ProduitUtilise
        {
            get
            {
                if (!ProduitUtiliseId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var produitUtilise = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitUtiliseId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return produitUtilise;
                }
                return null;
            }
        }
        /// <summary>
        /// Same lookup as ProduitUtilise for the habillé product, null when ProduitHabilleId is
        /// empty.
        /// </summary>
        public Produit ProduitHabille
        {
            get
            {
                if (!ProduitHabilleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var produitHabille = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitHabilleId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return produitHabille;
                }
                return null;
            }
        }
        /// <summary>
        /// Charge la nomenclature des produits habillés
        /// </summary>
        private void ChargerNomencReadOnly()
        {
            // Flags are queried only when the nomenclature concept is visible and a habillé
            // product is set; otherwise both are forced to true and the remembered product is
            // cleared.
            if (Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Nomenclature) && !ProduitHabilleId.IsNullOrEmpty())
            {
                BusinessResult result;
                bool readOnly;
                bool readOnlyClient;
                // Passes the product id and the stored data value of NomencSortie.Client, and
                // receives the two flags through out parameters.
                ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(ProduitHabilleId, Lanlavik.Data.EnumHelper.GetDataValue(Produits.ProduitCst.NomencSortie.Client), out readOnly, out readOnlyClient, out
                    result);
                // Both out flags are inverted before storing, so true from the service yields a
                // ReadOnly flag of false.
                _nomencHabilleReadOnly = !readOnly;
                _nomencHabilleClientReadOnly = !readOnlyClient;
                // Remembering which product the flags belong to lets the two properties below skip
                // the service call until ProduitHabilleId changes.
                _nomencHabilleVisibiliteProduit = ProduitHabilleId;
            }
            else
            {
                _nomencHabilleReadOnly = true;
                _nomencHabilleClientReadOnly = true;
                _nomencHabilleVisibiliteProduit = null;
            }
        }

        /// <summary>
        /// Le produit habillé est déjà utilisé sur une nomenclature
        /// </summary>
        public bool NomencHabilleReadOnly
        {
            get
            {
                // No habillé product means read-only, answered without touching the cached flags.
                if (ProduitHabilleId.IsNullOrEmpty())
                    return true;
                // Reloads only when the cached flags belong to another product: after switching
                // from product A to B, the first read calls the service and later reads of either
                // property reuse the stored values.
                if (!_nomencHabilleVisibiliteProduit.IsEqual(ProduitHabilleId))
                    ChargerNomencReadOnly();
                return _nomencHabilleReadOnly;
            }
        }

        /// <summary>
        /// Le produit habillé est déjà utilisé sur une nomenclature client
        /// </summary>
        public bool NomencHabilleClientReadOnly
        {
            get
            {
                if (ProduitHabilleId.IsNullOrEmpty())
                    return true;
                // Shares the cache with NomencHabilleReadOnly, so one reload fills both flags.
                if (!_nomencHabilleVisibiliteProduit.IsEqual(ProduitHabilleId))
                    ChargerNomencReadOnly();
                return _nomencHabilleClientReadOnly;
            }
        }

        /// <summary>
        /// Article view of the habillé product, looked up with the same ProduitHabilleId through
        /// the interop article service.
        /// </summary>
        public Article ArticleHabille
        {
            get
            {
                if (!ProduitHabilleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var articleHabille = Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(ProduitHabilleId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return articleHabille;
                }
                return null;
            }
        }
        /// <summary>
        /// Article counterpart of ProduitUtilise, keyed on ProduitUtiliseId.
        /// </summary>
        public Article ArticleUtilise
        {
            get
            {
                if (!ProduitUtiliseId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var articleUtilise = Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(ProduitUtiliseId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return articleUtilise;
                }
                return null;
            }
        }
        /// <summary>
        /// Conditionnement of the utilisé side, loaded from CondiUtiliseId on every read.
        /// </summary>
        public Conditionnement CondiUtilise
        {
            get
            {
                if (!CondiUtiliseId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var condiutilise = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(CondiUtiliseId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return condiutilise;
                }
                return null;
            }
        }
        /// <summary>
        /// Same as CondiUtilise for the habillé side.
        /// </summary>
        public Conditionnement CondiHabille
        {
            get
            {
                if (!CondiHabilleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var condihabille = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(CondiHabilleId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return condihabille;
                }
                return null;
            }
        }
        public Emballage EmbalUtilise
        {
            get
            {
                // ProduitUtilise is read three times here, so one read with a product and an
                // EmballageId costs three product lookups plus the emballage lookup.
                if (ProduitUtilise != null && !ProduitUtilise.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var emballage = Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(ProduitUtilise.EmballageId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return emballage;
                }
                return null;
            }
        }
        /// <summary>
        /// Mirror of EmbalUtilise, using ProduitHabille and its EmballageId.
        /// </summary>
        public Emballage EmbalHabille
        {
            get
            {
                if (ProduitHabille != null && !ProduitHabille.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var emballage = Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(ProduitHabille.EmballageId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return emballage;
                }
                return null;
            }
        }
        /// <summary>
        /// CapsuleId is nullable; Value is taken only after the empty check.
        /// </summary>
        public Capsule Capsule
        {
            get
            {
                if (!CapsuleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var capsuleProduit = Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(CapsuleId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return capsuleProduit;
                }
                return null;
            }
        }
        /// <summary>
        /// Client from the nullable ClientId, loaded through the tiers data provider.
        /// </summary>
        public Client Client
        {
            get
            {
                if (!ClientId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var client = Module.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(ClientId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return client;
                }
                return null;
            }
        }
        /// <summary>
        /// Article family reached through the produit utilisé's FamPdtId; null when there is no
        /// product or no family.
        /// </summary>
        public FamArt FamArtUtilise
        {
            get
            {
                if (ProduitUtilise != null && !ProduitUtilise.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var famart = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(ProduitUtilise.FamPdtId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return famart;
                }
                return null;

            }
        }
        /// <summary>
        /// Same chain for the habillé product.
        /// </summary>
        public FamArt FamArtHabillee
        {
            get
            {
                if(ProduitHabille!=null && !ProduitHabille.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var famarthabillee = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(ProduitHabille.FamPdtId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return famarthabillee;
                }
                return null;
            }
        }
        public VinAlc VinAlcUtilise
        {
            get
            {
                // When every link is set, one read makes thirteen service calls: FamArtUtilise is
                // read three times, and each of those reads ProduitUtilise three times and loads
                // the family once, before the final VinAlc lookup.
                if(FamArtUtilise!=null && !FamArtUtilise.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var vinalc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(FamArtUtilise.VinAlcId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return vinalc;
                }
                return null;
            }
        }
        /// <summary>
        /// Same chain, starting from the habillé product's family.
        /// </summary>
        public VinAlc VinAlcHabille
        {
            get
            {
                if(FamArtHabillee!=null && !FamArtHabillee.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var vinalchabillee = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(FamArtHabillee.VinAlcId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return vinalchabillee;
                }
                return null;
            }
        }
        /// <summary>
        /// Utilisé location; Verifier_CoherenceGenerale compares its DepotId with the parent's
        /// depot.
        /// </summary>
        public Emplacement EmplacementUtilise
        {
            get
            {
                if (!EmplacementUtiliseId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var emplacement = Module.InstanceFor<StockDataProvider>().EmplacementUIService.DonnerElement(EmplacementUtiliseId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return emplacement;
                }
                return null;
            }
        }
        /// <summary>
        /// Habillé location; a null result here is what raises EmplacementObligatoire in the
        /// location check.
        /// </summary>
        public Emplacement EmplacementHabille
        {
            get
            {
                if (!EmplacementHabilleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    var emplacement = Module.InstanceFor<StockDataProvider>().EmplacementUIService.DonnerElement(EmplacementHabilleId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return emplacement;
                }
                return null;
            }

        }

        /// <summary>
        /// Détermine sous quelle forme les produits utilisés sont gérés dans les conditionnements produits (article/produit)
        /// </summary>
        public Lanlavik.Data.EntityKey ProduitUtiliseKey
        {
            // Stored through the view's property system under ProduitUtiliseKeyProperty, so reads
            // and writes go through GetValue and SetValue.
            get { return GetValue(ProduitUtiliseKeyProperty); }
            set { SetValue(ProduitUtiliseKeyProperty, value); }
        }

        /// <summary>
        /// Initialise la clé produit utilisé en fonction de la gestion article/produit
        /// </summary>
        private void RenseignerProduitUtiliseKey(HabillageDetailView detailView)
        {
            // The key is always rebuilt from a new ProduitListe; with no ProduitUtiliseId it is
            // created from a list with nothing filled in.
            ProduitListe produitListe = new ProduitListe();
            if (!this.ProduitUtiliseId.IsNullOrEmpty())
            {
                produitListe.Id = this.ProduitUtiliseId;
                produitListe.ProduitInfosListe = new ProduitInfosListe();
                // Conditionnement and millésime come from the loaded product and stay null if the
                // lookup returns nothing; these two lines read ProduitUtilise twice each, so up to
                // four product lookups.
                produitListe.ProduitInfosListe.CondiId = ProduitUtilise == null ? null : ProduitUtilise.CondiProduitId;
                produitListe.ProduitInfosListe.MillesimeId = ProduitUtilise == null ? null : ProduitUtilise.MillesimeId;
                // The cuvée comes from this view's own CuveeUtiliseId, not from the product.
                produitListe.ProduitInfosListe.CuveeId = this.CuveeUtiliseId;
            }
            // Values are read from this view, but the key is written onto detailView, which the
            // caller supplies and which may be another line.
            detailView.ProduitUtiliseKey = Lanlavik.Data.EntityKey.Create(produitListe);
        }
    }
}
