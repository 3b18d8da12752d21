/*
 * Turns the stored identifiers of a bottling entry into full entities through read-only computed
 * properties. Each property gets a data provider from Module.InstanceFor, calls the matching UI
 * service's DonnerElement, and passes the BusinessResult to ThrowBusinessResult before returning.
 * Most properties return null without a service call when their id is empty. The static
 * constructor attaches validation, initialization, default-value and property-change handlers to
 * the shared MisesBtViewInstance and ProduitCuverieObtenuIdProperty descriptors. One of these
 * handlers derives ProduitObtenuId from the chosen cellar product through a chain of lookups.
 */
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.UI;
using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.DynamicData;
using Lanlavik.Utilities;

using Lanlavik.GC.Common.Lookup.Conditions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Overlays;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using Stock = Lanlavik.GC.GestionCom.Stock;
    using Common = Lanlavik.GC.Common;
    using Lanlavik.Windows.Data.PropertyDescription;
    public partial class MisesBtView
    {
        #region proprietes calculées
        /// <summary>
        /// The getter keeps no copy of the entity, so every read of CuveeUtilise makes a new
        /// service call.
        /// </summary>
        public Stock.Cuvee CuveeUtilise
        {
            get
            {
                // CuveeUtiliseId is nullable, and .Value is only read after this test, so a null
                // or empty id returns null without touching the service.
                if (!this.CuveeUtiliseId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    Cuvee cuvee =
                       this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().CuveeUIService.DonnerElement(this.CuveeUtiliseId.Value, out resultat);
                    // The result goes to ThrowBusinessResult before the entity is returned, so the
                    // lookup outcome is handled before any caller sees the value.
                    this.ThrowBusinessResult(resultat);
                    return cuvee;
                }
                else
                {
                    return null;
                }
            }
        }
        public Stock.Depot DepotUtilise
        {
            get
            {
                // Unlike CuveeUtilise, the depot id is passed to DonnerElement as it is, without
                // .Value.
                if (!this.ProduitUtiliseDepotId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    Depot cuvee =
                        this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().DepotUIService.DonnerElement(this.ProduitUtiliseDepotId, out resultat);
                    this.ThrowBusinessResult(resultat);
                    return cuvee;
                }
                else
                {
                    return null;
                }
            }
        }
        public Stock.Depot DepotObtenu
        {
            get
            {
                if (!this.VinObtenuDepotId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    Depot cuvee =
                        this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().DepotUIService.DonnerElement(this.VinObtenuDepotId, out resultat);
                    this.ThrowBusinessResult(resultat);
                    return cuvee;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// The default location is looked up by the depot id ProduitUtiliseDepotId, the same key
        /// DepotUtilise uses, and not by a location id.
        /// </summary>
        public EmplacementDepotDefaut EmplacementUtiliseParDefaut
        {
            get
            {
                if (!this.ProduitUtiliseDepotId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    EmplacementDepotDefaut emplacement =
                        this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().EmplacementDepotDefautUIService.DonnerElement(this.ProduitUtiliseDepotId, out resultat);
                    this.ThrowBusinessResult(resultat);
                    return emplacement;
                }
                else
                {
                    return null;
                }
            }
        }
        public Common.Tiers.EntrepriseFacturante SocieteGc
        {
            get
            {
                // The company comes from the common data provider rather than the stock one, keyed
                // by SocieteId.
                if (!this.SocieteId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    Common.Tiers.EntrepriseFacturante societe =
                       this.Module.InstanceFor<Common.CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(this.SocieteId, out resultat);
                    this.ThrowBusinessResult(resultat);
                    return societe;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// There is no empty-id guard here, so the lookup runs even when SocieteId or
        /// ProduitUtiliseDepotId is missing. What happens then depends on DonnerElementParEntityKey
        /// and ThrowBusinessResult.
        /// </summary>
        public DepotSociete DepotSocieteUtilise
        {
            get
            {
                Lanlavik.Data.BusinessResult resultat;
                DepotSociete depotSociete;
                // The link is found by the pair (SocieteId, ProduitUtiliseDepotId), which ties the
                // depot of the product used to the current company.
                depotSociete = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.ProduitUtiliseDepotId, out resultat);
                this.ThrowBusinessResult(resultat);
                return depotSociete;
            }
        }
        public DepotSociete DepotSocieteObtenu
        {
            get
            {
                Lanlavik.Data.BusinessResult resultat;
                DepotSociete depotSociete;
                // Same pair lookup as DepotSocieteUtilise, but for the depot that receives the
                // resulting wine.
                depotSociete = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.VinObtenuDepotId, out resultat);
                this.ThrowBusinessResult(resultat);
                return depotSociete;
            }
        }
        public Lanlavik.GC.ComptaMat.Parametre.EntrFisc EntrFisc
        {
            get
            {
                Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = null;
                // DepotSocieteUtilise is computed on each read, so this test and the call below
                // make three separate service calls for one EntrFisc read.
                if (this.DepotSocieteUtilise != null && !this.DepotSocieteUtilise.EntrFiscId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult resultat;
                    entrFisc = this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(this.DepotSocieteUtilise.EntrFiscId.Value, out resultat);
                    this.ThrowBusinessResult(resultat);
                }
                // Stays null when there is no company-depot link or that link has no EntrFiscId.
                return entrFisc;
            }
        }
        /// <summary>expose la propriété EmbouteilleurId de l'entity sous la forme d'un Fournisseur</summary>
        public Lanlavik.GC.GestionCom.Tiers.Fournisseur EmbouteilleurUtilise
        {
            get
            {
                if (!this.EmbouteilleurId.IsNullOrEmpty())
                {
                    Lanlavik.Data.BusinessResult getResult;
                    Lanlavik.GC.GestionCom.Tiers.Fournisseur montabletiers = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.TiersDataProvider>().FournisseurUIService.DonnerElement(this.EmbouteilleurId.Value, out getResult);
                    this.ThrowBusinessResult(getResult);
                    return montabletiers;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        /// <summary>
        /// A static constructor runs once per type, so these handlers are attached once to the
        /// shared descriptors and not once per view.
        /// </summary>
        static MisesBtView()
        {
            MisesBtViewInstance.Validating += MisesBtViewInstance_Validating;
            MisesBtViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<MisesBt, MisesBtView>>(MisesBtViewInstance_Initialized);
            MisesBtViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MisesBt, MisesBtView>>(MisesBtViewInstance_SetDefaultValues);

            // Caps the comment length at the shared observations size used across the common
            // module.
            CommentaireProperty.MaxLength = Common.CommonCst.TailleDonnees.OBSERVATIONS_TAILLE;
            #region OnPropertyChanged
            // Two id changes get handlers: the cuvée used and the cellar product obtained.
            CuveeUtiliseIdProperty.Changed += CuveeUtiliseIdProperty_Changed;
            ProduitCuverieObtenuIdProperty.Changed += ProduitCuverieObtenuIdProperty_Changed;
            #endregion

        }
        #region OnPropertyChanged
        /// <summary>
        /// Derives ProduitObtenuId in four steps: cellar product, then its FamPdtId, then the
        /// VinAlc record, then its Code, then the bulk-wine product with that code. For example,
        /// picking a cellar product whose family is a VinAlc with code C sets ProduitObtenuId to
        /// the Id of the bulk-wine product whose code is C.
        /// </summary>
        private static void ProduitCuverieObtenuIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid?> e)
        {
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                Lanlavik.Data.BusinessResult<Cuverie.Produit> resultatcuverie = e.EntityView.Module.InstanceFor<Cuverie.ProduitUIService>().DonnerElement(e.CurrentValue.Value);
                // Each step checks the BusinessResult before reading Value. A failed lookup, a
                // missing product or a null family stops the chain and leaves ProduitObtenuId
                // unchanged.
                if (e.EntityView.CheckBusinessResult(resultatcuverie) && resultatcuverie.Value != null && resultatcuverie.Value.FamPdtId != null)
                {
                    Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> resultatvinalc = e.EntityView.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(resultatcuverie.Value.FamPdtId.Value);
                    if (e.EntityView.CheckBusinessResult(resultatvinalc) && resultatvinalc.Value != null)
                    {
                        var resultatFamille = e.EntityView.Module.InstanceFor<GestionCom.Produits.ProduitVracVinAlcUIService>().DonnerElementParCode(resultatvinalc.Value.Code);
                        if (e.EntityView.CheckBusinessResult(resultatFamille) && resultatFamille.Value != null)
                        {
                            // Sets the value through SetValueWithoutEdit instead of the property
                            // setter. The return then skips the rest of the handler.
                            e.EntityView.SetValueWithoutEdit(ProduitObtenuIdProperty, (Guid?)resultatFamille.Value.Id);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Clearing the cellar product also clears the obtained product, here through the
                // ordinary setter rather than SetValueWithoutEdit.
                e.EntityView.ProduitObtenuId = null;
            }
        }
        #endregion
    }
}
