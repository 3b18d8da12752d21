/*
 * Drives a dialog, built with the ReadOnly module option, that holds ten print flags for
 * expedition documents and labels. AppelDepuisExpedition keeps the caller's object and copies its
 * flags into the dialog entity. When the shared view instance raises Validating, the handler
 * copies the dialog's current flags back into that same object. Because the view is static, a
 * static field tracks the subscribed module so that only the newest module receives Validating.
 * Each option's visibility comes from the expedition parameter record, which the service reloads
 * on every read.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Traits;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Shared.Sessions;
using Lanlavik.Windows.Tasks;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.ImpressionGroupeeExpedition;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ImpressionGroupeeExpeditionModule : UIItemModule<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView>
    {
        /// <summary>
        /// Caller's object received by AppelDepuisExpedition; it is null until then, and the
        /// Validating handler writes back only once it is set.
        /// </summary>
        private ImpressionGroupeeExpeditionUI _impressionGroupeeEnRetour;

        /// <summary>
        /// Dernier module abonné à la vue statique (la boîte de dialogue est modale).
        /// </summary>
        private static ImpressionGroupeeExpeditionModule _moduleAbonne;

        #region Constructeur + Dispose
        public ImpressionGroupeeExpeditionModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
            // Initialisation des items
            Manager.Add();

            // Hooked to a static view instance, so each new module first removes the previous
            // module's handler.
            if (_moduleAbonne != null)
                ImpressionGroupeeExpeditionUIView.ImpressionGroupeeExpeditionUIViewInstance.Validating -= _moduleAbonne.ImpressionGroupeeExpeditionUIViewInstance_Validating;
            // Recorded so that the next module to be built removes this handler before adding its
            // own.
            _moduleAbonne = this;
            // The handler is attached to the static view instance, so it stays attached after this
            // module is no longer used, until another module is constructed.
            ImpressionGroupeeExpeditionUIView.ImpressionGroupeeExpeditionUIViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView>>(ImpressionGroupeeExpeditionUIViewInstance_Validating);
        }

        /// <summary>
        /// Alimente le paramètre de retour depuis les valeurs du view avant l'opération de validation
        /// </summary>
        void ImpressionGroupeeExpeditionUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ImpressionGroupeeExpeditionUI, ImpressionGroupeeExpeditionUIView> e)
        {
            // Validating can fire before AppelDepuisExpedition has supplied a target; in that case
            // nothing is copied.
            if (_impressionGroupeeEnRetour != null)
                AlimenterParametreAppelPourRetour();
        }

        /// <summary>
        /// Requires AppelDepuisExpedition to have run first, since every line writes into
        /// _impressionGroupeeEnRetour; it reads each flag through .Value on CurrentItem, reversing
        /// the copy made in AppelDepuisExpedition.
        /// </summary>
        public void AlimenterParametreAppelPourRetour()
        {
            _impressionGroupeeEnRetour.EstImprimeAvisExpedition = CurrentItem.EstImprimeAvisExpedition.Value;
            _impressionGroupeeEnRetour.EstImprimeBonTransport = CurrentItem.EstImprimeBonTransport.Value;
            _impressionGroupeeEnRetour.EstImprimeBordereauExpedition = CurrentItem.EstImprimeBordereauExpedition.Value;
            _impressionGroupeeEnRetour.EstImprimeCMR = CurrentItem.EstImprimeCMR.Value;
            _impressionGroupeeEnRetour.EstImprimeEtiquetteArticle = CurrentItem.EstImprimeEtiquetteArticle.Value;
            _impressionGroupeeEnRetour.EstImprimeEtiquetteColis = CurrentItem.EstImprimeEtiquetteColis.Value;
            _impressionGroupeeEnRetour.EstImprimeEtiquettePalette = CurrentItem.EstImprimeEtiquettePalette.Value;
            _impressionGroupeeEnRetour.EstImprimePackingList = CurrentItem.EstImprimePackingList.Value;
            _impressionGroupeeEnRetour.EstImprimePreparationProduit = CurrentItem.EstImprimePreparationProduit.Value;
            _impressionGroupeeEnRetour.EstImprimePropositionColisage = CurrentItem.EstImprimePropositionColisage.Value;
        }

        public void AppelDepuisExpedition(ref ImpressionGroupeeExpeditionUI impressionGroupee)
        {
            // Stored before the copy so that the Validating handler, which checks this field,
            // writes the user's choices back into this same object.
            _impressionGroupeeEnRetour = impressionGroupee;
            // The ten flags are copied one by one; a flag added to the UI type needs a line here
            // and a matching line in AlimenterParametreAppelPourRetour, or it will not round-trip.
            CurrentEntity.EstImprimeAvisExpedition = _impressionGroupeeEnRetour.EstImprimeAvisExpedition;
            CurrentEntity.EstImprimeBonTransport = _impressionGroupeeEnRetour.EstImprimeBonTransport;
            CurrentEntity.EstImprimeBordereauExpedition = _impressionGroupeeEnRetour.EstImprimeBordereauExpedition;
            CurrentEntity.EstImprimeCMR = _impressionGroupeeEnRetour.EstImprimeCMR;
            CurrentEntity.EstImprimeEtiquetteArticle = _impressionGroupeeEnRetour.EstImprimeEtiquetteArticle;
            CurrentEntity.EstImprimeEtiquetteColis = _impressionGroupeeEnRetour.EstImprimeEtiquetteColis;
            CurrentEntity.EstImprimeEtiquettePalette = _impressionGroupeeEnRetour.EstImprimeEtiquettePalette;
            CurrentEntity.EstImprimePackingList = _impressionGroupeeEnRetour.EstImprimePackingList;
            CurrentEntity.EstImprimePreparationProduit = _impressionGroupeeEnRetour.EstImprimePreparationProduit;
            CurrentEntity.EstImprimePropositionColisage = _impressionGroupeeEnRetour.EstImprimePropositionColisage;
        }


        [DependOn("CurrentItem.EstImprimePropositionColisage")]
        public Visibility VisibilitePropositionColisage
        {
            get
            {
                // Visible only when the parameter record was loaded and its matching enable flag
                // is set, otherwise Collapsed; DependOn names the item flag, but the result is
                // computed only from ParamExpedition. The nine getters below follow the same
                // pattern.
                return (ParamExpedition != null && ParamExpedition.ImpPropColActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeBordereauExpedition")]
        public Visibility VisibiliteBordereauExpedition
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpBordExpActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeAvisExpedition")]
        public Visibility VisibiliteAvisExpedition
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpAvisExpActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimePreparationProduit")]
        public Visibility VisibilitePreparationProduits
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpPrepProdActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimePackingList")]
        public Visibility VisibilitePackingList
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpPackLstActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeCMR")]
        public Visibility VisibiliteCMR
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpCMRActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeBonTransport")]
        public Visibility VisibiliteBonTransport
        {
            get
            {
                // Unlike the other getters, this one is driven by BonTransp rather than by a flag
                // ending in Actif.
                return (ParamExpedition != null && ParamExpedition.BonTransp) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeEtiquetteColis")]
        public Visibility VisibiliteEtiquetteColis
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpEtiquColActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeEtiquettePalette")]
        public Visibility VisibiliteEtiquettePalette
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpEtiquPalActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("CurrentItem.EstImprimeEtiquetteArticle")]
        public Visibility VisibiliteEtiquetteArticle
        {
            get
            {
                return (ParamExpedition != null && ParamExpedition.ImpEtiquArtActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        
        public ParamExped ParamExpedition
        {
            get
            {
                BusinessResult br;
                // Not cached: each read calls DonnerElement, so evaluating all ten visibility
                // properties queries the service ten times.
                ParamExped pe = InstanceFor<ParamExpedUIService>(ParamExpedUIService.DefaultDescription).DonnerElement(out br);
                // br is handed to ThrowBusinessResult before returning; a null result still makes
                // every visibility getter return Collapsed.
                ThrowBusinessResult(br);
                return pe;
            }
        }

        #endregion
    }
}
