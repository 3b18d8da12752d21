using System;
using Lanlavik.Data.Internal;
using Lanlavik.Data;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier sur les fermentations.
    ///  </summary>
    /// <version>MIA 9.70</version> 
    public static class FermentationRules
    {
        #region Controleurs mise à jour
        /// <summary>
        /// Applique les contrôles métier sur une fermentation à contrôler.
        /// </summary>
        /// <param name="fermentationAControler">Fermentation concernée par les contrôles.</param>
        /// <param name="br">Résultat des contrôles</param>
        /// <version>MIA 9.70</version>
        public static void Controler(Fermentation fermentationAControler, BusinessResult br)
        {
            //Doit avoir au moins un groupe de mesures
            if (fermentationAControler.GroupesMesures.Count == 0)
            {
                // A fermentation with no measurement group gets a global violation, not one tied
                // to a property.
                br.Violations.Add(
                    BusinessErrorKindsCuverie.Fermentations.DoitConcernerUnContenant,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Fermentations.DoitConcernerUnContenant);
            }

           
            //Lance les contrôles pour les groupes de mesure et cumul le resultat avec les contrôles de la fermentation
            foreach (GroupeMesures groupeMesure in fermentationAControler.GroupesMesures)
            {
                // Each group is checked into its own result so its violations can be re-attached
                // under this fermentation's GroupesMesures property.
                BusinessResult groupeMesureResult = new BusinessResult();
                //Les contrôles sont effectués sur le groupeMesures dans le result de fermentation, puis le result de fermentation est remplis au niveau ddes properties violations
                GroupeMesuresRules.Controler(groupeMesure, groupeMesureResult );

                // Global violations of the group stay global in the fermentation result.
                foreach (BusinessViolation violation in groupeMesureResult.Violations)
                {
                    br.Violations.Add(violation);
                } 

                // Violations on the group entity itself become child-entity violations under
                // GroupesMesures.
                foreach (BusinessViolation violation in groupeMesureResult.EntitiesRef[groupeMesure].Violations)
                {
                    br.EntitiesRef[fermentationAControler].PropertiesRef["GroupesMesures"].EntityChildRef[groupeMesure].Violations.Add(violation);
                }
                // Property-level violations of the group are copied over unchanged.
                foreach (PropertyRef propertiesRef in groupeMesureResult.EntitiesRef[groupeMesure].PropertiesRef)
                {
                    br.EntitiesRef[fermentationAControler].PropertiesRef["GroupesMesures"].EntityChildRef[groupeMesure].PropertiesRef.Add(propertiesRef);
                }
            }
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Initialiser la fermentation
        /// </summary>
        /// <param name="fermentationAInitialiser">fermentation à initialiser</param>
        /// <version>MIA 9.70</version>
        public static void Initialiser(Fermentation fermentationAInitialiser)
        {
            // A fresh identifier is assigned on every call, replacing any existing one.
            fermentationAInitialiser.Id = Guid.NewGuid();
            // The date is today with the time part removed.
            fermentationAInitialiser.Dt = DateTime.Now.Date;
        }
        #endregion
    }
}
