using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.Internal;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    /// Ensemble de méthodes gérant les règles métier sur les analyses.
    /// </summary>
    /// <version>MIA 9.70</version> 
    public static class AnalyseRules
    {
        #region Controleurs mise à jour
        /// <summary>
        /// Applique les contrôles métier sur une analyse à contrôler.
        /// </summary>
        /// <param name="analyseAControler">Analyse concernée par les contrôles.</param>
        /// <param name="br">Résultat des contrôles</param>
        /// <version>MIA 9.70</version>
        public static void Controler(Analyse analyseAControler, BusinessResult br)
        {        
            //Controle Dt resultat >= Dt echantillon
            if (analyseAControler.DtEchantillon > analyseAControler.DtResultat)
            {
                // Result date earlier than sample date is an error recorded on the DtResultat
                // property; equal dates are accepted.
                br.EntitiesRef[analyseAControler].PropertiesRef["DtResultat"].Violations.Add(
                    BusinessErrorKindsCuverie.Analyses.DtResultatPosterieurOuEgalDtEchantillon,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Analyses.DtResultatPosterieurOuEgalDtEchantillon);
            }

            //Doit avoir au moins un groupe de mesures
            if (analyseAControler.GroupesMesures.Count == 0)
            {
                // An analysis with no measurement group gets a global violation, not one tied to a
                // property.
                br.Violations.Add(
                    BusinessErrorKindsCuverie.Analyses.DoitConcernerUnContenant,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Analyses.DoitConcernerUnContenant);
            }

            //Lance les contrôles pour les groupes de mesure et cumul le resultat avec les contrôles de l'analyse
            foreach (GroupeMesures groupeMesure in analyseAControler.GroupesMesures)
            {
                // Each group is checked into its own result so its violations can be re-attached
                // under this analysis's GroupesMesures property.
                BusinessResult groupeMesureResult = new BusinessResult();
                //Les contrôles sont effectués sur le groupeMesures dans le result d'analyse, puis le result d'analyse est remplis au niveau ddes properties violations
                GroupeMesuresRules.Controler(groupeMesure, groupeMesureResult );

                // Global violations of the group stay global in the analysis result.
                foreach (BusinessViolation violation in groupeMesureResult.Violations)
                {
                    br.Violations.Add(violation);
                } 

                // Violations on the group entity itself are copied as child-entity violations
                // under GroupesMesures.
                foreach (BusinessViolation violation in groupeMesureResult.EntitiesRef[groupeMesure].Violations)
                {
                    br.EntitiesRef[analyseAControler].PropertiesRef["GroupesMesures"].EntityChildRef[groupeMesure].Violations.Add(violation);
                }
                // Property-level violations of the group are carried over as-is, keeping their
                // property names.
                foreach (PropertyRef propertiesRef in groupeMesureResult.EntitiesRef[groupeMesure].PropertiesRef)
                {
                    br.EntitiesRef[analyseAControler].PropertiesRef["GroupesMesures"].EntityChildRef[groupeMesure].PropertiesRef.Add(propertiesRef);
                }
            }
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Initialiser une analyse
        /// </summary>
        /// <param name="analyseAInitialiser">Analyse à initialiser</param>
        /// <version>MIA 9.70</version>
        public static void Initialiser(Analyse analyseAInitialiser)
        {
            // A fresh identifier is assigned on every call, so calling this on an existing
            // analysis changes its identity.
            analyseAInitialiser.Id = Guid.NewGuid();
            // Both dates are set to today with no time part, which satisfies the
            // result-after-sample rule by default.
            analyseAInitialiser.DtEchantillon = DateTime.Now.Date;
            analyseAInitialiser.DtResultat = DateTime.Now.Date;
        }
        #endregion

        /// <summary>
        /// On récupère le groupe de mesure le plus récent, pour en extraire le degré si il existe
        /// </summary>
        /// <param name="groupesMesures">liste des groupes de mesures de l'analyse</param>
        /// <param name="listeCriteresMesure">liste des criteres de mesures du profil de mesure</param>
        /// <returns>le degre sinon null</returns>
        public static Double? DonnerDegre(List<GroupeMesures> groupesMesures, List<CritereMesure> listeCriteresMesure)
        {
            Double? degre = null;
            // A null criteria list returns null without looking at the groups.
            if (listeCriteresMesure != null)
            {
                // Throws if groupesMesures is empty; the latest group by Dt is used, and with
                // equal dates the last one in list order wins.
                GroupeMesures groupeMesures = groupesMesures.OrderBy(x => x.Dt).Last();
                if (!(groupeMesures.Mesures.IsNullOrEmpty()))
                {
                    // The degree criterion is found by its code, ignoring case; only the first
                    // match is used.
                    CritereMesure critereMesure = listeCriteresMesure.Find(x => String.Equals(x.Code, "DEGRE", StringComparison.OrdinalIgnoreCase));
                    if (critereMesure != null)
                    {
                        Mesure mesure = groupeMesures.Mesures.Find(x => x.CritereMesureId.IsEqual(critereMesure.Id));
                        // A measure with no numeric value yields null, the same as no measure.
                        if(mesure != null && mesure.ValeurNumerique.HasValue)
                            degre = mesure.ValeurNumerique.Value;
                    }
                }
            }
            return degre;
        }
    }
}
