/*
 * Edits the TPV mail settings: a parameter record with the subject, plus a mail body stored
 * separately as a comment. On the first execution the module sets a fixed comment context, then
 * LoadEntity loads the body through the base class and then the parameters, stopping at the first
 * failure. Saving writes the body first and the parameters only if that succeeded, then notifies
 * the interop service and invalidates the cache. The InfoDispoTitre command inserts a tag into the
 * subject or the body, depending on FocusEnCours and the stored caret positions, and moves the
 * form's caret through the proxy.
 */
using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Module pour la saisie des paramètres de mail TPV des magasins.
    /// </summary>
    public class SaisieParamGenTiersEnvoiMailTPVModule : SaisieParamGenTiersEnvoiMailModuleBase<ParamMailGRCTPVUI, SaisieParamGenTiersEnvoiMailTPV.ParamMailGRCTPVUIView>
    {
        /// <summary>
        /// InfoDispoTitre Command Property
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamMailGRCTPVUI>>.ViewCommandProperty<SaisieParamGenTiersEnvoiMailTPVModule> InfoDispoTitreCommandProperty = new ViewBase<ItemOfEntity<ParamMailGRCTPVUI>>.ViewCommandProperty<SaisieParamGenTiersEnvoiMailTPVModule>("InfoDispoTitreCommand", InfoDispoTitreCommandProperty_Execute, new IExtendedInputGesture[0]);
        
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamGenTiersEnvoiMailTPVModule()
        {
            // FirstExecuted has to run before SaveExecuted, because it sets the
            // CommentaireContexteUI that SauverCorpsMail reads.
            Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);

            // The validation handler is attached to a static view instance, not to this module.
            SaisieParamGenTiersEnvoiMailTPV.ParamMailGRCTPVUIView.ParamMailGRCTPVUIViewInstance.Validating += this.ParamMailGRCTPVUIViewInstance_Validating;

            // The subscriptions above come before this call, so any events it raises reach the
            // handlers.
            Manager.MoveCurrentToFirst();
        }

        #endregion Constructeurs
        
        /// <summary>
        /// InfoDispoTitre Command.
        /// </summary>
        public ViewCommand InfoDispoTitreCommand
        {
            get { return this.GetValue(InfoDispoTitreCommandProperty); }
        }

        /// <summary>
        /// InfoDispoTitre Execute.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Evenement</param>
        private static void InfoDispoTitreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamGenTiersEnvoiMailTPVModule> e)
        {
            // BeginEdit is only called when no edit is already open, so the tag insertion below
            // counts as part of the current edit.
            if (!e.EntityView.CurrentItem.ParamMailGRCTPV.IsEditing)
            {
                e.EntityView.CurrentItem.ParamMailGRCTPV.BeginEdit();
            }

            // selon le type de champs on insère le code correspondant
            if (string.Compare(e.EntityView.CurrentItem.ParamMailGRCTPV.FocusEnCours, "objet", StringComparison.Ordinal) == 0)
            {
                // This caret index was stored by the subject text box when it lost focus.
                int position = e.EntityView.CurrentItem.ParamMailGRCTPV.FocusObjet;
                // The parameter is the tag code that the form puts on each button's
                // CommandParameter.
                string balise = e.Parameter.ToString();

                int retour;
                // ConstruireLibelle returns the new subject and, through retour, the caret index
                // to use after the insertion.
                e.EntityView.CurrentItem.ParamMailGRCTPV.ObjetMessage = ParamMailGRCRules.ConstruireLibelle(e.EntityView.CurrentItem.ParamMailGRCTPV.ObjetMessage, balise, position, out retour);
                e.EntityView.CurrentItem.ParamMailGRCTPV.FocusObjet = retour;
                // The caret is put back at the returned index, so typing goes on right after the
                // inserted tag.
                UIFormProxy<ParamGenTiersEnvoiMailProxy>.Instance.SetFocusObjet(e.EntityView.CurrentItem.ParamMailGRCTPV.FocusObjet);
            }
            else if (string.Compare(e.EntityView.CurrentItem.ParamMailGRCTPV.FocusEnCours, "corps", StringComparison.Ordinal) == 0)
            {
                int position = e.EntityView.CurrentItem.ParamMailGRCTPV.FocusCorps;
                string baliseMail = e.Parameter.ToString();

                int retour;
                // The body tag goes into CurrentItem.CorpsMessage, not into ParamMailGRCTPV,
                // because the body is saved separately as a comment. If FocusEnCours is neither
                // "objet" nor "corps", nothing is inserted, but the edit begun above stays open.
                e.EntityView.CurrentItem.CorpsMessage = ParamMailGRCRules.ConstruireLibelle(e.EntityView.CurrentItem.CorpsMessage, baliseMail, position, out retour);

                e.EntityView.CurrentItem.ParamMailGRCTPV.FocusCorps = retour;
                UIFormProxy<ParamGenTiersEnvoiMailProxy>.Instance.SetFocusCorps(e.EntityView.CurrentItem.ParamMailGRCTPV.FocusCorps);
            }
        }

        /// <summary>
        /// Manager first executed.
        /// </summary>
        /// <param name="sender">Evénement de la liste</param>
        /// <param name="e">Evénement focus</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // The context must be set before LoadEntity, since ChargerCorpsMail reads it.
            this.CommentaireContexteUI = InitialiserCommentaireContexte();
            //Chargement des valeurs
            BusinessResult<ParamMailGRCTPVUI> resultat = this.LoadEntity();

            this.CheckBusinessResult(resultat);

            // Affectation
            this.CurrentEntity = resultat.Value;

            // Tells the manager whether the whole load succeeded.
            e.Success = resultat.IsSuccess;
        }

        /// <summary>
        /// Manager save executed.
        /// </summary>
        /// <param name="sender">Evénement de la liste</param>
        /// <param name="e">Evénement focus</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // A blank body makes SauverCorpsMail delete the stored comment. If this step fails,
            // the parameters are not saved.
            BusinessResult businessResult = this.SauverCorpsMail(this.UpdatingEntity.CurrentItem.CorpsMessage);

            if (this.CheckBusinessResult(businessResult))
            {
                // The parameter save is merged into the same result, so a single result holds the
                // outcome of both saves.
                businessResult.Merge(ServiceProviderHelper<IParamMailGRCTPVService>.Instance.Sauver(this.UpdatingEntity.CurrentItem.ParamMailGRCTPV));
            }

            // The interop notification and cache invalidation run only when both saves succeeded.
            if (this.CheckBusinessResult(businessResult))
            {
                // Notifier le TiersInteropService pour recharger les valeurs
                TiersInteropServiceProxy.Instance.SauverParamGenTiers();

                // invalide l'object dans les caches
                this.InstanceFor<ParamMailGRCTPVUIService>(ParamMailGRCTPVUIService.DefaultDescription).InvaliderElement();
            }

            e.Success = businessResult.IsSuccess;
        }

        /// <summary>
        /// Gestion de la validation
        /// </summary>
        /// <param name="sender">Evénement de la liste</param>
        /// <param name="e">Evénement focus</param>
        private void ParamMailGRCTPVUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamMailGRCTPVUI, SaisieParamGenTiersEnvoiMailTPV.ParamMailGRCTPVUIView> e)
        {
            // Errors from the rules check on the edited parameters are added to the event's
            // result.
            e.BusinessResult.Merge(ParamMailGRCRules.ControlerParamEnvoiMailGRCTPV(e.EntityView.UpdatingEntity.ParamMailGRCTPV));
        }

        /// <summary>
        /// Charger l'entité à sauver
        /// </summary>
        public BusinessResult<ParamMailGRCTPVUI> LoadEntity()
        {
            // Value is created up front, so an early return still hands back an empty
            // ParamMailGRCTPVUI rather than no entity.
            var result = new BusinessResult<ParamMailGRCTPVUI> { Value = new ParamMailGRCTPVUI() };

            //Chargement du CorpsMail
            BusinessResult<string> resultMail = this.ChargerCorpsMail();
            result.Merge(resultMail);
            // The parameters are not loaded when loading the body failed.
            if (!result.IsSuccess)
            {
                return result;
            }

            //Chargement du paramétrage
            BusinessResult<ParamMailGRCTPV> resultParamGRCTPV = ServiceProviderHelper<IParamMailGRCTPVService>.Instance.Charger();
            result.Merge(resultParamGRCTPV);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Both properties are filled only when both loads succeeded.
            result.Value.ParamMailGRCTPV = resultParamGRCTPV.Value;
            result.Value.CorpsMessage = resultMail.Value;

            return result;
        }

        /// <summary>
        /// initialiser le commentaire de contexte
        /// </summary>
        private static CommentaireContexteUI InitialiserCommentaireContexte()
        {
            // NomChampCommentaire also serves as the key in the Commentaires dictionary that the
            // base class sends and reads back.
            return new CommentaireContexteUI
            {
                NomChampCommentaire = "CorpsMessage",
                NomTable = "ParamGRCTPVCommentaire",
                SchemaBDD = "GCGestCom"
            };
        }
    }
}
