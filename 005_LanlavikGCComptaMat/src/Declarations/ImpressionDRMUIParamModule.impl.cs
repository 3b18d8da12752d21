using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Lanlavik.ControlObjectModel;
using Lanlavik.ComponentModel;
using Lanlavik.Core.Extensions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.BusinessErrorResCommon;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.ComptaMat.Contracts.Client;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;
using System.Collections;

namespace Lanlavik.GC.ComptaMat.Declarations {
    /// <summary>
    /// Module de l'écran IMPRESSION_DRM.
    /// </summary>
    public partial class ImpressionDRMUIParamModule : UICustomModule<ImpressionDRMUIParametre> {

        /// <summary>
        /// Commande permettant de monter la ligne courante.
        /// </summary>
        public static RoutedCommand MonterLigneCommand;

        /// <summary>
        /// Commande permettant de descendre la ligne courante.
        /// </summary>
        public static RoutedCommand DescendreLigneCommand;

        /// <summary>
        /// Évaluateur du paramètre ImpressionDRMUIParametre depuis le module de modification.
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule> ImpressionDRMUIParametreViewInstance;

        /// <summary>
        /// Évaluateur de la balance déclarant.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormBalanceDeclarantProperty;

        /// <summary>
        /// Évaluateur de la balance douane.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormBalanceDouaneProperty;
        
        /// <summary>
        /// Évaluateur de la balance interprofession 1.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormBalanceInterprof1Property;

        /// <summary>
        /// Évaluateur de la balance interprofession 2.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormBalanceInterprof2Property;

        /// <summary>
        /// Évaluateur de la liquidation.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormLiquidationProperty;

        /// <summary>
        /// Évaluateur du Registre ES.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormRegistreESProperty;

        /// <summary>
        /// Évaluateur de la liste DAA/DSA.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormListeDAADSAProperty;

        /// <summary>
        /// Évaluateur du Registre embouteillage.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormRegistreEmbouProperty;

        /// <summary>
        /// Évaluateur des documents non apurés.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormNonApureProperty;

        /// <summary>
        /// Évaluateur du Registre détention.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormRegistreDetentionProperty;

        /// <summary>
        /// Évaluateur du Registre manipulations.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormRegistreManipProperty;

        /// <summary>
        /// Évaluateur du formulaire ANIVIN.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string> FormANIVINProperty;

        /// <summary>
        /// Évaluateur de la DRM définitive.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, bool> DefinitiveProperty;

        /// <summary>
        /// Évaluateur de la liste des types vin.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code généré")]
        public static readonly EntityListProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView> VinAlcTriProperty;
        private Guid _entrFiscId;

