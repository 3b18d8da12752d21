/*
 * The partial class drives the inventory entry screen. It turns the current inventory type
 * (TypeInventaireProxy) into the rights codes for consultation, creation, modification, deletion
 * and edition. Its constructor attaches handlers to manager events, to property change events of
 * the inventory, detail and grouping views, and to the default-values event, then opens the screen
 * in add mode and applies the user's grouping. The handlers shown here do three things: check
 * authorization before the first detail line, choose the default edition type from
 * TypeInventaireDefaut, and confirm edition type changes while writing a journal event when the
 * record has a piece number.
 */
using System;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Windows;
using Lanlavik.Documents.Data.Design;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Editions;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Session;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.EditionParamModule;
using Lanlavik.GC.Common.UI.Messages;
using Lanlavik.GC.Common.UI.Services;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.UIEntities.Messages;
using Lanlavik.GC.Common.UIEntities.Services;
using Lanlavik.GC.Common.UIEntities.Lookup;
using Lanlavik.GC.Common.Utils;
using Lanlavik.GC.ComptaMat.UIEntities.Lookups;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities.Lookup;
using Lanlavik.Lookups;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.Internal;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Prototype.Internal;
using Lanlavik.Windows.Reporting.Data;
using Lanlavik.Windows.Reporting.Data.Internal;
using Lanlavik.Reporting.Rendering.Contracts;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;

