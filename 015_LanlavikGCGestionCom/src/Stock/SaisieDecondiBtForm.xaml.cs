/*
 * Sets up the destocking-entry form with its own module and narrows the product-stock lookup to
 * items that match the record being edited. The constructor builds the controls, attaches the
 * module, then hooks the Initialize event of the xProduitStock lookup. When that event fires, the
 * handler fills the lookup filter from the module's current item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.ServiceModel;
using Lanlavik.Framework.UI;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Framework.UI;
using Lanlavik.Windows.Data.EntityFilters;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Services;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock.SaisieDecondiBt;
using Lanlavik.GC.GestionCom.UITools;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Client;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDecondiBtForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new SaisieDecondiBtModule();
        }
        /// <summary>
        /// Hides the base property so callers get the typed module; the getter casts the shared
        /// InternalModule, so any other module type stored there makes the cast throw.
        /// </summary>
        public new SaisieDecondiBtModule Module
        {
            get
            {
                return (SaisieDecondiBtModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        #region constructeur et procedures

        public SaisieDecondiBtForm()
        {
            this.InitializeComponent();
            // Module stays null until this call, which is why the lookup handler checks for null.
            this.InitializeModule();

            ProduitListeLookupModule.LookupEvents[this.xProduitStock].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(this.SaisieDecondiBtForm_Initialize);
        }

        private void SaisieDecondiBtForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // With no module or current item the filter is left as the lookup supplied it, and no
            // defaults are applied.
            if ((this.Module != null) && (this.Module.CurrentItem != null))
            {
                ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
                // A null or empty depot or company id keeps the value set by the default
                // initialisation.
                if (!GuidHelper.IsNullOrEmpty(this.Module.CurrentItem.DepotId))
                {
                    e.Params.DepotId = this.Module.CurrentItem.DepotId;
                }
                if (!GuidHelper.IsNullOrEmpty(this.Module.CurrentItem.SocieteId))
                {
                    e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
                }
                // These three filters are set after the defaults, so they always replace them.
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitStockVrac;
                e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.ConditionnableOuProduitEnBarrique;
                e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.TypesSansConditionnements;
            }
        }

        #endregion
    }
}
