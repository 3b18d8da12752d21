/*
 * Validates a supplier's interprofession record using duplicate flags the caller has already
 * worked out, so the lookup against existing records happens outside and only its outcome arrives
 * here. Errors go into the caller's BusinessResult through AddError.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class FournisseurInterprofessionRules
	{
		/// <summary>
		/// Controle l'objet fournisseur interprofession par rapport aux regles de gestion.
		/// </summary> 
		/// <param name="fournisseurInterprofessionAControler">un objet fournisseurInterprofession</param> 
		public static void Controler(FournisseurInterprofession fournisseurInterprofessionAControler, bool fournisseurIdentique, bool numInterprofessionIdentique, string codeFournisseur, bool estAppliEspagne, BusinessResult br)
		{
			if (!GuidHelper.IsNullOrEmpty(fournisseurInterprofessionAControler.TiersId))
			{
				// fournisseurIdentique is considered only when TiersId is set. A missing TiersId
				// gives the required-data error instead, which reuses the generic code-required
				// message.
				if (fournisseurIdentique)
				{
					br.AddError(() => fournisseurInterprofessionAControler.TiersId, BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, codeFournisseur);
				}
			}
			else
			{
				br.AddError(() => fournisseurInterprofessionAControler.TiersId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
			}

			// String.IsNullOrEmpty does not trim, so a number made only of spaces counts as filled
			// in.
			if (String.IsNullOrEmpty(fournisseurInterprofessionAControler.NumInterprofession))
			{
				br.AddError(() => fournisseurInterprofessionAControler.NumInterprofession, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.FournisseurInterprofession.NumInterprofessionObligatoire);

			}
			else if (!estAppliEspagne)
			{
				// When estAppliEspagne is true, numInterprofessionIdentique is ignored and
				// duplicate numbers are accepted. The flag does not affect the required check
				// above.
				if (numInterprofessionIdentique)
				{
					br.AddError(() => fournisseurInterprofessionAControler.NumInterprofession, BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCuverie.FournisseurInterprofession.NumeroExisteDeja, fournisseurInterprofessionAControler.NumInterprofession);
				}
			}

		}
	}
}
