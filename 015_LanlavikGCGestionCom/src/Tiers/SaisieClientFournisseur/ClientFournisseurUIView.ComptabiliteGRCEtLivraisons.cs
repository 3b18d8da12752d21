// Name             : ClientFournisseurUIView
// Entity           : ClientFournisseurUI
// Exported         : 13.0.64.1
// Imported         : 13.0.64.1
// Date             : Tuesday, July 2, 2013 - 3:14:43 PM
// Last update date : Tuesday, July 16, 2013 - 1:06:01 PM
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using System.Globalization;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Utility;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Rights;


namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
   /// <summary>
   /// Vue de l'entité ClientFournisseurUI.
   /// </summary>
   public partial class ClientFournisseurUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>
   {
      #region Event methods

      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "VoirCompteClotures" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void VoirCompteCloturesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.BanquesUI, Lanlavik.GC.GestionCom.Tiers.BanquesUIView, System.Boolean> e)
      {
         #region Check validate

         // Runs only while the bank list view has a row being edited or added. That pending row
         // must pass validation before the toggle is applied, so the filter never switches while
         // an invalid, unsaved row is open.
         if (e.EntityView.IsEditing || e.EntityView.IsAdding)
         {
            // Validation uses the current culture. On failure the toggle gets its old value back
            // and the handler stops there. On success the pending edit is committed before the
            // list is refiltered.
            if (e.EntityView.Validate(CultureInfo.CurrentCulture) == false)
            {
               e.EntityView.VoirCompteClotures = e.OldValue;
               return;
            }
            else
               e.EntityView.EndEdit();
         }

         #endregion

         #region Code
         // Filtered is the inverse of the flag: true switches the list's filter off and false
         // switches it back on. What the filter actually hides is defined on the list itself.
         if (e.CurrentValue)
            e.EntityView.ListeComptesBancairesUI.Filtered = false;
         else
            e.EntityView.ListeComptesBancairesUI.Filtered = true;
         #endregion
      }
      /// <summary>
      /// Reacts to the Cloture flag of a bank account. On closing, the account loses its default
      /// status and each mandate authorization under its CFGIP account is ended. In both directions
      /// Actif is then set to the opposite of Cloture.
      /// </summary>
      private void ClotureProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUI, Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView, bool> e)
      {
         // Only closing does the mandate work. Reopening (false) goes straight to the Actif update
         // and leaves the mandates as they are.
         if (e.CurrentValue)
         {
            e.EntityView.Defaut = false;
            // Each authorization loses any default flag and has its end date stamped with the
            // current local time. If the authorization had no edit session open, one is opened for
            // these writes and closed right after. An edit session that was already open is left
            // open for whoever owns it.
            foreach (ReferenceUniqueMandatView mandatView in e.EntityView.CompteBancaireCFGIP.ListeAutorisations)
            {
               bool isUnEditing = false;
               if (!mandatView.IsEditing)
               {
                  isUnEditing = true;
                  mandatView.BeginEdit();
               }
               //supprimer le defaut
               if (mandatView.Defaut.HasValue)
               {
                  // Defaut is nullable: null and false are both left alone, and only true is
                  // cleared.
                  if (mandatView.Defaut.Value)
                  {
                     mandatView.Defaut = false;
                  }
               }
               //set date fin auto
               mandatView.DateFinAutorisation = DateTime.Now;

               if (isUnEditing)
               {
                  mandatView.EndEdit();
               }
            }
         }

         // au changement d'etat Cloture, on met in first place la proprieté actif a jour
         if (!e.EntityView.Module.States.IsActive(_enChangementActifClotureState))
         {
            // The state stays included while Actif is written. If that assignment leads back into
            // this handler, the IsActive test above makes the inner call skip this block, so Actif
            // and Cloture cannot keep resetting each other. For example, Cloture true gives Actif
            // false, and Cloture false gives Actif true.
            e.EntityView.Module.States.Include(_enChangementActifClotureState);
            e.EntityView.Actif = !e.EntityView.Cloture;
            e.EntityView.Module.States.Exclude(_enChangementActifClotureState);
         }
      }

      /// <summary>
      /// Runs before a bank account row is deleted, and setting Handled cancels the deletion. Two
      /// checks run in turn. The second one runs even when the first has already cancelled the
      /// delete.
      /// </summary>
      private void CompteBancaireUIViewInstance_PreviewDelete(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUI, Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView> e)
      {
         // controle si le mandat est utilisé avant la suppression
         if (e.EntityView.CompteBancaireCFGIP.ListeAutorisations.Any())
         {
            // Any mandate authorization attached to the account blocks deletion. The error is
            // reported through CheckBusinessResult, and when that call returns false the delete is
            // cancelled.
            Lanlavik.Data.BusinessResult mandatenErreur = new Lanlavik.Data.BusinessResult();
            mandatenErreur.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.SaisieClientFournisseur.SuppressionMandatImpossible,
                                    BusinessErrorResGestionCom.ClientFournisseur.SuppressionMandatImpossible);
            if (e.EntityView.CheckBusinessResult(mandatenErreur) == false)
            {
               e.Handled = true;
            }
         }
         // The interop service is asked, by the account Id, whether settlements use this account.
         // Such an account is never deleted here, but the user is offered the choice of closing it
         // instead.
         if (ReglementInteropServiceProxy.Instance.EstCompteBancaireUtiliser(e.EntityView.Id))
         {
            e.Handled = true;
            // In both cases the delete stays cancelled. No leaves the account untouched, and Yes
            // marks it closed and not default.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionCompteImpossible"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
               // on clot le compte courant
               e.EntityView.Cloture = true;
               // Defaut is set after Cloture. A closed account cannot be the default, so it stays
               // false.
               e.EntityView.Defaut = false;
            }
         }
      }
      /// <summary>
      /// Fills in a new mandate. A fresh Guid and the company from the dossier context are always
      /// set, but a default number is set only when the tiers already has a Code.
      /// </summary>
      private void ReferenceUniqueMandatViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat, Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView> e)
      {
         e.NewEntity.Id = Guid.NewGuid();
         e.NewEntity.IdEntreprise = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;

         // Without a Code no number is built, so the mandate starts without a number and
         // IsRecordable is left as it was.
         if (!string.IsNullOrEmpty(Code))
         {
            // Finds the bank account selected in BanquesUI by comparing CompteBancaireId with each
            // row's Id, then takes that row's CFGIP account. FirstOrDefault yields null when no
            // row matches.
            var compte = (from compteBancaireUI in BanquesUI.ListeComptesBancairesUI
                          where BanquesUI.CompteBancaireId.IsEqual(compteBancaireUI.Id)
                          select compteBancaireUI.CompteBancaireCFGIP).FirstOrDefault();
            // ClientFournisseurRules builds the default number from the tiers Code and the account
            // entity under edit. The new mandate is then marked as recordable.
            e.NewEntity.Numero = ClientFournisseurRules.DonnerNumeroRUMParDefaut(Code, compte.UpdatingEntity);
            e.IsRecordable = true;
         }
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "AutoLiquidation" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void AutoLiquidationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, InformationsComptablesView, System.Nullable<System.Boolean>> e)
      {
         #region Recuperation pays
         // Billing information is loaded on first need, so the code below can read and write
         // InformationsFacturation.
         if (InformationsFacturation == null)
            RecupererInformationFacturation(this);

         // A null AutoLiquidation counts as false. Switching it on forces tax-inclusive (TTC)
         // billing and makes the TTC choice read-only, and the edit opened here is not ended here.
         // Switching it off only makes the choice editable again, so the billing type keeps
         // whatever value it had.
         if (e.CurrentValue.GetValueOrDefault())
         {
            // BeginEdit is called only when no edit is open, so an edit already in progress is not
            // restarted.
            if (!InformationsFacturation.IsEditing)
               InformationsFacturation.BeginEdit();
            InformationsFacturation.TypeFacturation = TiersCst.TypeFacturationEnum.Ttc;
            InformationsFacturation.AccessibiliteTTC = RightType.ReadOnly;
         }
         else
            InformationsFacturation.AccessibiliteTTC = RightType.ReadWrite;
         #endregion
      }
      /// <summary>
      /// Méthode appelée avant la création d'une nouvelle instance de InformationsComptables.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void InformationsComptablesViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, InformationsComptablesView> e)
      {
         #region Recuperation pays
         // l'autoliquidation n'est autorisée que pour les clients
         if(TypeTiers == TypeTiersEnum.Client)
         {
            // Only clients get a computed default; for any other tiers type AutoLiquidation keeps
            // the entity's own default. Billing information is loaded first if it is still null.
            if (InformationsFacturation == null)
               RecupererInformationFacturation(this);

            // Récupération du pays de taxation s'il n'est pas null
            if ((!ApplicationRules.EstApplicationAutonomeSansCompta(UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)) && !string.IsNullOrEmpty(InformationsFacturation.PaysTaxationId))
            {
               // Reached only when the application runs with accounting and the billing record
               // names a taxation country. The country is fetched by its Id and must load without
               // error and be non-null.
               BusinessResult<Lanlavik.GC.Common.Pays> valeurPaysTaxation = Module.InstanceFor<Lanlavik.GC.Common.PaysUIService>().DonnerElement(InformationsFacturation.PaysTaxationId);
               if ((CheckBusinessResult(valeurPaysTaxation)) && (valeurPaysTaxation.Value != null))
               {
                  bool isEUCountry = false;
                  // The general accounting settings decide whether VAT self-liquidation applies at
                  // all. If they fail to load, or AutoliquidationTVA is off, AutoLiquidation is
                  // not set.
                  BusinessResult<ParamGenCompta> valeurParamGeneraux = e.EntityView.Module.InstanceFor<ParamGenComptaUIService>().DonnerElementAvecInfosCompta();
                  if (e.EntityView.CheckBusinessResult(valeurParamGeneraux))
                  {
                     if (valeurParamGeneraux.Value.AutoliquidationTVA)
                     {
                        // EU membership is checked as of today's date. The flag becomes true only
                        // for an EU country whose Id differs from the company's own country Id
                        // (ordinal, case-sensitive comparison). For example, the company's own EU
                        // country gives false, a non-EU country gives false, and another EU
                        // country gives true.
                        if (PaysRules.EstPaysUE(valeurPaysTaxation.Value, DateTime.Now))
                        {
                           if (!String.Equals(InformationsFacturation.PaysTaxationId, UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PaysSocieteCourante, StringComparison.Ordinal))
                           {
                              isEUCountry = true;
                           }
                        }
                        // Written whenever the settings enable self-liquidation, so a false result
                        // here also overwrites any earlier default.
                        e.NewEntity.AutoLiquidation = isEUCountry;
                     }
                  }
               }
            }
         }
         #endregion
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "ProfilCommercialId" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void ProfilCommercialIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>> e)
      {
         // Each change to a GRC field is committed at once through the helper below, instead of
         // waiting for the whole tiers to be saved.
         ForcerValidationEtFinEdition();
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "DtCreation" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void DtCreationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>> e)
      {
         // Same immediate commit of the GRC block, here after the creation date changes.
         ForcerValidationEtFinEdition();
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "AccepteContactsCommerciaux" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void AccepteContactsCommerciauxProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Boolean>> e)
      {
         // Same immediate commit after the commercial contacts consent changes.
         ForcerValidationEtFinEdition();
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "EstSelectionne" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void EstSelectionneProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.FoireSalonUI, FoireSalonUIView, System.Nullable<System.Boolean>> e)
      {
         // Selecting or clearing a fair or show also commits the GRC block. The helper acts on
         // InformationsGRCUI, not on the FoireSalonUI row that raised the event.
         ForcerValidationEtFinEdition();
      }

      /// <summary>
      /// Valide les informations GRC et termine leur édition si la vue est en cours d'édition.
      /// </summary>
      private void ForcerValidationEtFinEdition()
      {
         // The test is on this view's edit state, not on InformationsGRCUI's. The result of
         // Validate is not read, so EndEdit runs whatever validation reports.
         if (IsEditing)
         {
            InformationsGRCUI.Validate(CultureInfo.CurrentUICulture);
            InformationsGRCUI.EndEdit();
         }
      }
      
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "AdresseFacturante" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void AdresseFacturanteProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Boolean> e)
      {
         // An edit on this view is opened only when none is open, and only that one is closed
         // again. This way a caller's ongoing edit is not committed by this handler.
         bool estModificationEnCours = false;

         if (!IsEditing)
         {
            BeginEdit();
            estModificationEnCours = true;
         }

         // True maps to AdresseUnique and false to MultiAdresse.
         if(e.CurrentValue)
            LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseUnique;
         else
            LivrerAAdresseFact = GestionMultiAdressesEnum.MultiAdresse;

         if (estModificationEnCours)
         {
            EndEdit();
         }
      }

      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "Remarques" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void RemarquesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.String> e)
      {
         // The == true test turns a null RemarquesToutesAdrLivr into false. Remarks are copied to
         // the other addresses only when the tiers flag is explicitly set.
         ChangerValeursRemarques(UpdatingEntity.RemarquesToutesAdrLivr == true);
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "Consignes" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void ConsignesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.String> e)
      {
         // Same rule for consignes: they are copied to all addresses only when
         // ConsignesToutesAdrLivr is explicitly true.
         ChangerValeursConsignes(UpdatingEntity.ConsignesToutesAdrLivr == true);
      }

      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "EmballageParDefautId" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void EmballageParDefautIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>> e)
      {
         // Skipped while ChangerValeursExpedition is copying values. The writes it makes to other
         // addresses therefore do not start another round of copying.
         if (!ValeursExpedEnCoursModification)
            ChangerValeursExpedition(UpdatingEntity.ValeursExpedToutesAdrLivr == true);
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "TypeFacturationPortId" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void TypeFacturationPortIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.String> e)
      {
         // The freight billing type is one of the four shipping fields kept in step across
         // addresses, and it is guarded by the same flag.
         if (!ValeursExpedEnCoursModification)
            ChangerValeursExpedition(UpdatingEntity.ValeursExpedToutesAdrLivr == true);
      }
      /// <summary>
      /// Méthode appelée lorsque des JoursSemaine sont ajoutés ou retirés de la collection JoursSemaine.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void JoursSemaineProperty_CurrentItemChange(object sender, Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<Lanlavik.Windows.Data.PrimitiveView<System.DayOfWeek>> e)
      {
         // Adding or removing a weekday counts as a shipping change, just like the carrier,
         // packaging and freight billing fields. The same guard applies while
         // ChangerValeursExpedition rewrites the weekday lists.
         if (!ValeursExpedEnCoursModification)
            ChangerValeursExpedition(UpdatingEntity.ValeursExpedToutesAdrLivr == true);
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "TransporteurId" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void TransporteurIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>> e)
      {
         // A change of carrier on an address is copied to the others when the tiers flag is set.
         if (!ValeursExpedEnCoursModification)
            ChangerValeursExpedition(UpdatingEntity.ValeursExpedToutesAdrLivr == true);
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "ValeursExpedToutesAdrLivr" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void ValeursExpedToutesAdrLivrProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Boolean>> e)
      {
         // Only switching the flag on needs handling. Switching it off keeps each address's own
         // shipping values.
         if (e.CurrentValue.Value)
         {
            // The user must confirm, because the other addresses' own values will be overwritten.
            // Yes copies the current address's shipping values onto all the others.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.ListeAdresseLivraisonControl.MessageSuppressionRenseignementsAdresses"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
               ChangerValeursExpedition(e.CurrentValue.Value);
            else
            {
               // On No the flag is put back to false. An edit session is opened and closed here
               // only when none was already open.
               bool estModificationEnCours = false;

               if (!IsEditing)
               {
                  BeginEdit();
                  estModificationEnCours = true;
               }
               // If this assignment raises the handler again, the false value fails the test above
               // and nothing more happens.
               ValeursExpedToutesAdrLivr = false;
               if (estModificationEnCours)
               {
                  EndEdit();
               }
            }
         }
      }

      /// <summary>
      /// Change les valeurs des informations expédition de l'ensemble des adresses de livraison d'un tiers.
      /// </summary>
      /// <param name="valeursExpedToutesAdrLivr">Valeur de la propriété ValeursExpedToutesAdrLivr de l'entité courante.</param>
      private void ChangerValeursExpedition(bool valeursExpedToutesAdrLivr)
      {
         // False does nothing. Otherwise every address except the current one takes the carrier,
         // weekdays, freight billing type and default packaging of the current address.
         if (valeursExpedToutesAdrLivr)
         {
            foreach (AdresseLivraisonView adresseView in ListeAdressesLivraisons.AdressesLivraisons)
            {
               // The current address is the source, so it is compared by reference and skipped.
               if (adresseView != ListeAdressesLivraisons.AdressesLivraisons.CurrentItem)
               {
                  // The flag is raised just before an address's fields change and lowered after
                  // them. The shipping change handlers above ignore writes made while it is
                  // raised.
                  ValeursExpedEnCoursModification = true;
                  bool estModificationEnCours = false;
                  // A target address already in edit keeps its session open. Otherwise a session
                  // is opened and then closed once the four fields are written.
                  if (!adresseView.IsEditing)
                  {
                     adresseView.BeginEdit();
                     estModificationEnCours = true;
                  }
                  adresseView.TransporteurId = ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.TransporteurId;
                  // Weekdays are replaced, not merged: the list is cleared and then refilled in
                  // the source's order. For example, source {Monday, Thursday} and target {Friday}
                  // give target {Monday, Thursday}.
                  adresseView.JoursSemaine.Clear();
                  foreach (DayOfWeek dayOfWeekView in ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.JoursSemaine)
                  {
                     adresseView.JoursSemaine.Add(dayOfWeekView);
                  }
                  adresseView.TypeFacturationPortId = ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.TypeFacturationPortId;
                  adresseView.EmballageParDefautId = ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.EmballageParDefautId;
                  if (estModificationEnCours)
                  {
                     adresseView.EndEdit();
                  }
                  ValeursExpedEnCoursModification = false;
               }
            }
         }
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "RemarquesToutesAdrLivr" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void RemarquesToutesAdrLivrProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Boolean>> e)
      {
         // Same confirmation flow as for shipping values. Yes copies the current address's remarks
         // to every address, and No puts RemarquesToutesAdrLivr back to false.
         if (e.CurrentValue.Value)
         {
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.ListeAdresseLivraisonControl.MessageSuppressionRenseignementsAdresses"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
               ChangerValeursRemarques(e.CurrentValue.Value);
            else
            {
               // The edit session is opened only when none is open, and only that one is closed
               // after the flag is reset.
               bool estModificationEnCours = false;

               if (!IsEditing)
               {
                  BeginEdit();
                  estModificationEnCours = true;
               }
               RemarquesToutesAdrLivr = false;
               if (estModificationEnCours)
               {
                  EndEdit();
               }
            }
         }
      }

      /// <summary>
      /// Change les valeurs des remarques de l'ensemble des adresses de livraison d'un tiers.
      /// </summary>
      /// <param name="remarquesToutesAdresses">Valeur de la propriété RemarquesToutesAdrLivr de l'entité courante.</param>
      private void ChangerValeursRemarques(bool remarquesToutesAdresses)
      {
         // False does nothing. Unlike the shipping copy, the current address is not skipped, so it
         // is also assigned its own remarks.
         if (remarquesToutesAdresses)
         {
            foreach (AdresseLivraisonView adresseView in ListeAdressesLivraisons.AdressesLivraisons)
            {
               // RemarquesEnCoursModification is raised around each address's write and lowered
               // once that address is done.
               RemarquesEnCoursModification = true;
               bool estModificationEnCours = false;
               if (!adresseView.IsEditing)
               {
                  adresseView.BeginEdit();
                  estModificationEnCours = true;
               }
               // Source is always the list's current item at the time of the loop, whatever
               // address raised the change.
               adresseView.Remarques = ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Remarques;
               if (estModificationEnCours)
               {
                  adresseView.EndEdit();
               }
               RemarquesEnCoursModification = false;
            }
         }
      }
      /// <summary>
      /// Méthode appelée lorsque la valeur de la propriété "ConsignesToutesAdrLivr" est modifiée.
      /// </summary>
      /// <param name="sender">Instance déclenchant l'évènement.</param>
      /// <param name="e">Argument d'événement.</param>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
      private void ConsignesToutesAdrLivrProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Boolean>> e)
      {
         // Same confirmation flow for consignes. Yes copies the current address's consignes
         // everywhere, and No resets ConsignesToutesAdrLivr to false.
         if (e.CurrentValue.Value)
         {
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.ListeAdresseLivraisonControl.MessageSuppressionRenseignementsAdresses"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
               ChangerValeursConsignes(e.CurrentValue.Value);
            else
            {
               // The edit session is opened only when none is open, and only that one is closed
               // after the flag is reset.
               bool estModificationEnCours = false;

               if (!IsEditing)
               {
                  BeginEdit();
                  estModificationEnCours = true;
               }
               ConsignesToutesAdrLivr = false;
               if (estModificationEnCours)
               {
                  EndEdit();
               }
            }
         }
      }
      /// <summary>
      /// Change les valeurs des consignes de l'ensemble des adresses de livraison d'un tiers.
      /// </summary>
      /// <param name="consignesToutesAdresses">Valeur de la propriété ConsignesToutesAdrLivr de l'entité courante.</param>
      private void ChangerValeursConsignes(bool consignesToutesAdresses)
      {
         // False does nothing. Otherwise every address, the current one included, receives the
         // current address's consignes.
         if (consignesToutesAdresses)
         {
            foreach (AdresseLivraisonView adresseView in ListeAdressesLivraisons.AdressesLivraisons)
            {
               // ConsignesEnCoursModification is raised around each address's write and lowered
               // once that address is done.
               ConsignesEnCoursModification = true;
               bool estModificationEnCours = false;
               // An address already in edit keeps its session open. Otherwise one is opened for
               // the write and closed right after.
               if (!adresseView.IsEditing)
               {
                  adresseView.BeginEdit();
                  estModificationEnCours = true;
               }
               adresseView.Consignes = ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Consignes;
               if (estModificationEnCours)
               {
                  adresseView.EndEdit();
               }
               ConsignesEnCoursModification = false;
            }
         }
      }
      #endregion
   }
}
