/*
 * Loads the grape-variety (Cepage) list and saves a batch of additions, modifications and
 * deletions inside one GCDataAccessSession. SauverCepages runs the deletions, then the Controler
 * duplicate check, then the modifications, then the additions, and stops at the first step that
 * fails. Controler reloads the stored list through ChargerCepages and compares each incoming Code
 * and Libelle against it.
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
	/// Service des Cepages
	/// </summary>
	public class CepageService : ServiceBase, ICepageService
	{
		/// <summary>
		/// Renvoi la liste des cepages
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<Cepage>> ChargerCepages()
		{
			// Delegates straight to the DAL; any load error comes back inside the returned
			// BusinessResult.
			return CepageDAL.ChargerCepages();
		}

		/// <summary>
		/// Sauvegarde les cepages en les ajoutant, les modifiants ou les supprimants
		/// </summary>
		/// <param name="cepagesAjoutes"></param>
		/// <param name="cepagesModifies"></param>
		/// <param name="cepagesSupprimesIds"></param>
		/// <returns></returns>
		public BusinessResult SauverCepages(IEnumerable<Cepage> cepagesAjoutes, IEnumerable<Cepage> cepagesModifies, IEnumerable<Guid> cepagesSupprimesIds)
		{
			BusinessResult resultat = new BusinessResult();

			// The session shares resultat, and Complete is reached only when all four steps
			// succeeded, so any failure leaves the session uncompleted when it is disposed.
			using (var session = new GCDataAccessSession(resultat, typeof(CepageService)))
			{
				resultat.Merge(CepageDAL.SupprimerCepages(cepagesSupprimesIds));
				if (resultat.IsSuccess)
				{
					// The check runs after the deletions and before any new or changed row is
					// written, so it compares against the list as reloaded at this point.
					resultat.Merge(Controler(cepagesAjoutes, cepagesModifies));
					if (resultat.IsSuccess)
					{
						resultat.Merge(CepageDAL.ModifierCepages(cepagesModifies));
						if (resultat.IsSuccess)
						{
							resultat.Merge(CepageDAL.AjouterCepages(cepagesAjoutes));
							if (resultat.IsSuccess)
							{
								session.Complete();
							}
						}
					}
				}
			}

			return resultat;
		}

		/// <summary>
		/// Controle les donnees dans les cepages
		/// </summary>
		/// <param name="cepagesAjoutes"></param>
		/// <param name="cepagesModifies"></param>
		/// <returns></returns>
		private BusinessResult Controler(IEnumerable<Cepage> cepagesAjoutes, IEnumerable<Cepage> cepagesModifies)
		{
			// The load result is reused as the return value, so a load error is reported as a
			// failed check; a null or empty list skips every comparison.
			BusinessResult<List<Cepage>> resultat = ChargerCepages();
			if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultat.Value))
			{
				List<Cepage> listeCepages = resultat.Value;

				foreach (Cepage cepage in listeCepages)
				{
					foreach (Cepage cepageAjoute in cepagesAjoutes)
					{
						// string.Equals here is case-sensitive, and one error is added for each
						// stored row that matches.
						if (cepageAjoute.Code.Equals(cepage.Code))
						{
							resultat.AddError<String>(() => cepageAjoute.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, cepageAjoute.Code);
						}
						if (cepageAjoute.Libelle.Equals(cepage.Libelle))
						{
							resultat.AddError<String>(() => cepageAjoute.Libelle, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, cepageAjoute.Libelle);
						}
					}

					foreach (Cepage cepageModifie in cepagesModifies)
					{
						// A modified row is not compared with its own stored version: with a
						// stored row of Id X and Code A, a modification of X that keeps Code A
						// passes, while a row with another Id sending Code A gets CodeExisteDeja.
						if (!Lanlavik.GuidHelper.IsEqual(cepageModifie.Id, cepage.Id))
						{

                            if (cepageModifie.Code.Equals(cepage.Code))
							{
								resultat.AddError<String>(() => cepageModifie.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, cepageModifie.Code);
							}
							if (cepageModifie.Libelle.Equals(cepage.Libelle))
							{
								resultat.AddError<String>(() => cepageModifie.Libelle, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, cepageModifie.Libelle);
							}
						}
					}
				}
            }

			return resultat;
		}
	}
}
