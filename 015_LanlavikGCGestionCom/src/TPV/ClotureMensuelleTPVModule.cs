/*
 * Drives a modal dialog that closes one or more months of point-of-sale cash activity for one
 * site. The constructor takes the site id from the module options and hooks three events: default
 * values pick the month to close, initialization loads the first unclosed month and the upper
 * bound, and the month lookup is limited to that range. Derived view properties turn these dates
 * into a month count and choose which panel is shown. The close command blocks when the site's
 * cash day is open too early, asks for confirmation unless opened from the POS, runs the close
 * rules, stores the outcome in EstClotureConfirme and closes the modal; cancel stores false and
 * closes it too.
 */
using System;
using System.Text;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Protection;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Tiers;
using Lanlavik.GC.Tiers.ExternalEntities;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.UI.GestionCom;
using System.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
	public class ClotureMensuelleTPVModule : UICustomModule<ClotureMensuelleTPVUI>
	{
		/// <summary>
		/// Only assigned through the Session property; FermerSession reads it to end the session.
		/// </summary>
		private ModuleApplicatifSession _session;
		private ContexteJournal _contexteJournal;
		
		public ClotureMensuelleTPVModule(params UIModuleOption[] options)
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
			// SiteId must be set before the handlers below run, because each of them queries
			// services by site.
			SiteId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);

			// Restricts the month lookup to the range from PremierMoisNonCloture to
			// DateMaxCloture, so both must be filled by the Initialized handler before the lookup
			// initializes.
			MoisAnneeLookupModule.LookupEvents[MoisAnneeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<MoisAnneeFilter>>(ClotureMensuelleTPVModule_Initialize);
			ClotureMensuelleTPVUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule>>(ClotureMensuelleTPVUIViewInstance_SetDefaultValues);
			ClotureMensuelleTPVUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule>>(ClotureMensuelleTPVUIViewInstance_Initialized);
		}


		#region CloturerCommand

		public ViewCommand CloturerCommand
		{
			get
			{
				return GetValue(CloturerCommandProperty);
			}
		}
		/// <summary>
		/// Static handler; it reaches the module through e.EntityView. Every path closes the modal
		/// except the open-cash refusal, which leaves the dialog open so another month can be
		/// chosen.
		/// </summary>
		private static void CloturerCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ClotureMensuelleTPVModule> e)
		{
			//Si la caisse est ouverte à une date <= au mois à clôturer, issue d'erreur
			BusinessResult<TPVJourneeCaisse> resultatCaisse = e.EntityView.InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription)
														  .DonnerElementParSiteId(e.EntityView.SiteId);
			// The open-cash test runs only when the service call succeeds, returns a cash day and
			// that day is open; otherwise the close continues to the confirmation step.
			if (e.EntityView.CheckBusinessResult(resultatCaisse) && resultatCaisse.Value != null && resultatCaisse.Value.EstOuverte)
			{
				// For example, a cash day opened on a day at or before MoisAnnee raises the
				// CaisseOuverte error, with the month formatted as year and month in the current
				// culture.
				if (resultatCaisse.Value.Dt.Date.IsLessThanOrEqualTo(e.EntityView.MoisAnnee))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.CaisseOuverte,
												  BusinessErrorResGestionCom.ClotureMensuelleTPV.CaisseOuverte,
												  e.EntityView.MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
					return;
				}
			}
				
			//Cloture : affichage d'un message de confirmation sauf en ouverture depuis le TPV
			if(e.EntityView.EstOuvertureDepuisTPV || DialogBox.Confirm(e.EntityView.SaveRequestMessage) == MessageBoxResult.OK)
			{
				// Closes every month from the first unclosed one up to MoisAnnee for this site, in
				// the name of the signed-in user.
				if (e.EntityView.CheckBusinessResult(ClotureMensuelleTPVUIRules.CloturerCaisseMensuelle(e.EntityView.PremierMoisNonCloture,
																											e.EntityView.MoisAnnee,
																											e.EntityView.SiteId,
																											ClientContext.Current.AuthenticatedUser.Id,
																											true,
																											e.EntityView)))
				{
					e.EntityView.EstClotureConfirme = true;
				}
				else
				{
					e.EntityView.EstClotureConfirme = false;
				}	
			}
			// Also reached when the user declines the confirmation; EstClotureConfirme then keeps
			// whatever value it already held.
			UIFormProxy<ClotureMensuelleTPVFormProxy>.Instance.FermerModale();
		}
		#endregion //CloturerCommand

		#region AnnulerCommand

		public ViewCommand AnnulerCommand
		{
			get
			{
				return GetValue(AnnulerCommandProperty);
			}
		}
		/// <summary>
		/// Discards pending edits and records that no close took place before closing the modal.
		/// </summary>
		private static void AnnulerCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ClotureMensuelleTPVModule> e)
		{
			e.EntityView.CancelEdit();
			e.EntityView.EstClotureConfirme = false;

			UIFormProxy<ClotureMensuelleTPVFormProxy>.Instance.FermerModale();
		}
		#endregion //AnnulerCommand

		#region SaveRequestMessage
		public override string SaveRequestMessage
		{
			get
			{
				// When the helper returns 0 or 1 for the gap between the first unclosed month and
				// MoisAnnee, the single-month wording is used; any larger value selects the
				// multi-month wording.
				if (DateTimeHelper.DonnerNombreAbsoluMoisEntreDeuxDates(PremierMoisNonCloture, MoisAnnee) <= 1)
				{
					return ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.ConfirmeClotureUnMois", MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
				}
				else
				{
					return ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.ConfirmeCloturePlusieursMois", MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
				}
			}
		}
		#endregion

		/// <summary>
		/// Does nothing when no session was assigned; a failed close is reported through
		/// CheckBusinessResult.
		/// </summary>
		internal void FermerSession()
		{
			if (_session != null)
			{
				CheckBusinessResult(ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.FermerSession(_session));
			}
		}

		/// <summary>
		/// Setting both values to the same date makes the lookup's upper bound and the selected
		/// month match, so the close targets that month.
		/// </summary>
		public void SaisieDepuisOuvertureCaisse(DateTime dateMaxCloture)
		{
			DateMaxCloture = dateMaxCloture;
			MoisAnnee = dateMaxCloture;
		}

		/// <summary>
		/// Returns false when PremierMoisNonCloture is not after DateTime.MinValue, or when the
		/// last closed month is at or after MoisAnnee, or when the helper reports no months between
		/// them. A failed service call or no prior close leaves the result true.
		/// </summary>
		public bool EstOuverturePossible()
		{
			if (DateHelper.IsGreaterThanOrEqualTo(DateTime.MinValue, PremierMoisNonCloture))
			{
				return false;
			}
			BusinessResult<DateTime?> resultat = ServiceProviderHelper<ICaisseService>.Instance.ChargerMoisDerniereClotureParSiteId(SiteId);
			if (CheckBusinessResult(resultat))
			{
				if (resultat.Value.HasValue)
				{
					if (DateTimeHelper.DonnerNombreAbsoluMoisEntreDeuxDates(resultat.Value.Value, MoisAnnee) <= 0 || resultat.Value.Value.IsGreaterThanOrEqualTo(MoisAnnee))
					{
						return false;
					}
				}
			}
			return true;
		}
		
		#region MoisAnneeProperty

		/// <summary>
		/// Unlike the other dates here, this value lives on the ClotureMensuelleTPVUI entity rather
		/// than on the view.
		/// </summary>
		public DateTime MoisAnnee
		{
			 get
			 {
				  return GetValue(MoisAnneeProperty);
			 }
			 set
			 {
				  SetValue(MoisAnneeProperty, value);
			 }
		}
		#endregion //MoisAnneeProperty

		#region DateMaxClotureProperty

		public DateTime DateMaxCloture
		{
			get
			{
				return GetValue(DateMaxClotureProperty);
			}
			set
			{
				SetValue(DateMaxClotureProperty, value);
			}
		}
		#endregion //DateMaxClotureProperty

		#region PremierMoisNonClotureProperty

		public DateTime PremierMoisNonCloture
		{
			get
			{
				return GetValue(PremierMoisNonClotureProperty);
			}
			set
			{
				SetValue(PremierMoisNonClotureProperty, value);
			}
		}
		#endregion //PremierMoisNonClotureProperty

		#region NombreMoisCloturableProperty

		/// <summary>
		/// Counts months inclusively: if the helper returns 2 between the first unclosed month and
		/// DateMaxCloture, three months can be closed. Recomputed whenever either date changes.
		/// </summary>
		[DependOn("DateMaxCloture")]
		[DependOn("PremierMoisNonCloture")]
		public int NombreMoisCloturable
		{
			get
			{
				return DateTimeHelper.DonnerNombreAbsoluMoisEntreDeuxDates(PremierMoisNonCloture, DateMaxCloture)+1;
			}
		}
		#endregion //NombreMoisCloturable

		#region EstOuvertureDepuisTPVProperty

		public bool EstOuvertureDepuisTPV
		{
			get
			{
				return GetValue(EstOuvertureDepuisTPVProperty);
			}
			set
			{
				SetValue(EstOuvertureDepuisTPVProperty, value);
			}
		}
		#endregion //EstOuvertureDepuisTPVProperty

		#region MessageClotureJusqueMoisProperty

		[DependOn("PremierMoisNonCloture")]
		public string MessageClotureJusqueMois
		{
			get
			{
				// Formats the first unclosed month and the selected month with the year-month
				// pattern "y" of the current culture.
				return ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.ConfirmeClotureJusqueMois", PremierMoisNonCloture.ToString("y", System.Globalization.CultureInfo.CurrentCulture), MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
			}
		}
		#endregion //MessageClotureJusqueMoisProperty

		#region MessageClotureUnMoisProperty

		[DependOn("MoisAnnee")]
		public string MessageClotureUnMois
		{
			get
			{
				// Opening from the POS uses the text meant for cash opening instead of the plain
				// single-month text.
				if (EstOuvertureDepuisTPV)
				{
					return ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.ConfirmeClotureUnMoisOuvertureCaisse", MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
				}
				else
				{
					return ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.ConfirmeClotureUnMois", MoisAnnee.ToString("y", System.Globalization.CultureInfo.CurrentCulture));
				}
			}
		}
		#endregion //MessageClotureUnMoisProperty

		#region VisibiliteChoixMoisProperty

		/// <summary>
		/// Together with the two properties below, exactly one panel is visible: more than one
		/// month shows the month choice when not opened from the POS, or the range text when opened
		/// from it; one month or fewer shows the single-month panel.
		/// </summary>
		[DependOn("NombreMoisCloturable")]
		[DependOn("EstOuvertureDepuisTPV")]
		public Visibility VisibiliteChoixMois
		{
			get
			{
				if (NombreMoisCloturable > 1 && !EstOuvertureDepuisTPV)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}
		#endregion //VisibiliteChoixMoisProperty

		#region VisibiliteClotureJusqueMoisProperty

		[DependOn("NombreMoisCloturable")]
		[DependOn("EstOuvertureDepuisTPV")]
		public Visibility VisibiliteClotureJusqueMois
		{
			get
			{
				if (NombreMoisCloturable > 1 && EstOuvertureDepuisTPV)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}
		#endregion //VisibiliteClotureJusqueMoisProperty

		#region VisibiliteMonoMoisProperty

		[DependOn("NombreMoisCloturable")]
		public Visibility VisibiliteMonoMois
		{
			get
			{
				// Because the count is an integer, this is the exact complement of the "> 1" tests
				// in the two properties above.
				if (NombreMoisCloturable >= 2)
				{
					return Visibility.Collapsed;
				}
				else
				{
					return Visibility.Visible;
				}
			}
		}
		#endregion //VisibiliteMonoMoisProperty

		public Guid SiteId
		{
			get;
			set;
		}

		/// <summary>
		/// Set only by the two commands; the close command sets it to true only when the close
		/// rules report success.
		/// </summary>
		public bool EstClotureConfirme
		{
			get;
			set;
		}

		public ModuleApplicatifSession Session
		{
			get
			{
				return _session;
			}
			set
			{
				_session = value;
			}
		}
		
		/// <summary>
		/// Built once on first access and cached; later changes to SiteId do not reach it. The site
		/// code is filled in only when the site lookup succeeds and returns a site.
		/// </summary>
		internal ContexteJournal ContexteJournal
		{
			get
			{
				if (_contexteJournal == null)
				{
					_contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
					_contexteJournal.SiteId = SiteId;

					BusinessResult<Site> resultatSite = InstanceFor<SiteUIService>(SiteUIService.DefaultDescription)
						.DonnerElement(_contexteJournal.SiteId);
					if (CheckBusinessResult(resultatSite) && resultatSite.Value != null)
					{
						_contexteJournal.CodeSite = resultatSite.Value.Code;
					}
				}

				return _contexteJournal;
			}
		}


		#region ViewCommand

		public static readonly ViewCommandProperty<ClotureMensuelleTPVModule> CloturerCommandProperty = new ViewCommandProperty<ClotureMensuelleTPVModule>("CloturerCommand", CloturerCommandProperty_Execute);
		public static readonly ViewCommandProperty<ClotureMensuelleTPVModule> AnnulerCommandProperty = new ViewCommandProperty<ClotureMensuelleTPVModule>("AnnulerCommand", AnnulerCommandProperty_Execute);
		#endregion //ViewCommand

		#region EntityInstanceProperty

		public static readonly EntityInstanceProperty<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule> ClotureMensuelleTPVUIViewInstance = new EntityInstanceProperty<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule>();
		
		/// <summary>
		/// Starts from the working date and moves forward to the first unclosed month when that
		/// month is later, so the default never falls before a month that can still be closed.
		/// </summary>
		void ClotureMensuelleTPVUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule> e)
		{
			e.IsRecordable = true;			
			e.NewEntity.MoisAnnee = InfosDossierUIContext.DefaultContext.DateTravail;

			BusinessResult<DateTime?> resultat = ServiceProviderHelper<ICaisseService>.Instance.ChargerPremierMoisNonClotureParSiteId(SiteId);
			if (CheckBusinessResult(resultat))
			{
				if (resultat.Value.HasValue)
				{
					if (resultat.Value.Value.IsGreaterThan(e.NewEntity.MoisAnnee))
					{
						e.NewEntity.MoisAnnee = resultat.Value.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// The upper bound starts at the working date and is raised to the first unclosed month
		/// when that is later, so the lookup's end never precedes its start. If the service returns
		/// no value, PremierMoisNonCloture keeps its prior value.
		/// </summary>
		void ClotureMensuelleTPVUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule> e)
		{
			e.EntityView.DateMaxCloture = InfosDossierUIContext.DefaultContext.DateTravail;

			BusinessResult<DateTime?> resultat = ServiceProviderHelper<ICaisseService>.Instance.ChargerPremierMoisNonClotureParSiteId(SiteId);
			if (CheckBusinessResult(resultat))
			{
				if (resultat.Value.HasValue)
				{
					e.EntityView.PremierMoisNonCloture = resultat.Value.Value;
					if (resultat.Value.Value.IsGreaterThan(e.EntityView.DateMaxCloture))
					{
						e.EntityView.DateMaxCloture = resultat.Value.Value;
					}
				}
			}
		}

		/// <summary>
		/// Copies the current range into the lookup filter; it depends on the Initialized handler
		/// having set both dates.
		/// </summary>
		void ClotureMensuelleTPVModule_Initialize(object sender, InitializeLookupModuleEventArgs<MoisAnneeFilter> e)
		{
			e.Params.DateDebut = PremierMoisNonCloture;
			e.Params.DateFin = DateMaxCloture;
		}
		#endregion //EntityInstanceProperty

		#region ValueProperty

		/// <summary>
		/// Bound to the entity, so its value is saved with the record; the properties after it
		/// exist only on the view.
		/// </summary>
		public static readonly EntityValueProperty<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule, DateTime> MoisAnneeProperty = new EntityValueProperty<ClotureMensuelleTPVUI, ClotureMensuelleTPVModule, DateTime>("MoisAnnee");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, DateTime> DateMaxClotureProperty = new ViewValueProperty<ClotureMensuelleTPVModule, DateTime>("DateMaxCloture");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, DateTime> PremierMoisNonClotureProperty = new ViewValueProperty<ClotureMensuelleTPVModule, DateTime>("PremierMoisNonCloture");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, int> NombreMoisCloturableProperty = new ViewValueProperty<ClotureMensuelleTPVModule, int>("NombreMoisCloturable");
		/// <summary>
		/// Defaults to false, so confirmation is requested and the month choice panel is used
		/// unless a caller sets it.
		/// </summary>
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, bool> EstOuvertureDepuisTPVProperty = new ViewValueProperty<ClotureMensuelleTPVModule, bool>("EstOuvertureDepuisTPV", false);
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, string> MessageClotureJusqueMoisProperty = new ViewValueProperty<ClotureMensuelleTPVModule, string>("MessageClotureJusqueMois");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, string> MessageClotureUnMoisProperty = new ViewValueProperty<ClotureMensuelleTPVModule, string>("MessageClotureUnMois");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, Visibility> VisibiliteChoixMoisProperty = new ViewValueProperty<ClotureMensuelleTPVModule, Visibility>("VisibiliteChoixMois");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, Visibility> VisibiliteClotureJusqueMoisProperty = new ViewValueProperty<ClotureMensuelleTPVModule, Visibility>("VisibiliteClotureJusqueMois");
		public static readonly ViewValueProperty<ClotureMensuelleTPVModule, Visibility> VisibiliteMonoMoisProperty = new ViewValueProperty<ClotureMensuelleTPVModule, Visibility>("VisibiliteMonoMois");
		#endregion //ValueProperty

	}
}
