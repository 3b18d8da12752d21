/*
 * Backs the tiers settings screen for the main GRC mails, which combines the stored mail
 * parameters with a mail body loaded and saved on its own. The constructor subscribes to the
 * manager's First and Save events before moving to the first record. Loading gets the body first
 * and the mail parameters only if that worked, then puts the body into the parameters. Saving
 * writes the body, then the mail parameters only if the body succeeded, then the general tiers
 * parameters only if both did, and invalidates the cached element whatever the outcome. A static
 * view command merges a chosen text into the subject or the body at the stored cursor position,
 * depending on which field last had focus.
 */
using System;
using Lanlavik.CFGIP.Common;
using Lanlavik.Data.Tools;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Parametre
{
    using Common = Lanlavik.GC.Common;
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "La classe rentre dans une architecture MVP avec l'utilisation de WPF qui de fait induit une forte couplage.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Certains contrôles sont spécifiques")]

    public class SaisieParamMailTiersModule :
        SaisieParamGenTiersEnvoiMailModuleBase<ParamMailGRCUI, ParamGenTiers.ParamMailGRCUIView>
    {
        #region Champs

        /// <summary>
        /// Static registration shared by every instance; the handler reaches the current entity
        /// through the event's EntityView.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamMailGRCUI>>.ViewCommandProperty<SaisieParamMailTiersModule>
            InfoDispoTitreCommandProperty =
            new ViewBase<ItemOfEntity<ParamMailGRCUI>>.ViewCommandProperty<SaisieParamMailTiersModule>("InfoDispoTitreCommand", InfoDispoTitreCommandProperty_Execute);

        #endregion

        /// <summary>
        /// Créer une nouvelle instance de la classe <see cref="SaisieParamMailTiersModule"/>.
        /// </summary>
        public SaisieParamMailTiersModule()
        {
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            // Subscriptions are made first so the handlers are hooked when this move runs.
            Manager.MoveCurrentToFirst();
        }

        private void Manager_FirstExecuted(object? sender, ExecutedEventArgs e)
        {
            // The comment context is set before loading and describes the mail body comment by
            // column, table and schema.
            CommentaireContexteUI = InitialiserCommentaireContexte();
            BusinessResult<ParamMailGRCUI> result = LoadEntity();
            CheckBusinessResult(result);

            // On failure the value is the blank ParamMailGRCUI created by LoadEntity, so
            // CurrentEntity is still replaced.
            CurrentEntity = result.Value;
            e.Success = result.IsSuccess;
        }

        /// <summary>
        /// Enregistre la modification des pararamétres de tiers pour les mails principaux GRC
        /// </summary>
        /// <param name="sender">L'objet source de l'événement.</param>
        /// <param name="e">L'instance de classe EventArgs contenant les données de l'événement.</param>
        private void Manager_SaveExecuted(object? sender, ExecutedEventArgs e)
        {
            // The body is saved first; UpdatingEntity is taken as non-null while a save runs.
            BusinessResult saveResult = SauverCorpsMail(UpdatingEntity!.CurrentItem.ParamMailGRC.CorpsMessage);
            if (CheckBusinessResult(saveResult))
            {
                // Merging adds the service outcome to saveResult, so a failure here also stops the
                // interop save below.
                saveResult.Merge(ServiceProviderHelper<IParamMailGRCService>.Instance.SauverParamMailGRC(UpdatingEntity!.CurrentItem.ParamMailGRC));
            }
            if (CheckBusinessResult(saveResult))
            {
                TiersInteropServiceProxy.Instance.SauverParamGenTiers();
            }
            // The cached ParamMailGRCUI element is invalidated whether or not the save succeeded.
            InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ParamMailGRCUIService.InvaliderElement();

            e.Success = saveResult.IsSuccess;
        }

        public BusinessResult<ParamMailGRCUI> LoadEntity()
        {
            // Starts from a blank entity so a value is returned even when a step fails.
            var valueResult = new BusinessResult<ParamMailGRCUI>
            {
                Value = new ParamMailGRCUI(),
            };
            BusinessResult<string> messageResult = ChargerCorpsMail();
            // Each result is merged in and the method returns at the first failure, so the mail
            // parameters are not loaded when the body could not be.
            valueResult.Merge(messageResult);
            if (!valueResult.IsSuccess)
                return valueResult;

            BusinessResult<ParamMailGRC> paramMailGRCResult = ServiceProviderHelper<IParamMailGRCService>.Instance.ChargerParamMailGRC();
            valueResult.Merge(paramMailGRCResult);
            if (!valueResult.IsSuccess)
                return valueResult;

            // The separately loaded body replaces the CorpsMessage that came with the mail
            // parameters.
            valueResult.Value!.ParamMailGRC = paramMailGRCResult.Value!;
            valueResult.Value!.ParamMailGRC.CorpsMessage = messageResult.Value;

            return valueResult;
        }

        public ViewCommand InfoDispoTitreCommand
        {
            get
            {
                return GetValue(InfoDispoTitreCommandProperty);
            }
        }

        private static void InfoDispoTitreCommandProperty_Execute(object? sender, ViewCommandExecutedEventArgs<SaisieParamMailTiersModule> e)
        {
            // An edit is opened first so the text change is made inside the entity's edit.
            if (!e.EntityView.CurrentItem.ParamMailGRC.IsEditing)
            {
                e.EntityView.CurrentItem.ParamMailGRC.BeginEdit();
            }

            // FocusEnCours names the field that last had focus; only "objet" and "corps" are
            // handled, and any other value changes nothing beyond starting the edit.
            if (string.Compare(e.EntityView.CurrentItem.ParamMailGRC.FocusEnCours, "objet", StringComparison.Ordinal) == 0)
            {
                // récup du focus objet pour l'assigner au nouveau focus
                int positionCorps = e.EntityView.CurrentItem.ParamMailGRC.FocusObjet;
                // ConstruireLibelle builds the new subject from the current one, the command
                // parameter and the saved position, and returns through iFin the cursor position
                // that is stored and sent to the form proxy.
                e.EntityView.CurrentItem.ParamMailGRC.ObjetMessage = ParamMailGRCRules.ConstruireLibelle(e.EntityView.CurrentItem.ParamMailGRC.ObjetMessage, (string)e.Parameter, positionCorps, out int iFin);
                // recup de la position du focus pour l'objet (curseur)
                e.EntityView.CurrentItem.ParamMailGRC.FocusObjet = iFin;
                UIFormProxy<ParamGenTiersEnvoiMailProxy>.Instance.SetFocusObjet(e.EntityView.CurrentItem.ParamMailGRC.FocusObjet);
            }
            else if (string.Compare(e.EntityView.CurrentItem.ParamMailGRC.FocusEnCours, "corps", StringComparison.Ordinal) == 0)
            {
                // récup du focuc corps pour l'assigner au nouveau focus
                int positionCorps = e.EntityView.CurrentItem.ParamMailGRC.FocusCorps;
                // Same steps as for the subject, using the body text and the body cursor position.
                e.EntityView.CurrentItem.ParamMailGRC.CorpsMessage = ParamMailGRCRules.ConstruireLibelle(e.EntityView.CurrentItem.ParamMailGRC.CorpsMessage, (string)e.Parameter, positionCorps, out int iFin);
                // recup de la position du focus pour le corps (curseur)
                e.EntityView.CurrentItem.ParamMailGRC.FocusCorps = iFin;
                UIFormProxy<ParamGenTiersEnvoiMailProxy>.Instance.SetFocusCorps(e.EntityView.CurrentItem.ParamMailGRC.FocusCorps);
            }
        }

        /// <summary>
        /// Identifies the comment storage by the CorpsMessage column of table ParamGRCCommentaire
        /// in schema GCGestCom.
        /// </summary>
        private static Common.CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new Common.CommentaireContexteUI
            {
                NomChampCommentaire = "CorpsMessage",
                NomTable = "ParamGRCCommentaire",
                SchemaBDD = "GCGestCom",
            };
        }
    }
}
