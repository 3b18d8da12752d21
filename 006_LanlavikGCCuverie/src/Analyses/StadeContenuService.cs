/*
 * Keeps a per-content history of stage entry and exit movements, built from a list of dated stage
 * assignments. SauverStadesContenus sorts the assignments by date and compares each one with the
 * stage the data layer reports at that date. Through the private helpers it then deletes
 * conflicting stored movements and buffers new ENTREE or SORTIE movements, writing them in one
 * data-layer call per date group. The helpers share the caller's movement buffer and
 * BusinessResult, so their additions only reach storage when that buffer is flushed. The other
 * public methods delete movements along with their contents, or load movement histories and the
 * contents they refer to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Analyses
{
	/// <summary>
	/// Most public methods pass straight through to StadeContenuDAL. The stage-saving and deletion
	/// methods combine several DAL and service calls and merge each result into one BusinessResult.
	/// </summary>
	public class StadeContenuService : ServiceBase, IStadeContenuService
	{
		#region StadeContenu

		/// <summary>
		/// Pass-through to the same DAL lookup that SauverStadesContenus uses to find the stage in
		/// force before it writes movements.
		/// </summary>
		public BusinessResult<StadeContenu> ChargerStadeContenuADateParContenuId(DateTime dt, Guid contenuId)
		{
			return StadeContenuDAL.ChargerStadeContenuADateParContenuId(dt, contenuId);
		}

		public BusinessResult<Dictionary<Guid, StadeContenu>> ChargerStadesContenusADate(DateTime dt)
		{
			return StadeContenuDAL.ChargerStadesContenusADate(dt);
		}

		public BusinessResult SauverStadesContenus(List<StadeContenu> stadesContenus)
		{
			// Works on a copy ordered by Dt, so the caller's list keeps its order and movements
			// are built in date order. A null list throws here, in Cast.
			List<StadeContenu> stadesContenusSortis = new List<StadeContenu>();

			stadesContenusSortis.AddRange(from stadeContenu in stadesContenus.Cast<StadeContenu>()
			                              orderby stadeContenu.Dt
			                              select stadeContenu);

			BusinessResult br = new BusinessResult();

			List<StadeContenuMvt> listStadesContenuMvt = new List<StadeContenuMvt>();

			// MinValue marks that no date group has started yet. For the first item the buffer is
			// still empty, so no flush happens.
			DateTime dtSaisieEnCours = DateTime.MinValue;

			foreach (StadeContenu stadeContenu in stadesContenusSortis)
			{
				// Flushes the buffer when the date changes, so DAL reads for the next date group
				// already see the movements written for earlier groups. Movements for the current
				// date stay buffered, and reads within that group don't see them.
				if (!DateHelper.IsEqualTo(dtSaisieEnCours, stadeContenu.Dt)
				    && !EnumerableHelper.IsNullOrEmpty(listStadesContenuMvt))
				{
					List<StadeContenuMvt> stadesContenusAsauver = new List<StadeContenuMvt>();
					// The second orderby replaces the first as the primary key, and the LINQ sort
					// is stable. The result is ordered by Dt, with movements on the same day kept
					// in descending TypeMvtESId order.
					stadesContenusAsauver.AddRange(from stadeContenuMvt in listStadesContenuMvt.Cast<StadeContenuMvt>()
					                               orderby stadeContenuMvt.TypeMvtESId descending
					                               orderby stadeContenuMvt.Dt
					                               select stadeContenuMvt);

					br.Merge(StadeContenuDAL.SauverStadesContenus(stadesContenusAsauver));

					listStadesContenuMvt = new List<StadeContenuMvt>();
				}

				dtSaisieEnCours = stadeContenu.Dt;

				bool stadeActuel = true;

				// Stage in force for this content at the entry date. Null means no stage record
				// exists there yet.
				BusinessResult<StadeContenu> brStadeContenu = StadeContenuDAL.ChargerStadeContenuADateParContenuId(stadeContenu.Dt,
				                                                                                                   stadeContenu.ContenuId);
				br.Merge(brStadeContenu);

				if (brStadeContenu.Value != null)
				{
					if (GuidHelper.IsEqual(stadeContenu.StadeId, brStadeContenu.Value.StadeId))
					{
						// The same stage is already in force, so there is nothing to write. This
						// also skips the IsSuccess check at the bottom of the loop body.
						continue;
					}

					// Must run before the branches below. On a same-day change it deletes the
					// stored ENTREE and a matching SORTIE, and its false result stops
					// EnregistrerAvecStadeEnCours from adding a SORTIE for the old stage.
					stadeActuel = SupprimerEntreeEtOuSortiePourDatesIdentiques(stadeContenu, brStadeContenu, br);

					// An empty stage means the content leaves its current stage without entering a
					// new one.
					if (GuidHelper.IsNullOrEmpty(stadeContenu.StadeId))
					{
						EnregistrerStadeVide(stadeContenu, listStadesContenuMvt, brStadeContenu, br);
					}

					else if (!GuidHelper.IsNullOrEmpty(brStadeContenu.Value.StadeId))
					{
						EnregistrerAvecStadeEnCours(stadeContenu, listStadesContenuMvt, brStadeContenu, stadeActuel, br);
					}

					else
					{
						// A record exists but carries no stage. Later movements are reconciled
						// first, then the state is re-read because CreerSortie may have deleted
						// stored movements, and the new stage is entered only if the reloaded
						// stage differs.
						CreerSortie(stadeContenu, listStadesContenuMvt, br);

						BusinessResult<StadeContenu> brStadeContenuSuivant
							= StadeContenuDAL.ChargerStadeContenuADateParContenuId(stadeContenu.Dt,
							                                                       stadeContenu.ContenuId);
						br.Merge(brStadeContenuSuivant);

						if (brStadeContenuSuivant.Value != null
						    && brStadeContenuSuivant.Value.StadeId != stadeContenu.StadeId)
						{
							listStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
							                                              stadeContenu.StadeId.Value,
							                                              CuverieCst.TypeMouvementES.ENTREE));
						}
					}
				}

				else if (!GuidHelper.IsNullOrEmpty(stadeContenu.StadeId))
				{
					// No stage record exists at this date. Movements already stored after it are
					// handled first, then the new stage is always entered.
					CreerSortie(stadeContenu, listStadesContenuMvt, br);

					listStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
					                                              stadeContenu.StadeId.Value,
					                                              CuverieCst.TypeMouvementES.ENTREE));
				}

				// Stops at the first failure. Movements still in the buffer are not saved.
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			// Writes the last date group, which the loop itself never flushes.
			if (!EnumerableHelper.IsNullOrEmpty(listStadesContenuMvt))
			{
				List<StadeContenuMvt> stadesContenusAsauver = new List<StadeContenuMvt>();
				stadesContenusAsauver.AddRange(from stadeContenuMvt in listStadesContenuMvt.Cast<StadeContenuMvt>()
				                               orderby stadeContenuMvt.TypeMvtESId descending
				                               orderby stadeContenuMvt.Dt
				                               select stadeContenuMvt);

				br.Merge(StadeContenuDAL.SauverStadesContenus(stadesContenusAsauver));
			}

			return br;
		}

		/// <summary>
		/// Handles a switch from one non-empty stage to another. It reconciles any later movement,
		/// then closes the old stage with a SORTIE unless the change falls on the same day as the
		/// current record. Finally it re-reads the state and adds an ENTREE for the new stage
		/// unless the store already reports that stage.
		/// </summary>
		private static void EnregistrerAvecStadeEnCours(StadeContenu stadeContenu,
		                                                List<StadeContenuMvt> listeStadesContenuMvt,
		                                                BusinessResult<StadeContenu> brStadeContenu,
		                                                bool stadeActuel,
		                                                BusinessResult br)
		{
			BusinessResult<StadeContenuMvt> brStadeContenuMvtUlterieur
				= StadeContenuDAL.ChargerStadeContenuUlterieurParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
			br.Merge(brStadeContenuMvtUlterieur);

			if (brStadeContenuMvtUlterieur.Value != null)
			{
				CreerSortie(stadeContenu, listeStadesContenuMvt, br);
			}

			if (stadeActuel)
			{
				listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
				                                               brStadeContenu.Value.StadeId.Value,
				                                               CuverieCst.TypeMouvementES.SORTIE));
			}

			// Re-read because CreerSortie may have deleted stored movements. Buffered movements
			// are not yet visible to this read.
			brStadeContenu = StadeContenuDAL.ChargerStadeContenuADateParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
			br.Merge(brStadeContenu);

			if (brStadeContenu.Value == null)
			{
				listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
				                                               stadeContenu.StadeId.Value,
				                                               CuverieCst.TypeMouvementES.ENTREE));
			}

			else if (brStadeContenu.Value.StadeId != stadeContenu.StadeId)
			{
				StadeContenuDAL.ChargerStadeContenuActuelOuUlterieurParContenuId(stadeContenu.Dt.Date, stadeContenu.ContenuId);

				listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
				                                               stadeContenu.StadeId.Value,
				                                               CuverieCst.TypeMouvementES.ENTREE));
			}
		}

		/// <summary>
		/// Handles a change to no stage. It deletes the next stored movement after the date, and
		/// adds a SORTIE for the stage in force only when the current record is from an earlier
		/// day. A record from the same day is handled by
		/// SupprimerEntreeEtOuSortiePourDatesIdentiques instead.
		/// </summary>
		private static void EnregistrerStadeVide(StadeContenu stadeContenu, List<StadeContenuMvt> listeStadesContenuMvt,
		                                         BusinessResult<StadeContenu> brStadeContenu, BusinessResult br)
		{
			BusinessResult<StadeContenuMvt> brStadeContenuMvtUlterieur
				= StadeContenuDAL.ChargerStadeContenuUlterieurParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
			br.Merge(brStadeContenuMvtUlterieur);

			if (brStadeContenuMvtUlterieur.Value != null)
			{
				BusinessResult brSupprimer
					= StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvtUlterieur.Value.Id);
				br.Merge(brSupprimer);
			}

			if (stadeContenu.Dt.Date != brStadeContenu.Value.Dt.Date)
			{
				listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenu,
				                                               brStadeContenu.Value.StadeId.Value,
				                                               CuverieCst.TypeMouvementES.SORTIE));
			}
		}

		/// <summary>
		/// Acts only when the new entry falls on the same calendar day as the stage in force. It
		/// then deletes the first movement at or after that day if it is an ENTREE, re-reads, and
		/// deletes the next movement if it is a SORTIE of the new stage. It returns false in that
		/// case and true otherwise; for example, an entry on the same day as the current record
		/// gives false, while one a day later gives true.
		/// </summary>
		private static bool SupprimerEntreeEtOuSortiePourDatesIdentiques(StadeContenu stadeContenu,
		                                                                 BusinessResult<StadeContenu> brStadeContenu,
		                                                                 BusinessResult br)
		{
			bool stadeActuel = true;

			if (stadeContenu.Dt.Date == brStadeContenu.Value.Dt.Date)
			{
				BusinessResult<StadeContenuMvt> brStadeContenuMvt
					= StadeContenuDAL.ChargerStadeContenuActuelOuUlterieurParContenuId(stadeContenu.Dt.Date,
					                                                                   stadeContenu.ContenuId);

				if (brStadeContenuMvt.Value != null
				    && brStadeContenuMvt.Value.TypeMvtESId == CuverieCst.TypeMouvementES.ENTREE)
				{
					br.Merge(StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvt.Value.Id));

					brStadeContenuMvt = StadeContenuDAL.ChargerStadeContenuActuelOuUlterieurParContenuId(stadeContenu.Dt.Date,
					                                                                                     stadeContenu.
					                                                                                     	ContenuId);
				}

				if (brStadeContenuMvt.Value != null
				    && brStadeContenuMvt.Value.TypeMvtESId == CuverieCst.TypeMouvementES.SORTIE)
				{
					if (brStadeContenuMvt.Value.StadeId == stadeContenu.StadeId)
					{
						br.Merge(StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvt.Value.Id));
					}
				}

				stadeActuel = false;
			}
			return stadeActuel;
		}

		/// <summary>
		/// Reconciles what is stored after the entry date before a new stage is entered. If a later
		/// movement exists, it is deleted; when its stage differs from the new one, a SORTIE for
		/// the new stage is buffered at that movement's date. If nothing follows, the SORTIE date
		/// is taken from the content's descendance instead.
		/// </summary>
		private static void CreerSortie(StadeContenu stadeContenu, List<StadeContenuMvt> listeStadesContenuMvt,
		                                BusinessResult br)
		{
			BusinessResult<StadeContenuMvt> brStadeContenuMvtUlterieur
				= StadeContenuDAL.ChargerStadeContenuUlterieurParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
			br.Merge(brStadeContenuMvtUlterieur);

			if (brStadeContenuMvtUlterieur.Value != null)
			{
				BusinessResult brSupprimer
					= StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvtUlterieur.Value.Id);
				br.Merge(brSupprimer);

				// Only ContenuId and Dt are set, because CreerStadeContenuMvt reads just these;
				// the date is the deleted movement's date.
				StadeContenu stadeContenuPrecedent = new StadeContenu
				                                     	{
				                                     		ContenuId = brStadeContenuMvtUlterieur.Value.ContenuId,
				                                     		Dt = brStadeContenuMvtUlterieur.Value.Dt
				                                     	};

				// Same query as above, but run after the deletion, so it returns the movement that
				// followed the deleted one, or null.
				BusinessResult<StadeContenuMvt> brStadeContenuMvtUlterieurPrecedent
					= StadeContenuDAL.ChargerStadeContenuUlterieurParContenuId(stadeContenu.Dt, stadeContenu.ContenuId);
				br.Merge(brStadeContenuMvtUlterieurPrecedent);

				if (stadeContenu.StadeId != brStadeContenuMvtUlterieur.Value.StadeId)
				{
					if (brStadeContenuMvtUlterieurPrecedent.Value == null
					    || brStadeContenuMvtUlterieurPrecedent.Value.StadeId != stadeContenu.StadeId)
					{
						listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenuPrecedent,
						                                               stadeContenu.StadeId.Value,
						                                               CuverieCst.TypeMouvementES.SORTIE));

						if (brStadeContenuMvtUlterieur.Value.TypeMvtESId == CuverieCst.TypeMouvementES.ENTREE)
						{
							// The deleted ENTREE keeps its Id and is written again with the
							// buffered group.
							listeStadesContenuMvt.Add(brStadeContenuMvtUlterieur.Value);
						}

						else if (brStadeContenuMvtUlterieurPrecedent.Value != null)
						{
							// The following movement is deleted from storage and buffered again,
							// so it is rewritten together with the new SORTIE.
							br.Merge(
								StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvtUlterieurPrecedent.Value.Id));

							listeStadesContenuMvt.Add(brStadeContenuMvtUlterieurPrecedent.Value);
						}

					}
					else if (brStadeContenuMvtUlterieurPrecedent.Value != null
					         && brStadeContenuMvtUlterieurPrecedent.Value.TypeMvtESId == CuverieCst.TypeMouvementES.ENTREE)
					{
						// An ENTREE into the new stage right after the deleted movement is
						// removed.
						br.Merge(
							StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvtUlterieurPrecedent.Value.Id));
					}
				}
			}

			else
			{
				TraçabiliteService traçabiliteService = new TraçabiliteService();
				// Loads the descendance to depth 1. The creation date of the second listed content
				// becomes the SORTIE date; with fewer than two contents, no SORTIE is added.
				BusinessResult<Traça> brTraçaDescendance = traçabiliteService.ChargerDescendancePartielle(stadeContenu.ContenuId, 1);
				br.Merge(brTraçaDescendance);

				// Returns on any failure merged so far, not only a failure of the descendance
				// load.
				if (!br.IsSuccess)
				{
					return;
				}

				if (brTraçaDescendance.Value.Contenus.Count >= 2 && brTraçaDescendance.Value.Contenus[1] != null)
				{
					StadeContenu stadeContenuSuivant = new StadeContenu
					                                   	{
					                                   		ContenuId = stadeContenu.ContenuId, Dt = brTraçaDescendance.Value.Contenus[1].DtCreation
					                                   	};

					listeStadesContenuMvt.Add(CreerStadeContenuMvt(stadeContenuSuivant,
					                                               stadeContenu.StadeId.Value,
					                                               CuverieCst.TypeMouvementES.SORTIE));
				}
			}
		}
		#endregion

		#region ContenuStade

		/// <summary>
		/// For each content, clears the SORTIE movements its parents recorded on the day the
		/// content was created. It then deletes the stage records of all listed contents in one
		/// call. Any failure returns before that final deletion, leaving the movement deletions
		/// already made in place.
		/// </summary>
		public BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds)
		{
			BusinessResult br = new BusinessResult();

			foreach (Guid contenuId in contenusIds)
			{
				TraçabiliteService traçabiliteService = new TraçabiliteService();
				var brAscendance = traçabiliteService.ChargerAscendancePartielle(contenuId, 1);
				br.Merge(brAscendance);

				if (!br.IsSuccess)
				{
					return br;
				}

				if (brAscendance.Value != null)
				{
					foreach (Contenu contenu in brAscendance.Value.Contenus)
					{
						// Skips the content itself if the ascendance lists it.
						if (!Equals(contenu.Id, contenuId))
						{
							BusinessResult brDtCreation;
							// Uses the creation date of the content being deleted, not of the
							// parent, as the date for looking up the parent's movement.
							DateTime contenuDtCreation = new ContenuService().ChargerDateCreationContenu(contenuId, out brDtCreation);

							br.Merge(brDtCreation);

							if (!br.IsSuccess)
							{
								return br;
							}

							var brStadeContenuMvt = ChargerStadeContenuMvtADateParContenuId(contenuDtCreation, contenu.Id);
							br.Merge(brStadeContenuMvt);

							if (!br.IsSuccess)
							{
								return br;
							}

							// Only a SORTIE at that date is deleted; a parent's ENTREE is kept.
							if (brStadeContenuMvt.Value != null
							    && string.Equals(brStadeContenuMvt.Value.TypeMvtESId,
							                     CuverieCst.TypeMouvementES.SORTIE))
							{
								br.Merge(StadeContenuDAL.SupprimerStadeContenuMvtParId(brStadeContenuMvt.Value.Id));
							}
						}
					}
				}
			}

			br.Merge(StadeContenuDAL.SupprimerStadesContenusParContenusIds(contenusIds));

			return br;
		}

		/// <summary>
		/// Movement dates are truncated to the day: a time of 14:30 becomes 00:00 of the same day.
		/// This is why same-day comparisons elsewhere use Dt.Date. Each movement gets a fresh Id.
		/// </summary>
		private static StadeContenuMvt CreerStadeContenuMvt(StadeContenu stadeContenu, Guid stadeId,
		                                                    string entreeSortie)
		{
			return new StadeContenuMvt
			       	{
			       		ContenuId = stadeContenu.ContenuId, Dt = stadeContenu.Dt.Date, Id = Guid.NewGuid(), StadeId = stadeId, TypeMvtESId = entreeSortie
			       	};
		}
		#endregion

		#region StadeContenuMvt

		/// <summary>
		/// Pass-through. A null enDate is handed to the DAL as is.
		/// </summary>
		public BusinessResult<List<StadeContenuMvt>> ChargerHistoriqueListeStadeContenuMvt(Guid contenuId, DateTime? enDate)
		{
			return StadeContenuDAL.ChargerHistoriqueListeStadeContenu(contenuId, enDate);
		}

		/// <summary>
		/// Concatenates the history of each content up to enDate. On the first failure or null
		/// result it stops and returns what was gathered so far, with the failure merged in.
		/// </summary>
		public static BusinessResult<List<StadeContenuMvt>> ChargerListeStadeContenuMvtParContenuIds(List<Guid> contenuIds,
		                                                                                              DateTime enDate)
		{
			BusinessResult<List<StadeContenuMvt>> brHistoriqueListeStadeContenuMvt
				= new BusinessResult<List<StadeContenuMvt>>();

			// Initialised so that callers can enumerate Value even when the id list is empty or
			// the first load fails.
			brHistoriqueListeStadeContenuMvt.Value = new List<StadeContenuMvt>();

			foreach (Guid contenuId in contenuIds)
			{
				BusinessResult<List<StadeContenuMvt>> brContenu
					= StadeContenuDAL.ChargerHistoriqueListeStadeContenu(contenuId, enDate);
				brHistoriqueListeStadeContenuMvt.Merge(brContenu);

				if (!brContenu.IsSuccess || brContenu.Value == null)
				{
					break;
				}

				brHistoriqueListeStadeContenuMvt.Value.AddRange(brContenu.Value);
			}

			return brHistoriqueListeStadeContenuMvt;
		}

		/// <summary>
		/// Loads the movements of all contents, then loads each movement's content list entry at
		/// enDate with the vin and cuve load options. ContenuListeComparer collapses duplicates, so
		/// a content with several movements is listed once. Per-content failures are merged into
		/// the result, but the loop carries on.
		/// </summary>
		public BusinessResult<List<StadeContenuMvt>> ChargerDonneesListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate, out List<ContenuListe> listeContenus)
		{
			InventaireService inventaireService = new InventaireService();
			listeContenus = new List<ContenuListe>();

			HashSet<ContenuListe> hlisteContenu = new HashSet<ContenuListe>(new ContenuListeComparer());

			var br = ChargerListeStadeContenuMvtParContenuIds(
				contenuIds,
				enDate);

			ContenuListeInfosAChargerEnum contenuListeInfosAChargerEnum = ContenuListeInfosAChargerEnum.vin;
			ContenantListeInfosAChargerEnum contenantListeInfosAChargerEnum = ContenantListeInfosAChargerEnum.cuve;

			foreach (StadeContenuMvt histoContenu in br.Value)
			{
				BusinessResult brContenuListe;
				ContenuListe contenu =
					inventaireService.ChargerContenuListe(new Guid?(histoContenu.ContenuId), new Guid?(), null, enDate,
					                                      contenuListeInfosAChargerEnum, contenantListeInfosAChargerEnum,
					                                      out brContenuListe);
				br.Merge(brContenuListe);

				if (brContenuListe.IsSuccess && contenu != null)
				{
					hlisteContenu.Add(contenu);
				}
			}

			// The order follows HashSet enumeration, not movement order.
			listeContenus.AddRange(hlisteContenu);

			return br;
		}

		/// <summary>
		/// Pass-through. SupprimerStadesContenusParContenusIds uses it to find a parent's movement
		/// on a creation date.
		/// </summary>
		public BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtADateParContenuId(DateTime dt, Guid contenuId)
		{
			return StadeContenuDAL.ChargerStadeContenuMvtADateParContenuId(dt, contenuId);
		}

		/// <summary>
		/// Pass-through to the DAL lookup of the movement before the given date.
		/// </summary>
		public BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtAnterieurADateParContenuId(DateTime dt, Guid contenuId)
		{
			return StadeContenuDAL.ChargerStadeContenuMvtAnterieurADateParContenuId(dt, contenuId);
		}


		#endregion
	}
}
