/*
 * Backs a UI module that shows an information card for a client or supplier, with subclasses
 * supplying the loading logic, title and message texts. Selection changes enter through
 * MiseAJourTiersCourrantId, which holds each id on a 100 ms DispatcherTimer before writing it to
 * TiersCourantId. EstAffichageErreurChargement compares that id with the Id of the loaded entity
 * and checks the open flag. That comparison drives the title, the description and all four
 * visibility properties. The owner module set through InitializeModuleOwner supplies the parent
 * handler repository.
 */
using System;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Gestion.Clients_Fournisseurs;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Customization;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Internal.UserInterface;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows.Threading;
using Lanlavik.CFGIP.General.Gestion.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// TSelf is the concrete subclass itself, so the static properties below are typed per
    /// subclass; TFicheInfoModuleManager must have a parameterless constructor.
    /// </summary>
    public abstract class FicheInfoClientFournisseurModule<TSelf, TEntityFicheInfoClientFournisseur, TEntityFicheInfoClientFournisseurView, TFicheInfoModuleManager> : UICustomModule<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>, TFicheInfoModuleManager>
		where TSelf : FicheInfoClientFournisseurModule<TSelf, TEntityFicheInfoClientFournisseur, TEntityFicheInfoClientFournisseurView, TFicheInfoModuleManager>
		where TEntityFicheInfoClientFournisseur : FicheInfoClientFournisseur
		where TEntityFicheInfoClientFournisseurView : EntityViewBase<TEntityFicheInfoClientFournisseur>
		where TFicheInfoModuleManager : UIModuleManager, new()
	{
	    private MIBEVIOModule _moduleOwner;

	    private DispatcherTimer _scrollIntoSelectedItemDispatcherTimer;

		public abstract void ChargerFicheInfo(object sender, TSelf ficheInfoModule);

	    public abstract string MessageAffichageFicheInfo { get; }
        
	    public abstract string MessageErreurChargementFicheInfo { get; }

	    public abstract string Titre { get; }

		public static readonly EntityReferenceProperty<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>, TSelf, TEntityFicheInfoClientFournisseur, TEntityFicheInfoClientFournisseurView> FicheInfoClientFournisseurProperty = new EntityReferenceProperty<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>, TSelf, TEntityFicheInfoClientFournisseur, TEntityFicheInfoClientFournisseurView>("FicheInfoClientFournisseur");

		public TEntityFicheInfoClientFournisseurView FicheInfoClientFournisseur
		{
			get {
				// Read-only here; the referenced view is reached through the property descriptor,
				// not through a setter.
				return base.GetValue<TEntityFicheInfoClientFournisseurView>(FicheInfoClientFournisseurProperty);				
			}
		}
		
		public static readonly EntityInstanceProperty<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>, TSelf> FicheInfoClientFournisseurUIViewInstance = new EntityInstanceProperty<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>, TSelf>();

		public static readonly ViewBase<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>>.ViewValueProperty<TSelf, Guid?> TiersCourantIdProperty = new ViewBase<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>>.ViewValueProperty<TSelf, Guid?>("TiersCourantId");

		public Guid? TiersCourantId
		{
			get
			{
				return GetValue(TiersCourantIdProperty);
			}
			set
			{
				SetValue(TiersCourantIdProperty, value);
			}
		}

		public static readonly ViewBase<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>>.ViewValueProperty<TSelf, bool> EstFicheInformationOuverteProperty = new ViewBase<FicheInfoClientFournisseurUI<TEntityFicheInfoClientFournisseur>>.ViewValueProperty<TSelf, bool>("EstFicheInformationOuverte", true);

		public bool EstFicheInformationOuverte
		{
			get
			{
				// The descriptor for this flag is built with true as its second argument; when it
				// is false, EstAffichageErreurChargement returns false for any id.
				return GetValue(EstFicheInformationOuverteProperty);
			}
			set
			{
				SetValue(EstFicheInformationOuverteProperty, value);
			}
		}

	    public MIBEVIOModule ModuleOwner
	    {
            get
            {
                return _moduleOwner;
            }
            set
            {
                _moduleOwner = value;
            }
	    }

        public void InitializeModuleOwner(MIBEVIOModule module)
        {
            // Must run before ParentHandlersRepository is used, otherwise that property yields
            // null.
            ModuleOwner = module;
        }

        protected override IHandlersRepository ParentHandlersRepository
        {
            get
            {
                // Yields null when no owner is set or when the owner does not implement
                // IHandlersRepository.
                return ModuleOwner as IHandlersRepository;
            }
        }

        /// <summary>
        /// La due <see cref="DispatcherTimer"/> pour afficher la fiche information de client.
        /// </summary>
        protected DispatcherTimer ScrollIntoSelectedItemDispatcherTimer
        {
            get
            {
                // Built on first access, so the Tick handler is attached exactly once however
                // often the property is read.
                if (_scrollIntoSelectedItemDispatcherTimer == null)
                {
                    _scrollIntoSelectedItemDispatcherTimer = new DispatcherTimer();
                    // 100 milliseconds: the days, hours, minutes and seconds arguments are all
                    // zero.
                    _scrollIntoSelectedItemDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                    _scrollIntoSelectedItemDispatcherTimer.Tick += ScrollIntoSelectedItemDispatcherTimer_Tick;
                }

                return _scrollIntoSelectedItemDispatcherTimer;
            }
        }

        /// <summary>
        /// Traitement de l'événement Tick de ScrollIntoSelectedItemDispatcherTimer
        /// </summary>
        private void ScrollIntoSelectedItemDispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce a single tick rather than a repeating one.
            ScrollIntoSelectedItemDispatcherTimer.Stop();

            // The pending id travels in Tag, written by MiseAJourTiersCourrantId.
            var idcourrante = ScrollIntoSelectedItemDispatcherTimer.Tag as Guid?;
            if (idcourrante != null)
            {
                TiersCourantId = idcourrante;
            }
        }

        public void MiseAJourTiersCourrantId(Guid? idcourrante)
        {
            // Restarting cancels any pending tick, so several calls within 100 ms apply only the
            // last id.
            ScrollIntoSelectedItemDispatcherTimer.Stop();

            // A null id only cancels what is pending; TiersCourantId keeps its previous value and
            // is never set to null by this method.
            if (idcourrante != null)
            {
                ScrollIntoSelectedItemDispatcherTimer.Tag = idcourrante;
                ScrollIntoSelectedItemDispatcherTimer.Start();
            }
        }

        public bool EstAffichageErreurChargement()
        {
            // Any one of these means no error: no tiers is selected, the loaded fiche already
            // matches the selected id, or the fiche is closed.
            if (GuidHelper.IsNullOrEmpty(TiersCourantId) || (Entity.FicheInfoClientFournisseur != null && Equals(TiersCourantId, Entity.FicheInfoClientFournisseur.Id)) || !EstFicheInformationOuverte)
            {
                return false;
            }
            // Reached when an id is selected and the fiche is open, but the loaded fiche is
            // missing or carries another id.
            return true;
        }

        /// <summary>
        /// Calcul du titre de la fiche information.
        /// </summary>
        /// <param name="titre">Le premier élément du titre.</param>
        /// <returns>le titre calculé.</returns>
        public string CalculTitre(string titre)
        {
            // The tiers details are appended only when the loaded fiche matches the selected id,
            // so a stale fiche never lends its code or name to the title.
            if (Entity.FicheInfoClientFournisseur != null && Equals(TiersCourantId, Entity.FicheInfoClientFournisseur.Id))
            {
                // Example: titre "Fiche", Code "C1", Nom "A", Prenom "B" gives "Fiche - C1 : A B".
                titre = titre + " - " + Entity.FicheInfoClientFournisseur.Code + " : " + Entity.FicheInfoClientFournisseur.Nom + " " + Entity.FicheInfoClientFournisseur.Prenom;
            }
            return titre;
        }

        [DependOn("TiersCourantId")]
        public string DescriptionClientFournisseur
        {
            get
            {
                string description = string.Empty;
                // With a title id set, the title label is read from the tiers parameters provider
                // before the name is built.
                if (!GuidHelper.IsNullOrEmpty(Entity.FicheInfoClientFournisseur.Titre))
                {
                    BusinessResult<Titre> tiersResult = InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre { Id = Entity.FicheInfoClientFournisseur.Titre.Value });

                    // If the read fails the check or returns no value, the description stays empty
                    // and the name is not shown either.
                    if (CheckBusinessResult(tiersResult) && tiersResult.Value != null)
                    {
                        description = tiersResult.Value.LibelleListe + " " + Entity.FicheInfoClientFournisseur.Nom + " " + Entity.FicheInfoClientFournisseur.Prenom;
                    }
                }
                else
                {
                    // With no title id, the description is just Nom and Prenom joined by a space.
                    description = Entity.FicheInfoClientFournisseur.Nom + " " + Entity.FicheInfoClientFournisseur.Prenom;
                }
                return description;
            }
        }

        /// <summary>
        /// Gère la visibilité des infos coordonnées.
        /// </summary>
        public Visibility VisibiliteInfosCoordonnes
        {
            get
            {
                // The argument is true when the fiche has no contact list or an empty one.
                return BoolToVisibility(EnumerableHelper.IsNullOrEmpty(Entity.FicheInfoClientFournisseur.FicheInformationContact));
            }
        }

        /// <summary>
        /// Gère la visibilité des infos client/fournisseur.
        /// </summary>
        public Visibility VisibiliteInfosClientFournisseur
        {
            get
            {
                // True only when an id is selected and it matches the loaded fiche or the fiche is
                // closed.
                return BoolToVisibility(!EstAffichageErreurChargement() && !GuidHelper.IsNullOrEmpty(TiersCourantId));
            }
        }

        /// <summary>
        /// Gère la visibilité du message d'erreur lors du chargement de la fiche information.
        /// </summary>
        public Visibility VisibiliteMessageErreurChargementFicheInfo
        {
            get
            {
                // True when an id is selected, the fiche is open and no matching fiche is loaded.
                return BoolToVisibility(EstAffichageErreurChargement() && !GuidHelper.IsNullOrEmpty(TiersCourantId));
            }
        }

        /// <summary>
        /// Gère la visibilité du message d'affichage de la fiche information.
        /// </summary>
        public Visibility VisibiliteMessageAffichageFicheInfo
        {
            get
            {
                // The error check is always false when no id is selected, so this is true exactly
                // when TiersCourantId is null or empty.
                return BoolToVisibility(!EstAffichageErreurChargement() && GuidHelper.IsNullOrEmpty(TiersCourantId));
            }
        }

	}
}
