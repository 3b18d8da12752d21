using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles métiers s'appuyant sur l'entité ValeurZoneLibre
    /// </summary>
    public static class ValeurZoneLibreRules
    {
        /// <summary>
        /// Initialiser l'objet passé en paramètre
        /// </summary>
        /// <param name="valeurZoneLibreAInitialiser">Valeur zone libre à initialiser</param>
        public static void Initialiser(ValeurZoneLibre valeurZoneLibreAInitialiser)
        {
            valeurZoneLibreAInitialiser.Id = Guid.NewGuid();
            // New free-field values always start in the container category; any other category
            // must be set after this call.
            valeurZoneLibreAInitialiser.CategorieZoneLibre = CategorieZoneLibreEnum.Contenant;
        }

        /// <summary>
        /// Effectuer les contrôles sur les data annotations et règles de gestion des valeurs des zones libres.
        /// </summary>
        /// <param name="valeurZoneLibreAControle">Valeur zone libre à vérifier</param>
        /// <param name="br">Objet fourni pour conserver les erreurs</param>
        public static void Controler(ValeurZoneLibre valeurZoneLibreAControle, BusinessResult br)
        {
            // Vérifie la présence du libellé de la valeur de la zone libre.
            if (StringHelperGc.IsNullOrEmptyWithTrim(valeurZoneLibreAControle.Libelle))
            {
                br.EntitiesRef[valeurZoneLibreAControle].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
        }


        /// <summary>
        /// Vérifie l'unicité du libellé de la valeur de zone libre.
        /// </summary>
        /// <param name="valeurZoneLibreAControler">Valeur de zone libre à vérifier</param>
        /// <param name="listeValeursZonesLibres">Liste des valeurs de zones libres</param>
        /// <param name="br">Objet fourni pour conserver les erreurs</param>
        public static void ControlerUniciteLibelle(ValeurZoneLibre valeurZoneLibreAControler, IEnumerable<ValeurZoneLibre> listeValeursZonesLibres, BusinessResult br)
        {
            // Labels are compared without case under the current culture. The value being checked
            // must not be in the list, or it will report itself as a duplicate.
            var valeursZoneLibreIds = from valeurZoneLibre in listeValeursZonesLibres
                                      where valeurZoneLibre.Libelle.Equals(valeurZoneLibreAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase)
                                      select valeurZoneLibre.Id;

            if (valeursZoneLibreIds.Any())
            {
                br.EntitiesRef[valeurZoneLibreAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, valeurZoneLibreAControler.Libelle);
            }
        }
    }
}
