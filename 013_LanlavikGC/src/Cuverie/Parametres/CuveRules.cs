/*
 * Extends the container rules to Cuve. Validation runs ContenantRules.Controler first and then
 * adds the Cuve-specific checks to the same BusinessResult. Initialisation defers entirely to
 * ContenantRules.Initialiser, and duplication deep-copies into a new Cuve instance through
 * CloneableManager.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class CuveRules
	{
		/// <summary>
		/// Controle l'objet cuve par rapport aux regles de gestion.
		/// </summary> 
		/// <param name="cuveAControler">un objet cuve</param> 
		public static void Controler(Cuve cuveAControler, BusinessResult br)
		{
			ContenantRules.Controler(cuveAControler, br);
			// Runs after the shared container checks, so this violation joins theirs in the same
			// result.
			if (GuidHelper.IsNullOrEmpty(cuveAControler.TypeCuveId))
			{
				br.EntitiesRef[cuveAControler].PropertiesRef["TypeCuveId"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.TypeCuveObligatoire);
			}
			// Hauteur is optional, and only a value below zero is flagged, so 0 passes.
			if(cuveAControler.Hauteur != null && cuveAControler.Hauteur.Value < 0)
			{
				br.EntitiesRef[cuveAControler].PropertiesRef["Hauteur"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif, BusinessViolationLevel.Job, BusinessErrorResCuverie.Contenants.HauteurDoitEtrePositive);
			}
		}

		public static void Initialiser(IContenant cuveAInitialiser)
		{
			ContenantRules.Initialiser(cuveAInitialiser);
		}

		public static Cuve DupliquerEntiteCuve(Cuve cuveADupliquer)
		{
			Cuve cuveDupliquee = new Cuve();
			CloneableManager.DeepCopy(cuveADupliquer, cuveDupliquee);
			return cuveDupliquee;
		}
	}
}
