/*
 * Drives an agenda screen where appointments and tasks are grouped by collaborator and by date.
 * The constructor wires property and collection events. Once the manager first executes,
 * ChargerParametrageAgenda builds the root entity's settings. It fills the shared collaborator
 * resource list, loads the planning parameters, computes the non-worked time slots, picks a
 * default collaborator and view, and installs the group descriptions and group filter. The order
 * matters: the non-worked slots and each appointment view read CollaborateurIdResource.Resources,
 * so that list must be filled first. Static view commands act on the module passed in their event
 * args and end by reloading appointments or tasks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Impressions;
using Lanlavik.GC.GestionCom.Agenda.Planning;
using Lanlavik.GC.GestionCom.GestionComCst;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.Impressions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ApplicationModel;
using Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Collections;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    using Action = System.Action;
    using Resource = Telerik.Windows.Controls.Resource;
    /// <summary>
    /// Module bound to a ConsultationAgendaRacine entity and its view; CurrentEntity is created in
    /// Manager_FirstExecuted, and most members dereference CurrentItem or ParametrePlanning only
    /// after that has run.
    /// </summary>
    public class ConsultationAgendaModule : UIItemModule<ConsultationAgendaRacine, ConsultationAgendaRacineView>
    {
        /// <summary>
        /// Supplies the printable agenda and task containers read by ImprimerAgendaCommand; if it
        /// is still null when that command runs, the calls on it throw NullReferenceException.
        /// </summary>
        public IConsultationAgenda IConsultationAgenda { get; set; }

        /// <summary>
        /// Backing field for GroupFilter; the view-change handler resets it to null and then
        /// reassigns it, so a notification is raised each time.
        /// </summary>
        private Func<object, bool> _groupFilter;

        /// <summary>
        /// Readonly, so bindings keep the same collection while CreerHeuresNonTravaillees clears
        /// and refills it.
        /// </summary>
        private readonly ObservableCollection<Slot> _heuresNonTravaillees = new ObservableCollection<Slot>();


        /// <summary>
        /// The FirstExecuted handler is attached before MoveCurrentToFirst, so the root entity and
        /// settings get built if that move raises the event. The remaining subscriptions keep the
        /// view enum, task visibility and collaborator filter in step with their side effects.
        /// </summary>
        public ConsultationAgendaModule()
                : base(UIModuleBaseOptions.NotNotifyEditing)
        {

            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.MoveCurrentToFirst();

            VueAgendaSelectionneeProperty.Changed += VueAgendaSelectionneeProperty_Changed;
            ActiveViewDefinitionIndexProperty.Changed += ActiveViewDefinitionIndexProperty_Changed;
            FiltreGRCAgendaUIView.ListeCollaborateurIdProperty.ItemsChanged += ListeCollaborateurIdProperty_ItemsChanged;
            FiltreGRCAgendaUIView.ListeCollaborateurIdProperty.ItemsChanging += ListeCollaborateurIdProperty_ItemsChanging;

            RendezVousGRCAgendaUIView.RendezVousGRCAgendaUIViewInstance.Initialized += RendezVousGRCAgendaUIViewInstance_Initialized;

            EstAffichageTachesActifProperty.Changed += EstAffichageTachesActifProperty_Changed;
        }

        /// <summary>
        /// Turns the scheduler's active view index into VueAgendaSelectionnee by a plain cast, so
        /// the view definitions must be ordered to match the enum's numeric values.
        /// </summary>
        void ActiveViewDefinitionIndexProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ConsultationAgendaRacine>, ConsultationAgendaModule, int> e)
        {
            VueAgendaSelectionnee = (VueAgendaEnum)e.CurrentValue;
        }

        /// <summary>
        /// Clears the filter first, then queues UpdateGroupFilter on the current dispatcher. The
        /// two separate assignments each raise a change, so groups are re-evaluated for the new
        /// view, for example to hide non-working days in SemaineTravail.
        /// </summary>
        void VueAgendaSelectionneeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ConsultationAgendaRacine>, ConsultationAgendaModule, VueAgendaEnum> e)
        {
            GroupFilter = null;
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => UpdateGroupFilter()));
        }

        /// <summary>
        /// Prevents the collaborator filter from becoming empty. If exactly one collaborator was
        /// selected and the user removes it, the change is cancelled and that one stays. If the
        /// list is cleared from zero or two or more entries, the current user's collaborator id is
        /// put in its place, so clearing {A, B} gives {user}. If that lookup fails, the proposed
        /// list stays empty.
        /// </summary>
        void ListeCollaborateurIdProperty_ItemsChanging(object sender, PrimitiveItemsChangingEventArgs<Guid> e)
        {
            if (e.ProposedItems.Count == 0)
            {
                if(e.CurrentItems.Count != 1)
                {
                    var utilisateurResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
                    if(CheckBusinessResult(utilisateurResult))
                    {
                        e.ProposedItems.Add(utilisateurResult.Value);
                    }
                }
                else
                {
                    e.CancelItems = true;
                }
            }
        }

        /// <summary>
        /// Stores the new task-visibility choice on the server. It then invalidates the cached
        /// planning parameters, so the next DonnerElement reads the stored value again.
        /// </summary>
        void EstAffichageTachesActifProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ConsultationAgendaRacine>, ConsultationAgendaModule, bool> e)
        {
            CheckBusinessResult(ServiceProviderHelper<IParamPlanningService>.Instance.ModifierVisibiliteTachesAgenda(e.CurrentValue));
            InstanceFor<ParamPlanningUIService>().InvaliderElement();
        }

        /// <summary>
        /// Creates the root entity with an empty filter before loading the settings, because
        /// ChargerParametrageAgenda reads CurrentItem.FiltreGRCAgenda.
        /// </summary>
        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            CurrentEntity = new ConsultationAgendaRacine
                                {
                                    FiltreGRCAgenda = new FiltreGRCAgendaUI()
                                };

            ChargerParametrageAgenda();
        }

        /// <summary>
        /// resultBr accumulates every service result in this method. A failure while loading
        /// collaborators or parameters therefore also blocks the default-collaborator step further
        /// down, because that step checks the merged result.
        /// </summary>
        private void ChargerParametrageAgenda()
        {
            //Calendrier Collaborateurs
            var resultBr = new BusinessResult();
            // Only fills the resource list when it is empty, so a second call does not add each
            // collaborator twice.
            if (CollaborateurIdResource.Resources.IsNullOrEmpty())
            {
                var resultCollabs = InstanceFor<TiersDataProvider>().CollaborateurGCUIService.DonnerListeVisible();
                resultBr.Merge(resultCollabs);

                if (CheckBusinessResult(resultBr) && !resultCollabs.Value.IsNullOrEmpty())
                {
                    // Resources are added in collaborator Code order, which is the order the
                    // collaborator groups appear in.
                    foreach (CollaborateurGC collab in resultCollabs.Value.OrderBy(c => c.Code))
                    {
                        // ResourceName holds the collaborator Guid as a string. GroupFilterFunc
                        // parses it back with Guid.Parse, and the appointment-initialized handler
                        // matches it by ToString.
                        var resource = new Resource
                        {
                            ResourceName = collab.Id.ToString(),
                            ResourceType = AgendaGRC.NomResourceCollaborateurId,
                            DisplayName = CollaborateurGCRules.DonnerCodePrenomNom(collab)
                        };
                        CollaborateurIdResource.Resources.Add(resource);
                    }
                }

            }

            // Runs after the resources are filled because CreerHeuresNonTravaillees copies them
            // onto each slot.
            resultBr.Merge(ChargerDonneesParametrage());

            // When no collaborator is in the filter yet, defaults to the current user's
            // collaborator. The check covers all merged results, so an earlier failure skips this
            // even if this lookup succeeded.
            if (CurrentItem.FiltreGRCAgenda.ListeCollaborateurId.IsNullOrEmpty())
            {
                var collaboResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

                resultBr.Merge(collaboResult);
                if (CheckBusinessResult(resultBr))
                {
                    CurrentItem.FiltreGRCAgenda.ListeCollaborateurId.Add(collaboResult.Value);
                }
            }
            
            // Setting the index first also fires ActiveViewDefinitionIndexProperty_Changed, which
            // writes (VueAgendaEnum)1. The next line then sets Semaine explicitly either way.
            ActiveViewDefinitionIndex = 1;
            VueAgendaSelectionnee = VueAgendaEnum.Semaine;
            DateActuelle = DateTime.Today;

            // Group descriptions are rebuilt before the filter is installed, so the filter applies
            // to collaborator and date groups.
            UpdateGroupDescriptions();
            UpdateGroupFilter();

        }

        /// <summary>
        /// Loads the planning parameters. On success it stores them, builds the non-worked slots
        /// for the week of today that starts on PremierJourTravail, and copies the task-visibility
        /// flag. The raw result is returned so the caller can merge it. On failure
        /// ParametrePlanning keeps its previous value.
        /// </summary>
        private BusinessResult ChargerDonneesParametrage()
        {
            var paramResult = InstanceFor<ParamPlanningUIService>().DonnerElement();
            if (CheckBusinessResult(paramResult))
            {
                ParametrePlanning = paramResult.Value;
                CreerHeuresNonTravaillees(CalendarHelper.GetFirstDayOfWeek(DateTime.Today, ParametrePlanning.PremierJourTravail));
                EstAffichageTachesActif = ParametrePlanning.EstAffichageTachesActif;
            }

            return paramResult;
        }

        #region Group Filters
        /// <summary>
        /// Predicate the scheduler applies to each group; setting it raises PropertyChanged under
        /// the name GroupFilter.
        /// </summary>
        public Func<object, bool> GroupFilter
        {
            get { return _groupFilter; }
            set
            {
                _groupFilter = value;
                this.OnPropertyChanged(() => this.GroupFilter);
            }
        }

        /// <summary>
        /// Takes the property name from a lambda such as () =&gt; this.GroupFilter, which yields
        /// "GroupFilter". A body that is not a member access fails the cast with
        /// InvalidCastException.
        /// </summary>
        private void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
        {
            string propertyName = ((System.Linq.Expressions.MemberExpression)propertyExpression.Body).Member.Name;
            this.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Date groups are filtered only in the SemaineTravail view, where a day is kept if its
        /// DayOfWeek is in JoursTravail; with Monday–Friday, the Saturday and Sunday columns are
        /// hidden. Collaborator resources are kept only if their Guid is in the filter list. Any
        /// other group, date groups in other views, or a null CurrentItem pass through.
        /// </summary>
        private bool GroupFilterFunc(object groupName)
        {
            var dateName = groupName as DateTime?;
            if(dateName.HasValue && VueAgendaSelectionnee == VueAgendaEnum.SemaineTravail)
            {
                return ParametrePlanning.JoursTravail.Any(x => x == dateName.Value.DayOfWeek);
            }
            var resource = groupName as Resource;
            return (resource == null) ||
                (CurrentItem == null) ||
                (CurrentItem.FiltreGRCAgenda.ListeCollaborateurId.Any(x => x.Equals(Guid.Parse(resource.ResourceName))));
        }

        /// <summary>
        /// Reassigning the same method still goes through the GroupFilter setter, so listeners are
        /// told to filter again.
        /// </summary>
        private void UpdateGroupFilter()
        {
            this.GroupFilter = GroupFilterFunc;
        }
        #endregion

        #region Group Descriptions
        /// <summary>
        /// Created once and shared: its Resources list feeds the non-worked slots, each
        /// appointment's resource lookup and the collaborator grouping.
        /// </summary>
        public ResourceType CollaborateurIdResource
        {
            get
            {
                if (collaborateurIdResource == null)
                    collaborateurIdResource = new ResourceType(AgendaGRC.NomResourceCollaborateurId);

                return collaborateurIdResource;
            }
        }

        /// <summary>
        /// Cette liste est essentiellement utilisée pour permettre de grouper par "Collaborator"
        /// on peut ajouter a cette liste d'autres choses au besoin (comme une salle par exemple)
        /// </summary>
        public ResourceTypeCollection ResourceTypesSource
        {
            // Built lazily around the single collaborator resource type, so grouping uses the same
            // instance that holds the loaded collaborators.
            get
            {
                if (this.resourceTypesSource == null)
                    this.resourceTypesSource = new ResourceTypeCollection 
                    {                           
                        this.CollaborateurIdResource                            
                    };

                return this.resourceTypesSource;
            }
        }

        /// <summary>
        /// Cette liste initialise les différents groupement "vertical" dans loquels on peut grouper les rendez-vous
        /// </summary>
        private void UpdateGroupDescriptions()
        {
            // Replaces the collection with collaborator grouping first and date grouping second,
            // the same content as the lazy getter builds. No change notification is raised here.
            this.groupDescriptionsSource =
                new GroupDescriptionCollection 
                {                        
                   new ResourceGroupDescription { ResourceType = AgendaGRC.NomResourceCollaborateurId },
                   new DateGroupDescription(),
                };
        }

        /// <summary>
        /// Backing fields for the three lazily created properties above and below; each is created
        /// on first access or, for groupDescriptionsSource, by UpdateGroupDescriptions.
        /// </summary>
        ResourceType collaborateurIdResource;
        ResourceTypeCollection resourceTypesSource;
        GroupDescriptionCollection groupDescriptionsSource;
        /// <summary>
        /// Falls back to the same collaborator-then-date layout when read before
        /// UpdateGroupDescriptions has run.
        /// </summary>
        public GroupDescriptionCollection GroupDescriptionsSource
        {
            get
            {
                if (this.groupDescriptionsSource == null)
                    this.groupDescriptionsSource = 
                        new GroupDescriptionCollection 
                        {                        
                           new ResourceGroupDescription { ResourceType = AgendaGRC.NomResourceCollaborateurId },
                           new DateGroupDescription(),
                        };

                return this.groupDescriptionsSource;
            }
        }

        #endregion

        /// <summary>
        /// Set by ChargerDonneesParametrage and dereferenced by GroupFilterFunc in SemaineTravail
        /// and by CreerHeuresNonTravaillees, so both need a successful parameter load first.
        /// </summary>
        public ParamPlanning ParametrePlanning { get; set; }

        /// <summary>
        /// Changes to this value fire VueAgendaSelectionneeProperty_Changed, which resets and
        /// re-applies the group filter.
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, VueAgendaEnum> VueAgendaSelectionneeProperty = new ViewValueProperty<ConsultationAgendaModule, VueAgendaEnum>("VueAgendaSelectionnee");
        public VueAgendaEnum VueAgendaSelectionnee
        {
            get { return GetValue(VueAgendaSelectionneeProperty); }
            set { SetValue(VueAgendaSelectionneeProperty, value); }
        }
        
        /// <summary>
        /// Editing rights depend only on whether an appointment or task is selected: Read with
        /// nothing selected, ReadWrite otherwise.
        /// </summary>
        [DependOn("RelationSelectionnee")]
        public RightType CreationModificationEvenementGRC 
        {
            get
            {
                return RelationSelectionnee == null ? RightType.Read : RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Plain field, so the setter raises the DependOn notification itself, which makes
        /// CreationModificationEvenementGRC re-evaluate.
        /// </summary>
        private IAppointment _relationSelectionnee = null;
        public IAppointment RelationSelectionnee
        {
            get
            {
                return _relationSelectionnee;
            }
            set
            {
                _relationSelectionnee = value;
                RaiseDependOn("RelationSelectionnee");
            }
        }

        public ObservableCollection<Slot> HeuresNonTravaillees
        {
            get { return _heuresNonTravaillees; }
        }

        /// <summary>
        /// Filled from ParametrePlanning.HeureDebut by CreerHeuresNonTravaillees.
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, TimeSpan> PremiereHeureJourneeProperty = new ViewValueProperty<ConsultationAgendaModule, TimeSpan>("PremiereHeureJournee");
        /// <summary>
        /// Heure a laquelle commence la journée dans l' agenda
        /// </summary>
        public TimeSpan PremiereHeureJournee
        {
            get { return GetValue(PremiereHeureJourneeProperty); }
            set { SetValue(PremiereHeureJourneeProperty, value); }
        }
        /// <summary>
        /// Filled from ParametrePlanning.PremierJourTravail by CreerHeuresNonTravaillees.
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, DayOfWeek> PremierJourSemaineProperty = new ViewValueProperty<ConsultationAgendaModule, DayOfWeek>("PremierJourSemaine");
        /// <summary>
        /// Premier jour de la semaine
        /// </summary>
        public DayOfWeek PremierJourSemaine
        {
            get { return GetValue(PremierJourSemaineProperty); }
            set { SetValue(PremierJourSemaineProperty, value); }
        }

        /// <summary>
        /// Date au centre de l'agenda
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, DateTime> DateActuelleProperty = new ViewValueProperty<ConsultationAgendaModule, DateTime>("DateActuelle");
        /// <summary>
        /// Set to today during loading and by AllerADateDuJourCommand.
        /// </summary>
        public DateTime DateActuelle
        {
            get { return GetValue(DateActuelleProperty); }
            set { SetValue(DateActuelleProperty, value); }
        }

        /// <summary>
        /// Indique si les RDV Taches sont visibles
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, bool> EstAffichageTachesActifProperty = new ViewValueProperty<ConsultationAgendaModule, bool>("EstAffichageTachesActif");
        /// <summary>
        /// Each change is saved to the server by EstAffichageTachesActifProperty_Changed.
        /// </summary>
        public bool EstAffichageTachesActif
        {
            get { return GetValue(EstAffichageTachesActifProperty); }
            set { SetValue(EstAffichageTachesActifProperty, value); }
        }

        public static readonly ViewValueProperty<ConsultationAgendaModule, int> ActiveViewDefinitionIndexProperty = new ViewValueProperty<ConsultationAgendaModule, int>("ActiveViewDefinitionIndex");

        /// <summary>
        /// Written by ChangerVueAgendaSelectionneeCommand; each change is mirrored into
        /// VueAgendaSelectionnee.
        /// </summary>
        public int ActiveViewDefinitionIndex
        {
            get { return GetValue(ActiveViewDefinitionIndexProperty); }
            set { SetValue(ActiveViewDefinitionIndexProperty, value); }
        }

        /// <summary>
        /// Texte affiché dans l' en-tête du bouton permettant de changer la vue (semaine, semaine travail, agenda)
        /// </summary>
        public static readonly ViewValueProperty<ConsultationAgendaModule, string> TextePlageVisibleProperty = new ViewValueProperty<ConsultationAgendaModule, string>("TextePlageVisible");

        public string TextePlageVisible
        {
            get { return GetValue(TextePlageVisibleProperty); }
            set { SetValue(TextePlageVisibleProperty, value); }
        }

        /// <summary>
        /// Tasks show only when the flag is on and the view is Semaine or SemaineTravail. With the
        /// flag on in any other view the result is still Collapsed.
        /// </summary>
        [DependOn("EstAffichageTachesActif")]
        [DependOn("VueAgendaSelectionnee")]
        public Visibility VisibiliteTaches
        {
            get
            {
                if (EstAffichageTachesActif &&
                    (VueAgendaSelectionnee == VueAgendaEnum.Semaine || VueAgendaSelectionnee == VueAgendaEnum.SemaineTravail))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Unlike VisibiliteTaches, this ignores the flag, so the task checkbox stays visible in
        /// both week views even when tasks are hidden.
        /// </summary>
        [DependOn("VueAgendaSelectionnee")]
        public Visibility VisibiliteCaseTaches
        {
            get
            {
                return (VueAgendaSelectionnee == VueAgendaEnum.Semaine || VueAgendaSelectionnee == VueAgendaEnum.SemaineTravail) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Calls CollaborateurUIService on every read and has no DependOn, so it is only recomputed
        /// when read again. It is Visible only for more than one collaborator; a failure, null or a
        /// single collaborator gives Collapsed.
        /// </summary>
        public Visibility VisibiliteLookupCollaborateurs
        {
            get
            {
                var busRes = InstanceFor<TiersDataProvider>().CollaborateurUIService.DonnerListeVisible();
                if (CheckBusinessResult(busRes) && busRes.Value != null && busRes.Value.Count() > 1)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        #region ViewCommands
        public static readonly ViewCommandProperty<ConsultationAgendaModule> OuvrirFenetreParametrageCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "OuvrirFenetreParametrageCommand", OuvrirFenetreParametrageCommandProperty_Execute);
        public ViewCommand OuvrirFenetreParametrageCommand
        {
            get { return GetValue(OuvrirFenetreParametrageCommandProperty); }
        }
        /// <summary>
        /// On OK from the settings dialog, drops pending edits, moves back to the first item and
        /// reloads appointments and tasks. Cancelling the dialog changes nothing.
        /// </summary>
        private static void OuvrirFenetreParametrageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            if(SaisieParamPlanningFormProxy.Instance.ShowDialog() == Windows.DialogResult.OK)
            {
                Wait.ShowWaitStatus();
                e.EntityView.CancelEdit();
                e.EntityView.Manager.MoveCurrentToFirst();
                e.EntityView.LoadItems();
            }
        }

        public static readonly ViewCommandProperty<ConsultationAgendaModule> ImprimerAgendaCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
            "ImprimerAgendaCommand", ImprimerAgendaCommandProperty_Execute);
        public ViewCommand ImprimerAgendaCommand
        {
            get { return GetValue(ImprimerAgendaCommandProperty); }
        }
        /// <summary>
        /// Prints two blocks. The first is the agenda, with a detail line made of the resource
        /// prefix followed by each collaborator's code and " - ", so codes A1 and B2 give prefix +
        /// "A1 - B2 - ". Lookups that fail are skipped. The second is the task container, always
        /// added but titled only when tasks are shown. ImprimerImages is disposed once printing
        /// returns.
        /// </summary>
        private static void ImprimerAgendaCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            var champs = new List<ImpressionChamps>();
            var impressionAgenda = e.EntityView.IConsultationAgenda.ImprimerContainerAgenda();
            var impressionTache = e.EntityView.IConsultationAgenda.ImprimerContainerTache();
            string detailCollaborateur = string.Empty;
            string titreDetailTache = string.Empty;

            if (!e.EntityView.CurrentItem.FiltreGRCAgenda.ListeCollaborateurId.IsNullOrEmpty())
            {
                detailCollaborateur = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ConsultationAgendaForm.DetailCollaborateur");
            }

            foreach (Guid collaborateurId in e.EntityView.CurrentItem.FiltreGRCAgenda.ListeCollaborateurId)
            {
                var collabResult = e.EntityView.InstanceFor<CollaborateurUIService>().DonnerElement(collaborateurId);
                if (e.EntityView.CheckBusinessResult(collabResult) && collabResult.Value != null)
                {
                    detailCollaborateur += collabResult.Value.Code + " - ";
                }
            }

            champs.Add(new ImpressionChamps{ElementFramework = impressionAgenda,
												Titre = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ConsultationAgendaForm.Titre"),
                                                Detail = detailCollaborateur });

            if (e.EntityView.EstAffichageTachesActif)
            {
                titreDetailTache = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ConsultationAgendaForm.DetailTache");
            }

            champs.Add(new ImpressionChamps
            {
                ElementFramework = impressionTache,
                Titre = titreDetailTache
            });

            using (var images = new ImprimerImages())
                e.EntityView.CheckBusinessResult(images.Imprimer(champs));
        }

        public static readonly ViewCommandProperty<ConsultationAgendaModule> ModifierEvenementCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "ModifierEvenementCommand", ModifierEvenementCommandProperty_Execute);
        public ViewCommand ModifierEvenementCommand
        {
            get { return GetValue(ModifierEvenementCommandProperty); }
        }
        /// <summary>
        /// Hands the selected appointment to the scheduler's edit command with no explicit target
        /// element.
        /// </summary>
        private static void ModifierEvenementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            RadScheduleViewCommands.EditAppointment.Execute(e.EntityView.RelationSelectionnee, null);
        }

        public static readonly ViewCommandProperty<ConsultationAgendaModule> SupprimerEvenementCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "SupprimerEvenementCommand", SupprimerEvenementCommandProperty_Execute);
        public ViewCommand SupprimerEvenementCommand
        {
            get { return GetValue(SupprimerEvenementCommandProperty); }
        }
        /// <summary>
        /// Handles the two selectable kinds separately, and any other selection does nothing. The
        /// &amp;&amp; means the delete service is called only after the user confirms, and
        /// synchronisation runs only if the delete succeeded. Either way the matching list is
        /// reloaded; tasks reload with the cache invalidated.
        /// </summary>
        private static void SupprimerEvenementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            var rdvGRCDispo = e.EntityView.RelationSelectionnee as RendezVousGRCAgendaUIView;
            if (rdvGRCDispo != null)
            {
                // The appointment message uses the start date and time, while the task message
                // below uses the End date, since tasks are placed by their due date.
                if (DialogBox.ShowDeletingWarning(ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ConsultationAgendaForm.MessageSuppressionRDV", e.EntityView.RelationSelectionnee.Start.Date, e.EntityView.RelationSelectionnee.Start.TimeOfDay, e.EntityView.RelationSelectionnee.Subject)) == MessageBoxResult.Yes &&
                    e.EntityView.CheckBusinessResult(ServiceProviderHelper<IGRCService>.Instance.SupprimerRendezVous(rdvGRCDispo.Id)))
                {
					ActionComInteropServiceProxy.Instance.SynchroniserEvenement(rdvGRCDispo.Id, GRCTypeEvenementEnum.RendezVous);
                }

                e.EntityView.CurrentItem.RechargerListeRendezVous();
                return;
            }

            var tacheGRCDispo = e.EntityView.RelationSelectionnee as TacheGRCAgendaUIView;
            if (tacheGRCDispo != null)
            {
                if (DialogBox.ShowDeletingWarning(ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ConsultationAgendaForm.MessageSuppressionTache", e.EntityView.RelationSelectionnee.End.Date, e.EntityView.RelationSelectionnee.Subject)) == MessageBoxResult.Yes &&
                    e.EntityView.CheckBusinessResult(ServiceProviderHelper<IGRCService>.Instance.SupprimerTache(tacheGRCDispo.Id)))
                {
                    ActionComInteropServiceProxy.Instance.SynchroniserEvenement(tacheGRCDispo.Id, GRCTypeEvenementEnum.Tache);
                }

                e.EntityView.ChargerTaches(true);
            }
            
        }

        public static readonly ViewCommandProperty<ConsultationAgendaModule> AllerADateDuJourCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "AllerADateDuJourCommand", AllerADateDuJourCommandProperty_Execute);
        public ViewCommand AllerADateDuJourCommand
        {
            get { return GetValue(AllerADateDuJourCommandProperty); }
        }
        /// <summary>
        /// Assigns only when the date differs from today, avoiding a redundant property change.
        /// </summary>
        private static void AllerADateDuJourCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            if(e.EntityView.DateActuelle != DateTime.Today)
                {
                e.EntityView.DateActuelle = DateTime.Today;
            }
        }
        public static readonly ViewCommandProperty<ConsultationAgendaModule> RafraichirSaisieCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "RafraichirSaisieCommand", RafraichirSaisieCommandProperty_Execute);
        public ViewCommand RafraichirSaisieCommand
        {
            get { return GetValue(RafraichirSaisieCommandProperty); }
        }
        /// <summary>
        /// Shows the wait status and reloads both appointments and tasks.
        /// </summary>
        private static void RafraichirSaisieCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            Wait.ShowWaitStatus();
            e.EntityView.LoadItems();
        }
        public static readonly ViewCommandProperty<ConsultationAgendaModule> ChangerVueAgendaSelectionneeCommandProperty = new ViewCommandProperty<ConsultationAgendaModule>(
           "ChangerVueAgendaSelectionneeCommand", ChangerVueAgendaSelectionneeCommandProperty_Execute);
        public ViewCommand ChangerVueAgendaSelectionneeCommand
        {
            get { return GetValue(ChangerVueAgendaSelectionneeCommandProperty); }
        }
        /// <summary>
        /// The command parameter is unboxed directly to int. A parameter of another type, such as a
        /// string, throws InvalidCastException.
        /// </summary>
        private static void ChangerVueAgendaSelectionneeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationAgendaModule> e)
        {
            e.EntityView.ActiveViewDefinitionIndex = (int)e.Parameter;
        }
        #endregion

        /// <summary>
        /// Time range picked in the scheduler; used as the default start and end when creating an
        /// event.
        /// </summary>
        public Slot PlageHoraireSelectionnee { get; set; }

        /// <summary>
        /// Agenda settings are editable only on a central site; elsewhere they are read-only.
        /// </summary>
        public static RightType ModificationParametrageAgenda
        {
            get
            {
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? RightType.ReadWrite : RightType.Read;
            }
        }

        /// <summary>
        /// Prepares creation data for the given tiers type. Dates come from the selected slot when
        /// there is one. The collaborator is the one passed in, or the current user's collaborator
        /// when collaborateurId IsNullOrEmpty. If that lookup fails the list stays empty.
        /// </summary>
        internal ConteneurDonneesGRC InitialiserConteneurDonneesGRCPourCreation(TypeTiersEnum typeTiers, Guid collaborateurId)
        {
            var conteneurDonneesGRC = new ConteneurDonneesGRC
            {
                TypeTiers = typeTiers
            };

            if (PlageHoraireSelectionnee != null)
            {
                conteneurDonneesGRC.DateDebEch = PlageHoraireSelectionnee.Start;
                conteneurDonneesGRC.DateFin = PlageHoraireSelectionnee.End;
            }

            if (collaborateurId.IsNullOrEmpty())
            {
                var utilisateur = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
                if(CheckBusinessResult(utilisateur))
                {
                    conteneurDonneesGRC.ListeCollaId.Add(utilisateur.Value);
                }
            }
            else
            {
                conteneurDonneesGRC.ListeCollaId.Add(collaborateurId);
            }

            return conteneurDonneesGRC;
        }

        /// <summary>
        /// Builds up to three weekly-recurring slots for the week starting at jour. With jour
        /// Monday 00:00, HeureDebut 08:00, HeureFin 18:00 and working days Monday–Friday:
        /// 00:00–08:00 and 18:00–24:00 recur on Monday–Friday, and a full-day slot recurs on
        /// Saturday and Sunday.
        /// </summary>
        internal void CreerHeuresNonTravaillees(DateTime jour)
        {
            PremiereHeureJournee = ParametrePlanning.HeureDebut;
            PremierJourSemaine = ParametrePlanning.PremierJourTravail;

            DateTime heureDebut = jour.Add(ParametrePlanning.HeureDebut);
            DateTime heureFin = jour.Add(ParametrePlanning.HeureFin);

            // Receives each day listed in JoursTravail, so the morning and evening slots below
            // recur on those days.
            RecurrenceDays joursNonTravaille = RecurrenceDays.None;
            foreach (DayOfWeek jour1 in ParametrePlanning.JoursTravail)
            {
                joursNonTravaille = joursNonTravaille.AddDay(jour1.GetRecurrenceDay());
            }

            // Earlier slots are dropped so repeated calls do not stack duplicates.
            if (!HeuresNonTravaillees.IsNullOrEmpty())
            {
                HeuresNonTravaillees.Clear();
            }

            try
            {
                var heureDebutFixeLeMatin = new Slot(heureDebut.Date, heureDebut)
                {
                    RecurrencePattern = new RecurrencePattern(null, joursNonTravaille, RecurrenceFrequency.Weekly, 1, null, null)
                };
                HeuresNonTravaillees.Add(heureDebutFixeLeMatin);

                var heureFinFixeLeSoir = new Slot(heureFin, heureFin.Date.AddDays(1))
                {
                    RecurrencePattern = new RecurrencePattern(null, joursNonTravaille, RecurrenceFrequency.Weekly, 1, null, null)
                };
                HeuresNonTravaillees.Add(heureFinFixeLeSoir);

                // XOR of all seven days with the collected days leaves the remaining days, for
                // example Saturday|Sunday. When all seven days are in JoursTravail the result is
                // None and no full-day slot is added.
                RecurrenceDays joursComplets = (RecurrenceDays.Sunday |
                                                 RecurrenceDays.Monday |
                                                 RecurrenceDays.Tuesday |
                                                 RecurrenceDays.Wednesday |
                                                 RecurrenceDays.Thursday |
                                                 RecurrenceDays.Friday |
                                                 RecurrenceDays.Saturday) ^ joursNonTravaille;

                if (joursComplets != RecurrenceDays.None)
                {
                    var joursCompletsTravailles = new Slot(jour, jour.AddDays(1))
                    {
                        RecurrencePattern = new RecurrencePattern(null, joursComplets, RecurrenceFrequency.Weekly, 1, null, null)
                    };
                    HeuresNonTravaillees.Add(joursCompletsTravailles);
                }

                // Every slot gets every collaborator resource, so the slots appear in each
                // collaborator's group; the resources must already be loaded.
                foreach (var plageTravailler in HeuresNonTravaillees)
                {
                    plageTravailler.Resources.AddRange(CollaborateurIdResource.Resources);
                }
            }
            catch
            {
                // On any failure the partly built slots are disposed and removed before the
                // exception is rethrown, so the collection is left empty.
                foreach (var plage in HeuresNonTravaillees)
                {
                    plage.Dispose();
                }
                HeuresNonTravaillees.Clear();
                throw;
            }
        }

        /// <summary>
        /// Saves a moved or resized appointment. It reloads the full record from the streaming
        /// service, replaces its start and end, sets the sync state for central or client site,
        /// validates the address, then sends it back. It reloads in all cases, so the view shows
        /// what the server holds whether or not the save succeeded.
        /// </summary>
        internal void SauverChangementRendezVousGRC(Guid evenementId, IAppointment appointment)
        {
            var parameters = new EvenementGRCParameters();
            parameters.EvenementId = evenementId;

            var result = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerRendezVous(parameters);

            if (result.Br.IsSuccess && result.Stream != null)
            {
                var xRdvSerializer = new DataContractSerializer(typeof(RendezVousGRC));
                var rdvGRC = (RendezVousGRC)xRdvSerializer.ReadObject(result.Stream);

                rdvGRC.EtatSynchroId = InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? EnumHelper.GetDataValue(CommonCst.EtatSynchro.AttenteNouvelleDonnee) : EnumHelper.GetDataValue(CommonCst.EtatSynchro.AttenteSynchroClient);

                rdvGRC.DtDebut = appointment.Start;
                rdvGRC.DtFin = appointment.End;

                GRCUIRules.ValiderAdresseEtCoordonneesRendezVousGRC(rdvGRC);

                var serializerParams = new EvenementGRCStreamParameters();

                // The using disposes the serialized stream after the upload call. Position is
                // reset to 0 so the service reads from the start of the written data.
                using (serializerParams.InStream = new MemoryStream())
                {
                    xRdvSerializer.WriteObject(serializerParams.InStream, rdvGRC);
                    serializerParams.InStream.Position = 0;

                    //Ajouter le rendez-vous par Streaming
                    if (ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterRendezVous(serializerParams).Br.IsSuccess)
                    {
                        ActionComInteropServiceProxy.Instance.SynchroniserEvenement(rdvGRC.Id, GRCTypeEvenementEnum.RendezVous);
                    }
                }
            }
            LoadItems();
        }

        /// <summary>
        /// Same round trip for a task, without the sync-state change or address validation. The
        /// start is overwritten only when the task already had one, so a due-date-only task stays
        /// without a start; the due date takes the new End.
        /// </summary>
        internal void SauverChangementTacheGRC(Guid evenementId, IAppointment appointment)
        {
            var parameters = new EvenementGRCParameters();
            parameters.EvenementId = evenementId;

            var result = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerTache(parameters);

            if (result.Br.IsSuccess && result.Stream != null)
            {
                var xRdvSerializer = new DataContractSerializer(typeof(TacheGRC));
                var rdvGRC = (TacheGRC)xRdvSerializer.ReadObject(result.Stream);

                if (rdvGRC.DtDebut.HasValue)
                {
                    rdvGRC.DtDebut = appointment.Start;
                }
                rdvGRC.DtEcheance = appointment.End;

                var serializerParams = new EvenementGRCStreamParameters();
                using (serializerParams.InStream = new MemoryStream())
                {
                    xRdvSerializer.WriteObject(serializerParams.InStream, rdvGRC);
                    serializerParams.InStream.Position = 0;

                    //Ajouter la tâche par Streaming
                    if (ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterTache(serializerParams).Br.IsSuccess)
                    {
                        ActionComInteropServiceProxy.Instance.SynchroniserEvenement(rdvGRC.Id, GRCTypeEvenementEnum.Tache);
                    }
                }
            }
            ChargerTaches(true);
        }

        #region Changements dans la sélection du filtre

        /// <summary>
        /// Attaches the matching collaborator resource to each appointment view so it lands in that
        /// collaborator's group. First throws InvalidOperationException if the collaborator is not
        /// in the loaded resource list.
        /// </summary>
        void RendezVousGRCAgendaUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RendezVousGRCAgendaUI, RendezVousGRCAgendaUIView> e)
        {
            if(! e.EntityView.CollaborateurId.IsNullOrEmpty())
            {
				e.EntityView.Resources.Add(CollaborateurIdResource.Resources.First(x => x.ResourceName == e.EntityView.CollaborateurId.ToString()));
			}
        }

        /// <summary>
        /// After the collaborator filter changes, reloads tasks without invalidating the cache and
        /// re-applies the group filter.
        /// </summary>
        void ListeCollaborateurIdProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            ChargerTaches(false);
            UpdateGroupFilter();
        }

        #endregion

        /// <summary>
        /// Pushes the visible date range to both the appointment and task services before
        /// reloading, so the reload uses the new range.
        /// </summary>
        internal void ChangerDatesLimites(DateTime debut, DateTime fin)
        {
            InstanceFor<RendezVousGRCUIService>().ChangerDatesLimites(debut, fin);
            InstanceFor<TacheGRCUIService>().ChangerDatesLimites(debut, fin);
            LoadItems();
        }

        /// <summary>
        /// Does nothing beyond showing the wait status until FirstExecuted has created the entity.
        /// After that it reloads appointments and then tasks with the cache invalidated.
        /// </summary>
        public void LoadItems()
        {
            Wait.ShowWaitStatus();

            if (this.CurrentEntity != null && CurrentItem != null)
            {
                this.CurrentItem.RechargerListeRendezVous();
                ChargerTaches(true);
            }
        }

        /// <summary>
        /// invaliderCache is passed straight through: true after edits and deletions, false when
        /// only the collaborator filter changed.
        /// </summary>
        public void ChargerTaches(bool invaliderCache)
        {
            if (this.CurrentEntity != null && CurrentItem != null)
            {
                this.CurrentItem.RechargerListeTaches(invaliderCache);
            }
        }
    }
}
