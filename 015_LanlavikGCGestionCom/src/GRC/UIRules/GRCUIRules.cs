/*
 * Prepares and checks the data behind the CRM entry forms and agenda views. It fills new
 * other-event, appointment and task objects with defaults and with values carried by a
 * ConteneurDonneesGRC, and looks up the client or supplier those objects refer to. It also builds
 * the one-line summaries and short addresses shown for events, validates required fields and date
 * order, and expands tasks and appointments into one agenda item per tiers. Lookups go through UI
 * services taken from the passed IObjectProvider, and their outcomes are merged into
 * BusinessResult objects so the caller receives errors as results rather than exceptions. The
 * class has no fields, so no state is kept between calls.
 */
using Lanlavik.CFGIP.General.UI.TiersUI;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Agenda;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.ActionCom;
using Lanlavik.GC.GestionCom.GRC.Agenda;
using Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda;
using Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC;
using Lanlavik.GC.GestionCom.GRC.SaisieRendezVousGRC;
using Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.IP.Contracts;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.GRC.UIRules
{
	using Client = Lanlavik.GC.GestionCom.Tiers.Client;
	public static class GRCUIRules
	{
		/// <summary>
		/// Fills the caller's list with collaborators, excluding unusable and hidden ones. The list
		/// is cleared and refilled only when the service returns at least one collaborator. On an
		/// empty or null result the previous contents stay, and the service's BusinessResult is
		/// returned so the caller can tell a failure from an empty directory.
		/// </summary>
		public static BusinessResult InitialisationListeCollaborateur(List<CollaborateurGC> listeCollaborateur, ComponentModel.IObjectProvider module)
		{
			Requires.NotNull(module, "module");
			BusinessResult res;
			IEnumerable<CollaborateurGC> listeColla = (module.InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription) as CollaborateurGCUIService).DonnerListeFiltree(new CollaborateurGCLookupFilter
			{
				AfficherTiersInutilisables = false,
				AfficherTiersNonVisibles = false
			}, out res);
			// Guarding the Clear keeps an already loaded list intact when the lookup yields
			// nothing, instead of leaving the caller with an empty list.
			if (!listeColla.IsNullOrEmpty())
			{
				listeCollaborateur.Clear();
				listeCollaborateur.AddRange(listeColla);
			}
			return res;
		}

		/// <summary>
		/// Builds the short "name, postcode, town" text for an event from its first tiers id. Only
		/// Client and Fournisseur types trigger a lookup; for any other type the result is returned
		/// successful with no value set. The module is required only inside those two branches.
		/// </summary>
		public static BusinessResult<string> ChargerAdresseCourte<TEvenement>(TEvenement evenement, ComponentModel.IObjectProvider module) where TEvenement : EvenementGRC
		{
			Requires.NotNull<TEvenement>(evenement, "evenement");
			BusinessResult<string> br = new BusinessResult<string>();
			if (evenement.TypeTiers == TypeTiersEnum.Client)
			{
				Requires.NotNull(module, "module");
				// Only the first id of ListeTiersId is used. An empty list gives Guid.Empty, which
				// the service is then asked to resolve.
				BusinessResult<Client> brCli = (module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription) as ClientUIService).DonnerElement(evenement.ListeTiersId.FirstOrDefault<Guid>());
				br.Merge(brCli);
				if (br.IsSuccess && brCli.Value != null)
				{
					// Clients are summarised with their full name and their billing address.
					// Suppliers, below, use first name and last name plus their own postcode and
					// town.
					br.Value = GRCRules.CreerAdresseCourte((brCli.Value as Client).NomComplet, (brCli.Value as Client).AdrFact.CodePostal, (brCli.Value as Client).AdrFact.Ville);
				}
			}
			else if (evenement.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				Requires.NotNull(module, "module");
				BusinessResult<Fournisseur> brFour = (module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription) as FournisseurUIService).DonnerElement(evenement.ListeTiersId.FirstOrDefault<Guid>());
				br.Merge(brFour);
				if (br.IsSuccess && brFour.Value != null)
				{
					br.Value = GRCRules.CreerAdresseCourte((brFour.Value as Fournisseur).Prenom, (brFour.Value as Fournisseur).Nom, (brFour.Value as Fournisseur).CodePostal, (brFour.Value as Fournisseur).Ville);
				}
			}
			return br;
		}

		/// <summary>
		/// Same short address as ChargerAdresseCourte, but for an explicit tiers id chosen in a
		/// lookup on the view. When the lookup fails or finds nothing, the value becomes an empty
		/// string and the view's right to modify the client or supplier is reset to Undefined, so
		/// the form does not keep a right that belonged to the previous tiers.
		/// </summary>
		public static BusinessResult<string> ChargerAdresseCourteEtDroitLookup<TEvenement>(EvenementGRCView<TEvenement> evenement, Guid tiersId, ComponentModel.IObjectProvider module) where TEvenement : EvenementGRC
		{
			Requires.NotNull(evenement, "evenement");
			BusinessResult<string> br = new BusinessResult<string>();
			if (evenement.TypeTiers == TypeTiersEnum.Client)
			{
				Requires.NotNull(module, "module");
				BusinessResult<Client> brCli = (module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription) as ClientUIService).DonnerElement(tiersId);
				br.Merge(brCli);
				if (br.IsSuccess && brCli.Value != null)
				{
					br.Value = GRCRules.CreerAdresseCourte(brCli.Value.NomComplet, brCli.Value.AdrFact.CodePostal, brCli.Value.AdrFact.Ville);
				}
				else
				{
					br.Value = string.Empty;
					evenement.DroitModificationCliFour = RightType.Undefined;
				}
			}
			else if (evenement.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				Requires.NotNull(module, "module");
				BusinessResult<Fournisseur> brFour = (module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription) as FournisseurUIService).DonnerElement(tiersId);
				br.Merge(brFour);
				if (br.IsSuccess && brFour.Value != null)
				{
					br.Value = GRCRules.CreerAdresseCourte(brFour.Value.Prenom, brFour.Value.Nom, brFour.Value.CodePostal, brFour.Value.Ville);
				}
				else
				{
					br.Value = string.Empty;
					evenement.DroitModificationCliFour = RightType.Undefined;
				}
			}
			return br;
		}

		/// <summary>
		/// Builds the summary of an "other" event. The first resource string receives either a
		/// "with" fragment followed by the short address and a trailing space, or an empty string.
		/// The due-date fragment is then appended, with the date in the current culture's short
		/// date pattern.
		/// </summary>
		public static string ResumeAutre(DateTime date, string adresseCourte)
		{
			StringBuilder resume = new StringBuilder();
			resume.Append(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieAutreGRCForm.IntituleAutre", new object[]
			{
				(!EnumerableHelper.IsNullOrEmpty<char>(adresseCourte) ? (ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieAutreGRCForm.DetailAutreAvec") + " " + adresseCourte + " ") : string.Empty)
			}));
			resume.Append(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieAutreGRCForm.DetailAutreEcheance", new object[]
			{
				date.ToString("d", CultureInfo.CurrentCulture)
			}));
			return resume.ToString();
		}

		/// <summary>
		/// Builds a task summary by inserting a detail text into the task title resource. The
		/// detail holds the "for" label, the address and the due date. When the address is null or
		/// empty, the detail is empty as a whole, so the due date is left out too, not just the
		/// address.
		/// </summary>
		public static string ResumeTache(DateTime dtEcheance, string adresseCourte)
		{
			StringBuilder resume = new StringBuilder();
			if (EnumerableHelper.IsNullOrEmpty(adresseCourte))
			{
				resume.Append(string.Empty);
			}
			else
			{
				resume.Append(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTacheGRCForm.DetailTachePour"));
				resume.Append(" ");
				resume.Append(adresseCourte + " ");
				resume.Append(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTacheGRCForm.DetailTacheEcheance", new object[]
				{
					dtEcheance.ToString("d", CultureInfo.CurrentCulture)
				}));
			}
			return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTacheGRCForm.IntituleTache", new object[]
			{
				resume.ToString()
			});
		}
		/// <summary>
		/// Builds an appointment summary from one resource with five arguments: the detail label,
		/// an optional "with" plus address, the start date, the start time and the duration. Dates
		/// and times use the current culture. The duration uses invariant custom TimeSpan formats
		/// with literal j and h separators. For example, 1 h 30 min gives "01h30", and 1 day 2 h 30
		/// min gives "1j 02h30". The day-aware form applies only when the span is strictly longer
		/// than one day.
		/// </summary>
		public static string ResumeRDV(DateTime dateDebut, DateTime dateFin, string adresseCourte)
		{
			return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.IntituleRDV", new object[]
			{
				ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.DetailRDV"),
				(!EnumerableHelper.IsNullOrEmpty<char>(adresseCourte) ? (ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.DetailRDVAvec") + " " + adresseCourte) : string.Empty),
				dateDebut.ToString("d", CultureInfo.CurrentCulture),
				dateDebut.ToString("t", CultureInfo.CurrentCulture),
				(dateFin - dateDebut > TimeSpan.FromDays(1.0)) ? (dateFin - dateDebut).ToString("d\\j\\ hh\\hmm", CultureInfo.InvariantCulture) : (dateFin - dateDebut).ToString("hh\\hmm", CultureInfo.InvariantCulture)
			});
		}
		/// <summary>
		/// Creates a new "other" event on the UI object. It defaults to an outgoing phone call at
		/// the current time rounded by GRCRules, attached to the company the application was opened
		/// on. Collaborators, tiers type and tiers ids are copied from the container when one is
		/// supplied. The tiers is then checked through VerifierExistenceTiers, whose errors are
		/// merged into the returned result.
		/// </summary>
		public static BusinessResult InitialisationAutreGRCUI(AutreGRCUI autreGRCUI, ConteneurDonneesGRC conteneur, ComponentModel.IObjectProvider module)
		{
			Requires.NotNull(autreGRCUI, "autreGRCUI");
			BusinessResult br = new BusinessResult();
			autreGRCUI.Autre = new AutreGRC
			{
				Id = Guid.NewGuid(),
				Date = GRCRules.RenvoyerHeureArrondi(DateTime.Now),
				SensAutre = GRCSensAutreEnum.Emetteur,
				SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
				TypeAutre = GRCTypeAutreEnum.Telephone
			};
			// The time is taken from the rounded default date. A date copied from the container
			// afterwards also updates Heure.
			autreGRCUI.Heure = new TimeSpan(autreGRCUI.Autre.Date.Hour, autreGRCUI.Autre.Date.Minute, 0);
			if (conteneur != null)
			{
				autreGRCUI.Autre.ListeCollaborateurId.AddRange(conteneur.ListeCollaId);
				autreGRCUI.Autre.TypeTiers = conteneur.TypeTiers;
				autreGRCUI.Autre.ListeTiersId.AddRange(conteneur.ListeTiersId);
				// Runs after the ids are copied, because the check reads ListeTiersId and may
				// clear it when the single referenced tiers no longer exists.
				br.Merge(VerifierExistenceTiers(autreGRCUI.Autre, module, conteneur.TypeTiers));
				if (conteneur.DateDebEch != null)
				{
					autreGRCUI.Autre.Date = conteneur.DateDebEch.Value;
					autreGRCUI.Heure = new TimeSpan(autreGRCUI.Autre.Date.Hour, autreGRCUI.Autre.Date.Minute, 0);
				}
			}
			return br;
		}
		/// <summary>
		/// Expands tasks into agenda items, one per tiers id. A task linked to two tiers yields two
		/// items sharing the task's Id, and a task with no tiers yields none. A missing category
		/// becomes Guid.Empty.
		/// </summary>
		public static IEnumerable<TacheGRCAgendaUI> ConstruireListeTacheAgendaUI(IEnumerable<TacheGRC> listeTaches)
		{
			Requires.NotNull(listeTaches, "listeTaches");
			List<TacheGRCAgendaUI> listeTachesAgendaUI = new List<TacheGRCAgendaUI>();
			foreach (TacheGRC tache in listeTaches)
			{
				foreach (Guid tiersId in tache.ListeTiersId)
				{
					TacheGRCAgendaUI tacheAgendaUI = new TacheGRCAgendaUI
					{
						Id = tache.Id,
						Subject = tache.Objet,
						CategorieId = tache.CategorieId ?? Guid.Empty,
						EstTerminee = tache.EstTermine,
						TiersId = tiersId,
						EtatAvancement = tache.EtatAvancement,
						TypeTiers = tache.TypeTiers
					};
					// A task with a start date spans from that start to its due date. Otherwise it
					// becomes an all-day item. For example, a due date at 14:30 on a given day
					// gives Start at 00:00 that day and End at 00:00 the next day.
					if (tache.DtDebut != null)
					{
						tacheAgendaUI.Start = tache.DtDebut.Value;
						tacheAgendaUI.End = tache.DtEcheance;
					}
					else
					{
						tacheAgendaUI.Start = tache.DtEcheance.Date;
						tacheAgendaUI.End = tache.DtEcheance.Date.AddDays(1.0);
					}
					listeTachesAgendaUI.Add(tacheAgendaUI);
				}
			}
			return listeTachesAgendaUI;
		}
		/// <summary>
		/// Creates a new appointment. It defaults to a physical meeting from the rounded current
		/// time to the rounded time one hour later, with empty address and contact objects ready to
		/// be filled. Values from the container override collaborators, contacts, tiers, dates and
		/// subject. For a client or supplier, the address and contact details are then loaded from
		/// that tiers into the appointment. Lookup errors are merged into the returned result.
		/// </summary>
		public static BusinessResult InitialisationRendezVousGRCUI(RendezVousGRCUI rendezVousGRCUI, ConteneurDonneesGRC conteneur, ComponentModel.IObjectProvider module)
		{
			Requires.NotNull(rendezVousGRCUI, "rendezVousGRCUI");
			BusinessResult br = new BusinessResult();
			rendezVousGRCUI.RendezVous = new RendezVousGRC
			{
				Id = Guid.NewGuid(),
				DtDebut = GRCRules.RenvoyerHeureArrondi(DateTime.Now),
				DtFin = GRCRules.RenvoyerHeureArrondi(DateTime.Now.AddHours(1.0)),
				AdresseRDV = new Lanlavik.CFGIP.General.Tiers.Adresse(),
				CoordonneesRDV = new Lanlavik.CFGIP.General.Tiers.Coordonnees(),
				TypeDeRdv = GRCTypeRDVEnum.Physique,
				SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId
			};
			if (conteneur != null)
			{
				rendezVousGRCUI.RendezVous.ListeCollaborateurId.AddRange(conteneur.ListeCollaId);
				rendezVousGRCUI.RendezVous.ListeContactCliFourId.AddRange(conteneur.ListeContactsId);
				rendezVousGRCUI.RendezVous.TypeTiers = conteneur.TypeTiers;
				rendezVousGRCUI.RendezVous.ListeTiersId.AddRange(conteneur.ListeTiersId);
				if (conteneur.DateDebEch != null)
				{
					rendezVousGRCUI.RendezVous.DtDebut = conteneur.DateDebEch.Value;
				}
				if (conteneur.DateFin != null)
				{
					rendezVousGRCUI.RendezVous.DtFin = conteneur.DateFin.Value;
				}
				// A blank or whitespace-only subject in the container leaves the appointment's
				// subject untouched.
				if (!string.IsNullOrWhiteSpace(conteneur.Objet))
				{
					rendezVousGRCUI.RendezVous.Objet = conteneur.Objet;
				}
				if (br.IsSuccess)
				{
					if (rendezVousGRCUI.RendezVous.TypeTiers == TypeTiersEnum.Client)
					{
						ChargerDonneesClient(rendezVousGRCUI, module, br);
					}
					else if (rendezVousGRCUI.RendezVous.TypeTiers == TypeTiersEnum.Fournisseur)
					{
						ChargerDonneesFournisseur(rendezVousGRCUI, module, br);
					}
				}
			}
			// The separate date and time fields bound to the form are derived last, after the
			// container has had its chance to replace DtDebut and DtFin, so the form always shows
			// the final values. Seconds are dropped from the times.
			rendezVousGRCUI.HeureDebut = new TimeSpan(rendezVousGRCUI.RendezVous.DtDebut.Hour, rendezVousGRCUI.RendezVous.DtDebut.Minute, 0);
			rendezVousGRCUI.HeureFin = new TimeSpan(rendezVousGRCUI.RendezVous.DtFin.Hour, rendezVousGRCUI.RendezVous.DtFin.Minute, 0);
			rendezVousGRCUI.DateDebut = rendezVousGRCUI.RendezVous.DtDebut.Date;
			rendezVousGRCUI.DateFin = rendezVousGRCUI.RendezVous.DtFin.Date;
			return br;
		}

		/// <summary>
		/// Copies a supplier's address, default phones and default email into the appointment. It
		/// writes its errors into the caller's BusinessResult and returns early, leaving the
		/// appointment unchanged, once that result is no longer successful. With exactly one tiers,
		/// the supplier is looked up. With several tiers, a blank Fournisseur stands in, so the
		/// address comes from an empty supplier while phones and emails are still read for the
		/// first id. With no tiers, or a single id that finds nothing, the tiers list is cleared
		/// and only fresh ids are given to the address and contact objects.
		/// </summary>
		private static void ChargerDonneesFournisseur(RendezVousGRCUI rendezVousGRCUI, ComponentModel.IObjectProvider module, BusinessResult br)
		{
			BusinessResult<Fournisseur> brFour = new BusinessResult<Fournisseur>();
			if (!rendezVousGRCUI.RendezVous.ListeTiersId.IsNullOrEmpty())
			{
				if (rendezVousGRCUI.RendezVous.ListeTiersId.Count == 1)
				{
					brFour = (module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription) as FournisseurUIService).DonnerElement(rendezVousGRCUI.RendezVous.ListeTiersId.FirstOrDefault<Guid>());
				}
				else
				{
					brFour.Value = new Fournisseur();
				}
			}
			br.Merge(brFour);
			if (!br.IsSuccess)
			{
				return;
			}
			if (brFour.Value != null)
			{
				// Phones and emails come from the contact-details service, not from the
				// Fournisseur object. The contacts object gets a new id even when no phone or
				// email is found.
				BusinessResult<List<Lanlavik.GC.Common.Telephone>> brTel = ServiceProviderHelper<ICoordonneesService>.Instance.ChargerTelephonesParTiersId(rendezVousGRCUI.RendezVous.ListeTiersId.FirstOrDefault<Guid>());
				br.Merge(brTel);
				rendezVousGRCUI.RendezVous.CoordonneesRDV.Id = Guid.NewGuid();
				if (br.IsSuccess && !brTel.Value.IsNullOrEmpty())
				{
					// The fixed and mobile numbers are the first phones flagged as default fixed
					// and default mobile. A missing flag leaves that field as it was.
					Lanlavik.GC.Common.Telephone telFix = brTel.Value.FirstOrDefault((Lanlavik.GC.Common.Telephone x) => x.DefautFixe);
					if (telFix != null)
					{
						rendezVousGRCUI.RendezVous.CoordonneesRDV.TelephoneFixe = telFix.Numero;
					}
					Lanlavik.GC.Common.Telephone telPortable = brTel.Value.FirstOrDefault((Lanlavik.GC.Common.Telephone x) => x.DefautMobile);
					if (telPortable != null)
					{
						rendezVousGRCUI.RendezVous.CoordonneesRDV.TelephonePortable = telPortable.Numero;
					}
				}
				BusinessResult<List<Lanlavik.GC.Common.Email>> brEmail = ServiceProviderHelper<ICoordonneesService>.Instance.ChargerEmailsParTiersId(rendezVousGRCUI.RendezVous.ListeTiersId.FirstOrDefault<Guid>());
				br.Merge(brEmail);
				if (br.IsSuccess && !brEmail.Value.IsNullOrEmpty())
				{
					// Only an email flagged as default is copied; other addresses are ignored.
					Lanlavik.GC.Common.Email defaut = brEmail.Value.FirstOrDefault((Lanlavik.GC.Common.Email x) => x.Defaut);
					if (defaut != null)
					{
						rendezVousGRCUI.RendezVous.CoordonneesRDV.Email = defaut.Adresse;
					}
				}
				rendezVousGRCUI.RendezVous.AdresseRDV.Id = Guid.NewGuid();
				rendezVousGRCUI.RendezVous.AdresseRDV.LibelleAdresse = brFour.Value.AdresseLibelle;
				rendezVousGRCUI.RendezVous.AdresseRDV.CodePostal = brFour.Value.CodePostal;
				rendezVousGRCUI.RendezVous.AdresseRDV.Commune = brFour.Value.Ville;
				rendezVousGRCUI.RendezVous.AdresseRDV.Pays = brFour.Value.PaysCodeIsoId;
				return;
			}
			rendezVousGRCUI.RendezVous.ListeTiersId.Clear();
			rendezVousGRCUI.RendezVous.AdresseRDV.Id = Guid.NewGuid();
			rendezVousGRCUI.RendezVous.CoordonneesRDV.Id = Guid.NewGuid();
		}

		/// <summary>
		/// Client counterpart of ChargerDonneesFournisseur. Phones, email and address all come from
		/// the client's billing address: Telephone1 becomes the fixed number and Telephone2 the
		/// mobile number. With several tiers, a blank client with a new AdressePostale stands in,
		/// so that AdrFact can be read without a null check. When the merged result has failed,
		/// nothing on the appointment is changed.
		/// </summary>
		private static void ChargerDonneesClient(RendezVousGRCUI rendezVousGRCUI, ComponentModel.IObjectProvider module, BusinessResult br)
		{
			BusinessResult<Client> brCli = new BusinessResult<Client>();
			if (!rendezVousGRCUI.RendezVous.ListeTiersId.IsNullOrEmpty())
			{
				if (rendezVousGRCUI.RendezVous.ListeTiersId.Count == 1)
				{
					brCli = (module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription) as ClientUIService).DonnerElement(rendezVousGRCUI.RendezVous.ListeTiersId.FirstOrDefault<Guid>());
				}
				else
				{
					brCli.Value = new Client();
					brCli.Value.AdrFact = new AdressePostale();
				}
			}

			br.Merge(brCli);
			if (br.IsSuccess)
			{
				if (brCli.Value != null)
				{
					rendezVousGRCUI.RendezVous.CoordonneesRDV.Id = Guid.NewGuid();
					rendezVousGRCUI.RendezVous.CoordonneesRDV.TelephoneFixe = brCli.Value.AdrFact.Telephone1;
					rendezVousGRCUI.RendezVous.CoordonneesRDV.TelephonePortable = brCli.Value.AdrFact.Telephone2;
					rendezVousGRCUI.RendezVous.CoordonneesRDV.Email = brCli.Value.AdrFact.EMail;
					rendezVousGRCUI.RendezVous.AdresseRDV.Id = Guid.NewGuid();
					rendezVousGRCUI.RendezVous.AdresseRDV.LibelleAdresse = brCli.Value.AdrFact.Libelle;
					rendezVousGRCUI.RendezVous.AdresseRDV.CodePostal = brCli.Value.AdrFact.CodePostal;
					rendezVousGRCUI.RendezVous.AdresseRDV.Commune = brCli.Value.AdrFact.Ville;
					rendezVousGRCUI.RendezVous.AdresseRDV.Pays = brCli.Value.AdrFact.Pays;
					return;
				}
				// Reached with no tiers or with a single id that found no client. The tiers list
				// is cleared, and the address and contacts keep their empty contents but receive
				// new ids.
				rendezVousGRCUI.RendezVous.ListeTiersId.Clear();
				rendezVousGRCUI.RendezVous.AdresseRDV.Id = Guid.NewGuid();
				rendezVousGRCUI.RendezVous.CoordonneesRDV.Id = Guid.NewGuid();
			}
		}
		/// <summary>
		/// Creates a new task due at the rounded current time, with normal priority, zero progress
		/// and not finished. With a container, collaborators and tiers are copied and then checked,
		/// the start date is taken as-is even when null, and the due date comes from the
		/// container's end date or, if absent, from a fresh rounded current time.
		/// </summary>
		public static BusinessResult InitialisationTacheGRCUI(TacheGRCUI tacheGRCUI, ConteneurDonneesGRC conteneur, ComponentModel.IObjectProvider module)
		{
			Requires.NotNull(tacheGRCUI, "tacheGRCUI");
			BusinessResult br = new BusinessResult();
			tacheGRCUI.Tache = new TacheGRC
			{
				Id = Guid.NewGuid(),
				DtEcheance = GRCRules.RenvoyerHeureArrondi(DateTime.Now),
				Priorite = PrioriteEnum.Normal,
				EtatAvancement = 0,
				EstTermine = false,
				SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId
			};
			if (conteneur != null)
			{
				tacheGRCUI.Tache.ListeCollaborateurId.AddRange(conteneur.ListeCollaId);
				tacheGRCUI.Tache.TypeTiers = conteneur.TypeTiers;
				tacheGRCUI.Tache.ListeTiersId.AddRange(conteneur.ListeTiersId);
				br.Merge(VerifierExistenceTiers(tacheGRCUI.Tache, module, conteneur.TypeTiers));
				tacheGRCUI.Tache.DtDebut = conteneur.DateDebEch;
				tacheGRCUI.Tache.DtEcheance = conteneur.DateFin ?? GRCRules.RenvoyerHeureArrondi(DateTime.Now);
			}
			return br;
		}

		/// <summary>
		/// Checks the fields every CRM event needs: company, first tiers and subject. Every failing
		/// check adds its own error, so all problems are reported together. Value is set to true
		/// when at least one error was added and stays false otherwise.
		/// </summary>
		public static BusinessResult<bool> ValidationEvenementGRC<T>(EvenementGRCView<T> evenementGRCView) where T : EvenementGRC
		{
			BusinessResult<bool> br = new BusinessResult<bool>();
			br.Value = false;
			if (evenementGRCView.SocieteId.IsNullOrEmpty())
			{
				br.AddError(() => evenementGRCView.SocieteId, BusinessErrorKindsGestionCom.GestionRelationClient.SocieteObligatoire, BusinessErrorResGestionCom.GestionRelationClient.SocieteObligatoire, new object[0]);
				br.Value = true;
			}
			// Only the first tiers id is examined; an empty list yields Guid.Empty and is treated
			// as missing. The error text names a client for the Client type and a supplier for any
			// other type.
			if (evenementGRCView.ListeTiersId.FirstOrDefault<Guid>().IsNullOrEmpty())
			{
				if (evenementGRCView.TypeTiers == TypeTiersEnum.Client)
				{
					br.AddError(() => evenementGRCView.ListeTiersId, BusinessErrorKindsGestionCom.GestionRelationClient.TiersObligatoire, BusinessErrorResGestionCom.GestionRelationClient.ClientObligatoire, new object[0]);
				}
				else
				{
					br.AddError(() => evenementGRCView.ListeTiersId, BusinessErrorKindsGestionCom.GestionRelationClient.TiersObligatoire, BusinessErrorResGestionCom.GestionRelationClient.FournisseurObligatoire, new object[0]);
				}
				br.Value = true;
			}
			if (string.IsNullOrEmpty(evenementGRCView.Objet))
			{
				br.AddError(() => evenementGRCView.Objet, BusinessErrorKindsGestionCom.GestionRelationClient.ObjetObligatoire, BusinessErrorResGestionCom.GestionRelationClient.ObjetObligatoire, new object[0]);
				br.Value = true;
			}
			return br;
		}

		/// <summary>
		/// Checks task date order, only when a due date is present, and compares calendar dates
		/// without times. A start of 18:00 and a due date of 09:00 on the same day therefore pass.
		/// Value is left at its default unless an error is added, and then it becomes true.
		/// </summary>
		public static BusinessResult<bool> ValidationTacheGRC(TacheGRCView tacheGRCView)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();
			if (tacheGRCView.DtEcheance != null)
			{
				if (tacheGRCView.DtDebut != null)
				{
					if (tacheGRCView.DtDebut.Value.Date.IsGreaterThan(tacheGRCView.DtEcheance.Value.Date, DateComparisonType.DateTimeComparison))
					{
						br.AddError(() => tacheGRCView.DtDebut, BusinessErrorKindsGestionCom.GestionRelationClient.DateDebutIncorrect, BusinessErrorResGestionCom.GestionRelationClient.DateDebutIncorrect, new object[0]);
						br.Value = true;
					}
				}
				if (tacheGRCView.DtFin != null)
				{
					if (tacheGRCView.DtEcheance.Value.Date.IsGreaterThan(tacheGRCView.DtFin.Value.Date, DateComparisonType.DateTimeComparison))
					{
						br.AddError(() => tacheGRCView.DtFin, BusinessErrorKindsGestionCom.GestionRelationClient.DateFinIncorrect, BusinessErrorResGestionCom.GestionRelationClient.DateFinIncorrect, new object[0]);
						br.Value = true;
					}
				}
			}
			return br;
		}

		/// <summary>
		/// Rejects an appointment whose start is equal to or after its end, so a zero-length
		/// appointment is refused as well.
		/// </summary>
		public static BusinessResult<bool> ValidationRendezVoucGRC(RendezVousGRCView rendezVousGRCView)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();
			if (rendezVousGRCView.DtDebut.IsGreaterThanOrEqualTo(rendezVousGRCView.DtFin, DateComparisonType.DateTimeComparison))
			{
				br.AddError(() => rendezVousGRCView.DtDebut, BusinessErrorKindsGestionCom.GestionRelationClient.DateIncorrect, BusinessErrorResGestionCom.GestionRelationClient.DateIncorrect, new object[0]);
				br.Value = true;
			}
			return br;
		}

		/// <summary>
		/// Replaces empty address and contact objects with null before the appointment is used
		/// further. Each check stops at the first filled field. Contacts become null only when the
		/// mobile number, the fixed number and the email are all null or empty.
		/// </summary>
		public static void ValiderAdresseEtCoordonneesRendezVousGRC(RendezVousGRC rendezVousGRC)
		{
			Requires.NotNull<RendezVousGRC>(rendezVousGRC, "rendezVousGRC");
			if (rendezVousGRC.CoordonneesRDV != null)
			{
				bool estVide = string.IsNullOrEmpty(rendezVousGRC.CoordonneesRDV.TelephonePortable);
				if (estVide)
				{
					estVide &= string.IsNullOrEmpty(rendezVousGRC.CoordonneesRDV.TelephoneFixe);
				}
				if (estVide)
				{
					estVide &= string.IsNullOrEmpty(rendezVousGRC.CoordonneesRDV.Email);
				}
				if (estVide)
				{
					rendezVousGRC.CoordonneesRDV = null;
				}
			}
			if (rendezVousGRC.AdresseRDV != null)
			{
				// The address is dropped for any non-physical appointment whatever it contains.
				// For a physical one, it is dropped only when label, postcode, town and country
				// are all empty.
				bool estVide2 = rendezVousGRC.TypeDeRdv != GRCTypeRDVEnum.Physique || (string.IsNullOrEmpty(rendezVousGRC.AdresseRDV.LibelleAdresse) && string.IsNullOrEmpty(rendezVousGRC.AdresseRDV.CodePostal) && string.IsNullOrEmpty(rendezVousGRC.AdresseRDV.Commune) && string.IsNullOrEmpty(rendezVousGRC.AdresseRDV.Pays));
				if (estVide2)
				{
					rendezVousGRC.AdresseRDV = null;
				}
			}
		}

		/// <summary>
		/// Describes the columns available for filtering events on the planning dashboard. It
		/// registers types through GRCRules before building the fields, then creates each field
		/// with a localized label, a binding path and a field type. Columns are grouped under
		/// either the CRM information label or the contact details label. The trailing flag marks
		/// the combo fields: type, date, tiers code and category.
		/// </summary>
		public static List<FilterField> DonnerInfosColonnesChampsEvenement()
		{
			GRCRules.EnregistrerTypePourFilterField();
			string infosGRC = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.InformationGRC");
			string coordonnees = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Coordonees");
			return new List<FilterField>
			{
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneType, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Type"), "TypeEvenement", FieldType.KeyLookUp, "GC.GestionCom.GRC.TypeEvenementLookupKind", true),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneDate, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Date"), "Date", FieldType.Date, string.Empty, true),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneCodeTiers, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.CodeTiers"), "CodeTiers", FieldType.Text, string.Empty, true),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneNomTiers, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.NomTiers"), "NomTiers", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonnePrenomTiers, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.PrenomTiers"), "PrenomTiers", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneAdresse, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Adresse"), "Adresse", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneCodePostal, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.CodePostal"), "CodePostal", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneCommune, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Commune"), "Commune", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneObjet, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Objet"), "Objet", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneLibelle, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Libelle"), "Libelle", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneCategorie, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Categorie"), "CategorieId", FieldType.ModalComboBox, "GC.GestionCom.Categorie", true),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneActionCommerciale, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.ActionCommerciale"), "ActionCommercialeId", FieldType.ModalComboBox, "GC.GestionCom.GRC.ActionCommercialeModale", false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneRappel, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Rappel"), "Rappel", FieldType.Boolean, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneTypeRDV, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.TypeRDV"), "TypeRDV", FieldType.KeyLookUp, "GC.GestionCom.GRC.TypeRDVLookupKind", false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneSens, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Sens"), "Sens", FieldType.KeyLookUp, "GC.GestionCom.GRC.SensLookupKind", false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneEtatAvancement, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.EtatAvancement"), "EtatAvancement", FieldType.Integer, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneEstTermine, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Termine"), "EstTermine", FieldType.Boolean, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneDateFin, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.DateEcheance"), "DateFin", FieldType.Date, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneEntreprise, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Entreprise"), "SocieteId", FieldType.Text, "EntrepriseFacturante", false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneTelephoneFixe, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.TelephoneFixe"), "TelephoneFixe", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneTelephonePortable, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.TelephonePortable"), "TelephonePortable", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(coordonnees, GRCCst.NomColonnesTableauBordPlanning.NomColonneEmail, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Email"), "Email", FieldType.Text, string.Empty, false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonnePriorite, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.Priorite"), "Priorite", FieldType.KeyLookUp, "GC.GestionCom.GRC.PrioriteLookupKind", false),
				DonnerInfosColonneChamp(infosGRC, GRCCst.NomColonnesTableauBordPlanning.NomColonneDateEstTermine, ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieTableauBordPlanningForm.DateFin"), "DateEstTermine", FieldType.Date, string.Empty, false)
			};
		}

		/// <summary>
		/// Thin adapter over FiltreAvanceeRules.CreerChampFiltrage. The group label comes first
		/// here and is moved to fifth place in the call.
		/// </summary>
		private static FilterField DonnerInfosColonneChamp(string infosACharger, string nomColonne, string libelleColonne, string bindingPath, FieldType typeChamp, string lookupKind = "", bool isComboField = false)
		{
			return FiltreAvanceeRules.CreerChampFiltrage(nomColonne, libelleColonne, bindingPath, typeChamp, infosACharger, lookupKind, isComboField);
		}

		/// <summary>
		/// Used when an event is prefilled from a container. When the event refers to exactly one
		/// non-empty tiers id, the client or supplier is looked up according to typeTiers, with any
		/// type other than Client treated as a supplier. If the lookup succeeds but finds nothing,
		/// the tiers list is cleared so the form starts without that tiers. In every other case, an
		/// empty successful result is returned and the event is left alone.
		/// </summary>
		private static BusinessResult VerifierExistenceTiers(EvenementGRC evenement, ComponentModel.IObjectProvider module, TypeTiersEnum typeTiers)
		{
			BusinessResult br = new BusinessResult();
			if (!evenement.ListeTiersId.FirstOrDefault<Guid>().IsNullOrEmpty() && evenement.ListeTiersId.Count == 1)
			{
				if (typeTiers == TypeTiersEnum.Client)
				{
					BusinessResult<Client> brCli = new BusinessResult<Client>();
					if (!evenement.ListeTiersId.IsNullOrEmpty())
					{
						if (evenement.ListeTiersId.Count == 1)
						{
							brCli = (module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription) as ClientUIService).DonnerElement(evenement.ListeTiersId.FirstOrDefault<Guid>());
						}
						else
						{
							brCli.Value = new Client();
						}
					}

					br.Merge(brCli);
					if (br.IsSuccess && brCli.Value == null)
					{
						evenement.ListeTiersId.Clear();
					}
				}
				else
				{
					BusinessResult<Fournisseur> brFour = new BusinessResult<Fournisseur>();
					if (!evenement.ListeTiersId.IsNullOrEmpty())
					{
						if (evenement.ListeTiersId.Count == 1)
						{
							brFour = (module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription) as FournisseurUIService).DonnerElement(evenement.ListeTiersId.FirstOrDefault<Guid>());
						}
						else
						{
							brFour.Value = new Fournisseur();
						}
					}
					
					br.Merge(brFour);
					if (br.IsSuccess && brFour.Value == null)
					{
						evenement.ListeTiersId.Clear();
					}
				}
			}
			return br;
		}

		/// <summary>
		/// Expands appointments into agenda items, one for each pair of collaborator and tiers. Two
		/// collaborators and three tiers give six items with the same Id, and an empty list on
		/// either side gives none. The appointment type is turned into its localized resource text.
		/// Contact fields are copied only when the appointment has a contacts object.
		/// </summary>
		public static List<RendezVousGRCAgendaUI> ConstruireListeRendezVousAgendaUI(IEnumerable<RendezVousGRC> listeRendezVousGRC)
		{
			Requires.NotNull(listeRendezVousGRC, "listeRendezVousGRC");
			List<RendezVousGRCAgendaUI> listeRDVAgendaUI = new List<RendezVousGRCAgendaUI>();
			foreach (RendezVousGRC rdv in listeRendezVousGRC)
			{
				foreach (Guid collaboId in rdv.ListeCollaborateurId)
				{
					foreach (Guid tiersId in rdv.ListeTiersId)
					{
						RendezVousGRCAgendaUI rdvAgendaUI = new RendezVousGRCAgendaUI
						{
							CollaborateurId = collaboId,
							Id = rdv.Id,
							Subject = rdv.Objet,
							End = rdv.DtFin,
							Start = rdv.DtDebut,
							CategorieId = rdv.CategorieId ?? Guid.Empty,
							TiersId = tiersId,
							TypeRendezVous = EnumHelper.GetResourceString<GRCTypeRDVEnum>(rdv.TypeDeRdv),
							TypeTiers = rdv.TypeTiers
						};
						if (rdv.CoordonneesRDV != null)
						{
							rdvAgendaUI.TelephoneFixe = rdv.CoordonneesRDV.TelephoneFixe;
							rdvAgendaUI.TelephonePortable = rdv.CoordonneesRDV.TelephonePortable;
							rdvAgendaUI.Email = rdv.CoordonneesRDV.Email;
						}
						listeRDVAgendaUI.Add(rdvAgendaUI);
					}
				}
			}
			return listeRDVAgendaUI;
		}

		/// <summary>
		/// Picks black or white text for display on a given background colour. It weighs the linear
		/// scRGB channels with the Rec. 709 luminance coefficients. For example, yellow (1, 1, 0)
		/// gives 0.9278, which is at least 0.5, so the text is black. Pure blue gives 0.0722, so
		/// the text is white. Alpha is ignored.
		/// </summary>
		public static Color CalculerCouleurVisibleSurAutreCouleur(Color couleur)
		{
			double densiteCouleurActivite = 0.2126 * (double)couleur.ScR + 0.7152 * (double)couleur.ScG + 0.0722 * (double)couleur.ScB;
			if (densiteCouleurActivite >= 0.5)
			{
				return Brushes.Black.Color;
			}
			return Brushes.White.Color;
		}
	}
}
