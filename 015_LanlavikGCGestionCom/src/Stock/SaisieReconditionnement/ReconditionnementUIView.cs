using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using CFGIP.General.UIEntities;
using IW.Data.Common;
using CFGIP.General.Entities;
using GC.ComptaMat.UIEntities;
using GC.ComptaMat.Parametre;
using GC.Common.Rules;
using Lanlavik.GC.Common;
using CFGIP.General.Rules;
using IP.Contracts;
using System.Windows;
using IW.WPFToolkit.ComonData;
using Lanlavik.Data;
using IW.WPFToolkit;
using CFGIP.General.Client;
using GC.GestionCom.Client;
using GC.GestionCom.Lookup;
using Lanlavik.Windows.WPF.Lookup;
using IW.ServiceModel.Client;
using GC.GestionCom.Tresorerie;
using GC.GestionCom.UIEntities;
using Lanlavik.Windows.WPF.Services;

namespace Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement
{
    /// <summary>
    /// Vue de l'entité ReconditionnementUI
    /// </summary>
    public partial class ReconditionnementUIView : EntityViewBase<ReconditionnementUI>
    {
        /// <summary>
        /// Constructeur par défaut de la classe
        /// </summary>
        public ReconditionnementUIView()
        {
            //Ajout du traitement lors de la création de la vue sur l'entité
            ReconditionnementUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ReconditionnementUI, ReconditionnementUIView>>(ReconditionnementUIViewInstance_SetDefaultValues);
            //Ajout du traitement lorsque l'on supprime un élément de nomenclature conso
            NomencConsoView.LigneProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<NomencConsoLigneView>>(NomencConsoViewLigneProperty_DeleteItems);
            //Ajout du traitement lorsque l'on supprime une fourniture de nomenclature
            NomencConsoLigneView.FournitureProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<NomencConsoFournitureView>>(NomencConsoLigneViewFournitureProperty_DeleteItems);
            //Ajout du traitement sur les quantités de la nomenclature conso afin de recalculer le coût de revient de l'article fini
            NomencConsoLigneView.QtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, double?>>(NomencConsoLigneViewQtProperty_Changed);
            // These handlers are attached to the static property descriptions, so they react to
            // quantity changes on any consumption line or supply, not only ones reached through
            // this view.
            NomencConsoFournitureView.QtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?>>(NomencConsoFournitureViewQtProperty_Changed);
            // A manual change to the unit price also triggers a recalculation, so under
            // weighted-average costing a typed price is replaced by the computed one.
            ReconditionnementView.PrixUnitaireProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, double?>>(ReconditionnementViewPrixUnitaireProperty_Changed);
        }

        /// <summary>
        /// Evenement levé lors de la modification du prix unitaire pour recalculer le coût de revient du produit fini.
        /// </summary>
        private void ReconditionnementViewPrixUnitaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, double?> e)
        {
            RecalculerPrixUnitaire();
        }
        /// <summary>
        /// Evenement levé lors du changement de la quantité d'une fourniture de la nomenclature conso
        /// </summary>
        private void NomencConsoFournitureViewQtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?> e)
        {
            RecalculerPrixUnitaire();
        }
        /// <summary>
        /// Evenement levé lors du changement de la quantité d'une ligne de la nomenclature conso
        /// </summary>
        private void NomencConsoLigneViewQtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, double?> e)
        {
            RecalculerPrixUnitaire();
        }
        /// <summary>
        /// Evenement levé lors de la supression d'une fourniture d'une ligne de la nomenclature conso
        /// </summary>
        private void NomencConsoLigneViewFournitureProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoFournitureView> e)
        {
            RecalculerPrixUnitaire();
        }

        /// <summary>
        /// Evenement levé lors de la supression d'une ligne de la nomenclature conso
        /// </summary>
        private void NomencConsoViewLigneProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoLigneView> e)
        {
            RecalculerPrixUnitaire();
        }

        /// <summary>
        /// Initialise les valeurs par défaut de la fiche 
        /// </summary>
        private void ReconditionnementUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ReconditionnementUI, ReconditionnementUIView> e)
        {
            Reconditionnement reconditionnement = new Reconditionnement();
            e.NewEntity.Reconditionnement = reconditionnement;
            e.NewEntity.Consommation = ReconditionnementRules.InitialiserConsommation(InfosDomaine.SocieteId, InfosDomaine.DepotId);
            // This must follow the assignment above, because the new line takes the Id of the
            // Reconditionnement just attached to the entity.
            e.NewEntity.Consommation.Ligne.Add(ReconditionnementRules.InitialiserNomencConsoLigne(e.EntityView.Reconditionnement.Id));
        }
        /// <summary>
        /// Recupère les infos domaines
        /// </summary>
        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult resultat;
                // The domain info is fetched from the service again on every read of this
                // property.
                InfosDomaine Result = Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out resultat);
                CheckBusinessResult(resultat);
                return Result;
            }
        }

        /// <summary>
        /// Récupère le parametrage global de la gestion de stock
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult resultat;
                ParamStock result = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out resultat);
                ThrowBusinessResult(resultat);
                return result;
            }
        }

        /// <summary>
        /// Méthode pour recalculer le coût de revient du produit fini destination
        /// </summary>
        private void RecalculerPrixUnitaire()
        {
            // The cost is recomputed only when stock valuation is on, a destination product is
            // chosen and fabrication costing is by weighted average (Pmp); otherwise the price is
            // left as it is. Each read of ParamStock here calls the service again.
            if (ParamStock != null && ParamStock.ValorisationStock && Reconditionnement.ProduitDestination != null && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Pmp)
            {
                //Le reconditionnement n'a qu'une seule nomenclature de conso
                NomencConsoLigneView nomencLigne = Consommation.Ligne[0];
                // If the line has no product, or its quantity is missing or not above zero, the
                // price is set to 0 rather than left unchanged.
                double coutUnitaire = 0;
                if (nomencLigne.Produit != null && nomencLigne.Qt != null && nomencLigne.Qt > 0)
                {
                    double montant = 0;
                    foreach (NomencConsoFournitureView nomencConsoFourn in nomencLigne.Fourniture)
                    {
                        // Each supply must have both Qt and Pmpa set, because .Value throws on a
                        // null. For example, 2 × 3.5 + 4 × 1.25 gives an amount of 12.
                        montant = montant + (nomencConsoFourn.Qt.Value * nomencConsoFourn.Pmpa.Value);
                    }
                    // QuantiteDestination must have a value. This is a double division, so a zero
                    // quantity gives Infinity or NaN, not an exception. For example, an amount of
                    // 12 with a destination quantity of 6 gives a unit cost of 2.
                    coutUnitaire = montant / Reconditionnement.QuantiteDestination.Value;
                }
                // This assignment goes through the PrixUnitaire change handler registered in the
                // constructor.
                Reconditionnement.PrixUnitaire = coutUnitaire;
            }
        }

    }
}
