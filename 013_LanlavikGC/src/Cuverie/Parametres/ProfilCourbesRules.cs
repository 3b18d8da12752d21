using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles métier s'appuyant sur l'entité ProfilCourbes
    /// </summary>
    public static class ProfilCourbesRules
    {
        /// <summary>
        /// Initialiser l'objet passé en paramètre
        /// </summary>
        /// <param name="profilCourbesAInitialiser">Profil de courbe analytiques à initialiser</param>
        public static void Initialiser(ProfilCourbes profilCourbesAInitialiser)
        {
            // A fresh identifier is drawn on every call, so calling this twice on the same profile
            // changes its Id and appends a second set of curves.
            profilCourbesAInitialiser.Id = Guid.NewGuid();
            profilCourbesAInitialiser.TypeProfilMesuresId = TypeProfilMesuresEnum.ProfilCourbes;
            // Curves are numbered from 1 up to NbCriteresParProfil inclusive;
            // ChercherCourbeAnalytiqueParOrdre relies on these Ordre values, so an ordre of 0
            // finds nothing.
            for (int i = 1; i <= CuverieCst.ProfilCourbes.NbCriteresParProfil; i++)
            {
                var nouvelleCourbeAnalytique = new CourbeAnalytique();
                CourbeAnalytiqueRules.Initialiser(nouvelleCourbeAnalytique);
                // Ordre is set after CourbeAnalytiqueRules.Initialiser so that whatever that call
                // assigns is overwritten with the position in the loop.
                nouvelleCourbeAnalytique.Ordre = i;

                profilCourbesAInitialiser.CourbesAnalytiques.Add(nouvelleCourbeAnalytique);
            }
        }

        /// <summary>
        /// Contrôle que le libellé du Profil de courbe analytique ne soit pas vide ainsi que la liste des courbes analytiques.
        /// </summary>
        /// <param name="profilCourbesAControler">Profil de courbes analytiques</param>
        /// <param name="br">BusinnessResult dans lequel ajouter les erreurs</param>
        public static void Controler(ProfilCourbes profilCourbesAControler, BusinessResult br)
        {
            if (StringHelperGc.IsNullOrEmptyWithTrim(profilCourbesAControler.Libelle))
            {
                br.EntitiesRef[profilCourbesAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }

            // A profile passes this check as soon as one curve has a criterion; empty curves
            // alongside it are allowed.
            bool critereSaisi = false;
            foreach (CourbeAnalytique courbeAnalytique in profilCourbesAControler.CourbesAnalytiques)
            {
                if (!GuidHelper.IsNullOrEmpty(courbeAnalytique.CritereMesureId))
                {
                    critereSaisi = true;
                    break;
                }
            }
            // An empty CourbesAnalytiques list also lands here, so a profile with no curves always
            // gets this error.
            if (!critereSaisi)
            {
                br.EntitiesRef[profilCourbesAControler].PropertiesRef["CourbesAnalytiques"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ProfilCourbes.DoitAvoirUnCritere);
            }

            // Uniqueness is checked even when the label or criterion errors above were already
            // recorded, so one call can report all three kinds of error.
            ControlerUniciteCriteresAnalytiques(profilCourbesAControler, br);
        }

        /// <summary>
        /// Controler l'unicité des critères analytiques pour chaque courbe d'un profil
        /// </summary>
        /// <param name="profilCourbes">[In] Profil de courbes</param>
        /// <param name="br">[In/Out] Business result</param>
        public static void ControlerUniciteCriteresAnalytiques(ProfilCourbes profilCourbes, BusinessResult br)
        {
            // Curves without a criterion are skipped, so several empty curves never count as
            // duplicates of each other.
            for (int i = 0; i < profilCourbes.CourbesAnalytiques.Count; i++)
            {
                if (!GuidHelper.IsNullOrEmpty(profilCourbes.CourbesAnalytiques[i].CritereMesureId))
                {
                    for (int j = i + 1; j < profilCourbes.CourbesAnalytiques.Count; j++)
                    {
                        if (GuidHelper.IsEqual(profilCourbes.CourbesAnalytiques[i].CritereMesureId, profilCourbes.CourbesAnalytiques[j].CritereMesureId))
                        {
                            // The error goes on the later curve j, not on i. Example: criteria A,
                            // B, A flag only the third curve.
                            br.AddError<CourbeAnalytique>(() => profilCourbes.CourbesAnalytiques[j], Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCuverie.ProfilCourbes.CritereAnalytiqueDoitEtreUnique);
                            // Only the first later duplicate is reported for a given i; with A, A,
                            // A the pair (0,1) flags curve 1 and then (1,2) flags curve 2.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de faire une copie du profil de courbe.
        /// </summary>
        /// <param name="profilCourbesADupliquer">Profil courbe à dupliquer.</param>
        /// <returns>Retourne une nouvelle instance de <see cref="ProfilCourbes"/> qui est une copie du profil courbe d'entré.</returns>
        public static ProfilCourbes DupliquerEntiteProfilCourbes(ProfilCourbes profilCourbesADupliquer)
        {
            var copieProfilCourbes = new ProfilCourbes();
            CloneableManager.DeepCopy(profilCourbesADupliquer, copieProfilCourbes);
            return copieProfilCourbes;
        }

        /// <summary>
        /// Recherche la courbe correspondant à l'ordre dans la liste
        /// </summary>
        /// <param name="ordre">Ordre de la courbe à trouver</param>
        /// <param name="listeCourbeAnalytiques">Liste dans laquelle effectuer la recherche</param>
        /// <returns>la courbe correspondante ou null</returns>
        public static CourbeAnalytique ChercherCourbeAnalytiqueParOrdre(int ordre, List<CourbeAnalytique> listeCourbeAnalytiques)
        {
            CourbeAnalytique courbeAnalytisRes = null;
            foreach (CourbeAnalytique courbeAnalytique in listeCourbeAnalytiques)
            {
                // When several curves share an Ordre, the first one in list order is returned.
                if (courbeAnalytique.Ordre == ordre)
                {
                    courbeAnalytisRes = courbeAnalytique;
                    break;
                }
            }

            // Null when the list is empty or no curve has the requested Ordre.
            return courbeAnalytisRes;
        }
    }
}
