/*
 * Checks an Encepagement for a required CepageId and a consistent order of its plantation and
 * reform dates, adding errors to the caller's BusinessResult through AddError. A separate step
 * gives a new entity a fresh Guid, and duplication deep-copies into a new instance.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class EncepagementRules
	{
		/// <summary>
		/// Controle l'objet encepagement par rapport aux regles de gestion.
		/// </summary> 
		/// <param name="encepagementAControler">un objet encepagement</param>
		public static void Controler(Encepagement encepagementAControler, BusinessResult br)
		{
			if (GuidHelper.IsNullOrEmpty(encepagementAControler.CepageId))
			{
				br.AddError(() => encepagementAControler.CepageId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.Encepagement.CepageObligatoire);
			}

			// The order check needs both dates. A reform date equal to the plantation date passes,
			// and only a plantation strictly later than the reform is flagged, with the error
			// placed on DtReforme.
			if (encepagementAControler.DtReforme != null && encepagementAControler.DtPlantation != null)
			{
				if (encepagementAControler.DtPlantation > encepagementAControler.DtReforme)
				{
					br.AddError(() => encepagementAControler.DtReforme, BusinessErrorKindsCuverie.Encepagement.DateReformeInferieureDatePlantation, BusinessErrorResCuverie.Encepagement.DateReformeInferieureDatePlantation);
				}
			}
		}

		public static void Initialiser(Encepagement encepagementAInitialiser)
		{
			encepagementAInitialiser.Id = Guid.NewGuid();
		}

		public static Encepagement DupliquerEntiteEncepagement(Encepagement encepagementADupliquer)
		{
			Encepagement encepagementDuplique = new Encepagement();
			CloneableManager.DeepCopy(encepagementADupliquer, encepagementDuplique);
			return encepagementDuplique;
		}
	}
}
