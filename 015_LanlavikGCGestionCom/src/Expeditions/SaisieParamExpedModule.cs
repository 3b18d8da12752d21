/*
 * Backs the expedition-parameters screen. The first-execution handler builds a new ParamExpedUI
 * from the stored expedition parameters and the article family list. The save handler sends those
 * parameters and a cleaned copy of the families to the save service. Window layout state is loaded
 * and saved through EtatFenetreSaisieMetierManager, keyed by the window id set in the constructor.
 * The constructor attaches all four Manager handlers before calling MoveCurrentToFirst.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

using Lanlavik.GC.GestionCom.Messages;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.ComptaMat.Expeditions.Params;
using Lanlavik.Reporting;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class SaisieParamExpedModule : UIItemModule<ParamExpedUI, SaisieParamExped.ParamExpedUIView>
    {
        #region Propriétes
        /// <summary>
        /// Set at most once, by the first LoadFormatState call whose sender is a UIFormBase, to
        /// that form's FormatStateManager.
        /// </summary>
        private UIFormatStateManager _formatStateManager;

        /// <summary>
        /// Its FenetreId keys both loading and saving of the layout state; both format-state
        /// handlers do nothing while it is null.
        /// </summary>
        private EtatFenetre infosEtatFenetre;

        #region RangementArtLibelle
        /// <summary>
        /// Libellé du rangement des articles, selon que le logiciel est viticole ou non.
        /// </summary>
        [DependOnUICulture]
        public static string RangementArtLibelle
        {
            get
            {
                // For example, when EstLogicielViticole is true the label comes from the
                // RangementBouteilles resource, otherwise from RangementArticles.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieParamExpedForm.RangementBouteilles");
                }
                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieParamExpedForm.RangementArticles");
            }
        }
        #endregion

        #endregion Propriétes

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamExpedModule()
        {
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            this.Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
            this.Manager.SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);

            // The window id is fixed to ParametrageDesExpeditions, so every instance of this
            // module reads and writes the same stored layout.
            this.infosEtatFenetre = new EtatFenetre { FenetreId = CommonCst.Fenetre.ParametrageDesExpeditions };

            this.Manager.MoveCurrentToFirst();
        }
        #endregion

        #region Evenements


        /// <summary>
        /// Gestion de LoadFormatState des états de fenêtres.
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            //Chargement de l'état fenêtre à partir de la base.
            if ((_formatStateManager == null) && (sender is UIFormBase))
            {
                // Captured from the form that raises the event, because the module has no other
                // reference to it.
                _formatStateManager = ((UIFormBase)sender).FormatStateManager;
            }

            if (this.infosEtatFenetre != null)
            {
                BusinessResult blmEtatFen;
                // The result is passed to ThrowBusinessResult before anything is assigned, and a
                // null state leaves e.MainFormatState as the caller supplied it.
                MainFormatState mstEtatFen = EtatFenetreSaisieMetierManager.Charger(this, this.infosEtatFenetre.FenetreId, null, out blmEtatFen);

                this.ThrowBusinessResult(blmEtatFen);

                if (mstEtatFen != null)
                    e.MainFormatState = mstEtatFen;

            }
        }

        /// <summary>
        /// Gestion du SaveFormatState pour la sauvegarde des états de fenêtres.
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            //Sauvegarde de l'état fenêtre.
            if (this.infosEtatFenetre != null)
            {
                BusinessResult blm;
                // Stores whatever layout the form put in e.MainFormatState under the same window
                // id used for loading.
                EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, this.infosEtatFenetre.FenetreId, null, out blm);

                this.ThrowBusinessResult(blm);
            }
        }

        #region FirstExecuted
        /// <summary>
        /// Chargement du paramétrage d'expedition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult bsR;


            ParamExpedUI paramExpUI = new ParamExpedUI();
            paramExpUI.ParamExped = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out bsR);
            BusinessResult bsRFamArt;
            // The families are appended to the collection of the freshly created ParamExpedUI
            // rather than replacing it.
            paramExpUI.FamArt.AddRange(InstanceFor(FamArtUIService.DefaultDescription).DonnerListe(out bsRFamArt));
            // Merging lets a single ThrowBusinessResult call report problems from both the
            // parameter load and the family load.
            bsR.Merge(bsRFamArt);
            this.ThrowBusinessResult(bsR);

            // Assigned only after the merged result has gone through ThrowBusinessResult.
            CurrentEntity = paramExpUI;
        }
        #endregion

        #region SaveExecuted
        /// <summary>
        /// Sauvegarde du paramétrage d'expedition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult blmEnregResult;

            // on ne retourne que les libellés sélectionnés dans un checkBox
            var famArts = CloneableManager.DeepCopy(UpdatingEntity.CurrentItem.FamArt);
            // Cleaning is applied to the copy returned by DeepCopy, not to
            // UpdatingEntity.CurrentItem.FamArt itself.
            ParamExpedRules.NetoyerLibSubst(famArts);
            ServiceProviderHelper<ISaisieParamExpedService>.Instance.Sauver(UpdatingEntity.CurrentItem.ParamExped, famArts, out blmEnregResult);
            this.ThrowBusinessResult(blmEnregResult);
            if (blmEnregResult.IsSuccess)
            {
                // The cached ParamExpedUI element is invalidated only when the save reports
                // success.
                InstanceFor(ParamExpedUIService.DefaultDescription).InvaliderElement();
            }
        }
        #endregion
        #endregion
    }
}
