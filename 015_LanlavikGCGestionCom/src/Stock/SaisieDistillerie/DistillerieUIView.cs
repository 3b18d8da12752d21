/*
 * View model for a distillery entry that shows how much of six by-products is available at the
 * chosen company, depot and location. Each StockDisponible getter first calls
 * MettreAJourSvgDonneesStock(false), which reloads ListeStocks from the stock service only when
 * the depot, location or company differ from the values saved at the last load and both depot and
 * company are set. The getter then finds that product's row in the cached list and returns
 * QtPhysique minus QtBRVente and QtBCVente, or 0 when there is no row. A new entity gets a
 * Distillerie dated with the working date.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilities;
using Lanlavik.GC.GestionCom.Produits;
using Tools.IW;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDistillerie
{
    #region DistilleriePropertyDescriptor

    public class DistillerieUIView : EntityViewBase<DistillerieUI>
    {
        public DistillerieUIView()
        {
            // The handler is attached to the static DistillerieUIViewInstance descriptor and fills
            // in the Distillerie of each newly created DistillerieUI.
            DistillerieUIViewInstance.SetDefaultValues += DistillerieUIViewInstance_SetDefaultValues;
            // Starts empty so that getters read before any load find no row and return 0 instead
            // of failing on a null list.
            ListeStocks = new List<Stock>();
        }

        void DistillerieUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DistillerieUI, DistillerieUIView> e)
        {
            e.NewEntity.Distillerie = new Distillerie();
            // Dt takes the folder's working date, while DtSysteme records the actual clock time of
            // creation.
            e.NewEntity.Distillerie.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
            e.NewEntity.Distillerie.DtSysteme = DateTime.Now;
        }
        
        #region Données Stock
        /// <summary>
        /// Cached stock rows, valid for the key saved in the three Svg fields below.
        /// </summary>
        private List<Stock> ListeStocks { get; set; }
        /// <summary>
        /// The Svg fields start as Guid.Empty and null, so the first read with a depot and company
        /// set counts as a change and triggers a load.
        /// </summary>
        private Guid SvgDepotId { get; set; }
        private Guid? SvgEmplacementId { get; set; }
        private Guid SvgSocieteId { get; set; }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleLies
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // The product is looked up by code on every read; Find yields null when the
                // service returned no row for it.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.LIES).Id);
                if (item != null)
                {
                    // Example: QtPhysique 100, QtBRVente 20 and QtBCVente 5 give 75; the result is
                    // negative when the two sales quantities exceed the physical quantity.
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    // Reached when the product has no stock row, including when depot or company
                    // is not yet chosen and the list is still empty.
                    return 0;
                }
            }
        }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleDRABlanc
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // Same computation as above, for the DRAB product.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.DRAB).Id);
                if (item != null)
                {
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleDRARouge
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // Same computation, for the DRAR product.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.DRAR).Id);
                if (item != null)
                {
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleRebeches
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // Same computation, for the REBECHES product.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.REBECHES).Id);
                if (item != null)
                {
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleBVD
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // Same computation, for the BVD product.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.BVD).Id);
                if (item != null)
                {
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DependOn("Distillerie.DepotId")]
        [DependOn("Distillerie.SocieteId")]
        [DependOn("Distillerie.EmplacementId")]
        public decimal StockDisponibleBourbes
        {
            get
            {
                MettreAJourSvgDonneesStock(false);
                // Same computation, for the BOURBES product.
                Stock item = ListeStocks.Find(x => x.ProduitId == Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.BOURBES).Id);
                if (item != null)
                {
                    return (decimal)(item.QtPhysique - item.QtBRVente - item.QtBCVente);
                }
                else
                {
                    return 0;
                }
            }
        }

        public static Visibility VolumeBourbesVisibilite
        {
            get
            {
                // Static and independent of the entity: visible when either cave register module
                // is active in the default folder context, otherwise collapsed.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif==true || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif==true )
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

        #region Methodes
        /// <summary>
		///  Compare les informations actuelles par rapport a la précédente récupération des données de stock.
		/// </summary>
		/// <returns>
		///  True si changement.
		/// </returns>
		private bool ChangementDonneesStock()
        {
            // A change only counts when depot and company are both set; for example, clearing the
            // depot leaves the key as it was and keeps the previous list, so getters go on showing
            // the old figures.
            if ((this.Distillerie.DepotId != this.SvgDepotId || this.Distillerie.EmplacementId != this.SvgEmplacementId || this.Distillerie.SocieteId != this.SvgSocieteId)
                   && (!this.Distillerie.DepotId.IsNullOrEmpty() && !this.Distillerie.SocieteId.IsNullOrEmpty()))
            {
                return true;
            }
            return false;
        }

        public void MettreAJourSvgDonneesStock(bool forcerMiseAJour)
        {
            // forcerMiseAJour reloads even without a change, and in that case skips the check that
            // depot and company are set.
            if (ChangementDonneesStock() || forcerMiseAJour)
            {
                // The key is saved before querying, so later reads with the same selection reuse
                // ListeStocks instead of calling the service again.
                SvgDepotId = this.Distillerie.DepotId;
                SvgEmplacementId = this.Distillerie.EmplacementId;
                SvgSocieteId = this.Distillerie.SocieteId;

                // These are the same six product codes that the getters search for, so each getter
                // can find its row in one shared list.
                List<Guid> listeProduitsIds = new List<Guid> {
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.LIES).Id,
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.DRAR).Id,
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.DRAB).Id,
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.REBECHES).Id,
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.BVD).Id,
                Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.BOURBES).Id};

                BusinessResult results;
                // One service call returns the rows for all six products at this company, depot
                // and optional location, replacing the whole cached list.
                ListeStocks = Lanlavik.ServiceModel.ServiceProviderHelper<IStockService>.Instance.
                    RechercherStocksListeProduits(this.Distillerie.SocieteId, this.Distillerie.DepotId, listeProduitsIds, this.Distillerie.EmplacementId, out results);
                // The service's outcome is passed to CheckBusinessResult after the list has
                // already been replaced.
                CheckBusinessResult(results);
            }
        }
        #endregion

        public DistillerieView Distillerie
        {
            get
            {
                // The referenced Distillerie view is read through the static DistillerieProperty
                // descriptor.
                return GetValue<DistillerieView>(DistillerieProperty);
            }
        }

        /// <summary>
        /// Static descriptor whose SetDefaultValues event is used by the constructor to initialise
        /// new entities.
        /// </summary>
        public static readonly EntityInstanceProperty<DistillerieUI, DistillerieUIView> DistillerieUIViewInstance = new EntityInstanceProperty<DistillerieUI, DistillerieUIView>();

        /// <summary>
        /// Links the DistillerieUI entity to its Distillerie reference under the name
        /// "Distillerie", which is also the prefix used in the DependOn paths.
        /// </summary>
        public static readonly EntityReferenceProperty<DistillerieUI, DistillerieUIView, Distillerie, DistillerieView> DistillerieProperty = new EntityReferenceProperty<DistillerieUI, DistillerieUIView, Distillerie, DistillerieView>("Distillerie");
    }

    #endregion
}
