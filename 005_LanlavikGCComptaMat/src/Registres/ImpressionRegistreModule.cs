/*
 * Drives the screen that prints the cellar registers: the entry/exit (E/S) register, the bottling
 * register and a group of other registers. The constructor preloads the reference lists. The
 * static SetDefaultValues handler then fills the entity with the fiscal company, the campaign
 * period, the selectable families, capsules and derived products, and works out which family kinds
 * exist. Change handlers keep the period, the DRM month, the register-type flags and the vintage
 * sort consistent while the user edits. Each print command validates the shared criteria with
 * ControleCommun, streams movement rows from a service, fills header fields through
 * AlimenterChampUnique, sends one or more forms to the report proxy and then clears the data
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Lookup;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights; 
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.ComptaMat.Registres
{
	/// <summary>
	/// Module de l'impression des Registres.
	/// </summary>
	public class ImpressionRegistreModule : UICustomModule<ImpressionRegistreUI>
	{
		private const string ImpressionREGISTRERESX = "ComptaMat.Registres.ImpressionRegistreForm";

        /// <summary>
        /// Indique si au moins une famille de vin alcool millésimée est présente.
        /// </summary>
        private bool _aFamVinAlcESMillesime;

		/// <summary>
		/// Valeur du tri par millesime avant changement dynamique.
		/// </summary>
		private bool _oldValueRegESTriMillesime = false;

		#region Command property

		/// <summary>
		/// Commande d'impression du registre des entrées/sorties.
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionRegistreModule> ImprimerESCommandProperty = new ViewCommandProperty<ImpressionRegistreModule>("ImprimerESCommand", ImprimerES);

		/// <summary>
		/// Commande d'impression d'embouteillage.
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionRegistreModule> ImprimerEmboutCommandProperty = new ViewCommandProperty<ImpressionRegistreModule>("ImprimerEmboutCommand", ImprimerEmbout);

		/// <summary>
		/// Commande d'impression des autres registres.
		/// </summary>
		public static readonly ViewCommandProperty<ImpressionRegistreModule> ImprimerAutresCommandProperty = new ViewCommandProperty<ImpressionRegistreModule>("ImprimerAutresCommand", ImprimerAutres);

		#endregion

        /// <summary>
        /// Liste de type d'entreprise fiscal dont les droits seront restreints.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, Visibility> PanelEntrFiscRightTypeProperty = new ViewValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, Visibility>("PanelEntrFiscRightType");

        /// <summary>
        /// Description des informations concernant l'instance.
        /// </summary>   
        public static readonly EntityInstanceProperty<ImpressionRegistreUI, ImpressionRegistreModule> ImpressionRegistreUIViewInstance = new EntityInstanceProperty<ImpressionRegistreUI, ImpressionRegistreModule>();

		#region Entity property
        
		/// <summary>
		/// Indique si les articles acquittés doivent être inclus dans les registres.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool> DetentionDroitAcquitesProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool>("DetentionDroitAcquites");

		/// <summary>
		/// Indique si les articles suspendus doivent être inclus dans les registres.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool> DetentionDroitSuspendusProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool>("DetentionDroitSuspendus");

		/// <summary>
		/// Date de DRM.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, DateTime?> DRMMoisProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, DateTime?>("DRMMois");

		/// <summary>
		/// Type des registre des autres.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreAutre> TypeRegistreAutresProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreAutre>("TypeRegistreAutres");

		/// <summary>
		/// Type de registre d'embouteillage.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreEmbou> TypeRegistreEmboutProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreEmbou>("TypeRegistreEmbout");

		/// <summary>
		/// Type de registre entrée et sortie.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreES> TypeRegistreESProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreES>("TypeRegistreES");

		/// <summary>
		/// Représente l'objet commun de l'impression des registres. Le type des propriétés n'a pas d'incidences.
		/// </summary>
		public static readonly EntityReferenceProperty<ImpressionRegistreUI, ImpressionRegistreModule, ImpressionRegistreCommun, Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre.ImpressionRegistreCommunView> ImpressionRegistreCommunProperty = new EntityReferenceProperty<ImpressionRegistreUI, ImpressionRegistreModule, ImpressionRegistreCommun, Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre.ImpressionRegistreCommunView>("ImpressionRegistreCommun");

		/// <summary>
		/// Liste de famille des vins alcool pour l'embouteillage.
		/// </summary>
		public static readonly EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, VinAlc, VinAlcView> ListeFamVinAlcEmboutProperty = new EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, VinAlc, VinAlcView>("ListeFamVinAlcEmbout");

		/// <summary>
		/// Liste de caps.
		/// </summary>
		public static readonly EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, CouleurCapsule, CouleurCapsuleView> ListeCapsProperty = new EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, CouleurCapsule, CouleurCapsuleView>("ListeCaps");

		/// <summary>
		/// Liste de famille des vins alcool pour l'entrée et la sortie.
		/// </summary>
		public static readonly EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, VinAlc, VinAlcView> ListeFamVinAlcESProperty = new EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, VinAlc, VinAlcView>("ListeFamVinAlcES");

		/// <summary>
		/// Liste des produits dérives champagne.
		/// </summary>
		public static readonly EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, ProduitDerive, ProduitDeriveView> ListePdtDerProperty = new EntityListProperty<ImpressionRegistreUI, ImpressionRegistreModule, ProduitDerive, ProduitDeriveView>("ListePdtDer");
		
        /// <summary>
		/// Indique si le registre entrée et sortie doit avoir les article non mouvemés.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool> RegESArtsNonMvtProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool>("RegESArtsNonMvt");

		/// <summary>
		/// Indique si le registre entrée et sortie doit être trié par millésime.
		/// </summary>
		public static readonly EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool> RegESTriMillesimeProperty = new EntityValueProperty<ImpressionRegistreUI, ImpressionRegistreModule, bool>("RegESTriMillesime");

        /// <summary>
        /// Indique si on demande l'ensemble des registres E/S RCA.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionRegistreModule, bool> ToutTypeRegistreESRCAProperty = new ViewValueProperty<ImpressionRegistreModule, bool>("ToutTypeRegistreESRCA");

		/// <summary>
		/// Indique si l'impression concerne une période.
		/// </summary>
        public static readonly ViewValueProperty<ImpressionRegistreModule, bool> PeriodeProperty = new ViewValueProperty<ImpressionRegistreModule, bool>("Periode");
		#endregion

        #region Attribut Visibilite
        
        /// <summary>
		/// Boolean indiquant si la case Champagne doit être visible.
		/// </summary>
		private Visibility _visibiliteChampagne;

		/// <summary>
		/// Boolean indiquant si la case Coteaux/Rose doit être visible.
		/// </summary>
		private Visibility _visibiliteCoteauxRose;

		/// <summary>
		/// Boolean indiquant si la case Coteaux doit être visible.
		/// </summary>
		private Visibility _visibiliteCoteaux;

		/// <summary>
		/// Boolean indiquant si la case Rose doit être visible.
		/// </summary>
		private Visibility _visibiliteRose;

		/// <summary>
		/// Boolean indiquant si la case Ratafia doit être visible.
		/// </summary>
		private Visibility _visibiliteRatafia;

		/// <summary>
		/// Boolean indiquant si la case Alcool doit être visible.
		/// </summary>
		private Visibility _visibiliteAlcool;

		/// <summary>
		/// Boolean indiquant si la case Ratafia/Alcool doit être visible.
		/// </summary>
		private Visibility _visibiliteRatafiaAlcool;
		#endregion

		/// <summary>
		/// Constructeur statique.
		/// </summary>
		static ImpressionRegistreModule()
		{
			// The handler is static, so it is hooked once per type. For every new instance, the
			// default values are built by calling InitialisationDesValeursParDefaut on the
			// instance carried in the event arguments.
			ImpressionRegistreUIViewInstance.SetDefaultValues += ImpressionRegistreUIViewInstance_SetDefaultValues;
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		public ImpressionRegistreModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
			// Pending cache requests are cleared first, so the following AjouterDonneesRefACharger
			// calls form exactly one batch. The batch holds capsule colours, vin/alcool families,
			// derived products and fiscal companies as lists, plus the domain information as a
			// single cached element.
			this.ComptaMatDataProvider.ViderRequetesCacheListe();
            ((UIServiceListeCacheBase<CouleurCapsuleUIService, string, CouleurCapsule>)ParametreComptaMatDataProvider.CouleurCapsuleUIService).AjouterDonneesRefACharger(this.ComptaMatDataProvider);
			((UIServiceListeCacheBase<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService, Guid, VinAlc>)ParametreComptaMatDataProvider.VinAlcUIService).AjouterDonneesRefACharger(this.ComptaMatDataProvider);
			((UIServiceListeCacheBase<Lanlavik.GC.ComptaMat.Parametre.ProduitDeriveUIService, string, ProduitDerive>)ParametreComptaMatDataProvider.ProduitDeriveUIService).AjouterDonneesRefACharger(this.ComptaMatDataProvider);	
            ((UIServiceListeCacheBase<EntrFiscUIService, Guid, EntrFisc>)ParametreComptaMatDataProvider.EntrFiscUIService).AjouterDonneesRefACharger(this.ComptaMatDataProvider);

			((UIServiceEntityCacheBase<InfosDomaineUIService, EntityKey, InfosDomaine>)CommonDataProvider.InfosDomaineUIService).AjouterElementAuCache(this.ComptaMatDataProvider);
			// All registered reference data is fetched in one ChargerDonneesRef call. A failed
			// result goes to ThrowBusinessResult before any handler is wired, so later code reads
			// these caches through the UI services.
			BusinessResult brComptaMat;
			this.ComptaMatDataProvider.ChargerDonneesRef(out brComptaMat);
			if (!brComptaMat.IsSuccess)
			{
				ThrowBusinessResult(brComptaMat);
			}

			// Subscribed before Initialisation runs. The Initialized handler sets Periode and the
			// fiscal-company panel visibility once the view instance is ready.
			ImpressionRegistreUIViewInstance.Initialized += ImpressionRegistreUIViewInstance_Initialized;

			// Puts the module and the shared ImpressionRegistreCommun object in edit mode and
			// ticks every row of the selection lists. All families, capsules and derived products
			// therefore start selected.
			Initialisation();

            // When the DRM month lookup opens, its filter receives the current fiscal company id,
            // so only months belonging to that company are offered.
            UILookupModuleBase<EntrFiscMoisHistoDRMLookupModule, EntrFiscMoisHistoDRM, EntityViewBase<EntrFiscMoisHistoDRM>, DateTime?, EntrFiscMoisHistoDRMFilter, EntityViewBase<EntrFiscMoisHistoDRMFilter>>.LookupEvents[DRMMoisProperty].Initialize += ImpressionRegistreModule_Initialize;

			// Changing the fiscal company reloads its region and its campaign period. Changing the
			// E/S register type rewrites the flags and the vintage sort.
			Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre.ImpressionRegistreCommunView.EntrFiscIdProperty.Changed += EntrFiscIdProperty_Changed;
			TypeRegistreESProperty.Changed += TypeRegistreESProperty_Changed;

			// DRMMois and Periode drive each other. A month switches Periode off and sets the
			// dates to that month; a cleared month switches Periode on; switching Periode on
			// clears the month. RegESTriMillesime uses Changing so the proposed value can be
			// checked before it is applied.
			DRMMoisProperty.Changed += DRMMoisProperty_Changed;
			ToutTypeRegistreESRCAProperty.Changed += ToutTypeRegistreESRCAProperty_Changed;
			RegESTriMillesimeProperty.Changing += RegESTriMillesimeProperty_Changing;
            PeriodeProperty.Changed += PeriodeProperty_Changed;
		}

        /// <summary>
        /// Gere le changement de la propriete de période Radio bouton.
        /// </summary>
        /// <param name="sender">Objet renvovant l'evenement.</param>
        /// <param name="e">Donnee relative a l'evenement changement de la propriete Periode.</param>
        private void PeriodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreUI, ImpressionRegistreModule, bool> e)
        {
            // Only the switch to period mode acts here: the DRM month is cleared, and
            // DRMMoisProperty_Changed then keeps Periode true. Switching Periode off leaves the
            // month untouched.
            if (e.CurrentValue)
            {
                e.EntityView.DRMMois = null;
            }
        }

		/// <summary>
		/// Contrôle la compatibilité de l'abandon du tri par millésime avec le TypeRegistreES.
		/// </summary>
		/// <param name="sender">Objet pour propriété RegESTriMillesime.</param>
		/// <param name="e">Propriété qui change.</param>
		private void RegESTriMillesimeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionRegistreUI, ImpressionRegistreModule, bool> e)
		{
			// Only a proposed false is checked, and only when PropertyChangeTrigger is None.
			// Setting the vintage sort to true is never checked here.
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.None && !e.ProposedValue)
			{
				// Unticking conflicts with the E/S flags EntreeLiquidite and Embouteillage.
				// TypeRegistreESProperty_Changed always forces the vintage sort on for those two
				// registers.
				if (TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeLiquidite) || TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.Embouteillage))
				{
					// The conflict is reported only when one of the two cellar-register modules is
					// active; otherwise the untick goes through.
					if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
					{
						// The error is attached to the RegESTriMillesime member of the change's
						// business result and uses the IncompatibleMillesime resource message.
						e.BusinessResult.AddError(() => this.RegESTriMillesime, BusinessErrorKindsComptaMat.EditionRegistre.IncompatibiliteTriMillesime, "ComptaMat.Registres.ImpressionRegistreForm.IncompatibleMillesime");
					}
				}
			}
		}

		/// <summary>
		/// Sélectionne les types de registre E/S en fonction des visibilités.
		/// </summary>
		/// <param name="sender">Objet pour propriété ToutTypeRegistreESRCA.</param>
		/// <param name="e">Propriété qui a changé.</param>
		private void ToutTypeRegistreESRCAProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreUI, ImpressionRegistreModule, bool> e)
		{
			// Ticking the "all RCA registers" box builds a flag set from the family visibilities
			// computed in InitialisationDesValeursParDefaut. Unticking resets TypeRegistreES to
			// Aucun.
			if (e.CurrentValue)
			{
				RegistreCst.TypeRegistreES typeRegistreESCA = RegistreCst.TypeRegistreES.Aucun;
				
				// Champagne families bring the four champagne registers and force the vintage sort
				// on. A plain assignment is enough because the accumulator is still Aucun at this
				// point.
				if (this._visibiliteChampagne == Visibility.Visible)
				{	
					typeRegistreESCA = RegistreCst.TypeRegistreES.EntreeLiquidite | RegistreCst.TypeRegistreES.EntreeElaboration | RegistreCst.TypeRegistreES.EmbouteillageTirage | RegistreCst.TypeRegistreES.Embouteillage;
					e.EntityView.RegESTriMillesime = true;
				}

				// Each other visible family kind ORs in its own registers. Example: with champagne
				// and ratafia visible, the value becomes EntreeLiquidite | EntreeElaboration |
				// EmbouteillageTirage | Embouteillage | EntreeRatafia, plus the two flags always
				// added below.
				if (this._visibiliteCoteaux == Visibility.Visible)
				{
					typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeEmbouteilles | RegistreCst.TypeRegistreES.EntreeVracSuccession;
				}

				if (this._visibiliteRose == Visibility.Visible)
				{
					typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeEffervescents | RegistreCst.TypeRegistreES.EntreeVinsDelimitesQualitesRegion;
				}

				if (this._visibiliteRatafia == Visibility.Visible)
				{
					typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeRatafia;
				}

				if (this._visibiliteAlcool == Visibility.Visible)
				{
					typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeAlcool;
				}

				//// Champenois
				typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeAutreViticole;
				//// Autonome
				typeRegistreESCA = typeRegistreESCA | RegistreCst.TypeRegistreES.EntreeAutreNonViticole;

				// EntreeAutreViticole and EntreeAutreNonViticole are ORed in whatever the
				// visibilities are, so a ticked box never yields Aucun. The value is assigned
				// through the view property, so the TypeRegistreES change handler also applies to
				// it.
				e.EntityView.TypeRegistreES = typeRegistreESCA;
			}
			else
			{
				// Unticking clears every E/S register type. ControleES reports that as an error if
				// a print is attempted.
				e.EntityView.TypeRegistreES = RegistreCst.TypeRegistreES.Aucun;
			}
		}

		/// <summary>
		/// Méthode qui permet de passer de la propriété DRMMois à DateDebut et DateFin.
		/// </summary>
		/// <param name="sender">Objet pour propriété DRMMois.</param>
		/// <param name="e">Propriété qui à changer.</param>
		private void DRMMoisProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreUI, ImpressionRegistreModule, DateTime?> e)
		{
			// Turns a chosen DRM month into a full calendar month. Example: any day of a 30-day
			// month gives DateDebut on the 1st at midnight and DateFin on the 30th. February of a
			// leap year ends on the 29th, through DateTime.DaysInMonth.
			if (e.CurrentValue.HasValue)
			{
				this.ImpressionRegistreCommun.DateDebut = new DateTime(e.CurrentValue.Value.Year, e.CurrentValue.Value.Month, 1);
				this.ImpressionRegistreCommun.DateFin = new DateTime(this.ImpressionRegistreCommun.DateDebut.Value.Year, this.ImpressionRegistreCommun.DateDebut.Value.Month, DateTime.DaysInMonth(this.ImpressionRegistreCommun.DateDebut.Value.Year, this.ImpressionRegistreCommun.DateDebut.Value.Month));
                // A month and a free period are exclusive, so Periode is switched off. From then
                // on, ControleCommun requires the month to stay set.
                this.Periode = false;
			}
            else
            {
                // Clearing the month always returns to free-period mode, including the clear done
                // by EntrFiscIdProperty_Changed or PeriodeProperty_Changed. The current DateDebut
                // and DateFin are kept as they are.
                this.Periode = true;
            }
		}

		/// <summary>
		/// Initialise la période et la visibilité du panneau des entreprises fiscales.
		/// </summary>
		/// <remarks>
		/// Méthode qui s'execute à l'initialisation de la page imprimer des registres.
		/// </remarks>
		/// <param name="sender">Objet pour propriété Initialize.</param>
		/// <param name="e">Donnée relative à l'initialisation de l'instance.</param>
		private void ImpressionRegistreUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImpressionRegistreUI, ImpressionRegistreModule> e)
		{
		    // A fresh screen starts in free-period mode, with the dates already computed from the
		    // campaign in InitialisationDesValeursParDefaut.
		    e.EntityView.Periode = true;
            // The fiscal-company type panel is shown or collapsed according to the ComptaMat
            // visibility concept PanelEntrFiscType.
            if (VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.PanelEntrFiscType))
            {
                e.EntityView.PanelEntrFiscRightType = Visibility.Visible;
            }
            else
            {
                e.EntityView.PanelEntrFiscRightType = Visibility.Collapsed;
            }
		}

		/// <summary>
		/// Méthode gérant la visibilité des élement présent dans le filtre.
		/// </summary>
		/// <param name="typePresent">Si le produit est présent dans la liste.</param>
		/// <returns>Le type de visibilité.</returns>
		private static Visibility GererVisibilite(bool typePresent)
		{
			// Presence maps to Visible and absence to Collapsed, so a missing family kind hides
			// its option without leaving an empty space in the layout.
			if (typePresent)
			{
				return Visibility.Visible;
			}

			return Visibility.Collapsed;
		}

		/// <summary>
		/// Méthode lors du changement de l'id de l'entreprise, gère les dates de début et de fin.
		/// </summary>
		/// <param name="sender">Objet pour propriété EntrFiscId.</param>
		/// <param name="e">Propriété EntrFiscId.</param>
		private void EntrFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreCommun, ImpressionRegistre.ImpressionRegistreCommunView, Guid> e)
		{
			// Reloads the chosen company through ChargerEntrFisc and passes the current start
			// date, at which a merchant's exercise is looked up. A missing start date becomes
			// DateTime.MinValue through GetValueOrDefault.
			Guid entrFiscId = e.EntityView.EntrFiscId;
			DateTime dateDebut;
			DateTime dateFin;

			EntrFisc entrFisc;
            ParamRegion paramRegion;
			this.ChargerEntrFisc(out entrFisc, out paramRegion, out dateDebut, out dateFin, entrFiscId, this.ImpressionRegistreCommun.DateDebut.GetValueOrDefault());

			// Region and company are stored on the entity because the checks and print commands
			// later read Entity.EntrFisc and Entity.ParamRegion.
			this.Entity.ParamRegion = paramRegion;
			this.Entity.EntrFisc = entrFisc;
            // The new campaign period replaces the dates. The DRM month is cleared because the
            // month lookup is filtered by company, and clearing it puts the screen back in period
            // mode.
            e.EntityView.DateDebut = dateDebut;
            e.EntityView.DateFin = dateFin;
            this.DRMMois = null;
		}

		#region Gestion de la sélection des types de registre E/S en fonction des visibilités des textes

		/// <summary>
		/// Méthode qui gère la sélection des type de registre E/S en fonction des visibilités.
		/// </summary>
		/// <param name="sender">Objet pour propriété TypeRegistreES.</param>
		/// <param name="e">Propriété TypeRegistreES.</param>
		private void TypeRegistreESProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreUI, ImpressionRegistreModule, RegistreCst.TypeRegistreES> e)
		{
			//// Gère la sélection de la propriété TypeRegistreESRCA si c'est l'une des 3.
			if (e.OldValue.HasFlag(RegistreCst.TypeRegistreES.EntreeElabChampRetour) || e.OldValue.HasFlag(RegistreCst.TypeRegistreES.EntreeLiquidite) || e.OldValue.HasFlag(RegistreCst.TypeRegistreES.Embouteillage))
			{
				// When the previous value held one of the three registers that force the vintage
				// sort, the current sort value is saved before later steps change it.
				_oldValueRegESTriMillesime = e.EntityView.RegESTriMillesime;
			}
			else if (e.OldValue == RegistreCst.TypeRegistreES.ToutesFamilles && e.EntityView.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.ToutesFamilles))
			{
				// Leaving exactly ToutesFamilles by ticking another type removes ToutesFamilles
				// with XOR, so the two never stay combined. Example: old ToutesFamilles, new
				// ToutesFamilles | EntreeAlcool gives EntreeAlcool.
				e.EntityView.TypeRegistreES = e.EntityView.TypeRegistreES ^ RegistreCst.TypeRegistreES.ToutesFamilles;
			}

			// Adding ToutesFamilles to other types makes it exclusive: the sort value is saved,
			// the sort is switched off and the value is reset to ToutesFamilles alone. Example:
			// old EntreeAlcool, new EntreeAlcool | ToutesFamilles ends as ToutesFamilles with
			// RegESTriMillesime false.
			if (e.CurrentValue.HasFlag(RegistreCst.TypeRegistreES.ToutesFamilles) && !e.OldValue.HasFlag(RegistreCst.TypeRegistreES.ToutesFamilles))
			{
				_oldValueRegESTriMillesime = e.EntityView.RegESTriMillesime;
				e.EntityView.RegESTriMillesime = false;
				// The "all RCA" box is cleared before the final assignment. Its own handler resets
				// TypeRegistreES to Aucun when it turns false, so the reverse order would lose
				// ToutesFamilles.
				e.EntityView.ToutTypeRegistreESRCA = false;
				e.EntityView.TypeRegistreES = RegistreCst.TypeRegistreES.ToutesFamilles;
			}
			else if (e.CurrentValue.HasFlag(RegistreCst.TypeRegistreES.EntreeElabChampRetour) || e.CurrentValue.HasFlag(RegistreCst.TypeRegistreES.EntreeLiquidite) || e.CurrentValue.HasFlag(RegistreCst.TypeRegistreES.Embouteillage) || e.OldValue.HasFlag(RegistreCst.TypeRegistreES.ToutesFamilles))
			{
				// Moving to one of the three sort-sensitive registers, or away from
				// ToutesFamilles, restores the sort value kept in _oldValueRegESTriMillesime.
				e.EntityView.RegESTriMillesime = _oldValueRegESTriMillesime;
			}

			//// Gère la sélection du tri par millesime si c'est l'une des 3.
			if (e.EntityView.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeLiquidite) || e.EntityView.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.Embouteillage))
			{
				e.EntityView.RegESTriMillesime = true;
			}
		}
		#endregion

		/// <summary>
		/// Renseigne l'entreprise fiscale dans le filtre de la recherche des mois de DRM.
		/// </summary>
		/// <param name="sender">Non utilisé.</param>
		/// <param name="e">Contient les paramètres du filtre.</param>
		private void ImpressionRegistreModule_Initialize(object sender, InitializeLookupModuleEventArgs<EntrFiscMoisHistoDRMFilter> e)
		{
		    // The lookup filter receives the fiscal company chosen on the shared object at the
		    // moment the lookup opens.
		    e.Params.EntrFiscId = this.ImpressionRegistreCommun.EntrFiscId;
		}

		/// <summary>
		/// Initialise les valeurs par défaut du Registre.
		/// </summary>
		/// <param name="sender">Nom de l'objet.</param>
		/// <param name="e">EntityinstanceSetDefaultValues.</param>
		private static void ImpressionRegistreUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionRegistreUI, ImpressionRegistreModule> e)
		{
			// The static handler forwards to the instance that owns the new entity, so that
			// instance's providers and visibility fields can be used.
			e.EntityView.InitialisationDesValeursParDefaut(sender, e);
		}

		/// <summary>
		/// Initialisation des valeurs par défaut.
		/// </summary>
		/// <param name="sender">Object servant à afficher l'information.</param>
		/// <param name="e">Donnee relative a l'evenement.</param>
		private void InitialisationDesValeursParDefaut(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionRegistreUI, ImpressionRegistreModule> e)
		{
            DateTime dateDebut;
            DateTime dateFin;
            BusinessResult brLoadVinAlc;
            // Only visible families are offered in the two lists. A failed load goes to the view's
            // ThrowBusinessResult before any list is filled.
            IEnumerable<VinAlc> lstVinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerListeVisible(out brLoadVinAlc);
            e.EntityView.ThrowBusinessResult(brLoadVinAlc);

            ParamRegion paramRegion;
            EntrFisc entrFiscFinal;

            foreach (VinAlc vinAlc in lstVinAlc)
            {
                // Each family is copied into two new VinAlc objects, one per list, so the bottling
                // list and the E/S list never hold the same entity.
                e.NewEntity.ListeFamVinAlcEmbout.Add(new VinAlc { Id = vinAlc.Id, Libelle = vinAlc.Libelle, Visibilite = vinAlc.Visibilite });
                e.NewEntity.ListeFamVinAlcES.Add(new VinAlc { Id = vinAlc.Id, Libelle = vinAlc.Libelle, Visibilite = vinAlc.Visibilite });

                ////Vérification de la présence d'un vin alc millésimé.
                if (vinAlc.Millesime)
                {
                    // One vintage family is enough to set this flag, which decides whether
                    // RegESTriParMillesimeRightType shows the vintage-sort box. Nothing in this
                    // class ever sets it back to false.
                    e.EntityView._aFamVinAlcESMillesime = true;
                }
            }

			BusinessResult brLoadCouleurCaps;
			// Capsule colours and derived products are copied with id and label only. Their Id
			// values later fill ListeCapsule and ListePDtDerives in the E/S request when the
			// selection is partial.
			IEnumerable<CouleurCapsule> lstCouleurCaps = this.ParametreComptaMatDataProvider.CouleurCapsuleUIService.DonnerListe(out brLoadCouleurCaps);
			e.EntityView.ThrowBusinessResult(brLoadCouleurCaps);
			foreach (CouleurCapsule couleurCaps in lstCouleurCaps)
			{
                e.NewEntity.ListeCaps.Add(new CouleurCapsule { Id = couleurCaps.Id, Libelle = couleurCaps.Libelle });
			}

            BusinessResult brLoadProduitDerive;
            IEnumerable<ProduitDerive> lstProduitDerive = this.ParametreComptaMatDataProvider.ProduitDeriveUIService.DonnerListe(out brLoadProduitDerive);
            e.EntityView.ThrowBusinessResult(brLoadProduitDerive);
			foreach (ProduitDerive produitDerive in lstProduitDerive)
			{
                e.NewEntity.ListePdtDer.Add(new ProduitDerive { Id = produitDerive.Id, Libelle = produitDerive.Libelle });
			}

            BusinessResult brLoadInfosDomaine;
            // The fiscal company comes first from the domain information. If that has none, the
            // first company in the fiscal-company list is used.
            Guid? entrFisc = this.CommonDataProvider.InfosDomaineUIService.DonnerElement(out brLoadInfosDomaine).EntrFiscId;
            e.EntityView.ThrowBusinessResult(brLoadInfosDomaine);
            if (!GuidHelper.IsNullOrEmpty(entrFisc))
			{
                e.NewEntity.ImpressionRegistreCommun.EntrFiscId = entrFisc.Value;
			}
			else
			{
                BusinessResult brLoadEntrFisc;
                List<EntrFisc> lstEntrFisc = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out brLoadEntrFisc).ToList();
				if (lstEntrFisc.Count > 0)
				{
                    e.NewEntity.ImpressionRegistreCommun.EntrFiscId = lstEntrFisc[0].Id;
				}
				else
				{
					// With no fiscal company available at all,
					// ExceptionHelper.AfficherMessageSortieAppli is called and the id is not set.
					// The list load result is checked only after this choice.
					ExceptionHelper.AfficherMessageSortieAppli();
				}

                e.EntityView.ThrowBusinessResult(brLoadEntrFisc);
			}

            // DateDebut is set to the current time only so that ChargerEntrFisc looks up a
            // merchant's exercise at today's date. It is replaced by the computed campaign start
            // just below.
            e.NewEntity.ImpressionRegistreCommun.DateDebut = DateTime.Now;
            this.ChargerEntrFisc(out entrFiscFinal, out paramRegion, out dateDebut, out dateFin, e.NewEntity.ImpressionRegistreCommun.EntrFiscId, e.NewEntity.ImpressionRegistreCommun.DateDebut);
            
			e.NewEntity.ParamRegion = paramRegion;
            e.NewEntity.EntrFisc = entrFiscFinal;
            e.NewEntity.ImpressionRegistreCommun.DateDebut = dateDebut;
            e.NewEntity.ImpressionRegistreCommun.DateFin = dateFin;

            // All defaults start on: both detention statuses, pending and inscribed movements,
            // non-moved articles and the vintage sort, with hectolitres as the unit. The last two
            // are replaced by the company's ParamEntrFisc values when that parameter exists.
            e.NewEntity.DetentionDroitAcquites = true;
            e.NewEntity.DetentionDroitSuspendus = true;
            e.NewEntity.ImpressionRegistreCommun.MouvementsEnAttente = true;
            e.NewEntity.ImpressionRegistreCommun.MouvementsInscrits = true;
            e.NewEntity.ImpressionRegistreCommun.Volumes = ParametreCst.UnitesVolumes.Hl;
            
            e.NewEntity.RegESArtsNonMvt = true;
            e.NewEntity.RegESTriMillesime = true;
            
			if (e.NewEntity.EntrFisc != null && !GuidHelper.IsNullOrEmpty(e.NewEntity.EntrFisc.ParamEntrFiscId))
			{
				BusinessResult brLoadParamEntrFisc;
				ParamEntrFisc paramEntrFisc = this.ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(e.NewEntity.EntrFisc.ParamEntrFiscId.Value, out brLoadParamEntrFisc);
				e.EntityView.ThrowBusinessResult(brLoadParamEntrFisc);
				if (paramEntrFisc != null)
				{
					e.NewEntity.RegESArtsNonMvt = paramEntrFisc.RegESArtsNonMvt;
					e.NewEntity.RegESTriMillesime = paramEntrFisc.RegESTriMillesime;
				}
			}

			// Visibilities are built from the full vin/alcool list, not just the visible list used
			// above. ControlePresenceTypeFamille returns the set of family kinds present. If the
			// load fails or returns null, every visibility field keeps default(Visibility), which
			// is Visible.
			var brLoadListeVinAlc = this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerListe();
			if (CheckBusinessResult(brLoadListeVinAlc) && brLoadListeVinAlc.Value != null)
			{
				ImpressionRegistreRules.TypeFamille typeVinAlc = ImpressionRegistreRules.ControlePresenceTypeFamille(brLoadListeVinAlc.Value.ToList());
				this._visibiliteChampagne = GererVisibilite(typeVinAlc.HasFlag(ImpressionRegistreRules.TypeFamille.Champagne));
				this._visibiliteCoteaux = GererVisibilite(typeVinAlc.HasFlag(ImpressionRegistreRules.TypeFamille.Coteaux));
				this._visibiliteRose = GererVisibilite(typeVinAlc.HasFlag(ImpressionRegistreRules.TypeFamille.Rose));
				this._visibiliteRatafia = GererVisibilite(typeVinAlc.HasFlag(ImpressionRegistreRules.TypeFamille.Ratafia));
				this._visibiliteAlcool = GererVisibilite(typeVinAlc.HasFlag(ImpressionRegistreRules.TypeFamille.Alcool));

				// The combined fields group kinds shown together: CoteauxRose is visible when
				// either kind is present, and RatafiaAlcool likewise. Example: only rosé families
				// give Coteaux Collapsed, Rose Visible and CoteauxRose Visible.
				if (this._visibiliteCoteaux == Visibility.Visible || this._visibiliteRose == Visibility.Visible)
				{
					this._visibiliteCoteauxRose = Visibility.Visible;
				}
				else
				{
					this._visibiliteCoteauxRose = Visibility.Collapsed;
				}

				if (this._visibiliteRatafia == Visibility.Visible || this._visibiliteAlcool == Visibility.Visible)
				{
					this._visibiliteRatafiaAlcool = Visibility.Visible;
				}
				else
				{
					this._visibiliteRatafiaAlcool = Visibility.Collapsed;
				}
			}

			// Runs last because the radio-button defaults depend on the visibilities and on the
			// region parameters loaded above.
			InitChoixParDefautRadioButtonParRegistre(e);
		}
		#region Init Choix par defaut rb

		/// <summary>
		/// Initialise les choix par défaut des RadioButton dépendants du Type de registre.
		/// </summary>
		/// <param name="e">Entité rechargée.</param>
		private void InitChoixParDefautRadioButtonParRegistre(EntityInstancePropertySetDefaultValuesEventArgs<ImpressionRegistreUI, ImpressionRegistreModule> e)
		{
			//// Selection par défault du RB pour le Type de registre es
			if (VisibiliteRCA != Visibility.Visible)
			{
				// Outside cellar-register mode the E/S choice starts on EntreeElabChampRetour. In
				// cellar-register mode TypeRegistreES keeps its default until the user or the "all
				// RCA" box picks flags.
				e.NewEntity.TypeRegistreES = RegistreCst.TypeRegistreES.EntreeElabChampRetour;
			}
			
			//// Selection par défault du RB pour le Type de registre embouteillage
			if (this._visibiliteChampagne == Visibility.Visible)
			{
				// The bottling default follows a priority order: Tirage if champagne exists,
				// otherwise plain bottling if coteaux or rosé exists. After those comes the
				// pure-alcohol form when the region's bottling form code matches it, and bottling
				// with losses otherwise.
				e.NewEntity.TypeRegistreEmbout = RegistreCst.TypeRegistreEmbou.RegistreTirage;
			}
			else if (this._visibiliteCoteauxRose == Visibility.Visible)
			{
				e.NewEntity.TypeRegistreEmbout = RegistreCst.TypeRegistreEmbou.RegistreEmbouteillage;
			}
			else if (string.Equals(e.NewEntity.ParamRegion.ParamRegionDetails.FormRegistreEmbou, CommonCst.CodeForm.CodeForm_RegistreEmbouteillageAlcoolPur, StringComparison.Ordinal))
			{
				e.NewEntity.TypeRegistreEmbout = RegistreCst.TypeRegistreEmbou.RegistreEmbouteillageAlcoolPur;
			}
			else
			{
				e.NewEntity.TypeRegistreEmbout = RegistreCst.TypeRegistreEmbou.RegistreEmbouteillagePertes;
			}

			//// Selection par défault du RB pour le Type de registre autres
			e.NewEntity.TypeRegistreAutres = RegistreCst.TypeRegistreAutre.RegistreUtilisationSucreRegistreLiqueurMCRGrandeContenance;
		}
		#endregion

		#region Onglet ES

		/// <summary>
		/// On sélectionne tout dans les listes.
		/// </summary>
		private void SelectionnerToutDansListesES()
		{
			// Edit mode is started if needed before any IsSelected change. Capsules and derived
			// products belong to the E/S tab, so they are ticked here together with the families.
			if (!IsEditing)
			{
				this.BeginEdit();
			}

			foreach (VinAlcView vinAlc in ListeFamVinAlcES)
			{
				vinAlc.IsSelected = true;
			}

			foreach (CouleurCapsuleView couleurCapsule in ListeCaps)
			{
				couleurCapsule.IsSelected = true;
			}

			foreach (ProduitDeriveView produitDerive in ListePdtDer)
			{
				produitDerive.IsSelected = true;
			}
		}

		/// <summary>
		/// On sélectionne tout dans la liste des vins alcool dans l'onglet extraire registre embout.
		/// </summary>
		private void SelectionnerToutDansListeEmbout()
		{
			// Same pattern for the bottling list only. ControleEmbout calls this again to reselect
			// everything after an empty selection.
			if (!IsEditing)
			{
				this.BeginEdit();
			}

			foreach (VinAlcView vinAlc in this.ListeFamVinAlcEmbout)
			{
				vinAlc.IsSelected = true;
			}
		}
		#endregion

		#region Initialisation

		/// <summary>
		/// Initialisation des valeurs des contrôles de l'impression de Registre.
		/// </summary>
		private void Initialisation()
		{
			// The module and the shared ImpressionRegistreCommun object are both put in edit mode,
			// because the change handlers write into both without starting an edit themselves.
			if (!IsEditing)
			{
				this.BeginEdit();
			}

			if (!this.ImpressionRegistreCommun.IsEditing)
			{
				this.ImpressionRegistreCommun.BeginEdit();
			}

			SelectionnerToutDansListesES();
			SelectionnerToutDansListeEmbout();
		}
		#endregion

		/// <summary>
		/// Méthode chargeant les elements gérés en fonction du comportement de l'entreprise fiscal.
		/// </summary>
		/// <param name="entrFiscId">Id de l'enteprise fiscal.</param>
		/// <param name="dateDebutImpressionRegistreCommun">Date de début d'impression des registres.</param>
		/// <param name="entrFisc">Entreprise fiscal.</param>
		/// <param name="paramRegion">Paramètre de la région.</param>
		/// <param name="dateDeb">date debut.</param>
		/// <param name="dateFin">date fin.</param>
		private void ChargerEntrFisc(out EntrFisc entrFisc, out ParamRegion paramRegion, out DateTime dateDeb, out DateTime dateFin, Guid entrFiscId, DateTime dateDebutImpressionRegistreCommun)
		{
			// Loads the fiscal company and hands a failed load to ThrowBusinessResult. The region
			// is then read with the company's region id and the company's own id.
			BusinessResult brEntrFisc;
			entrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(entrFiscId, out brEntrFisc);
			ThrowBusinessResult(brEntrFisc);

			// Récupération de la région
		    paramRegion = ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id);

			// The merchant exercise result goes through CheckBusinessResult and its Value is
			// passed on. DRMRules.PeriodeCampagne then derives the start and end from the current
			// time, that exercise, and the company's campaign periodicity and start month.
			var brExoComptaMatNegociant = ObtenirExoComptaNegociant(entrFisc, dateDebutImpressionRegistreCommun);
			CheckBusinessResult(brExoComptaMatNegociant);

			//Récupération de la date de début
			DRMRules.PeriodeCampagne(entrFisc.PeriodiciteCampagne, DateTime.Now, brExoComptaMatNegociant.Value, entrFisc.MoisDebutCampagne, out dateDeb, out dateFin);
		}

		/// <summary>
		/// Charger l'exercice comptamat dans le cas d'un négociant.
		/// </summary>
		/// <param name="entrFisc">Entreprise fiscal.</param>
		/// <param name="dateDebutImpressionRegistreCommun">Date de début d'impression des registres.</param>
		/// <returns>Exercice comptamat pour dossier sur exercice comptable.</returns>
		private BusinessResult<ExoComptaMat> ObtenirExoComptaNegociant(EntrFisc entrFisc, DateTime dateDebutImpressionRegistreCommun)
		{
			// Unless DRMRules.ComptaMatSurExoCompta says the company's periodicity follows the
			// accounting exercise, the result comes back with no error added and no Value.
			var br = new BusinessResult<ExoComptaMat>();

			EntrepriseFacturante societe = null;
			// Charger l'exercice de la société si cela est un négociant.
			if (entrFisc != null && DRMRules.ComptaMatSurExoCompta(entrFisc.PeriodiciteCampagne))
			{
				BusinessResult brLoadSociete;
				// The invoicing company is loaded from the fiscal company's SocieteId. Merge
				// carries any load error into the returned result, which stops the following
				// steps.
				societe = InstanceFor<Lanlavik.GC.Common.CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(entrFisc.SocieteId, out brLoadSociete);
				br.Merge(brLoadSociete);

				if (br.IsSuccess && societe != null)
				{
					// Takes the exercise covering the given date, or else the last open one, found
					// by the company's folder code. A fictitious ExoComptaMat is then built from
					// it for that date.
					BusinessResult<ExoComptaSocie> brLoadExoComptaSocie = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(societe.Dossier.Code, dateDebutImpressionRegistreCommun);
					br.Merge(brLoadExoComptaSocie);

					if (br.IsSuccess)
					{
						br.Value = ExoComptaMatRules.CreerExoComptaMatFictif(brLoadExoComptaSocie.Value, dateDebutImpressionRegistreCommun);
					}
				}
			}

			return br;
		}

		#region Impression ES

		/// <summary>
		/// Méthode qui imprime le registre des entrer/sortie.
		/// </summary>
		public ViewCommand ImprimerESCommand
		{
			get
			{
				return this.GetValue(ImprimerESCommandProperty);
			}
		}

		/// <summary>
		/// Méthode qui imprime le registre des entrer/sortie.
		/// </summary>
		/// <param name="sender">Objet liée au bouton ImprimerCommand.</param>
		/// <param name="e">Propriété ImprimerCommand.</param>
		private static void ImprimerES(object sender, ViewCommandExecutedEventArgs<ImpressionRegistreModule> e)
		{
			// A duplicate-document condition is only shown in a message box; the print continues
			// afterwards.
			if (VerificationDocumentInteropServiceProxy.Instance.PossedeDocumentEnDouble())
			{
				DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.ComptaMatCommun.ErreurDocDouble"), MessageBoxButton.OK);
			}

			// The dates are recomputed from the DRM month just before printing, with the same
			// month-to-range rule as DRMMoisProperty_Changed. The printed range therefore always
			// matches the chosen month.
			if (e.EntityView.DRMMois.HasValue)
			{
				e.EntityView.ImpressionRegistreCommun.DateDebut = new DateTime(e.EntityView.DRMMois.Value.Year, e.EntityView.DRMMois.Value.Month, 1);
				e.EntityView.ImpressionRegistreCommun.DateFin = new DateTime(e.EntityView.ImpressionRegistreCommun.DateDebut.Value.Year, e.EntityView.ImpressionRegistreCommun.DateDebut.Value.Month, DateTime.DaysInMonth(e.EntityView.ImpressionRegistreCommun.DateDebut.Value.Year, e.EntityView.ImpressionRegistreCommun.DateDebut.Value.Month));
			}

			BusinessResult brImprimerES = new BusinessResult();

			// A fiscal company without ParamEntrFiscId gets an error here. The error is reported
			// only at the end, but it keeps the guard below false, so nothing is requested from
			// the service.
			if (GuidHelper.IsNullOrEmpty(e.EntityView.Entity.EntrFisc.ParamEntrFiscId))
			{
				brImprimerES.AddError(BusinessErrorKindsComptaMat.ParamRegion.ParamRegionNonTrouve, ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgParamsComptaMatRequis"));
			}

			BusinessResult brChargerDonneesRef;
			ImpressionRegistreES impressionRegistreES = new ImpressionRegistreES();
			// The checks run left to right and stop at the first false. ControleCommun must come
			// first: it copies the dates and fiscal company into
			// impressionRegistreES.ImpressionRegistreCommun, which ControlerAppellationChampagne
			// then reads.
			if (e.EntityView.ControleCommun(impressionRegistreES.ImpressionRegistreCommun) && e.EntityView.CheckBusinessResult(e.EntityView.ControleES()) && e.EntityView.ControlerAppellationChampagne(impressionRegistreES.ImpressionRegistreCommun) && brImprimerES.IsSuccess)
			{
				// The request mirrors the screen: register flags, DRM month, detention statuses,
				// non-moved articles and vintage sort. The three id lists start empty and are
				// filled only for a partial selection.
				impressionRegistreES.TypeRegistreES = e.EntityView.TypeRegistreES;
				impressionRegistreES.ListeVinAlcId = new List<Guid>();
				impressionRegistreES.ListeCapsule = new List<string>();
				impressionRegistreES.ListePDtDerives = new List<string>();
				impressionRegistreES.DRMMois = e.EntityView.DRMMois;
				impressionRegistreES.ArticlesAcquites = e.EntityView.DetentionDroitAcquites;
				impressionRegistreES.ArticlesSuspendus = e.EntityView.DetentionDroitSuspendus;
				impressionRegistreES.SelectionArtsNonMvt = e.EntityView.RegESArtsNonMvt;
                impressionRegistreES.TriMillesime = e.EntityView.RegESTriMillesime;
				
				e.EntityView.GererSelectionAvanceeVinAlc(impressionRegistreES);
				e.EntityView.GererSelectionAvanceeCapsule(impressionRegistreES);
				e.EntityView.GererSelectionAvanceePdtDerive(impressionRegistreES);

				// The merchant exercise is fetched again at the possibly recomputed start date and
				// sent with the request. ContexteAideDematDRM is false for this screen.
				BusinessResult<ExoComptaMat> brExoComptaMat = e.EntityView.ObtenirExoComptaNegociant(e.EntityView.Entity.EntrFisc, e.EntityView.ImpressionRegistreCommun.DateDebut.GetValueOrDefault());
				brImprimerES.Merge(brExoComptaMat);

				if (brImprimerES.IsSuccess)
				{
				    ImpressionRegistreESParameters impressionRegistreESParameters = new ImpressionRegistreESParameters
				                                                                    {
				                                                                        ImpressionRegistreES = impressionRegistreES,
				                                                                        ExoComptaMat = brExoComptaMat.Value,
				                                                                        ContexteAideDematDRM = false
				                                                                    };
				    // The streaming call returns a business result and a stream. The using block
				    // disposes the wrapper, and the stream itself is disposed as soon as it has
				    // been read.
				    using (var iterations = ServiceProviderHelper<IImpressionRegistreStreamingService>.Instance.ChargerRegistreESIterations(impressionRegistreESParameters))
				    {
				        List<ImpressionMvtComptaMatDetail> iterationRegistre = new List<ImpressionMvtComptaMatDetail>();

				        brImprimerES.Merge(iterations.Br);

				        if (e.EntityView.CheckBusinessResult(iterations.Br))
				        {
				            iterationRegistre = ImpressionRegistreStreamingHelper.LireReponseChargerRegistre(iterations.Stream);
				            iterations.Stream.Dispose();
				        }

				        if (brImprimerES.IsSuccess)
				        {
				            // Vintage and vin/alcool reference data are reloaded as one fresh
				            // batch, after the cache requests are cleared, before the registers
				            // are filled.
				            e.EntityView.ComptaMatDataProvider.ViderRequetesCacheListe();
				            e.EntityView.ParametreComptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
				            e.EntityView.ParametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
				            e.EntityView.ComptaMatDataProvider.ChargerDonneesRef(out brChargerDonneesRef);
				            brImprimerES.Merge(brChargerDonneesRef);

				            if (brImprimerES.IsSuccess)
				            {
				                // Filling and printing happen only when the stream, the reference
				                // load and every earlier check all succeeded. The result of
				                // printing is merged into brImprimerES.
				                brImprimerES.Merge(AlimenterRegistresDansImprimerES(iterationRegistre, e));
				            }
				        }
				    }
				}
			}

			// Everything this print left in ImpressionRegistreDataProvider is cleared on every
			// path that returns normally, whether or not it succeeded. The next print therefore
			// starts from empty lists.
			e.EntityView.ImpressionRegistreDataProvider.EffacerToutesLesDonneesRenseignees();

			// All errors and warnings gathered along the way, including the missing-parameter
			// error, are handed to CheckBusinessResult here at the end.
			e.EntityView.CheckBusinessResult(brImprimerES);
		}

		/// <summary>
		/// Alimenter ES avec la liste iteration registre.
		/// </summary>
		/// <param name="iterationRegistre">Iteration registre.</param>
		/// <param name="e">Paramètre entité.</param>
		/// <returns>Résultat du chargement et de l'impression.</returns>
		private static BusinessResult AlimenterRegistresDansImprimerES(List<ImpressionMvtComptaMatDetail> iterationRegistre, ViewCommandExecutedEventArgs<ImpressionRegistreModule> e)
		{
			var br = new BusinessResult();

			BusinessResult brLoadProduits;
			// Product ids are gathered from the movement rows by
			// ImpressionRegistreRules.ChargerListeProduit and loaded in one call. brLoadProduits
			// is reused as the output variable of every later service call.
			var listeProduitRegistre = ServiceProviderHelper<IProduitComptaMatService>.Instance.ChargerListeProduitParId(ImpressionRegistreRules.ChargerListeProduit(iterationRegistre), out brLoadProduits);
            br.Merge(brLoadProduits);

			if (br.IsSuccess)
			{
                // Products and header fields go into the data provider before any ImprimerRegistre
                // call.
                e.EntityView.ImpressionRegistreDataProvider.ListeProduit.AddRange(listeProduitRegistre);
                e.EntityView.AlimenterChampUnique();

				RegistreParamRG registreParamRG = new RegistreParamRG();
				// The company folder code is mandatory. CheckNullRef receives the localized
				// company message for a missing company before .Dossier.Code is read.
				registreParamRG.SocieteCode = ExceptionHelper.CheckNullRef(e.EntityView.CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(e.EntityView.Entity.EntrFisc.SocieteId, out brLoadProduits), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Societe, CultureInfo.CurrentUICulture)).Dossier.Code;
                br.Merge(brLoadProduits);

				if (br.IsSuccess)
				{
					// These flags make up the cellar-register set. In cellar-register mode, any
					// overlap with the chosen flags selects the one-form-per-flag path. Example:
					// EntreeRatafia overlaps the set, while ToutesFamilles alone does not.
					RegistreCst.TypeRegistreES typesRegistreESCave = RegistreCst.TypeRegistreES.Embouteillage | RegistreCst.TypeRegistreES.EmbouteillageTirage | RegistreCst.TypeRegistreES.EntreeElaboration | RegistreCst.TypeRegistreES.EntreeLiquidite
						| RegistreCst.TypeRegistreES.EntreeEmbouteilles | RegistreCst.TypeRegistreES.EntreeVracSuccession | RegistreCst.TypeRegistreES.EntreeVinsDelimitesQualitesRegion | RegistreCst.TypeRegistreES.EntreeEffervescents
						| RegistreCst.TypeRegistreES.EntreeRatafia | RegistreCst.TypeRegistreES.EntreeAlcool | RegistreCst.TypeRegistreES.EntreeAutreViticole | RegistreCst.TypeRegistreES.EntreeAutreNonViticole;
					if (ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) && (e.EntityView.TypeRegistreES & typesRegistreESCave) != RegistreCst.TypeRegistreES.Aucun)
					{
						// Champagne rows are added to the movement list using the cached
						// vin/alcool families. The full list is then queued once for every form
						// printed below.
						ImpressionRegistreRules.AjouterRegistreESChampagneSurListeIteration(iterationRegistre, e.EntityView.InstanceFor<VinAlcUIService>().DonnerCache());
                        e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(iterationRegistre);

						RegistreInfoRetour resultImpressionState = null;
						// One form is printed for each set flag; the flag goes into
						// ZZTypeRegistreESChampenois and the form code is chosen for it. Example:
						// EntreeLiquidite | EntreeRatafia prints two forms.
						foreach (RegistreCst.TypeRegistreES typeRegistreESChampagnoisToImprimer in e.EntityView.TypeRegistreES.GetFlags())
						{
                            e.EntityView.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTypeRegistreESChampenois = typeRegistreESChampagnoisToImprimer.GetDataValue();
							registreParamRG.FormeRegistre = ImpressionRegistreRules.DonnerCodeFormPourRegistreESChampagne(typeRegistreESChampagnoisToImprimer);
							// The first print uses ImprimerRegistre and returns the chosen output.
							// Each later print reuses its destination, export path, e-mail and
							// printer through ImprimerRegistreAvecRgRun, so all forms of one run
							// go to the same place. A null return makes the next flag start over
							// with ImprimerRegistre.
							if (resultImpressionState != null)
							{
								// Reprise des informations de sortie du premier registre pour les registres suivants
								registreParamRG.Destination = resultImpressionState.Destination;
								registreParamRG.CheminFichierExport = resultImpressionState.CheminFichierExport;
								registreParamRG.EMail = resultImpressionState.EMail;
								registreParamRG.NomImprimante = resultImpressionState.NomImprimante;

								resultImpressionState = ReportGComptaMatServiceProxy.Instance.ImprimerRegistreAvecRgRun(registreParamRG, ref brLoadProduits);
								br.Merge(brLoadProduits);
							}
							else
							{
								resultImpressionState = ReportGComptaMatServiceProxy.Instance.ImprimerRegistre(registreParamRG, out brLoadProduits);
								br.Merge(brLoadProduits);
							}
						}
					}
					else
					{
						// Outside the cellar-register set, PreparerImpressionRegistreES picks the
						// form code and filters or orders the rows for the single chosen type.
						List<ImpressionMvtComptaMatDetail> dessuedIteration = e.EntityView.PreparerImpressionRegistreES(iterationRegistre, registreParamRG, e.EntityView.Entity.ParamRegion, e.EntityView.Entity.EntrFisc);
                        e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(dessuedIteration);

						ReportGComptaMatServiceProxy.Instance.ImprimerRegistre(registreParamRG, out brLoadProduits);
						br.Merge(brLoadProduits);
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Méthode permettant de préparer la liste des itérations à imprimer pour le registre des entrée/sortie.
		/// </summary>
		/// <param name="iterationRegistre">La liste des mouvements selon la période.</param>
		/// <param name="registreParamRG">RegistreParamRG.</param>
		/// <param name="paramRegion">param Region.</param>
		/// <param name="entrFisc">Entreprise Fisc.</param>
		/// <returns>Le pointeur en fonction du type de registre choisi.</returns>
		private List<ImpressionMvtComptaMatDetail> PreparerImpressionRegistreES(List<ImpressionMvtComptaMatDetail> iterationRegistre, RegistreParamRG registreParamRG, ParamRegion paramRegion, EntrFisc entrFisc)
		{
			// registreParamRG receives the form code, so a null value throws. The switch compares
			// the whole TypeRegistreES value: a combination of flags reaches the default branch,
			// which returns an empty list and sets no form.
			if (registreParamRG == null)
            {
                throw new ArgumentNullException("registreParamRG");
            }

			BusinessResult br;

			switch (TypeRegistreES)
			{
				case RegistreCst.TypeRegistreES.EntreeAutreNonViticole:
					registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreESCRD;
					// Keeps only rows whose RegistreId equals the data value of ManquantDebitants,
					// compared without case, and uses the CRD form.
					return (from item in iterationRegistre where string.Equals(item.RegistreId, ParametreCst.Registre.ManquantDebitants.GetDataValue(), StringComparison.OrdinalIgnoreCase) select item).ToList<ImpressionMvtComptaMatDetail>();
				case RegistreCst.TypeRegistreES.EntreeElabChampRetour:
					// The form code comes from the region and the company's ParamEntrFisc.
					// ParamEntrFiscId has a value here because ImprimerES stops before this point
					// when it is missing.
					ParamEntrFisc paramEntrFisc = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(entrFisc.ParamEntrFiscId.Value, out br);
					ThrowBusinessResult(br);
					registreParamRG.FormeRegistre = ParamRegionRules.DonnerRegistreES(paramRegion, paramEntrFisc);
					return iterationRegistre;
				case RegistreCst.TypeRegistreES.ToutesFamilles:
					registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreESNumComptaMat;
					// Stock rows are dropped. Rows with a non-zero customs counter come first in
					// counter order, then rows with a null or zero counter in date order. Example:
					// counters 3, 0, 1 and null give the rows 1 and 3, then the 0 and null rows
					// sorted by Dt.
					return (from item in iterationRegistre where item.CompteurDouane != 0 && item.CompteurDouane != null && !string.Equals(item.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase) orderby item.CompteurDouane select item).Union((from item in iterationRegistre where (item.CompteurDouane == null || item.CompteurDouane == 0) && !string.Equals(item.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase) orderby item.Dt select item)).ToList<ImpressionMvtComptaMatDetail>();
				case RegistreCst.TypeRegistreES.AlcoolPur:
					// Every row goes unfiltered to the pure-alcohol form.
					registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreESAlcoolPur;
					return iterationRegistre;
				default:
					return new List<ImpressionMvtComptaMatDetail>();
			}
		}
        
		/// <summary>
		/// Gère la sélection avancée des famille de vin alcool.
		/// </summary>
		/// <param name="impressionRegistreES">ImpressionRegistreES.</param>
		public void GererSelectionAvanceeVinAlc(ImpressionRegistreES impressionRegistreES)
		{
			// A null request throws ArgumentNullException. ListeVinAlcId must already be a list,
			// which ImprimerES sets up before calling.
			if (impressionRegistreES == null)
			{
				throw new ArgumentNullException("impressionRegistreES");
			}

			// Ids are sent only for a partial selection. Example: 3 of 5 families ticked adds 3
			// ids and sets SelectionAvanceeVinAlc; all 5 ticked leaves the list empty and the flag
			// unset. With none ticked, the flag is set with an empty list.
			if (this.ListeFamVinAlcES.SelectedItems.Count != this.ListeFamVinAlcES.Count)
			{
				foreach (VinAlcView vinAlcView in this.ListeFamVinAlcES.SelectedItems)
				{
					impressionRegistreES.ListeVinAlcId.Add(vinAlcView.Id);
				}

				impressionRegistreES.SelectionAvanceeVinAlc = true;
			}
		}

		/// <summary>
		/// Gère la sélection avancée des capsules.
		/// </summary>
		/// <param name="impressionRegistreES">ImpressionRegistreES.</param>
		public void GererSelectionAvanceeCapsule(ImpressionRegistreES impressionRegistreES)
		{
			if (impressionRegistreES == null)
			{
				throw new ArgumentNullException("impressionRegistreES");
			}

			// Same partial-selection rule for capsule colours, whose string ids go into
			// ListeCapsule.
			if (this.ListeCaps.SelectedItems.Count != this.ListeCaps.Count)
			{
				foreach (CouleurCapsuleView capsuleView in this.ListeCaps.SelectedItems)
				{
                    impressionRegistreES.ListeCapsule.Add(capsuleView.Id);
				}

				impressionRegistreES.SelectionAvanceeCapsule = true;
			}
		}

		/// <summary>
		/// Gère la sélection avancée des produits dérivés.
		/// </summary>
		/// <param name="impressionRegistreES">ImpressionRegistreES.</param>
		public void GererSelectionAvanceePdtDerive(ImpressionRegistreES impressionRegistreES)
		{
			if (impressionRegistreES == null)
			{
				throw new ArgumentNullException("impressionRegistreES");
			}

			// Same rule for derived products, written to ListePDtDerives with
			// SelectionAvanceePdtDervive.
			if (this.ListePdtDer.SelectedItems.Count != this.ListePdtDer.Count)
			{
				foreach (ProduitDeriveView produitDeriveView in this.ListePdtDer.SelectedItems)
				{
					impressionRegistreES.ListePDtDerives.Add(produitDeriveView.Id);
				}

				impressionRegistreES.SelectionAvanceePdtDervive = true;
			}
		}
		#endregion

		#region Impression Embout

		/// <summary>
		/// Méthode qui imprime le registre d'embouteillage.
		/// </summary>
		public ViewCommand ImprimerEmboutCommand
		{
			get
			{
				return this.GetValue(ImprimerEmboutCommandProperty);
			}
		}

		/// <summary>
		/// Méthode qui imprime le registre d'embouteillage.
		/// </summary>
		/// <param name="sender">Objet liée au bouton ImprimerEmboutCommand.</param>
		/// <param name="e">Propriété ImprimerEmboutCommand.</param>
		private static void ImprimerEmbout(object sender, ViewCommandExecutedEventArgs<ImpressionRegistreModule> e)
		{
			BusinessResult br;
			ImpressionRegistreEmbout impressionRegistreEmbout = new ImpressionRegistreEmbout();

			// ControleCommun fills the request's shared criteria and ControleEmbout checks the
			// bottling selection. If either fails, nothing is requested and the data provider is
			// not cleared, since clearing happens inside the using block.
			if (e.EntityView.ControleCommun(impressionRegistreEmbout.ImpressionRegistreCommun) && e.EntityView.ControleEmbout())
			{
				impressionRegistreEmbout.TypeRegistreEmbout = e.EntityView.TypeRegistreEmbout;
				impressionRegistreEmbout.ListVinAlc = new List<Guid>();

				////Méthode permettant de sélectionner uniquement les familles de champagne dans l'onglet embout.
				if (VisibiliteRCA == Visibility.Visible && e.EntityView.TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage)
				{
					e.EntityView.SelectionnerUniquementChampagne(impressionRegistreEmbout);
				}
				else if (e.EntityView.ListeFamVinAlcEmbout.SelectedItems.Count != e.EntityView.ListeFamVinAlcEmbout.Count)
				{
					// The IsSelected test on SelectedItems keeps only the rows that are still
					// marked selected.
					impressionRegistreEmbout.ListVinAlc.AddRange(from vinAlcView in e.EntityView.ListeFamVinAlcEmbout.SelectedItems where vinAlcView.IsSelected select vinAlcView.Id);
					impressionRegistreEmbout.SelectionAvanceeVinAlc = true;
				}

				ImpressionRegistreEmboutParameters impressionRegistreEmboutParameters = new ImpressionRegistreEmboutParameters
				                                                                        {
				                                                                            ImpressionRegistreEmbout = impressionRegistreEmbout
				                                                                        };
				// The rows are streamed as in ImprimerES; the stream is read once and disposed
				// before the reference reload.
				using (var iterations = ServiceProviderHelper<IImpressionRegistreStreamingService>.Instance.ChargerRegistreEmboutIterations(impressionRegistreEmboutParameters))
				{
					if (e.EntityView.CheckBusinessResult(iterations.Br))
					{
						List<ImpressionMvtComptaMatDetail> data = ImpressionRegistreStreamingHelper.LireReponseChargerRegistre(iterations.Stream);
						iterations.Stream.Dispose();

						// Reference data is reloaded as in ImprimerES before the header fields are
						// filled.
						e.EntityView.ComptaMatDataProvider.ViderRequetesCacheListe();
						e.EntityView.ParametreComptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
						e.EntityView.ParametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
						e.EntityView.ComptaMatDataProvider.ChargerDonneesRef(out br);
						if (e.EntityView.CheckBusinessResult(br))
						{
							e.EntityView.AlimenterChampUnique();

							BusinessResult brLoadSociete;
							RegistreParamRG registreParamRG = new RegistreParamRG();
							// Each bottling type maps to its own form. Every type except the
							// numbered one queues the rows in stream order. A value outside these
							// five cases leaves FormeRegistre unset and queues nothing.
							switch (e.EntityView.TypeRegistreEmbout)
							{
								case RegistreCst.TypeRegistreEmbou.RegistreEmbouteillagePertes:
	                                registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreEmbouteillagePerte;
	                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(data);
									break;

								case RegistreCst.TypeRegistreEmbou.RegistreEmbouteillageAlcoolPur:
	                                registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreEmbouteillageAlcoolPur;
	                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(data);
									break;

								case RegistreCst.TypeRegistreEmbou.RegistreEmbouteillageNumCmpt:
									registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreEmbouteillageNumComptaMat;
	                                // Rows with a non-zero customs counter come first in counter
	                                // order, then zero-counter rows by date. Example: counters 2,
	                                // 0 and 1 give the rows 1 and 2, then the 0 row.
	                                var iterationRegistre = (from item in data where item.CompteurDouane != 0 orderby item.CompteurDouane select item).Union(from item in data where item.CompteurDouane == 0 orderby item.Dt select item).ToList();
	                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(iterationRegistre);
									break;

								case RegistreCst.TypeRegistreEmbou.RegistreEmbouteillage:
									registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreEmbouteillage;
	                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(data);
									break;

								case RegistreCst.TypeRegistreEmbou.RegistreTirage:
									registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreTirage;
	                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(data);
									break;
							}

							// The company folder code is read as in the E/S path. A print runs
							// only when the company load result passes CheckBusinessResult.
							registreParamRG.SocieteCode = ExceptionHelper.CheckNullRef(e.EntityView.CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(e.EntityView.Entity.EntrFisc.SocieteId, out brLoadSociete), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Societe, CultureInfo.CurrentUICulture)).Dossier.Code;
							if (e.EntityView.CheckBusinessResult(brLoadSociete))
							{
								ReportGComptaMatServiceProxy.Instance.ImprimerRegistre(registreParamRG, out br);
								e.EntityView.CheckBusinessResult(br);
							}
	                    }
					}

					// Cleared inside the using block whatever the outcome of the print, but only
					// once ControleCommun and ControleEmbout have passed.
					e.EntityView.ImpressionRegistreDataProvider.EffacerToutesLesDonneesRenseignees();
				}
			}
		}

		/// <summary>
		/// Méthode permettant de sélectionner uniquement les familles de champagne dans l'onglet embout.
		/// </summary>
		/// <param name="impressionRegistreEmbout">Impression du registre d'embouteillage.</param>
		private void SelectionnerUniquementChampagne(ImpressionRegistreEmbout impressionRegistreEmbout)
		{
			// Acts only for Tirage. Each ticked family is reloaded and kept when VinAlcRules finds
			// its INAO appellation id to be champagne or for champagne elaboration. Families with
			// no appellation id, or whose load fails, are left out.
			if (TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage)
			{
				BusinessResult brLoadVinAlc;
				foreach (VinAlcView item in ListeFamVinAlcEmbout.SelectedItems)
				{
					if (TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage)
					{
						VinAlc vinAlc = this.InstanceFor<VinAlcUIService>().DonnerElement(item.Id, out brLoadVinAlc);
						if (CheckBusinessResult(brLoadVinAlc))
						{
							if (vinAlc.InaoAppelationId.HasValue)
							{
								if (VinAlcRules.EstChampagneOuPourElaborationChampagne(vinAlc.InaoAppelationId.Value))
								{
									impressionRegistreEmbout.ListVinAlc.Add(item.Id);
								}
							}
						}
					}
					else
					{
						impressionRegistreEmbout.ListVinAlc.Add(item.Id);
					}
				}

				// The flag is set even when no family qualifies, in which case the request carries
				// an empty family list.
				impressionRegistreEmbout.SelectionAvanceeVinAlc = true;
			}
		}
		#endregion

		#region Impression Autres

		/// <summary>
		/// Méthode qui imprime l'un des autres registres.
		/// </summary>
		public ViewCommand ImprimerAutresCommand
		{
			get
			{
				return this.GetValue(ImprimerAutresCommandProperty);
			}
		}

		/// <summary>
		/// Méthode qui imprime l'un des autres registres.
		/// </summary>
		/// <param name="sender">Objet liée au bouton ImprimerAutresCommand.</param>
		/// <param name="e">Propriété ImprimerAutresCommand.</param>
		private static void ImprimerAutres(object sender, ViewCommandExecutedEventArgs<ImpressionRegistreModule> e)
		{
			BusinessResult br;
			ImpressionRegistreAutre impressionRegistreAutre = new ImpressionRegistreAutre();

			// Other registers check only the shared criteria; the chosen type travels in the
			// request.
			if (e.EntityView.ControleCommun(impressionRegistreAutre.ImpressionRegistreCommun))
			{
				impressionRegistreAutre.TypeRegistreAutre = e.EntityView.TypeRegistreAutres;
                ImpressionRegistreAutresParameters impressionRegistreAutresParameters = new ImpressionRegistreAutresParameters
                                                                                        {
                                                                                            ImpressionRegistreAutre = impressionRegistreAutre
                                                                                        };
                using (var iterations = ServiceProviderHelper<IImpressionRegistreStreamingService>.Instance.ChargerRegistreAutresIterations(impressionRegistreAutresParameters))
                {
                    List<ImpressionMvtComptaMatDetail> data = new List<ImpressionMvtComptaMatDetail>();

                    if (e.EntityView.CheckBusinessResult(iterations.Br))
                    {
                        data = ImpressionRegistreStreamingHelper.LireReponseChargerRegistre(iterations.Stream);
                        iterations.Stream.Dispose();

                        // Besides vintage and vin/alcool data, capsule types are reloaded for
                        // these registers.
                        e.EntityView.ComptaMatDataProvider.ViderRequetesCacheListe();
                        e.EntityView.ParametreComptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
                        e.EntityView.ParametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
                        e.EntityView.ParametreComptaMatDataProvider.TypeCapsuleUIService.AjouterDonneesRefACharger(e.EntityView.ComptaMatDataProvider);
                        e.EntityView.ComptaMatDataProvider.ChargerDonneesRef(out br);

                        if (e.EntityView.CheckBusinessResult(br))
                        {
                            // Loads the products referenced by the rows. Products, rows and header
                            // fields are then queued together before printing.
                            List<ProduitComptaMat> listeProduitRegistre = ServiceProviderHelper<IProduitComptaMatService>.Instance.ChargerListeProduitParId(ImpressionRegistreRules.ChargerListeProduit(data), out br);

                            if (e.EntityView.CheckBusinessResult(br))
                            {
                                e.EntityView.ImpressionRegistreDataProvider.ListeProduit.AddRange(listeProduitRegistre);
                                e.EntityView.ImpressionRegistreDataProvider.ListeIterationAImprimer.AddRange(data);
                                e.EntityView.AlimenterChampUnique();

                                RegistreParamRG registreParamRG = new RegistreParamRG();
                                // Three types have a dedicated form. Every other type shares the
                                // generic AutresRegistres form, while AlimenterChampUnique still
                                // gives several of them their own titles.
                                switch (impressionRegistreAutre.TypeRegistreAutre)
                                {
                                    case RegistreCst.TypeRegistreAutre.RegistreUtilisationSucreRegistreLiqueurMCRGrandeContenance:
                                        registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreSucreLiqueurMCR;
                                        break;

                                    case RegistreCst.TypeRegistreAutre.RegistreUtilisationCharbonDecoloration:
                                        registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreUtilisationCharbon;
                                        break;

                                    case RegistreCst.TypeRegistreAutre.RegistreModificationAcidite:
                                        registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_RegistreModificationAcidite;
                                        break;

                                    default:
                                        registreParamRG.FormeRegistre = CommonCst.CodeForm.CodeForm_AutresRegistres;
                                        break;
                                }

                                registreParamRG.SocieteCode = ExceptionHelper.CheckNullRef(e.EntityView.CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(e.EntityView.Entity.EntrFisc.SocieteId, out br), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Societe, CultureInfo.CurrentUICulture)).Dossier.Code;

                                if (e.EntityView.CheckBusinessResult(br))
                                {
                                    ReportGComptaMatServiceProxy.Instance.ImprimerRegistre(registreParamRG, out br);
                                    e.EntityView.CheckBusinessResult(br);
                                }
                            }
                        }
                    }

                    // Cleared whatever the outcome, once ControleCommun has passed.
                    e.EntityView.ImpressionRegistreDataProvider.EffacerToutesLesDonneesRenseignees();
                }
			}
		}
		#endregion

		/// <summary>
		/// Méthode permettant d'alimenter les champs uniques.
		/// </summary>
		private void AlimenterChampUnique()
		{
			string ressourceString;
			// Fills the report header fields for the tab named in OngletSelection, then the fields
			// common to every tab.
			var impressionRegistreOnglet = this.ImpressionRegistreCommun.OngletSelection;
			switch (impressionRegistreOnglet)
			{
				case ImpressionRegistreOnglet.RegistreEntrerSortie:
                    // The E/S tab writes the strings OUI or NON. Capsules, derived products and
                    // families get OUI when at least one row is ticked; non-moved articles and
                    // vintage sort follow their check boxes.
                    if (ListeCaps.SelectedItems.Count != 0)
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZCapsuleAEditer = "OUI";
                    }
					else
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZCapsuleAEditer = "NON";
                    }

                    if (ListePdtDer.SelectedItems.Count != 0)
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZDeriveAEditer = "OUI";
                    }
					else
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZDeriveAEditer = "NON";
                    }

                    if (ListeFamVinAlcES.SelectedItems.Count != 0)
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZVAAEditer = "OUI";
                    }
					else
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZVAAEditer = "NON";
                    }

                    this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ES));
                    
                    if (RegESArtsNonMvt)
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZSelectArtsNonMvt = "OUI";
                    }
					else
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZSelectArtsNonMvt = "NON";
                    }

                    if (RegESTriMillesime)
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTriAvecMillesime = "OUI";
                    }
                    else
                    {
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTriAvecMillesime = "NON";
                    }
				    break;
				// Tirage gets the ANN_ECP title and the four other bottling types share the Embou
				// title. Any other value leaves ZZTitreForme as it was.
				case ImpressionRegistreOnglet.RegistreEmbouteillage:
					if (TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage)
					{
                        this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ANN_ECP));
					}
					else if (TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreEmbouteillagePertes
						|| TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreEmbouteillageAlcoolPur
						|| TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreEmbouteillageNumCmpt
						|| TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreEmbouteillage)
					{
						this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.Embou));
					}
					break;
				case ImpressionRegistreOnglet.RegistreAutres:
					// Each listed type maps to its own title resource. Types not listed, the
					// sugar/liqueur register among them, leave ZZTitreForme untouched.
					switch (TypeRegistreAutres)
					{
						case RegistreCst.TypeRegistreAutre.RegistreModificationAcidite:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.MA));
							break;
						case RegistreCst.TypeRegistreAutre.RegistreUtilisationCharbonDecoloration:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.UCH));
							break;
						case RegistreCst.TypeRegistreAutre.RegistreExportationVrac:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.EV));
							break;
						case RegistreCst.TypeRegistreAutre.EtatDiversLoiFiscale:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ED));
							break;
						case RegistreCst.TypeRegistreAutre.VentesPetitesBouteilles:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.VPB));
							break;
						case RegistreCst.TypeRegistreAutre.OpWinesSecondDegre:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ENO));
							break;
						case RegistreCst.TypeRegistreAutre.AnnexeSucre:
							this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreForme = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourceTitreForm(ParametreCst.Registre.ANN_SUC));
							break;
						default:
							break;
					}

					break;
			}

			// The chosen unit is copied for the report. ZZBrouillon is true exactly when no DRM
			// month is chosen.
			this.ImpressionRegistreDataProvider.VolumeChoisi = this.ImpressionRegistreCommun.Volumes;
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZBrouillon = !DRMMois.HasValue;

			// A DRM month uses the month-format resource; a free period asks
			// ImpressionRegistreRules for a resource matching its start and end dates. Both dates
			// have values here because ControleCommun already read them with .Value.
			if (DRMMois.HasValue)
			{
				ressourceString = ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.PeriodeMoisForm");
			}
			else
			{
				ressourceString = ApplicationResources.Instance.GetString(ImpressionRegistreRules.ChargerRessourcePeriode(this.ImpressionRegistreCommun.DateDebut.Value, this.ImpressionRegistreCommun.DateFin.Value));
			}

			// The period label is built with the current UI culture, and the end date is also
			// stored for the report.
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZPeriode = ImpressionRegistreRules.ChargerLibellePeriode(ressourceString, this.ImpressionRegistreCommun.DateDebut.Value, this.ImpressionRegistreCommun.DateFin.Value, CultureInfo.CurrentUICulture);
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZDateFinImpression = this.ImpressionRegistreCommun.DateFin.Value;

			// The unit's resource label is inserted into both column-title formats. Example: with
			// hectolitres chosen, the entered and exited volume titles both carry the hectolitre
			// label.
			ressourceString = ImpressionRegistreRules.ChargerRessourceVolume(this.ImpressionRegistreCommun.Volumes);
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreColonneVolumeEntre = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.VolumeEntreForm"), ApplicationResources.Instance.GetString(ressourceString));
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.ZZTitreColonneVolumeSorti = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.VolumeSortieForm"), ApplicationResources.Instance.GetString(ressourceString));
			this.ImpressionRegistreDataProvider.InfoChampUniqueRG.InfoBase.EntrFiscId = this.Entity.EntrFisc.Id;
		}

		/// <summary>
		/// Méthode permettant d'alimenter la requete.
		/// </summary>
		/// <param name="impressionRegistreCommun">Impression registre commun.</param>
		/// <returns>Indique si le méthode a bien été exécutée.</returns>
		private bool ControleCommun(ImpressionRegistreCommun impressionRegistreCommun)
		{
			// All three checks add to the same result before the decision, so every problem is
			// reported at once.
			BusinessResult br = new BusinessResult();

			// Month mode without a month is an error, reported with the PasDeMoisChoisi message.
			if (!this.Periode && !this.DRMMois.HasValue)
			{
				br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.PeriodeSansDRMId, "ComptaMat.Registres.ImpressionRegistreForm.PasDeMoisChoisi");
			}

			// At least one of pending or inscribed movements must be requested. The violation is
			// attached to the shared entity through SetUIViolationRender.
			if (this.ImpressionRegistreCommun.MouvementsEnAttente == false && this.ImpressionRegistreCommun.MouvementsInscrits == false)
			{
				br.EntitiesRef[base.Entity.ImpressionRegistreCommun].Violations.Add(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, BusinessViolationLevel.Error, "ComptaMat.Registres.ImpressionRegistreForm.AucunMvt").SetUIViolationRender();
			}

            // A start date after the end date is refused. The comparison uses dates only, so the
            // time of day plays no part. It reuses the AucunMouvement kind with the
            // DateSupperieure message.
            if (this.ImpressionRegistreCommun.DateDebut.IsGreaterThan(this.ImpressionRegistreCommun.DateFin, DateComparisonType.Dates))
			{
				br.EntitiesRef[base.Entity.ImpressionRegistreCommun].Violations.Add(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, BusinessViolationLevel.Error, "ComptaMat.Registres.ImpressionRegistreForm.DateSupperieure").SetUIViolationRender();
			}
            
			if (br.IsSuccess)
			{
				// On success the criteria are copied into the request's own shared object. The
				// .Value reads depend on the dates and movement flags set by
				// InitialisationDesValeursParDefaut.
				impressionRegistreCommun.DateDebut = this.ImpressionRegistreCommun.DateDebut.Value;
				impressionRegistreCommun.DateFin = this.ImpressionRegistreCommun.DateFin.Value;
				impressionRegistreCommun.EntrFiscId = this.ImpressionRegistreCommun.EntrFiscId;
                impressionRegistreCommun.MouvementsEnAttente = this.ImpressionRegistreCommun.MouvementsEnAttente.Value;
				impressionRegistreCommun.MouvementsInscrits = this.ImpressionRegistreCommun.MouvementsInscrits.Value;
				impressionRegistreCommun.Volumes = this.ImpressionRegistreCommun.Volumes;
				return true;
			}

			// A failed check is handed to ThrowBusinessResult. The false return keeps the callers'
			// && guards from going further.
			ThrowBusinessResult(br);

			return false;
		}

		/// <summary>
		/// Permet de vérifier si les cases sont bien cochées dans l'onglet embouteillage.
		/// </summary>
		/// <returns>Retourne vrai si les cases sont cochés.</returns>
		private bool ControleEmbout()
		{
			BusinessResult brvinAlc;
			List<VinAlc> selectedVinAlc = new List<VinAlc>();

			// Every ticked family is reloaded through VinAlcUIService so
			// ControlePresenceTypeFamille can inspect the full entity. Rows whose load fails are
			// skipped.
			foreach (VinAlcView vinAlc in this.ListeFamVinAlcEmbout.SelectedItems)
			{
				VinAlc vinAlcSelected = this.InstanceFor<VinAlcUIService>().DonnerElement(vinAlc.Id, out brvinAlc);
				if (CheckBusinessResult(brvinAlc) && vinAlcSelected != null)
				{
					selectedVinAlc.Add(vinAlcSelected);
				}
			}
			
			// An empty selection shows a warning, re-ticks every bottling family and returns
			// false. The user must then launch the print again with the restored selection.
			if (this.ListeFamVinAlcEmbout.SelectedItems.Count == 0)
			{
				DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunVinAlc"));

				SelectionnerToutDansListeEmbout();

				return false;
			}

			// Tirage needs at least one champagne family among the ticked ones, and plain bottling
			// needs coteaux or rosé. Example: only ratafia ticked for bottling gives the
			// AucunRoseNiCoteaux warning and false. Other bottling types always pass.
			if (this.TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreTirage)
			{
				if (!ImpressionRegistreRules.ControlePresenceTypeFamille(selectedVinAlc).HasFlag(ImpressionRegistreRules.TypeFamille.Champagne))
				{
					DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunChampagne"));

					return false;
				}

				return true;
			}
			if (this.TypeRegistreEmbout == RegistreCst.TypeRegistreEmbou.RegistreEmbouteillage)
			{
				if (!ImpressionRegistreRules.ControlePresenceTypeFamille(selectedVinAlc).HasFlag(ImpressionRegistreRules.TypeFamille.Coteaux) &&
					!ImpressionRegistreRules.ControlePresenceTypeFamille(selectedVinAlc).HasFlag(ImpressionRegistreRules.TypeFamille.Rose))
				{
					DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunRoseNiCoteaux"));

					return false;
				}

				return true;
			}

			return true;
		}

		/// <summary>
		/// Méthode permettant de contrôler que le registre de cave :
		/// EntreeBouteillesCoteauxChampenoisAppelationCoteauxChampenois, Rosé
		/// et EntreeVinDelimitesXXX
		/// ne soit pas imprimé si la société est concernée par une appellation autre que Champagne.
		/// </summary>
		/// <param name="impressionRegistreCommun">Impression registre commun.</param>
		/// <returns>Retourne vrai si l'impression est autorisée.</returns>
		private bool ControlerAppellationChampagne(ImpressionRegistreCommun impressionRegistreCommun)
		{
			// Outside cellar-register mode the check always passes. Otherwise ImpressionUIRules
			// decides from the request's start date and fiscal company.
			return (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif && !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) || ImpressionUIRules.ControlerAppellationChampagne(this, impressionRegistreCommun.DateDebut, impressionRegistreCommun.EntrFiscId);
		}

		/// <summary>
		/// Méthode servant à effectuer un contrôle..
		/// </summary>
		/// <returns>Le résultat du contrôle.</returns>
		private BusinessResult ControleES()
		{
			BusinessResult br = new BusinessResult();
			// No register type is an error, returned at once without running the later checks.
			if (this.TypeRegistreES == RegistreCst.TypeRegistreES.Aucun)
			{
				br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucuneEdition"));
				return br;
			}

			// With nothing ticked in the three lists, a warning is added and every E/S family is
			// ticked again. Capsules and derived products stay unticked.
			if (this.ListeFamVinAlcES.SelectedItems.Count == 0 && this.ListeCaps.SelectedItems.Count == 0 && this.ListePdtDer.SelectedItems.Count == 0)
			{
				br.AddWarning(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucuneSelection"));

				if (!this.IsEditing)
				{
					this.BeginEdit();
				}

				foreach (VinAlcView vinAlc in this.ListeFamVinAlcES)
				{
					vinAlc.IsSelected = true;
				}
			}

			// Leaving out both acquitted and suspended articles gives a warning, except for a
			// declarant status of AutreViticulteurs.
			if (!this.DetentionDroitAcquites && !this.DetentionDroitSuspendus && this.Entity.EntrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.AutreViticulteurs)
			{
				br.AddWarning(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucuneDetentionDroit"));
			}

			// In cellar-register mode only hectolitres are allowed. The family-presence checks run
			// only when no error has been recorded yet.
			if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
			{
				if (this.ImpressionRegistreCommun.Volumes != ParametreCst.UnitesVolumes.Hl)
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.UniteIncompatible, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.UniteIncompatible"));
				}

				if (br.IsSuccess)
				{
					ImpressionRegistreRules.TypeFamille typeFamillePresente = ImpressionRegistreRules.TypeFamille.Aucune;
				    var brVinAcl = this.InstanceFor<VinAlcUIService>().DonnerListe();
				    br.Merge(brVinAcl);

				    if (this.CheckBusinessResult(br) && brVinAcl.Value.IsNotNullOrEmpty())
				    {
				        // The ticked E/S rows are mapped back to full VinAlc entities by id to
				        // find the family kinds among them. If the list fails to load or is empty,
				        // TypeFamille.Aucune is kept and each selected register below reports its
				        // missing family.
				        typeFamillePresente = ImpressionRegistreRules.ControlePresenceTypeFamille(this.ListeFamVinAlcES.Where(vinAlc => vinAlc.IsSelected).Select(vinAlc => brVinAcl.Value.First(v => v.Id.IsEqual(vinAlc.Id))).ToList());
				    }

				    this.ControleESPourLesTypeFamillePresente(typeFamillePresente, br);
				}
			}

			return br;
		}

		/// <summary>
		/// Gère la présence des produits selon le type de registre e/s.
		/// </summary>
		/// <param name="typeFamillePresente">Famille de vin alcool présents.</param>
		/// <param name="br">Résultat BusinessResult.</param>
		private void ControleESPourLesTypeFamillePresente(ImpressionRegistreRules.TypeFamille typeFamillePresente, BusinessResult br)
		{
			// Each selected register needs its family kind among the ticked families. Champagne
			// registers need Champagne, bottles and bulk succession need Coteaux, sparkling and
			// delimited-quality wines need Rose. Errors accumulate: EntreeRatafia | EntreeAlcool
			// with only ratafia ticked adds just AucunAlcool.
			if (this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeElaboration)
				|| this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EmbouteillageTirage)
				|| this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.Embouteillage)
				|| this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeLiquidite))
			{
				if (!typeFamillePresente.HasFlag(ImpressionRegistreRules.TypeFamille.Champagne))
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunChampagne"));
				}
			}

			if (this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeEmbouteilles)
				|| this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeVracSuccession))
			{
				if (!typeFamillePresente.HasFlag(ImpressionRegistreRules.TypeFamille.Coteaux))
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunCoteaux"));
				}
			}

			if (this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeEffervescents)
				|| this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeVinsDelimitesQualitesRegion))
			{
				if (!typeFamillePresente.HasFlag(ImpressionRegistreRules.TypeFamille.Rose))
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunRose"));
				}
			}

			if (this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeRatafia))
			{
				if (!typeFamillePresente.HasFlag(ImpressionRegistreRules.TypeFamille.Ratafia))
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunRatafia"));
				}
			}

			if (this.TypeRegistreES.HasFlag(RegistreCst.TypeRegistreES.EntreeAlcool))
			{
				if (!typeFamillePresente.HasFlag(ImpressionRegistreRules.TypeFamille.Alcool))
				{
					br.AddError(BusinessErrorKindsComptaMat.EditionRegistre.AucunMouvement, ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.AucunAlcool"));
				}
			}
		}

		#region Visibilité input

		/// <summary>
		/// Affichage des ES vin EAV.
		/// </summary>
		public RightType ImpressionAlcFortRightType
		{
			get
			{
				// In cellar-register mode the spirits section follows the RatafiaAlcool visibility
				// computed at startup. Otherwise the ComptaMat visibility concept decides.
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
				{
					return _visibiliteRatafiaAlcool.VisibilityToRightType();
				}

                return Lanlavik.GC.ComptaMat.VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.ImpressionRegistreAlcoolFortEntreeSortie).VisibilityToRightType();
			}
		}

		/// <summary>
		/// Gestion de la visibilité et des droits des zones de l'interface pour la synchro, au niveau cave.
		/// </summary>
		public static Visibility VisibiliteRCA
		{
			get
			{
				// Visible when either cellar-register module is active. NonVisibiliteRCA returns
				// the opposite, so the two groups of controls never show together.
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Gestion de la visibilité et des droits des zones de l'interface hors registre de cave.
		/// </summary> 
		[DependOn("VisibiliteRCA")]
		public static Visibility NonVisibiliteRCA
		{
			get
			{
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
				{
					return Visibility.Collapsed;
				}

				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Gestion de la modification de la période d'édition des registres.
		/// </summary>
		[DependOn("ImpressionRegistreCommun.OngletSelection")]
		[DependOn("DRMMois")]
		public RightType PeriodeEditionRightType
		{
			get
			{
			    // Reading this right also forces the movement choice. With a DRM month on the E/S
			    // tab, only inscribed movements are kept and the period becomes read-only. The
			    // DependOn attributes name the tab and the month as inputs.
			    if (this.DRMMois.HasValue && this.ImpressionRegistreCommun.OngletSelection == ImpressionRegistreOnglet.RegistreEntrerSortie)
				{
				    this.ImpressionRegistreCommun.MouvementsEnAttente = false;
				    this.ImpressionRegistreCommun.MouvementsInscrits = true;
				}

                return (this.DRMMois.HasValue && this.ImpressionRegistreCommun.OngletSelection == ImpressionRegistreOnglet.RegistreEntrerSortie).ReadOnlyToRightType();
			}
		}

		/// <summary>
		/// Méthode JA.
		/// </summary>
		[DependOn("ImpressionRegistreCommun.EntrFiscId")]
		public RightType StatutExploitantRightType
		{
			get
			{
                // Reading this right starts an edit if needed and forces both detention statuses
                // to true. ReadOnly is returned when the family list fails to load or is empty.
                RightType type = RightType.ReadOnly;

				if (!IsEditing)
				{
				    this.BeginEdit();
				}

                if (!DetentionDroitAcquites)
                {
                    DetentionDroitAcquites = true;
                }

                if (!DetentionDroitSuspendus)
                {
                    DetentionDroitSuspendus = true;
                }

                var brLoadListeVinAlc = this.InstanceFor<VinAlcUIService>().DonnerListe();

                // Visible for any other declarant status. An AutreViticulteurs declarant gets
                // Visible only when VinAlcRules.ExisteVinAlcUniquementAcquittes holds, and hidden
                // otherwise.
                if (CheckBusinessResult(brLoadListeVinAlc) && brLoadListeVinAlc.Value.IsNotNullOrEmpty())
                {
                    //// Si l'entreprise fiscal est uniquement un viticulteur alors on ne peux pas imprimer des Registres E/S si on a
                    //// uniqument du VINS ACQUITTES dans l'exploitations.
                    type = this.BoolToVisibility(base.Entity.EntrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.AutreViticulteurs || VinAlcRules.ExisteVinAlcUniquementAcquittes(brLoadListeVinAlc.Value.ToList())).VisibilityToRightType();
                }

			    return type;
			}
		}

		/// <summary>
		/// Affiche les registres autres seulement pour la France.
		/// </summary>
		public RightType OngletAutresRegistresRightType
		{
			get
			{
                // The other-registers tab is visible only when InfosAppliUIContext reports the
                // French application.
                return this.BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance).VisibilityToRightType();
			}
		}

		/// <summary>
		/// Droits sur le bouton EstAppliFrance si on est en France.
		/// </summary>
		/// <returns>Retourne le bon type en fonction de l'application.</returns>
		public static RightType EstAppliFranceRightType
		{
			get 
			{
				// ReadWrite for the French application and Hidden everywhere else.
				if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
				{
					return RightType.ReadWrite;
				}

				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Affiche la case RegESTriParMillesime que si doit est présent au moins un vin alcool millésimé produit par l'exploitation.
		/// </summary>
		[DependOn("TypeRegistreES")]
		public RightType RegESTriParMillesimeRightType
		{
			get
			{
                // The vintage-sort box is hidden unless a vintage family was found at startup. It
                // is editable only for exactly ToutesFamilles and read-only for every other type,
                // where the change handlers set its value.
                if (!_aFamVinAlcESMillesime)
                {
                    return RightType.Hidden;
                }

                if (this.TypeRegistreES == RegistreCst.TypeRegistreES.ToutesFamilles)
                {
                    return RightType.ReadWrite;
                }
                
                return RightType.ReadOnly;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets ParametreComptaMatDataProvider.
		/// </summary>
		private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
		{
			get
			{
				// Each provider is resolved through InstanceFor on every access rather than kept
				// in a field.
				return this.InstanceFor<ParametreComptaMatDataProvider>();
			}
		}

        private CommonDataProvider CommonDataProvider
		{
			get
			{
				return this.InstanceFor<CommonDataProvider>();
			}
		}

		/// <summary>
		/// Gets ComptaMatDataProvider.
		/// </summary>
		private ComptaMatDataProvider ComptaMatDataProvider
		{
			get
			{
				return this.InstanceFor<ComptaMatDataProvider>();
			}
		}

		/// <summary>
		/// Gets ImpressionRegistreDataProvider.
		/// </summary>
		private ImpressionRegistreDataProvider ImpressionRegistreDataProvider
		{
			get
			{
                return this.InstanceFor<ImpressionRegistreDataProvider>();
			}
		}

        /// <summary>
        /// Liste de type d'entreprise fiscal dont les droits seront restreints.
        /// </summary>
        public Visibility PanelEntrFiscRightType
        {
            get
            {
                return GetValue(PanelEntrFiscRightTypeProperty);
            }

            set
            {
                SetValue(PanelEntrFiscRightTypeProperty, value);
            }
        }

		/// <summary>
		/// Indique si les articles acquittés doivent être inclus dans les registres.
		/// </summary>
		public bool DetentionDroitAcquites
		{
			get
			{
				return this.GetValue(DetentionDroitAcquitesProperty);
			}

			set
			{
				this.SetValue(DetentionDroitAcquitesProperty, value);
			}
		}

		/// <summary>
		/// Indique si les articles suspendus doivent être inclus dans les registres.
		/// </summary>
		public bool DetentionDroitSuspendus
		{
			get
			{
				return this.GetValue(DetentionDroitSuspendusProperty);
			}

			set
			{
				this.SetValue(DetentionDroitSuspendusProperty, value);
			}
		}

		/// <summary>
		/// Date de DRM.
		/// </summary>
		public DateTime? DRMMois
		{
			get
			{
                return this.GetValue(DRMMoisProperty);
			}

			set
			{
				// Setting the month raises DRMMoisProperty_Changed, which rewrites the dates and
				// Periode.
				this.SetValue(DRMMoisProperty, value);
			}
		}

		/// <summary>
		/// Le type des registre AUTRES.
		/// </summary>
		public RegistreCst.TypeRegistreAutre TypeRegistreAutres
		{
			get
			{
				return this.GetValue(TypeRegistreAutresProperty);
			}

			set
			{
				this.SetValue(TypeRegistreAutresProperty, value);
			}
		}

		/// <summary>
		/// Le type de registre pour l'embouteillage.
		/// </summary>
		public RegistreCst.TypeRegistreEmbou TypeRegistreEmbout
		{
			get
			{
				return this.GetValue(TypeRegistreEmboutProperty);
			}

			set
			{
				this.SetValue(TypeRegistreEmboutProperty, value);
			}
		}

		/// <summary>
		/// Le type de registre pour entrer et sortir.
		/// </summary>
		public RegistreCst.TypeRegistreES TypeRegistreES
		{
			get
			{
				return this.GetValue(TypeRegistreESProperty);
			}

			set
			{
				this.SetValue(TypeRegistreESProperty, value);
			}
		}

		/// <summary>
		/// Représente l'objet commun de l'impression des registres. Son type n'a pas d'incidences sur les propriétés.
		/// </summary>
		public Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre.ImpressionRegistreCommunView ImpressionRegistreCommun
		{
			get
			{
				// There is no setter: callers change the shared object's properties, never the
				// reference itself.
				return this.GetValue(ImpressionRegistreCommunProperty);
			}
		}

		#region Famille de vin alcool

		/// <summary>
		/// Liste de famille des VinAlc pour l'embouteillage.
		/// </summary>
		public ListView<VinAlcView> ListeFamVinAlcEmbout
		{
			get
			{
                return this.GetValue(ListeFamVinAlcEmboutProperty);
			}
		}

		/// <summary>
		/// Liste de capsules.
		/// </summary>
		public ListView<CouleurCapsuleView> ListeCaps
		{
			get
			{
                return this.GetValue(ListeCapsProperty);
			}
		}

		/// <summary>
		/// Liste de famille des VinAlc pour l'entrée et la sortie.
		/// </summary>
		public ListView<VinAlcView> ListeFamVinAlcES
		{
			get
			{
                return this.GetValue(ListeFamVinAlcESProperty);
			}
		}

		/// <summary>
		/// Liste des produits dérives champagne.
		/// </summary>
		public ListView<ProduitDeriveView> ListePdtDer
		{
			get
			{
                return this.GetValue(ListePdtDerProperty);
			}
		}

		#endregion

		/// <summary>
		/// Indique si le registre entrée et sortie doit avoir les article non mouvemés.
		/// </summary>
		public bool RegESArtsNonMvt
		{
			get
			{
				return this.GetValue(RegESArtsNonMvtProperty);
			}

			set
			{
				this.SetValue(RegESArtsNonMvtProperty, value);
			}
		}

		/// <summary>
		/// Indique si le registre entrée et sortie doit être trié par millésime.
		/// </summary>
		public bool RegESTriMillesime
		{
			get
			{
				return this.GetValue(RegESTriMillesimeProperty);
			}

			set
			{
				// Values set here pass first through RegESTriMillesimeProperty_Changing.
				this.SetValue(RegESTriMillesimeProperty, value);
			}
		}
        
        /// <summary>
        /// Indique si l'on demande l'ensemble des registres E/S RCA.
        /// </summary>
        public bool ToutTypeRegistreESRCA
		{
			get
			{
				return this.GetValue(ToutTypeRegistreESRCAProperty);
			}

			set
			{
				this.SetValue(ToutTypeRegistreESRCAProperty, value);
			}
		}

		/// <summary>
		/// Indique si l'impression est faite en fonction d'une période.
		/// </summary>
		public bool Periode
		{
			get
			{
				return this.GetValue(PeriodeProperty);
			}

			set
			{
				this.SetValue(PeriodeProperty, value);
			}
		}
		#endregion

		#region Accesseurs d'attributs de visibilité
		/// <summary>
		/// Visibilité de la capsule champagne.
		/// </summary>
		public Visibility VisibiliteChampagne
		{
			get
			{
				// These accessors return fields computed once in
				// InitialisationDesValeursParDefaut; nothing in this class recomputes them
				// afterwards.
				return this._visibiliteChampagne;
			}
		}

		/// <summary>
		/// Visibilité de la capsule coteaux/rose.
		/// </summary>
		public Visibility VisibiliteCoteauxRose
		{
			get
			{
				return this._visibiliteCoteauxRose;
			}
		}

		/// <summary>
		/// Visibilité de la capsule coteaux.
		/// </summary>
		public Visibility VisibiliteCoteaux
		{
			get
			{
				return this._visibiliteCoteaux;
			}
		}

		/// <summary>
		/// Visibilité de la capsule rose.
		/// </summary>
		public Visibility VisibiliteRose
		{
			get
			{
				return this._visibiliteRose;
			}
		}

		/// <summary>
		/// Visibilité de la capsule ratafia.
		/// </summary>
		public Visibility VisibiliteRatafia
		{
			get
			{
				return this._visibiliteRatafia;
			}
		}

		/// <summary>
		/// Visibilité de la capsule d'alcool.
		/// </summary>
		public Visibility VisibiliteAlcool
		{
			get
			{
				return this._visibiliteAlcool;
			}
		}

		/// <summary>
		/// Visibilité de la capsule ratafia-alcool.
		/// </summary>
		public Visibility VisibiliteRatafiaAlcool
		{
			get
			{
				return this._visibiliteRatafiaAlcool;
			}
		}
		#endregion
	}
}
