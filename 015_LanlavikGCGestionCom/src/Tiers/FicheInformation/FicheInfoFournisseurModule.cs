/*
 * Drives the supplier information panel with the same reload rules as the client panel, but it
 * loads only the supplier record itself, with no invoices, articles or turnover statistics. The
 * two change handlers are wired in the constructor and both call ChargerFicheInfo.
 * ChargerFicheInfo replaces Entity.FicheInfoClientFournisseur when the service result passes
 * CheckBusinessResult, then refreshes. FicheInfoFournisseurModuleManager registers only the
 * contact and last-document view types.
 */
using System;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data.DataWindow;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Devise;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Business;
using Lanlavik.GC.Common.Parametre;


namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Module d'info fournisseur
    /// </summary>
    public class FicheInfoFournisseurModule : FicheInfoClientFournisseurModule<FicheInfoFournisseurModule, FicheInfoFournisseur, FicheInfoFournisseurView<FicheInfoFournisseur>, FicheInfoFournisseurModuleManager>
    {
        /// <summary>
        /// Définition des paramètres par défaut du module
        /// </summary>
        public static readonly ObjectDescription<FicheInfoFournisseurModule> Description = new ObjectDescription<FicheInfoFournisseurModule>(ObjectScope.Application);
        /// <summary>
        /// Définition du constructeur par défaut du module
        /// </summary>
        public FicheInfoFournisseurModule()
        {
            // Sets an initial supplier record before the handlers are wired, so the view has a
            // record to bind to from the start.
            this.Entity.FicheInfoClientFournisseur = FicheInfoClientFournisseurRules.InitialiserFicheInfoFournisseur();
            //on s'abonne aux évènements pour charger qui change
            TiersCourantIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, Guid?>>(TiersCourantIdProperty_Changed);
            // Both subscriptions are needed: one reloads on an id change while the panel is open,
            // the other on opening after the id changed.
            EstFicheInformationOuverteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, bool>>(EstFicheInformationOuverteProperty_Changed);
            // Refresh runs before RaisePropertiesChanged so bound views read the initialised
            // record.
            Refresh();
            this.RaisePropertiesChanged();
        }

        /// <summary>
        /// Update de la vue de la fiche info
        /// </summary>
        private void EstFicheInformationOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, bool> e)
        {
            // Only the transition to open triggers anything.
            if (e.CurrentValue)
            {
                // Reloads only when the loaded record's Id differs from the current id. A null
                // record or null id means no load.
                if (TiersCourantId.HasValue && e.EntityView.FicheInfoClientFournisseur != null
                    && !e.EntityView.FicheInfoClientFournisseur.Id.Equals(TiersCourantId))
                {
                    ChargerFicheInfo(sender, e.EntityView);
                }
            }
        }


        /// <summary>
        /// Update de la vue de la fiche info
        /// </summary>
        private void TiersCourantIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, Guid?> e)
        {
            // Ignores a cleared id and changes made while the panel is closed; those are handled
            // when it opens.
            if (e.CurrentValue.HasValue && EstFicheInformationOuverte)
            {
                ChargerFicheInfo(sender, e.EntityView);
            }
        }

        /// <summary>
        /// Charger la fiche info
        /// </summary>
        public override void ChargerFicheInfo(object sender, FicheInfoFournisseurModule ficheInfoModule)
        {
            // A null or empty id skips the service call but still raises property changes at the
            // end.
            if (!GuidHelper.IsNullOrEmpty(TiersCourantId))
            {
                // Récupérer la fiche info tiers
                var result = ServiceProviderHelper<IFicheInfoClientFournisseurService>.Instance.ChargerFicheInfoFournisseur(TiersCourantId.Value);
                // On a failed check or a null value, the previous record stays in place.
                if (CheckBusinessResult(result) && result.Value != null)
                {
                    // On affecte l'objet internal à l'entité
                    ficheInfoModule.Entity.FicheInfoClientFournisseur = result.Value;
                }
                // Refreshes after every load attempt with an id, even a failed one.
                Refresh();
            }
            // Always runs, so bound views re-read their properties in every case.
            this.RaisePropertiesChanged();
        }
        /// <summary>
        /// Message à afficher si il n'y a pas de tiers dans la fiche
        /// </summary>
        public override string MessageAffichageFicheInfo
        {
            get
            {
                // Resource text shown while no supplier is displayed.
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.CommentAfficherFournisseur");
            }
        }

        /// <summary>
        /// Message a afficher si le tiers n'existe plus
        /// </summary>
        public override string MessageErreurChargementFicheInfo
        {
            get
            {
                // Resource text shown when the supplier can no longer be loaded.
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.FournisseurInexistant");
            }
        }

        /// <summary>
        /// Titre du module
        /// </summary>
        [DependOn("TiersCourantId")]
        public override string Titre
        {
            get
            {
                // Recomputed when TiersCourantId changes because of DependOn; CalculTitre is given
                // the supplier title text.
                return CalculTitre(ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.TitreFicheInfoFournisseur"));
            }
        }
    }


    /// <summary>
    /// Lists the entity view types the supplier panel needs beyond those of the base manager.
    /// </summary>
    public class FicheInfoFournisseurModuleManager : UIModuleManager
    {
        #region Methods

        /// <summary>
        /// Only contact and last-document views are added, since this panel loads no articles,
        /// invoices or statistics.
        /// </summary>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            // The base list is kept and extended.
            base.NeedAdapterTypes(e);
            e.AdapterTypes.Add(typeof(FicheInfoClientFournisseurContactView));
            e.AdapterTypes.Add(typeof(FicheInfoClientFournisseurDernierDocumentView));
        }

        #endregion

        #region Constructors
        public FicheInfoFournisseurModuleManager()
        {
        }
        #endregion
    }
}
