/*
 * Gives a Cepage a fresh Guid identity and checks it against business rules, with every check
 * building and returning its own BusinessResult rather than filling one passed in. The basic check
 * needs a non-blank Code and Libelle, and a separate check needs TypeRaisinId. The uniqueness
 * checks compare the trimmed Code or Libelle, ignoring case, against a supplied list and skip the
 * entry that has the same Id. Callers merge the returned results themselves, and no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class CepageRules
	{
		/// <summary>
		/// Initialisation d'un cepage
		/// </summary>
		/// <param name="cepageAInitialiser">Cepage a initialiser</param>
		public static void Initialiser(Cepage cepageAInitialiser)
		{
			// A new Guid is set on every call, so calling this on an existing entity replaces its
			// identity. The uniqueness checks below rely on Id to recognise the entity itself in
			// the list.
			cepageAInitialiser.Id = Guid.NewGuid();
		}

		/// <summary>
		/// Controle l'objet cepage par rapport aux regles de gestion.
		/// </summary>
		/// <param name="cepageAControler">un objet cepage</param>
		/// <returns>Retourne un BusinessResult</returns>
		public static BusinessResult Controler(Cepage cepageAControler)
		{
			BusinessResult br = new BusinessResult();
			// A Code made only of spaces counts as missing. The Code and Libelle checks are
			// independent, so a Cepage lacking both gets two errors in the same result.
			if (StringHelperGc.IsNullOrEmptyWithTrim(cepageAControler.Code))
			{
				br.AddError(() => cepageAControler.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
			}
			if (StringHelperGc.IsNullOrEmptyWithTrim(cepageAControler.Libelle))
			{
				br.AddError(() => cepageAControler.Libelle, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
			}
			return br;
		}

		/// <summary>
		/// Contrôle si le type raisin est renseigné.
		/// </summary>
		/// <param name="cepageAControler">un objet cepage</param>
		/// <returns>Retourne un BusinessResult</returns>
		public static BusinessResult ControlerRaisinObligatoire(Cepage cepageAControler)
		{
			BusinessResult br = new BusinessResult();

			// The same blank-after-trim test as in Controler, applied to TypeRaisinId and returned
			// in its own BusinessResult.
			if (StringHelperGc.IsNullOrEmptyWithTrim(cepageAControler.TypeRaisinId))
			{
				br.AddError(() => cepageAControler.TypeRaisinId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.Cepage.RaisinObligatoire);
			}

			return br;
		}

		public static BusinessResult ControlerUniciteCode(Cepage cepageAControler, IEnumerable<Cepage> listeCepages)
		{
			BusinessResult br = new BusinessResult();

			// Only the controlled Code is trimmed. Entries in listeCepages are compared as stored,
			// so a listed code with trailing spaces does not match.
			if (!cepageAControler.Code.IsNullOrEmpty())
			{
				// Example: Code " Merlot " is trimmed to "Merlot" and matches a listed "MERLOT"
				// that has another Id, giving CodeExisteDeja. The Cepage's own entry, found by its
				// Id, is ignored, so editing an entity does not flag it against itself.
				Cepage cepage = listeCepages.Where(cepage2 => cepage2.Code.Equals(cepageAControler.Code.Trim(), StringComparison.CurrentCultureIgnoreCase) && !cepage2.Id.Equals(cepageAControler.Id)).FirstOrDefault();
				if (cepage != null)
				{
					br.AddError(() => cepageAControler.Code, BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, cepageAControler.Code);
				}
			}

			return br;
		}

		public static BusinessResult ControlerUniciteLibelle(Cepage cepageAControler, IEnumerable<Cepage> listeCepages)
		{
			BusinessResult br = new BusinessResult();

			if (!cepageAControler.Libelle.IsNullOrEmpty())
			{
				// The same rule as the code check, applied to Libelle: trimmed, compared without
				// case under the current culture, and excluding the entry with the same Id.
				Cepage cepage = listeCepages.Where(cepage2 => cepage2.Libelle.Equals(cepageAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase) && !cepage2.Id.Equals(cepageAControler.Id)).FirstOrDefault();
				if (cepage != null)
				{
					br.AddError(() => cepageAControler.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResCommon.ErreursCommunes.LibelleExisteDeja, cepageAControler.Libelle);
				}
			}

			return br;
		}
	}
}