using Lanlavik.GC.GestionCom.Stock.Lookup;
using Telerik.Windows.Controls;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, Lanlavik.GC.GestionCom.Stock.SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        private Nullable<Guid> _etatFenetreSocieteId;
        private WaitControllerAsync<ParamProgressValorisation> _waitControlerAsync;
        private bool _estEnRazLignesInventaire = false;
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        private bool _cocheEnteteEnCoursTraitement = false;
        /// <summary>
        /// Starts null. TypeEditionProperty_Changing reads the ContexteJournal property, not this
        /// field directly.
        /// </summary>
        private ContexteJournal _contexteJournal = null;

        /// <summary>
        /// Code de la fonctionnalité de consultation de droits.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Returns the consultation rights code for TypeInventaireProxy. If it is null, or
            // holds a value outside the five cases, no case matches and String.Empty is returned.
            // For example, Demarrage gives MvtStockInventaireDemarrageConsultation, and an unset
            // proxy gives the empty string.
            get
            {
                if (TypeInventaireProxy != null)
                {
                    switch (TypeInventaireProxy)
                    {
                        case StockCst.TypeInventaireEnum.Inventaire:
                            // Only the plain Inventaire type depends on the application context.
                            // When EstLogicielCuve is true, the GeneralCV code is used instead of
                            // the Stocks code.
                            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                            {
                                return IdentifiantsFonctionnalites.GeneralCV.MvtStockInventaireConsultationCV;
                            }
                            else
                            {
                                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireConsultation;
                            }
                        case StockCst.TypeInventaireEnum.Demarrage:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageConsultation;
                        case StockCst.TypeInventaireEnum.FinDeCampagne:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCConsultation;
                        case StockCst.TypeInventaireEnum.CarnetRoulant:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRDConsultation;
                        case StockCst.TypeInventaireEnum.Douane:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouaneConsultation;

                    }
                }
                // Reached when the proxy is null or matches no case; callers receive an empty code
                // rather than null.
                return String.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité de création de droits.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // Same mapping as the consultation code, returning the creation code. An unset or
            // unmatched type yields String.Empty, and Inventaire picks the GeneralCV variant when
            // EstLogicielCuve is true.
            get
            {
                if (TypeInventaireProxy != null)
                {
                    switch (TypeInventaireProxy)
                    {
                        case StockCst.TypeInventaireEnum.Inventaire:
                            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                            {
                                return IdentifiantsFonctionnalites.GeneralCV.MvtStockInventaireCreationCV;
                            }
                            else
                            {
                                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCreation;
                            }
                        case StockCst.TypeInventaireEnum.Demarrage:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageCreation;
                        case StockCst.TypeInventaireEnum.FinDeCampagne:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCCreation;
                        case StockCst.TypeInventaireEnum.CarnetRoulant:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRDCreation;
                        case StockCst.TypeInventaireEnum.Douane:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouaneCreation;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité de modification de droits.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            // Same mapping, returning the modification code. The five inventory types each map to
            // their own identifier, and Inventaire alone depends on EstLogicielCuve.
            get
            {
                if (TypeInventaireProxy != null)
                {
                    switch (TypeInventaireProxy)
                    {
                        case StockCst.TypeInventaireEnum.Inventaire:
                            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                            {
                                return IdentifiantsFonctionnalites.GeneralCV.MvtStockInventaireModificationCV;
                            }
                            else
                            {
                                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireModification;
                            }
                        case StockCst.TypeInventaireEnum.Demarrage:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageModification;
                        case StockCst.TypeInventaireEnum.FinDeCampagne:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCModification;
                        case StockCst.TypeInventaireEnum.CarnetRoulant:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRDModification;
                        case StockCst.TypeInventaireEnum.Douane:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouaneModification;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité de suppression de droits.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            // Same mapping, returning the deletion code. A null TypeInventaireProxy gives
            // String.Empty, as in the other rights getters.
            get
            {
                if (TypeInventaireProxy != null)
                {
                    switch (TypeInventaireProxy)
                    {
                        case StockCst.TypeInventaireEnum.Inventaire:
                            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                            {
                                return IdentifiantsFonctionnalites.GeneralCV.MvtStockInventaireSuppressionCV;
                            }
                            else
                            {
                                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireSuppression;
                            }
                        case StockCst.TypeInventaireEnum.Demarrage:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageSuppression;
                        case StockCst.TypeInventaireEnum.FinDeCampagne:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCSuppression;
                        case StockCst.TypeInventaireEnum.CarnetRoulant:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRDSuppression;
                        case StockCst.TypeInventaireEnum.Douane:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouaneSuppression;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité d'édition de droits.
        /// </summary>
        public string CodeFonctionnaliteEdition
        {
            // Unlike the four properties above, this one is not an override. It follows the same
            // mapping for the edition rights code, with String.Empty when the type is unset or
            // unmatched.
            get
            {
                if (TypeInventaireProxy != null)
                {
                    switch (TypeInventaireProxy)
                    {
                        case StockCst.TypeInventaireEnum.Inventaire:
                            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                            {
                                return IdentifiantsFonctionnalites.GeneralCV.MvtStockInventaireEditionCV;
                            }
                            else
                            {
                                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireEdition;
                            }
                        case StockCst.TypeInventaireEnum.Demarrage:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageEdition;
                        case StockCst.TypeInventaireEnum.FinDeCampagne:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCEdition;
                        case StockCst.TypeInventaireEnum.CarnetRoulant:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireCRDEdition;
                        case StockCst.TypeInventaireEnum.Douane:
                            return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDouaneEdition;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Permet de connaitre le type d'inventaire par initialisation depuis la fonctionnalité.
        /// </summary>
        public Nullable<StockCst.TypeInventaireEnum> TypeInventaireProxy { get; private set; }

        /// <summary>
        /// Indique que les boutons sont inactif dans la barre de boutons personnalisés.
        /// </summary>                  
        public bool BoutonInactif
        {
            // Stored in the BoutonInactifProperty dependency-style property through
            // GetValue/SetValue, not in a backing field.
            get { return GetValue(BoutonInactifProperty); }
            set { SetValue(BoutonInactifProperty, value); }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieInventaireModule()
        {
            // Save, delete, navigation, selection and command-binding events of the manager are
            // routed to this module's handlers. They are attached before Manager.Add() runs at the
            // end of the constructor, so events raised by that first add reach them.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;

            // Initialisation du type inventaire par défaut pour un ajout 
            // Sera applicable dans les méthodes 
            // - InventaireViewInstance_SetDefaultValues 
            // - TraitementSurNouvelleFiche
            TypeInventaireDefaut = StockCst.TypeInventaireEnum.Inventaire;
            // The navigation list is set to the same Inventaire type as TypeInventaireDefaut, so
            // that list and new-record defaults start out consistent.
            Manager.ListeNavigation.TypeInventaire = StockCst.TypeInventaireEnum.Inventaire;

            // Etat initial de la fenêtre Entête 
            IsEnteteExpanded = true;

            // Coche la saisie PEC dans l'entete
            EstCocheeEntetePriseEnCompte = false;
            // Both Changing and Changed are handled. The Changing handler runs before the value is
            // applied, and the Changed handler runs after.
            EstCocheeEntetePriseEnCompteProperty.Changing += EstCocheeEntetePriseEnCompteProperty_Changing;
            EstCocheeEntetePriseEnCompteProperty.Changed += EstCocheeEntetePriseEnCompteProperty_Changed;


            // Déploier automatiquement les plages de recommandation 
            DeplierAutoRgps = false;

            // Division/série article
            RgpPremierNiveauProperty.Changed += RgpPremierNiveauProperty_Changed;
            // The two grouping levels each have a Changed handler and a lookup Initialize handler.
            // The lookup events are looked up by the property they belong to in
            // CritereRgpInventaireUILookupModule.LookupEvents.
            RgpSecondNiveauProperty.Changed += RgpSecondNiveauProperty_Changed;
            CritereRgpInventaireUILookupModule.LookupEvents[RgpPremierNiveauProperty].Initialize += LookupRgpPremierNiveau_Initialize;
            CritereRgpInventaireUILookupModule.LookupEvents[RgpSecondNiveauProperty].Initialize += LookupRgpSecondNiveau_Initialize;

            // Données détail inventaire
            InventaireDetailView.EstPriseEnCompteProperty.Changing += EstPriseEnCompteProperty_Changing;
            // Detail-line handlers are attached on the static property objects of
            // InventaireDetailView, so they apply to every detail line, not to one instance.
            InventaireDetailView.EstPriseEnCompteProperty.Changed += EstPriseEnCompteProperty_Changed;            
            // The detail PMPA value has only a Changed handler, with no Changing handler to veto
            // it.
            InventaireDetailView.PmpaInventaireProperty.Changed += PmpaInventaireProperty_Changed;

            // Champs inventaire
            InventaireView.TypeArtInventaireIdProperty.Changing += TypeArtInventaireIdProperty_Changing;
            // The inventory header fields mostly get Changing and Changed pairs.
            // EstValorisationPmpa and the others with a Changing handler can have a change
            // inspected before it is applied.
            InventaireView.TypeArtInventaireIdProperty.Changed += TypeArtInventaireIdProperty_Changed;
            InventaireView.DetentionDroitIdProperty.Changed += DetentionDroitIdProperty_Changed;
            InventaireView.DetentionDroitIdProperty.Changing += DetentionDroitIdProperty_Changing;
            InventaireView.DtProperty.Changed += DtProperty_Changed;
            InventaireView.DtProperty.Changing += DtProperty_Changing;
            InventaireView.SocieteIdProperty.Changed += SocieteIdProperty_Changed;
            InventaireView.SocieteIdProperty.Changing += SocieteIdProperty_Changing;
            InventaireView.EstValorisationPmpaProperty.Changing += EstValorisationPmpaProperty_Changing;
            InventaireView.EstValorisationPmpaProperty.Changed += EstValorisationPmpaProperty_Changed;
            // Edition type changes go through TypeEditionProperty_Changing, which asks for
            // confirmation and can cancel the new value.
            InventaireView.TypeEditionProperty.Changing += TypeEditionProperty_Changing;

            // Visibilité des champs Article
            InventaireView.InventaireViewInstance.SetDefaultValues += InventaireViewInstance_SetDefaultValues;
            // The visibility list for the Stock family is loaded once, at construction, before the
            // first record is added.
            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.Stock);

            // Mode d'inventaire
            InventaireView.DetailsProperty.PreviewAddItem += DetailsProperty_PreviewAddItem;

            // Chargement du contexte utilisateur
            Manager.LoadFormatState += Manager_LoadFormatState;
            // User format state is loaded and saved through these two handlers. They are attached
            // before Manager.Add() and AppliquerRegroupement() are called below.
            Manager.SaveFormatState += Manager_SaveFormatState;

            // Démarre la fenêtre dans l'état "Ajout de nouvel inventaire"
            Manager.Add();

            // Applique les éventuels critères de regroupements sélectionnés par l'utilisateur
            AppliquerRegroupement();
        }
        /// <summary>
        /// Guards adding a detail line. Only the first line is checked, when Details is empty.
        /// AutoriserInventaire() is evaluated through CheckBusinessResult, and a failure sets
        /// Handled to true, which cancels the add. Once one line exists, further lines are added
        /// without this check.
        /// </summary>
        private void DetailsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<Lanlavik.GC.GestionCom.Stock.SaisieInventaire.InventaireDetailView> e)
        {
            // Si la première ligne de saisie, on vérifie les droits
            if (CurrentItem.Details.Count == 0)
            {
                // Autoriser l'inventaire : si refus autorisation, annule l'événement
                e.Handled = !CheckBusinessResult(AutoriserInventaire());
            }
        }

        /// <summary>
        /// Sets the edition type of a new inventory from TypeInventaireDefaut. FinDeCampagne and
        /// CarnetRoulant start as Definitif. Every other type, including Inventaire, Demarrage and
        /// Douane, starts as Provisoire. The value is written with SetValueWithoutEdit on the view.
        /// </summary>
        private void InventaireViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Inventaire, Lanlavik.GC.GestionCom.Stock.SaisieInventaire.InventaireView> e)
        {
            if (TypeInventaireDefaut == StockCst.TypeInventaireEnum.FinDeCampagne || TypeInventaireDefaut == StockCst.TypeInventaireEnum.CarnetRoulant)
            {
                // Edition d'un FdC ou CRD = edition directement définitive
                e.EntityView.SetValueWithoutEdit(InventaireView.TypeEditionProperty, TypeEditionEnum.Definitif);
            }
            else
            {
                // Autres types inventaire = edition directement provisoire
                e.EntityView.SetValueWithoutEdit(InventaireView.TypeEditionProperty, TypeEditionEnum.Provisoire);
            }
        }

        /// <summary>
        /// Confirms an edition type change with a Yes/No warning. The branch depends on whether
        /// e.CurrentValue is Definitif. Answering No sets CancelValue and returns, so the value is
        /// not applied and nothing is logged. Answering Yes logs a ValidationInventaire journal
        /// event, but only for a record with a non-zero piece number.
        /// </summary>
        private void TypeEditionProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, Lanlavik.GC.GestionCom.Stock.SaisieInventaire.InventaireView, TypeEditionEnum> e)
        {
            // Declared once and filled from CurrentItem.NrPiece in whichever branch runs.
            int? nrPiece;
            if (e.CurrentValue == TypeEditionEnum.Definitif)
            {
                // The message text depends on the branch; only the definitive branch uses the
                // EditionDefinitive resource.
                if (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.EditionDefinitive"), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.CancelValue = true;
                    return;
                }
                else
                {
                    nrPiece = CurrentItem.NrPiece;
                    // The cast runs only after the null test, so it cannot throw. A null or zero
                    // piece number skips the journal entirely. For example, NrPiece 0 logs
                    // nothing, while NrPiece 42 logs an event.
                    if (nrPiece != null && (int)nrPiece != 0)
                    {
                        // The journal label is the ClotureDAI resource text followed by the piece
                        // number. For NrPiece 42, that is the resource text followed by "42".
                        String strInventaireId = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.ClotureDAI") + CurrentItem.NrPiece.ToString();
                        // The event is created in ContexteJournal with type ValidationInventaire.
                        // The same type is used in both branches; only the label resource differs.
                        Lanlavik.Progiciel.Data.Treatment.TreatmentReport journal = JournalRules.CreerEvenementJournal(ContexteJournal, strInventaireId, GCTreatmentTypeEnum.ValidationInventaire, true);
                        // The service result is merged into e.BusinessResult, so any messages from
                        // adding the journal report travel back with the change event.
                        e.BusinessResult.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(journal, ContexteJournal, true));
                    }
                }
            }
            else
            {
                // Any value other than Definitif, including Provisoire, takes this branch and
                // shows the EditionProvisoire warning.
                if (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.EditionProvisoire"), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.CancelValue = true;
                    return;
                }
                else
                {
                    nrPiece = CurrentItem.NrPiece;
                    if (nrPiece != null && (int)nrPiece != 0)
                    {
                        // Here the label uses the DeclotureDAI resource instead of ClotureDAI,
                        // again followed by the piece number.
                        String strInventaireId = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.DeclotureDAI") + CurrentItem.NrPiece.ToString();
                        Lanlavik.Progiciel.Data.Treatment.TreatmentReport journal = JournalRules.CreerEvenementJournal(ContexteJournal, strInventaireId, GCTreatmentTypeEnum.ValidationInventaire, true);
                        // As in the definitive branch, the journal service result is merged into
                        // the event's BusinessResult rather than discarded.
                        e.BusinessResult.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(journal, ContexteJournal, true));
                    }
                }
            }

        }
    }
}
