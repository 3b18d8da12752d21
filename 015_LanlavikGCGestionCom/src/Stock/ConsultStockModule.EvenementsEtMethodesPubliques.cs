using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.Constantes;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de consultation de stock
    /// </summary>
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
    {
        #region Evènements

        /// <summary>
        /// Evènement lancé quand <see cref="UIDepotId"/> est modifié
        /// </summary>
        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, Nullable<Guid>> e)
        {
            // An empty or null company id counts as no filter, so the view switches to every
            // warehouse.
            if (GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                FiltrerSurTousLesDepots = true;
            }
            else
            {
                FiltrerSurTousLesDepots = false;
            }

            // Every warehouse change, including the reset done by a company change, reloads the
            // shown items with false.
            RaffraichirElementsCharges(false);
        }     

        /// <summary>
        /// Evènement lancé quand <see cref="UISocieteId"/> est modifié
        /// </summary>
        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, Nullable<Guid>> e)
        {
            // Suppresses data loading while the company flags and the warehouse reset are applied,
            // so clearing DepotId does not start a load of its own.
            States.Include(NePasLancerChargementDonnees);

            // The finally block lifts the suppression even if a step throws, otherwise later loads
            // would stay blocked.
            try
            {
                if (GuidHelper.IsNullOrEmpty(e.CurrentValue))
                {
                    FiltrerSurToutesLesSocietes = true;
                }
                else
                {
                    FiltrerSurToutesLesSocietes = false;
                }

                // si on change de société et que l'on est pas en train de saisir l'id du produit automatiquement
                if (!States.IsActive(EnChargementProduitIdAutomatique))
                {
                    // on nullifie l'id dépot
                    DepotId = null;
                }
            }
            finally
            {
                States.Exclude(NePasLancerChargementDonnees);
            }

            // Runs after the suppression is lifted, so one reload covers both the company and the
            // warehouse change.
            RaffraichirElementsCharges(false);

            // The document-detail company filter is rebuilt each time: empty when every company is
            // shown, else holding only the chosen company.
            FiltreSocietesDetailDoc.Clear();
            if (!GuidHelper.IsNullOrEmpty(SocieteId))
            {
                FiltreSocietesDetailDoc.Add(SocieteId.Value);
            }
        }   

        /// <summary>
        /// Evènement lancé quand AfficherLotsStockZero est modifié
        /// </summary>
        private void AfficherLotsStockZeroProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e)
        {
            this.RaffraichirElementsCharges(false);
        }

        #endregion

        #region Méthodes publiques
        /// <summary>
        /// Event pour imprimer carnet commande
        /// </summary>
        public void ImprimerCarnetCmd()
        {
            // The provider is filled first; printing only happens when at least one product was
            // selected.
            PreparerImpressionCarnerCmd();

            if (ImpressionCarnetCmdDataProvider.ListeProduitsAImprimer.Count > 0)
            {
                Data.BusinessResult result;
                GestionCom.Interop.ReportGInteropServiceProxy.Instance.ImprimerCarnetCmdParProduit("FRM01", out result);
            }

            // Runs whether or not anything was printed, so no selection carries over to the next
            // print.
            ImpressionCarnetCmdDataProvider.EffacerToutesLesDonneesRenseignees();
        }
        #endregion

        #region changement unité de stock

        /// <summary>
        /// Méthode pour changer l'unité de stock du document
        /// </summary>
        /// <param name="uniteStockId">Unite stock</param>
        public void ChangerUniteStock(string uniteStockId)
        {
            // The parameter is put in edit mode before the unit is changed, so the change goes
            // into the edited copy.
            ConsultStockParam.BeginEdit();

            // Modification de l'unité de stock du document
            ConsultStockParam.UniteStockId = uniteStockId;

            // Items are reloaded with true only in the wine-growing edition; otherwise the new
            // unit is only stored.
            if (UIContext.DefaultContext.EstLogicielViticole)
            {
                RaffraichirElementsCharges(true);
            }
        }
        #endregion
        #region Gestion des ressources

        /// <summary>
        /// Gestionnaire de ressource pour la cartographie société dépot emplacement
        /// </summary>
        public SocieDepotEmpltControlManager FournisseurDonneesSocieDepotEmplt
        {
            get
            {
                // Created on first access and then reused for the life of the module.
                if (_fournisseurDonneesSocieDepotEmplt == null)
                {
                    _fournisseurDonneesSocieDepotEmplt = new SocieDepotEmpltControlManager(this);
                }

                return _fournisseurDonneesSocieDepotEmplt;
            }
        }
        #endregion
    }
}
