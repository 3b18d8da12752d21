/*
 * Runs a seven-step wizard that records a start inventory, moving through the EtapeFilAriane steps
 * Debut, Tirage, NonCommercialisables, Commercialisables, AutresVrac, AutresLoges and Fin. The
 * caller hands in a parameter object through InitialiserParametresEntree. Its inventory date feeds
 * the lot lookup filter, the default value and validation of tirage dates, and the reminder text.
 * TerminerCommand appends the entered detail lines to that object's Details list before closing
 * the form. The navigation commands only assign EtapeFilAriane: the Changing handler may veto a
 * move, and the Changed handler commits the edits of the step being left. Because the step, date
 * and lookup events are shared, each new module first unsubscribes the previously built one.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UIEntities.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage;
using Lanlavik.String;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de type Module pour l'assistant de saisie de l'inventaire de démarrage.
    /// </summary>
    public class AssistantInventaireDemarrageModule : UIItemModuleGC<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView>, IAssistantInventaireDemarrageContextProvider
    {
        /// <summary>
        /// Set only by InitialiserParametresEntree and read without a null check by the lot lookup
        /// initializer, both tirage date handlers, TerminerCommand and RappelParametresInventaire,
        /// so it must be filled before any of those run. TerminerCommand also writes the finished
        /// detail lines into its Details list, so this object is the wizard's output as well as its
        /// input.
        /// </summary>
        private AssistantInventaireDemarrageParamUI _parametreAssistant;

        // Last module that subscribed to the shared events; its handlers are removed when a new module takes over.
        private static AssistantInventaireDemarrageModule _moduleAbonne;

        /// <summary>
        /// Initialise les parametres d'entrée de l'inventaire de démarrage.
        /// </summary>
        /// <param name="parametreAssistant">Paramètres d'entrée de l'assistant.</param>
        public void InitialiserParametresEntree(AssistantInventaireDemarrageParamUI parametreAssistant)
        {
            // A null argument, or a call made before the module has a current item, is ignored and
            // leaves any earlier parameters in place. The item must therefore be loaded before the
            // parameters are passed.
            if (parametreAssistant != null && CurrentItem != null)
            {
                // The reference itself is kept, so Details added later by TerminerCommand are
                // visible to whoever holds the same object.
                _parametreAssistant = parametreAssistant;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public AssistantInventaireDemarrageModule() : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The starting step is set before this instance subscribes to the step events below,
            // so its own Changing and Changed handlers are not called for this initial assignment.
            EtapeFilAriane = EtapeFilArianeEnum.Debut;
            // The step descriptor, the tirage date view instance and the lot lookup events are
            // shared by all instances. Removing the previous module's handlers stops them from
            // running twice, and stops an older module's parameters from also setting defaults,
            // validating dates or filling the lot filter.
            _moduleAbonne?.DesabonnerEvenements();
            _moduleAbonne = this;
            // These two handlers read everything from e.EntityView rather than from this instance,
            // so they act on whichever module raised the step change.
            EtapeFilArianeProperty.Changed += EtapeFilArianeProperty_Changed;
            EtapeFilArianeProperty.Changing += EtapeFilArianeProperty_Changing;

            // Both date handlers read this instance's _parametreAssistant, so
            // InitialiserParametresEntree must have run before a tirage date row is created or
            // validated.
            DateTirageUIView.DateTirageUIViewInstance.SetDefaultValues += DateTirageUIViewInstance_SetDefaultValues;
            DateTirageUIView.DateTirageUIViewInstance.Validating += DateTirageUIViewInstance_Validating;

            // The lookup events are keyed by the LotId property of the detail view; this entry's
            // Initialize event is the one that receives the inventory date.
            LotInteropLookupModule.LookupEvents[AssistantInventaireDemarrageDetailView.LotIdProperty].Initialize += LotLookup_Initialize;

            Manager.Add();
        }

        /// <summary>
        /// Retire les abonnements aux évènements partagés de ce module.
        /// </summary>
        private void DesabonnerEvenements()
        {
            // Each removal mirrors one subscription in the constructor. A subscription added there
            // needs its matching removal here, or it keeps firing after the next module is
            // created.
            EtapeFilArianeProperty.Changed -= EtapeFilArianeProperty_Changed;
            EtapeFilArianeProperty.Changing -= EtapeFilArianeProperty_Changing;
            DateTirageUIView.DateTirageUIViewInstance.SetDefaultValues -= DateTirageUIViewInstance_SetDefaultValues;
            DateTirageUIView.DateTirageUIViewInstance.Validating -= DateTirageUIViewInstance_Validating;
            LotInteropLookupModule.LookupEvents[AssistantInventaireDemarrageDetailView.LotIdProperty].Initialize -= LotLookup_Initialize;
        }

        /// <summary>
        /// Initialisation du Lookup qui prend en paramètre la date d'inventaire définie dans l'assistant
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private void LotLookup_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            // Copies the inventory date into the LotListeFilter parameters each time the lot
            // lookup is initialized, so the filter always uses the wizard's current date.
            e.Params.DateInventaire = _parametreAssistant.DateInventaire;
        }

        /// <summary>
        /// Valider la date de tirage.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private void DateTirageUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DateTirageUI, DateTirageUIView> e)
        {
            // The bounds are the day after the inventory date and the inventory date moved back by
            // the configured number of months. For example, with a setting of 12 months they are
            // the inventory date plus one day and the same date one year earlier. A date for which
            // IsBetween returns false gets an error.
            if (!e.EntityView.Date.IsBetween(_parametreAssistant.DateInventaire.AddDays(1), _parametreAssistant.DateInventaire.AddMonths(-ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne)))
            {
                // The error is attached to the Date property. Its message receives two arguments:
                // the month count, formatted with the current culture, and the inventory date in
                // short date form.
                e.BusinessResult.AddError(() => e.EntityView.Date, BusinessErrorKindsGestionCom.AssistantInventaireDemarrage.DateTirageIncorrecte, BusinessErrorResGestionCom.AssistantInventaireDemarrage.DateTirageIncorrecte, ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne.ToString(System.Globalization.CultureInfo.CurrentCulture), _parametreAssistant.DateInventaire.ToShortDateString());
            }
        }

        /// <summary>
        /// Met la date de tirage à la date d'inventaire assistant et crée l'id.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private void DateTirageUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DateTirageUI, DateTirageUIView> e)
        {
            // Each new tirage date row gets a fresh Guid and starts at the inventory date, which
            // lies between the two bounds the validation handler passes to IsBetween.
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Date = _parametreAssistant.DateInventaire;
            e.IsRecordable = true;
        }

        /// <summary>
        /// Evenement pour contrôler le changement d'étape.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<AssistantInventaireDemarrageUI>, AssistantInventaireDemarrageModule, EtapeFilArianeEnum> e)
        {
            // The current item decides first whether the move from CurrentValue to ProposedValue
            // is cancelled. When it is, the authorization check below is skipped and no warning is
            // added.
            e.CancelValue = e.EntityView.CurrentItem.EstAnnulationChangement(e.CurrentValue, e.ProposedValue);
            if (e.CancelValue)
            {
                return;
            }
            
            // Only a move to NonCommercialisables needs the extra authorization check; every other
            // target step is accepted here.
            switch (e.ProposedValue)
            {
                case EtapeFilArianeEnum.NonCommercialisables:
                    break;
                default:
                    return;
            }
            // Suivant and Precedent already route around this step when it is not allowed, so this
            // veto covers any other assignment of EtapeFilAriane that targets it. The user gets a
            // warning, not an error, and CancelValue is set.
            if (!e.EntityView.EstPassageAutoriseEtapeNonCommercialisable())
            {
                e.BusinessResult.AddWarning(BusinessErrorKindsGestionCom.AssistantInventaireDemarrage.AccesImpossibleEtapeSaisieNonCommercialisable, BusinessErrorResGestionCom.AssistantInventaireDemarrage.AccesImpossibleEtapeSaisieNonCommercialisable);
                e.CancelValue = true;
            }
        }

        /// <summary>
        /// Evenement pour réinitialiser les listes de navigation.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private void EtapeFilArianeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<AssistantInventaireDemarrageUI>, AssistantInventaireDemarrageModule, EtapeFilArianeEnum> e)
        {
            // Commits the pending edits of the collection that belongs to the step just left.
            // Debut, Fin and Aucune have no case and need no commit.
            switch (e.OldValue)
            {
                case EtapeFilArianeEnum.Tirage:
                    // The Tirage step edits either tirage dates or lots, depending on the item's
                    // EstSaisieParDateTirage flag, so only the collection in use is committed.
                    if (e.EntityView.CurrentItem.EstSaisieParDateTirage)
                    {
                        e.EntityView.CurrentItem.DatesTirage.EndEdit();
                    }
                    else
                    {
                        e.EntityView.CurrentItem.Lots.EndEdit();
                    }
                    break;
                // Each detail step owns exactly one collection, which is committed as the user
                // leaves that step.
                case EtapeFilArianeEnum.NonCommercialisables:
                    e.EntityView.CurrentItem.DetailsNonCommercialisables.EndEdit();
                    break;
                case EtapeFilArianeEnum.Commercialisables:
                    e.EntityView.CurrentItem.DetailsCommercialisables.EndEdit();
                    break;
                case EtapeFilArianeEnum.AutresVrac:
                    e.EntityView.CurrentItem.DetailsAutresVrac.EndEdit();
                    break;
                case EtapeFilArianeEnum.AutresLoges:
                    e.EntityView.CurrentItem.DetailsAutresLoges.EndEdit();
                    break;
            }

            // After the commit, only entering NonCommercialisables does more work; any other new
            // step returns here.
            switch (e.CurrentValue)
            {
                case EtapeFilArianeEnum.NonCommercialisables:
                    break;
                default:
                    return;
            }
            // Passes the step being left. This is Tirage when arriving through SuivantCommand and
            // Commercialisables when arriving through PrecedentCommand, so the item knows which
            // step the user came from.
            e.EntityView.CurrentItem.InitialiserNavigationLotsNonCommercialisables(e.OldValue);
        }

        /// <summary>
        /// Nombre total d'étapes dans l'assistant de saisie de l'inventaire de démarrage.
        /// </summary>
        public int NbEtapes { get; } = 7;

        /// <summary>
        /// Noms de chacune des étapes de l'assistant.
        /// </summary>
        public Dictionary<int, string> NomsEtapes { get; } = AssistantInventaireDemarrageRules.DonnerNomsEtapesAssistant();

        /// <summary>
        /// Etape de progression dans l'assistant.
        /// </summary>
        public EtapeFilArianeEnum EtapeFilAriane
        {
            get
            {
                return GetValue(EtapeFilArianeProperty);
            }
            set
            {
                // Writes through the static EtapeFilArianeProperty descriptor. Every assignment,
                // including those in the navigation commands, therefore passes through the
                // Changing and Changed handlers subscribed in the constructor.
                SetValue(EtapeFilArianeProperty, value);
            }
        }
        
        /// <summary>
        /// Code fonctionnalité pour la création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // The four overrides return fixed codes from IdentifiantsFonctionnalites.Stocks,
                // one each for creating, modifying, deleting and viewing the start inventory stock
                // movement.
                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageCreation;
            }
        }

        /// <summary>
        /// Code fonctionnalité pour la modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageModification;
            }
        }

        /// <summary>
        /// Code fonctionnalité pour la suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageSuppression;
            }
        }

        /// <summary>
        /// Code fonctionnalité pour la consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockInventaireDemarrageConsultation;
            }
        }
        
        #region BOUTONS

        /// <summary>
        /// Annuler la saisie d'un mouvement de stock "inventaire de démarrage" et fermer la fenêtre.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get
            {
                // The cast selects the GetValue overload for input descriptors, which returns the
                // ViewCommand bound to AnnulerCommandProperty_Execute.
                return GetValue(AnnulerCommandProperty as IInputPropertyDescriptor<ViewCommand>);
            }
        }

        /// <summary>
        /// Execute la commande annulation de l'assistant de mouvement inventaire de démarrage.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AssistantInventaireDemarrageModule> e)
        {
            // Nothing happens unless the user answers Yes; answering No leaves the wizard open
            // with its entries intact.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.MessageAnnulation"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                // Lot deletion depends on the lot management mode. If CheckBusinessResult reports
                // a failure, or the mode is not Individuel, the lots stay as they are, but the
                // window is still closed.
                BusinessResult<ModeGestionLotRegistreCaveEnum> modeGestionLot = e.EntityView.CurrentItem.DonnerModeGestionLot();
                if (e.EntityView.CheckBusinessResult(modeGestionLot) && modeGestionLot.Value == ModeGestionLotRegistreCaveEnum.Individuel)
                {
                    List<Guid> lotsId = new List<Guid>();
                    // Collects the id of every lot on the current entity so that all of them are
                    // deleted in one service call.
                    foreach (var item in e.EntityView.CurrentEntity.Lots)
                    {
                        lotsId.Add(item.Id);
                    }
                    // SupprimerLots deletes through the lot service and clears the lot cache
                    // before the window is closed on the next line.
                    e.EntityView.SupprimerLots(lotsId);
                }
                FermerFenetre();
            }
        }

        #endregion

        #region NAVIGATION

        /// <summary>
        /// Passe à l'étape précédente dans l'assistant.
        /// </summary>
        public ViewCommand PrecedentCommand
        {
            get
            {
                return GetValue(PrecedentCommandProperty as IInputPropertyDescriptor<ViewCommand>);
            }
        }

        /// <summary>
        /// Execute la commande précédent de l'assistant.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AssistantInventaireDemarrageModule> e)
        {
            // Each case moves one step back; for example, from AutresVrac the step becomes
            // Commercialisables.
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.Tirage:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Debut;
                    return;
                case EtapeFilArianeEnum.NonCommercialisables:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Tirage;
                    return;
                case EtapeFilArianeEnum.Commercialisables:
                    // Mirrors the forward rule in SuivantCommand: when the NonCommercialisables
                    // step is not allowed, going back from Commercialisables skips it and lands on
                    // Tirage.
                    if (e.EntityView.EstPassageAutoriseEtapeNonCommercialisable())
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.NonCommercialisables;
                    }
                    else
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Tirage;
                    }
                    return;
                case EtapeFilArianeEnum.AutresVrac:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Commercialisables;
                    return;
                case EtapeFilArianeEnum.AutresLoges:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.AutresVrac;
                    return;
                case EtapeFilArianeEnum.Fin:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.AutresLoges;
                    return;
                // Debut and Aucune have no previous step here, so the command does nothing for
                // them.
                case EtapeFilArianeEnum.Aucune:
                case EtapeFilArianeEnum.Debut:
                    return;
                // Any value not listed above throws InvalidEnumArgumentException. A step added to
                // EtapeFilArianeEnum therefore needs a case in this switch and in SuivantCommand.
                default:
                    throw new InvalidEnumArgumentException("Erreur dev : Etape non gérée");
            }
        }

        /// <summary>
        /// Passe à l'étape suivante dans l'assistant.
        /// </summary>
        public ViewCommand SuivantCommand
        {
            get
            {
                return GetValue(SuivantCommandProperty as IInputPropertyDescriptor<ViewCommand>);
            }
        }

        /// <summary>
        /// Execute la commande suivant de l'assistant.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AssistantInventaireDemarrageModule> e)
        {
            // Each case sets the next step. The Changing handler can still veto that assignment,
            // and CancelValue is then set.
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.Debut:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Tirage;
                    return;
                case EtapeFilArianeEnum.Tirage:
                    // From Tirage, the wizard enters NonCommercialisables only when the current
                    // item allows it; otherwise it jumps straight to Commercialisables.
                    if (e.EntityView.EstPassageAutoriseEtapeNonCommercialisable())
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.NonCommercialisables;
                    }
                    else
                    {
                        e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Commercialisables;
                    }
                    return;
                case EtapeFilArianeEnum.NonCommercialisables:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Commercialisables;
                    return;
                case EtapeFilArianeEnum.Commercialisables:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.AutresVrac;
                    return;
                case EtapeFilArianeEnum.AutresVrac:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.AutresLoges;
                    return;
                case EtapeFilArianeEnum.AutresLoges:
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Fin;
                    return;
                // Fin is the last step and Aucune has no successor here, so the command leaves the
                // step unchanged.
                case EtapeFilArianeEnum.Aucune:
                case EtapeFilArianeEnum.Fin:
                    return;
                default:
                    throw new InvalidEnumArgumentException("Erreur dev : Etape non gérée");
            }
        }

        /// <summary>
        /// Termine l'assistant et ferme la fenêtre.
        /// </summary>
        public ViewCommand TerminerCommand
        {
            get
            {
                return GetValue(TerminerCommandProperty as IInputPropertyDescriptor<ViewCommand>);
            }
        }

        /// <summary>
        /// Execute la commande terminer de l'assistant.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Evenement.</param>
        private static void TerminerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AssistantInventaireDemarrageModule> e)
        {
            // Without a current entity nothing is added to the parameters, but the window is
            // closed all the same.
            if (e.EntityView.CurrentEntity != null)
            {
                if (e.EntityView.CurrentEntity.DetailsNonCommercialisables.IsNotNullOrEmpty())
                {
                    // Only NonCommercialisables details whose LotId equals the Id of a lot on the
                    // entity are kept; object.Equals makes a null LotId never match. All lines are
                    // appended to the existing Details list, in the order NonCommercialisables,
                    // Commercialisables, AutresVrac, AutresLoges.
                    e.EntityView._parametreAssistant.Details.AddRange(e.EntityView.CurrentEntity.DetailsNonCommercialisables.Where(detail => e.EntityView.CurrentEntity.Lots.Exists(lot => object.Equals(lot.Id, detail.LotId))));
                }
                if (e.EntityView.CurrentEntity.DetailsCommercialisables.IsNotNullOrEmpty())
                {
                    // The other three lists are copied whole, without the lot check.
                    e.EntityView._parametreAssistant.Details.AddRange(e.EntityView.CurrentEntity.DetailsCommercialisables);
                }
                if (e.EntityView.CurrentEntity.DetailsAutresVrac.IsNotNullOrEmpty())
                {
                    e.EntityView._parametreAssistant.Details.AddRange(e.EntityView.CurrentEntity.DetailsAutresVrac);
                }
                if (e.EntityView.CurrentEntity.DetailsAutresLoges.IsNotNullOrEmpty())
                {
                    e.EntityView._parametreAssistant.Details.AddRange(e.EntityView.CurrentEntity.DetailsAutresLoges);
                }
            }
            FermerFenetre();
        }

        /// <summary>
        /// Ferme la fenêtre (si elle possède une instance).
        /// </summary>
        private static void FermerFenetre()
        {
            // The form is reached through the proxy's single instance; when no instance exists,
            // the call does nothing.
            if (UIFormProxy<AssistantInventaireDemarrageFormProxy>.Instance.HasInstance())
            {
                ((AssistantInventaireDemarrageForm)UIFormProxy<AssistantInventaireDemarrageFormProxy>.Instance.GetInstance()).Close();
            }
        }

        /// <summary>
        /// Permet de supprimer les lots du mode individuel lors de l'annulation.
        /// </summary>
        /// <param name="lotsId">Identifiants des lots à supprimer.</param>
        private void SupprimerLots(List<Guid> lotsId)
        {
            // Deletes all the given lots in one call to the lot service. The cache below is
            // cleared whatever CheckBusinessResult reports.
            BusinessResult businessResult = LotInteropServiceProxy.Instance.SupprimerLots(lotsId);
            CheckBusinessResult(businessResult);
            // Clears the LotUIService cache so that later lot reads do not come from entries
            // loaded before the deletion.
            InstanceFor<LotUIService>(LotUIService.DefaultDescription).InvaliderCache();
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Permet de savoir si le passage à l'étape des non commercialisables est autorisé.
        /// </summary>
        /// <returns>True si le passage est autorisé, sinon false.</returns>
        private bool EstPassageAutoriseEtapeNonCommercialisable()
        {
            // Returns false when no item is loaded, so both navigation commands then skip the
            // NonCommercialisables step.
            return CurrentItem != null && CurrentItem.EstPassageInventaireNonCommercialisable();
        }

        /// <summary>
        /// Retourne les paramètres d'entrées de l'assistant.
        /// </summary>
        /// <returns>Paramètres d'entrée de l'assistant.</returns>
        public AssistantInventaireDemarrageParamUI DonnerParametresAssistant()
        {
            // Returns the same object the caller passed in, including any Details appended by
            // TerminerCommand.
            return _parametreAssistant;
        }

        /// <summary>
        /// Transforme l'étape courante ariane en étape.
        /// </summary>
        /// <returns>Etape correspondante à l'étape de l'ariane fil.</returns>
        public EtapeAssistantInventaireDemarrageEnum DonnerEtapeCourante()
        {
            // Converts the breadcrumb value into the EtapeAssistantInventaireDemarrageEnum value
            // that the three button visibility properties compare against.
            return AssistantInventaireDemarrageRules.DonnerEtapeCourante(EtapeFilAriane);
        }

        #endregion

        #region PROPRIETES CALCULEES

        /// <summary>
        /// Propriété calculée pour le libellé des paramètres de l'inventaire.
        /// </summary>
        public string RappelParametresInventaire
        {
            get
            {
                // Recomputed on every read. Each depot id costs one DepotUIService lookup, and a
                // depot whose lookup fails or returns null is left out of the text rather than
                // stopping it.
                List<string> depotsCode = new List<string>();
                foreach (Guid depotId in _parametreAssistant.DepotsId)
                {
                    BusinessResult<Depot> businessResult = InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerElement(depotId);
                    if (CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        depotsCode.Add(businessResult.Value.Code);
                    }
                }
                // For example, three depot ids with one failed lookup produce a text built from
                // the inventory date and two depot codes.
                return AssistantInventaireDemarrageRules.DonnerTexteRappelParametresInventaire(_parametreAssistant.DateInventaire, depotsCode);
            }
        }

        /// <summary>
        /// Permet de définir la visibilité du bouton terminer.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        public System.Windows.Visibility VisibiliteBoutonTerminer
        {
            get
            {
                // Terminer is shown only at Fin, while Suivant is shown at every other step, so
                // exactly one of the two is visible. Hidden keeps the button's space in the
                // layout, unlike Collapsed.
                if (DonnerEtapeCourante() != EtapeAssistantInventaireDemarrageEnum.Fin)
                {
                    return System.Windows.Visibility.Hidden;
                }
                return System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Permet de définir la visibilité du bouton suivant.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        public System.Windows.Visibility VisibiliteBoutonSuivant
        {
            get
            {
                // The exact inverse of VisibiliteBoutonTerminer for the same DonnerEtapeCourante
                // value.
                if (DonnerEtapeCourante() != EtapeAssistantInventaireDemarrageEnum.Fin)
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Permet de définir la visibilité du bouton précédent.
        /// </summary>
        [DependOn(nameof(EtapeFilAriane))]
        public System.Windows.Visibility VisibiliteBoutonPrecedent
        {
            get
            {
                // Precedent is hidden only at Debut, matching PrecedentCommand doing nothing
                // there.
                if (DonnerEtapeCourante() != EtapeAssistantInventaireDemarrageEnum.Debut)
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Hidden;
            }
        }
        #endregion

        #region DESCRIPTION DES PROPRIETES (INPUT OU VIEWCOMMAND)

        /// <summary>
        /// The descriptor name must equal the EtapeFilAriane property name. The property stores its
        /// value through this static field, and its Changing and Changed events are the ones that
        /// every module instance subscribes to.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewValueProperty<AssistantInventaireDemarrageModule, EtapeFilArianeEnum> EtapeFilArianeProperty = new ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewValueProperty<AssistantInventaireDemarrageModule, EtapeFilArianeEnum>("EtapeFilAriane");
        /// <summary>
        /// Each command descriptor pairs a command property name with its static Execute handler,
        /// which reaches the module through e.EntityView.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule> AnnulerCommandProperty = new ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule>("AnnulerCommand", AnnulerCommandProperty_Execute);
        public static readonly ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule> PrecedentCommandProperty = new ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule>("PrecedentCommand", PrecedentCommandProperty_Execute);
        public static readonly ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule> SuivantCommandProperty = new ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule>("SuivantCommand", SuivantCommandProperty_Execute);
        public static readonly ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule> TerminerCommandProperty = new ViewBase<ItemOfEntity<AssistantInventaireDemarrageUI>>.ViewCommandProperty<AssistantInventaireDemarrageModule>("TerminerCommand", TerminerCommandProperty_Execute);
        #endregion
    }
}