        /// <summary>
        /// Gestionnaire des données pour module de modification
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider {
            get {
                // The provider is resolved on every access rather than being held in a field.
                return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        static ImpressionDRMUIParamModule() {
            // The commands are static and shared by every instance; each instance binds them to
            // its own handlers.
            MonterLigneCommand = new RoutedCommand("MonterLigneCommand", typeof(ImpressionDRMUIParamModule));
            DescendreLigneCommand = new RoutedCommand("DescendreLigneCommand", typeof(ImpressionDRMUIParamModule));

            ImpressionDRMUIParametreViewInstance = new EntityInstanceProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule>();
            // The string passed here is the name of the bound property, so it must match the
            // property name exactly.
            FormBalanceDeclarantProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormBalanceDeclarant");
            FormBalanceDouaneProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormBalanceDouane");
            FormBalanceInterprof1Property = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormBalanceInterprof1");
            FormBalanceInterprof2Property = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormBalanceInterprof2");
            FormLiquidationProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormLiquidation");
            FormRegistreESProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormRegistreES");
            FormListeDAADSAProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormListeDAADSA");
            FormRegistreEmbouProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormRegistreEmbou");
            FormNonApureProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormNonApure");
            FormRegistreDetentionProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormRegistreDetention");
            FormRegistreManipProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormRegistreManip");
            FormANIVINProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, string>("FormANIVIN");
            DefinitiveProperty = new EntityValueProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, bool>("Definitive");
            VinAlcTriProperty = new EntityListProperty<ImpressionDRMUIParametre, ImpressionDRMUIParamModule, ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView>("VinAlcTri");
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ImpressionDRMUIParamModule" />.
        /// </summary>
        public ImpressionDRMUIParamModule() : base(UIModuleBaseOptions.NotNotifyEditing) {

            // The command bindings are supplied on demand through this event instead of being
            // registered up front.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            // Each lookup filters the offered print forms by form type. The four balance fields
            // share one handler, and all three register fields use the register type.
            FormImpressionLookupModule.LookupEvents[FormBalanceDeclarantProperty].Initialize += FormBalance_Initialize;
            FormImpressionLookupModule.LookupEvents[FormBalanceDouaneProperty].Initialize += FormBalance_Initialize;
            FormImpressionLookupModule.LookupEvents[FormBalanceInterprof1Property].Initialize += FormBalance_Initialize;
            FormImpressionLookupModule.LookupEvents[FormBalanceInterprof2Property].Initialize += FormBalance_Initialize;
            FormImpressionLookupModule.LookupEvents[FormLiquidationProperty].Initialize += FormLiquidation_Initialize;
            FormImpressionLookupModule.LookupEvents[FormNonApureProperty].Initialize += FormNonApure_Initialize;
            FormImpressionLookupModule.LookupEvents[FormListeDAADSAProperty].Initialize += FormListeDAADSA_Initialize;
            FormImpressionLookupModule.LookupEvents[FormRegistreESProperty].Initialize += RegistreES_Initialize;
            FormImpressionLookupModule.LookupEvents[FormRegistreDetentionProperty].Initialize += RegistreDetention_Initialize;
            FormImpressionLookupModule.LookupEvents[FormRegistreEmbouProperty].Initialize += RegistreEmbou_Initialize;
            FormImpressionLookupModule.LookupEvents[FormRegistreManipProperty].Initialize += RegistreManip_Initialize;
            FormImpressionLookupModule.LookupEvents[FormANIVINProperty].Initialize += ANIVIN_Initialize;
        }

        /// <summary>
        /// Permet de mettre à jour le paramètre externe
        /// </summary>
        public void SauverEtRenseigner(ImpressionDRMUIParametre parametreExterne) {
            bool ordreTriChanged = false;
            for (int i = 0; i < VinAlcTri.Count; i++) {
                // The order counts as changed when the two lists differ in length or hold
                // different Ids at the same index. For example, [A, B, C] against [A, C, B]
                // differs at index 1. The loop runs over this module's list, so when that list is
                // empty no comparison is made and the flag stays false.
                if (parametreExterne.VinAlcTri.Count != VinAlcTri.Count || !(parametreExterne.VinAlcTri[i].Id == VinAlcTri[i].Id)) {
                    ordreTriChanged = true;
                    break;
                }
            }
            if (ordreTriChanged) {
                List<Guid> list = new List<Guid>();
                // The external list is rebuilt from scratch in display order. Only Id and Libelle
                // are copied into the new elements; Code is not carried over.
                parametreExterne.VinAlcTri.Clear();
                foreach (ImpressionDRMUIVinAlcEltView vinAlcUIView in VinAlcTri) {
                    ImpressionDRMUIVinAlcElt impressionDRMUIVinAlcElt = new ImpressionDRMUIVinAlcElt();
                    impressionDRMUIVinAlcElt.Id = vinAlcUIView.Id;
                    impressionDRMUIVinAlcElt.Libelle = vinAlcUIView.Libelle;
                    parametreExterne.VinAlcTri.Add(impressionDRMUIVinAlcElt);
                    list.Add(vinAlcUIView.Id);
                }
                BusinessResult result = default(BusinessResult);
                // The new order goes to the service as a list of Ids in display order. The service
                // reports failures through the ref result rather than by throwing.
                ServiceProviderHelper<IVinAlcService>.Instance.ModifierVinAlcOrdreTri(list, ref result);
                if (result.HasViolations()) {
                    // On failure the errors are shown and the form selections below are still
                    // copied. The external parameter already holds the new order at this point.
                    AffichageErreurs.Afficher(result);
                } else {
                    // The cached list is invalidated only after a successful save, so later reads
                    // from VinAlcUIService pick up the stored order.
                    ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                }
            }
            // The form selections are copied back whether or not the order changed. Definitive and
            // EntrFiscId are input-only and are never written back.
            parametreExterne.FormBalanceDeclarant = FormBalanceDeclarant;
            parametreExterne.FormBalanceDouane = FormBalanceDouane;
            parametreExterne.FormBalanceInterprof1 = FormBalanceInterprof1;
            parametreExterne.FormBalanceInterprof2 = FormBalanceInterprof2;
            parametreExterne.FormLiquidation = FormLiquidation;
            parametreExterne.FormListeDAADSA = FormListeDAADSA;
            parametreExterne.FormNonApure = FormNonApure;
            parametreExterne.FormRegistreDetention = FormRegistreDetention;
            parametreExterne.FormRegistreEmbou = FormRegistreEmbou;
            parametreExterne.FormRegistreES = FormRegistreES;
            parametreExterne.FormRegistreManip = FormRegistreManip;
            parametreExterne.FormANIVIN = FormANIVIN;

        }

        /// <summary>
        /// Méthode permettant l'initialisation du module à partir du Paramètre externe
        /// </summary>
        /// <param name="parametreExterne">Structure permettant le paramètrage de communication</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code généré")]
        public void Initialiser(ImpressionDRMUIParametre parametreExterne) {
            // Any existing rows are discarded, so calling this again replaces the list rather than
            // appending to it.
            VinAlcTri.Clear();
            foreach (ImpressionDRMUIVinAlcElt vinAlcTriParam in parametreExterne.VinAlcTri) {
                ImpressionDRMUIVinAlcEltView vinAlcUIView = new ImpressionDRMUIVinAlcEltView();
                // Each row is added to the list first and then filled inside a BeginEdit/EndEdit
                // pair, so its field changes are committed together.
                VinAlcTri.Add(vinAlcUIView);
                vinAlcUIView.BeginEdit();
                vinAlcUIView.Id = vinAlcTriParam.Id;
                // Code and Libelle are looked up separately by Id, which means the service is
                // called twice per row. CheckNullRef raises an error naming the localized category
                // label when an Id is no longer found.
                vinAlcUIView.Code = Lanlavik.GC.Common.ExceptionHelper.CheckNullRef(ParametreComptaMatDataProvider.VinAlcUIService.DonnerElement(vinAlcUIView.Id, out BusinessResult result), ApplicationResources.Instance.GetStringByLanguage(Lanlavik.GC.Common.BusinessErrorResCommon.ExceptionHelper.VinAlc, CultureInfo.CurrentUICulture)).Code;
                // A failing lookup throws here, and the rows added so far stay in the list.
                ThrowBusinessResult(result);
                vinAlcUIView.Libelle = Lanlavik.GC.Common.ExceptionHelper.CheckNullRef(ParametreComptaMatDataProvider.VinAlcUIService.DonnerElement(vinAlcUIView.Id, out BusinessResult result2), ApplicationResources.Instance.GetStringByLanguage(Lanlavik.GC.Common.BusinessErrorResCommon.ExceptionHelper.VinAlc, CultureInfo.CurrentUICulture)).Libelle;
                ThrowBusinessResult(result2);
                vinAlcUIView.EndEdit();
            }
            if (VinAlcTri.Count > 0) {
                // Selecting the first row gives the move commands a current item. An empty list
                // keeps no selection.
                VinAlcTri.MoveCurrentToPosition(0);
            }
            // Definitive is set before the form fields because most right types below make the
            // fields read-only when it is true.
            Definitive = parametreExterne.Definitive;
            FormBalanceDeclarant = parametreExterne.FormBalanceDeclarant;
            FormBalanceDouane = parametreExterne.FormBalanceDouane;
            FormBalanceInterprof1 = parametreExterne.FormBalanceInterprof1;
            FormBalanceInterprof2 = parametreExterne.FormBalanceInterprof2;
            FormLiquidation = parametreExterne.FormLiquidation;
            FormListeDAADSA = parametreExterne.FormListeDAADSA;
            FormNonApure = parametreExterne.FormNonApure;
            FormRegistreDetention = parametreExterne.FormRegistreDetention;
            FormRegistreEmbou = parametreExterne.FormRegistreEmbou;
            FormRegistreES = parametreExterne.FormRegistreES;
            FormRegistreManip = parametreExterne.FormRegistreManip;
            FormANIVIN = parametreExterne.FormANIVIN;
            // The fiscal entity Id is what _estDematDRM reads, so electronic-filing visibility
            // only reflects the parameter after this assignment.
            _entrFiscId = parametreExterne.EntrFiscId;
        }

        /// <summary>
        /// Déplace la ligne courante dans la collection de décalage 
        /// </summary>
        /// <param name="decalage">Décalage</param>
        /// <exception cref="BusinessException">Un problème est survenu au cours du traitement.</exception>
        /// <exception cref="InvalidInstanceException">Un problème est survenu au cours du traitement.</exception>
        /// <exception cref="EntityNotFoundException">Un problème est survenu au cours du traitement.</exception>
        /// <exception cref="NotSupportedException">Un problème est survenu au cours du traitement.</exception>
        /// <exception cref="ArgumentException">Un problème est survenu au cours du traitement.</exception>
        private void DeplacerLigne(int decalage) {
            // The current row and its position are captured before removal, because removing the
            // row changes both.
            ImpressionDRMUIVinAlcEltView vinAlcUIView = VinAlcTri.CurrentItem;
            int currentPosition = VinAlcTri.CurrentPosition;
            // Pending edits on the row are committed first so that the copied Code and Libelle are
            // its latest values.
            vinAlcUIView.EndEdit();
            // The row is removed, and a new view carrying the same Id, Code and Libelle is
            // inserted at the target index. With [A, B, C], current index 0 and decalage 1:
            // removing A gives [B, C], and inserting at 1 gives [B, A, C]. Only those three fields
            // survive the move.
            VinAlcTri.RemoveCurrentItem();
            ImpressionDRMUIVinAlcEltView nouvelleVinAlcUIView = new ImpressionDRMUIVinAlcEltView();
            // The target index is relative to the shortened list. It must lie between 0 and Count,
            // and the CanExecute handlers keep it in that range.
            VinAlcTri.Insert(currentPosition + decalage, nouvelleVinAlcUIView);
            nouvelleVinAlcUIView.BeginEdit();
            nouvelleVinAlcUIView.Id = vinAlcUIView.Id;
            nouvelleVinAlcUIView.Code = vinAlcUIView.Code;
            nouvelleVinAlcUIView.Libelle = vinAlcUIView.Libelle;
            nouvelleVinAlcUIView.EndEdit();
            // The selection follows the moved row, so repeated clicks keep moving the same
            // category.
            VinAlcTri.MoveCurrentToPosition(currentPosition + decalage);
        }

        /// <summary>
        /// Descend la ligne courante 
        /// </summary>
        public void DescendreLigne(object sender, ExecutedRoutedEventArgs e) {
            // Does nothing when no row is selected.
            if (VinAlcTri.CurrentItem != null) {
                DeplacerLigne(1);
            }

        }

        /// <summary>
        /// Indique si la ligne courante peut descendre
        /// </summary>
        private void DescendreLigneCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Moving down is disabled on the last row.
            e.CanExecute = VinAlcTri.CurrentPosition < VinAlcTri.Count - 1;
        }

        /// <summary>
        /// Monte la ligne courante 
        /// </summary>
        public void MonterLigne(object sender, ExecutedRoutedEventArgs e) {
            // Does nothing when no row is selected.
            if (VinAlcTri.CurrentItem != null) {
                DeplacerLigne(-1);
            }

        }

        /// <summary>
        /// Indique si la ligne courante peut monter
        /// </summary>
        private void MonterLigneCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Moving up is disabled on the first row.
            e.CanExecute = VinAlcTri.CurrentPosition > 0;
        }


        /// <summary>
        /// Gère le binding des commandes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.GetCommandBindingsEventArgs" /> instance containing the event data.</param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e) {
            // The handlers are attached only when the manager asks for bindings. Each pairs the
            // command with its CanExecute check so that buttons grey out at the ends of the list.
            e.CommandBindings.Add(new CommandBinding(DescendreLigneCommand, DescendreLigne, DescendreLigneCanExecute));
            e.CommandBindings.Add(new CommandBinding(MonterLigneCommand, MonterLigne, MonterLigneCanExecute));
        }

