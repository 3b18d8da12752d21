/*
 * Passes list and single-item loads of interprofession suppliers straight through to the DAL.
 * Deletion and list saving run inside a GCDataAccessSession that is completed only when the merged
 * result is successful. SauverListeFournisseurInterprofession replaces the whole table: it deletes
 * every row first, then inserts each supplied item.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Service des FournisseurInterprofessions
	/// </summary>
	public class FournisseurInterprofessionService : ServiceBase, IFournisseurInterprofessionService
	{
		#region [membres IFournisseurInterprofessionService]

		/// <summary>
		/// Obtient la liste des FournisseurInterprofessions.
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<FournisseurInterprofession>> ChargerListeFournisseurInterprofession()
		{
			return FournisseurInterprofessionDAL.ChargerListeFournisseurInterprofession();
		}

		/// <summary>
		/// Obtient un FournisseurInterprofession.
		/// </summary>
		/// <param name="tiersId">Identifiant technique du FournisseurInterprofession.</param>
		/// <returns></returns>
		public BusinessResult<FournisseurInterprofession> ChargerFournisseurInterprofession(Guid tiersId)
		{
			return FournisseurInterprofessionDAL.ChargerFournisseurInterprofession(tiersId);
		}

		/// <summary>
		/// Supprime un FournisseurInterprofession.
		/// </summary>
		/// <param name="tiersId">Identifiant technique du FournisseurInterprofession.</param>
		/// <returns></returns>
		public BusinessResult SupprimerFournisseurInterprofession(Guid tiersId)
		{
			BusinessResult resultat = new BusinessResult();

			using (var session = new GCDataAccessSession(resultat, typeof(FournisseurInterprofessionService)))
			{
				// The DAL result is merged so that its errors decide below whether the session is
				// completed.
				BusinessResult result = FournisseurInterprofessionDAL.SupprimerFournisseurInterprofession(tiersId);

				resultat.Merge(result);

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}

		/// <summary>
		/// Sauve la liste passée en param. Supprime toute la table d'abord.
		/// </summary>
		/// <param name="fournisseursInterprofession"></param>
		/// <returns></returns>
		public BusinessResult SauverListeFournisseurInterprofession(IList<FournisseurInterprofession> fournisseursInterprofession)
		{
			BusinessResult resultat = new BusinessResult();

			using (var session = new GCDataAccessSession(resultat, typeof(FournisseurInterprofessionService)))
			{
				// Because all rows are deleted before the inserts, the list passed in becomes the
				// full content, and an empty list leaves the table empty once the session
				// completes.
				BusinessResult result = FournisseurInterprofessionDAL.SupprimerFournisseursInterprofessions();

				resultat.Merge(result);

				// Inserts are skipped when the delete reported violations; otherwise every item is
				// attempted, the loop does not stop on a failing insert, and every result is
				// merged into resultat.
				if (fournisseursInterprofession.Count > 0 && !resultat.HasViolations())
				{
					foreach (FournisseurInterprofession fou in fournisseursInterprofession)
					{
						BusinessResult _resultat = FournisseurInterprofessionDAL.EnregistreFournisseurInterprofession(fou);

						resultat.Merge(_resultat);
					}
				}

				// Complete is called once for the delete and all inserts together, and only when
				// none of them failed.
				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}


		#endregion
	}
}