        #region Lookups

        /// <summary>
        /// Permet d'initialiser le lookup
        /// </summary>
        /// <param name="sender">Envoyeur de l'evenement</param>
        /// <param name="e">Argument de l'evenement</param>
        private void FormBalance_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e) {
            // All four balance fields offer the same balance form type.
            e.Params.FormType = CommonCst.TypForm.TypForm_RegieBalance;
        }
        /// <summary>
        /// Permet d'initialiser le lookup
        /// </summary>
        /// <param name="sender">Envoyeur de l'evenement</param>
        /// <param name="e">Argument de l'evenement</param>
        private void FormLiquidation_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e) {
            e.Params.FormType = CommonCst.TypForm.TypForm_RegieLiquidTaxe;
        }
        /// <summary>
        /// Permet d'initialiser le lookup
        /// </summary>
        /// <param name="sender">Envoyeur de l'evenement</param>
        /// <param name="e">Argument de l'evenement</param>
        private void FormNonApure_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e) {
            e.Params.FormType = CommonCst.TypForm.TypForm_RegieNonApur;
        }
        /// <summary>
        /// Permet d'initialiser le lookup
        /// </summary>
        /// <param name="sender">Envoyeur de l'evenement</param>
        /// <param name="e">Argument de l'evenement</param>
        private void FormListeDAADSA_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e) {

            e.Params.FormType = CommonCst.TypForm.TypForm_ListeDAA;
        }
        /// <summary>
        /// Permet d'initialiser le lookup
        /// </summary>
        /// <param name="sender">Envoyeur de l'evenement</param>
        /// <param name="e">Argument de l'evenement</param>
        private void RegistreES_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e) {

            // Same form type as the detention, bottling and manipulation registers.
            e.Params.FormType = CommonCst.TypForm.TypForm_Registre;
        }
        #endregion

        #region Propriétés

        /// <summary>
        /// Gets ou sets la balance déclarant.
        /// </summary>
        public string FormBalanceDeclarant {
            get {
                return GetValue(FormBalanceDeclarantProperty);
            }
            set {
                SetValue(FormBalanceDeclarantProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets la balance douane.
        /// </summary>
        public string FormBalanceDouane {
            get {
                return GetValue(FormBalanceDouaneProperty);
            }
            set {
                SetValue(FormBalanceDouaneProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets la balance interprofession 1.
        /// </summary>
        public string FormBalanceInterprof1 {
            get {
                return GetValue(FormBalanceInterprof1Property);
            }
            set {
                SetValue(FormBalanceInterprof1Property, value);
            }
        }

        /// <summary>
        /// Gets ou sets la balance interprofession 2.
        /// </summary>
        public string FormBalanceInterprof2 {
            get {
                return GetValue(FormBalanceInterprof2Property);
            }
            set {
                SetValue(FormBalanceInterprof2Property, value);
            }
        }

        /// <summary>
        /// Gets ou sets la liquidation.
        /// </summary>
        public string FormLiquidation {
            get {
                return GetValue(FormLiquidationProperty);
            }
            set {
                SetValue(FormLiquidationProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets le Registre ES.
        /// </summary>
        public string FormRegistreES {
            get {
                return GetValue(FormRegistreESProperty);
            }
            set {
                SetValue(FormRegistreESProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets la liste DAA/DSA.
        /// </summary>
        public string FormListeDAADSA {
            get {
                return GetValue(FormListeDAADSAProperty);
            }
            set {
                SetValue(FormListeDAADSAProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets le Registre embouteillage.
        /// </summary>
        public string FormRegistreEmbou {
            get {
                return GetValue(FormRegistreEmbouProperty);
            }
            set {
                SetValue(FormRegistreEmbouProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets les documents non apurés.
        /// </summary>
        public string FormNonApure {
            get {
                return GetValue(FormNonApureProperty);
            }
            set {
                SetValue(FormNonApureProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets le Registre détention.
        /// </summary>
        public string FormRegistreDetention {
            get {
                return GetValue(FormRegistreDetentionProperty);
            }
            set {
                SetValue(FormRegistreDetentionProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets le Registre manipulations.
        /// </summary>
        public string FormRegistreManip {
            get {
                return GetValue(FormRegistreManipProperty);
            }
            set {
                SetValue(FormRegistreManipProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets le formulaire ANIVIN.
        /// </summary>
        public string FormANIVIN {
            get {
                return GetValue(FormANIVINProperty);
            }
            set {
                SetValue(FormANIVINProperty, value);
            }
        }

        /// <summary>
        /// Gets ou sets la DRM définitive.
        /// </summary>
        public bool Definitive {
            get {
                return GetValue(DefinitiveProperty);
            }
            set {
                SetValue(DefinitiveProperty, value);
            }
        }

        /// <summary>
        /// Gets la liste des types vin.
        /// </summary>
        public ListView<ImpressionDRMUIVinAlcEltView> VinAlcTri {
            get {
                return GetValue(VinAlcTriProperty);
            }
        }

        private bool _estDematDRM {
            get {
                bool estDematDRM = false;
                // The services are queried on every read, with no caching. The result is false
                // when no fiscal entity is set, when either lookup fails or returns nothing, or
                // when the entity has no parameter record.
                if (!_entrFiscId.IsNullOrEmpty()) {
                    BusinessResult<EntrFisc> result = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(_entrFiscId);
                    if ((CheckBusinessResult(result)) && (result.Value != null)) {
                        if (result.Value.ParamEntrFiscId != null) {
                            // ParamEntrFiscId is nullable; the null check above makes this cast
                            // valid.
                            BusinessResult<ParamEntrFisc> resultParam = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement((Guid)result.Value.ParamEntrFiscId);
                            if ((CheckBusinessResult(resultParam)) && (resultParam.Value != null) && resultParam.Value.EstDematDRM) {
                                estDematDRM = true;
                            }
                        }
                    }
                }
                return estDematDRM;
            }
        }

        #region Droits

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à la France
        /// </summary>
        public RightType FormFranceRightType {
            get {
                // The more restrictive of the two rights wins: the field is hidden outside France,
                // and read-only once the declaration is definitive.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstAppliFrance),
                    RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM fermée à l'espagne
        /// </summary>
        public RightType FormHorsEspRightType {
            get {
                // The field is hidden for Spain, and read-only when definitive.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(!InfosAppliUIContext.DefaultContext.EstAppliEspagne),
                    RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM fermée à l'espagne et l'Italie
        /// + fermée pour format dématérialisé
        /// </summary>
        public RightType FormHorsEspInterprof1RightType {
            get {
                // This adds hiding for Italy and for electronic filing on top of the Spain and
                // definitive rules.
                return RightTypeHelper.GetMoreRestritive(FormHorsEspRightType,
                    RightTypeHelper.VisibilityToRightType(!InfosAppliUIContext.DefaultContext.EstAppliItalie && !_estDematDRM));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte  à la France
        ///  + fermée pour format dématérialisé
        /// </summary>
        public RightType FormInterprof2RightType {
            get {
                // Only visibility is controlled here; unlike the other balance fields, this one
                // does not become read-only when Definitive is set.
                return RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstAppliFrance && !_estDematDRM);
            }
        }

        public RightType AnivinRightType {
            get {
                BusinessResult result;
                // The visible categories are reloaded each time this right is evaluated, and a
                // service failure throws instead of hiding the field.
                IEnumerable<VinAlc> vinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListeVisible(out result);
                ThrowBusinessResult(result);
                // The field is visible only under the France rules and when the visible categories
                // concern ANIVIN.
                return RightTypeHelper.GetMoreRestritive(FormFranceRightType,
                    RightTypeHelper.VisibilityToRightType(VinAlcRules.ConcerneAnivin(vinAlc.ToList())));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM fermée à l'espagne
        /// + fermée pour format dématérialisé
        /// </summary>
        public RightType BalanceDouaneRightType {
            get {
                // The field is hidden for Spain and for electronic filing, and read-only when
                // definitive.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(!InfosAppliUIContext.DefaultContext.EstAppliEspagne && !_estDematDRM),
                        RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM fermée pour format dématérialisé
        /// </summary>
        public RightType BalanceDeclarantRightType {
            get {
                // Electronic filing hides this balance in every country.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(!_estDematDRM),
                        RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte aux Espagnols
        /// </summary>
        public RightType BalanceDouaneEspagneRightType {
            get {
                // This is the Spain-only counterpart of the customs balance field.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstAppliEspagne),
                        RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte aux Français
        /// + fermée pour format dématérialisé
        /// </summary>
        public RightType BalanceInterprof1RightType {
            get {
                // The field is visible only for France without electronic filing, and read-only
                // when definitive.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstAppliFrance && !_estDematDRM),
                        RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte aux Espagnols
        /// </summary>
        public RightType BalanceInterprof1EspagneRightType {
            get {
                // This is the Spain-only counterpart of the first interprofession balance field.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstAppliEspagne),
                        RightTypeHelper.ReadOnlyToRightType(Definitive));
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à tous
        /// </summary>
        public RightType ListeDAADSARightType {
            get {
                // The field is visible in every country; only the definitive flag applies, making
                // it read-only.
                return RightTypeHelper.ReadOnlyToRightType(Definitive);
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à tous
        /// </summary>
        public RightType NonApureRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType(Definitive);
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à tous
        /// </summary>
        public RightType RegistreESRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType(Definitive);
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à tous
        /// </summary>
        public RightType RegistreEmbouRightType {
            get {
                return RightTypeHelper.ReadOnlyToRightType(Definitive);
            }
        }

        /// <summary>
        /// Gère les droits du formulaire DRM ouverte à tous
        /// </summary>
        public RightType TabFormImpressionRightType {
            get {
                // The whole print-form tab becomes read-only once the declaration is definitive.
                return RightTypeHelper.ReadOnlyToRightType(Definitive);
            }
        }

        #endregion
        #endregion
    }
}
