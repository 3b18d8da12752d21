using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier de la classe GroupeMesures.
    ///  </summary>
    /// <version>MIA 9.58</version> 
    public static class GroupeMesuresRules
    {
        #region Controleurs mise à jour
        /// <summary>
        /// Applique les contrôles métier sur un groupe de mesures à contrôler.
        /// </summary>
        /// <param name="groupeMesuresAControler">Groupe de mesures concerné par les contrôles.</param>
        /// <param name="br">Résultat des contrôles</param>
        /// <version>MIA 9.70</version>
        public static void Controler(GroupeMesures groupeMesuresAControler, BusinessResult br)
        {
            // A group with no content identifier breaks the mandatory-container rule.
            if (groupeMesuresAControler.ContenuId.IsNullOrEmpty())
            {
                br.EntitiesRef[groupeMesuresAControler].PropertiesRef["ContenuId"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.ContenantObligatoire);
            }

            // The no-measure violation is also attached to the ContenuId property, so both errors
            // show on the same field.
            if (groupeMesuresAControler.Mesures.Count == 0)
            {
                br.EntitiesRef[groupeMesuresAControler].PropertiesRef["ContenuId"].Violations.Add(
                    BusinessErrorKindsCuverie.GroupeMesures.DoitAvoirUneMesure,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.GroupesMesures.DoitAvoirUneMesure);
            }            
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Initialiser le groupe de mesures
        /// </summary>
        /// <param name="groupeMesuresAInitialiser">groupeMesures à initialiser</param>
        /// <version>MIA 9.70</version>
        public static void Initialiser(GroupeMesures groupeMesuresAInitialiser)
        {
            // Only the identifier is set; a new Guid replaces any existing one.
            groupeMesuresAInitialiser.Id = Guid.NewGuid();
        }
        #endregion

        /// <summary>
        ///  retourne l'id de l'entité sur qui porte un groupe de mesures, ie le contenu ou le group de contenants
        /// </summary>
        /// <param name="groupeMesures">le groupe de mesures</param>
        /// <version>MIA 9.70</version>
        public static Guid DonnerIdSurQuoiPorteGroupeMesures(GroupeMesures groupeMesures)
        {
            Guid result;

            // The order sets precedence: container group first, then harvest lot, then content.
            // Guid.Empty is returned when none is set.
            if (groupeMesures.GroupeContenantsId.HasValue)
                result = groupeMesures.GroupeContenantsId.Value;
            else if (groupeMesures.LotVendangeId.HasValue)
                result = groupeMesures.LotVendangeId.Value;
            else if (groupeMesures.ContenuId.HasValue)
                result = groupeMesures.ContenuId.Value;
            else
                result = Guid.Empty;

            return result;
        }

        /// <summary>
        /// Donne les ids des critères de mesures associés à l'ensemble des groupes de mesures
        /// </summary>
        /// <param name="groupesMesures">liste des groupes de mesures</param>
        /// <returns>La liste des critères de mesures associés à nos groupes de mesures</returns>
        /// <version>MIA 9.71</version>
        public static IEnumerable<Guid> DonnerCriteresMesuresIdsPourGroupesMesures(IEnumerable<GroupeMesures> groupesMesures)
        {
            // A HashSet keeps each criterion once even when it appears in several groups; the
            // order of results is not defined.
            HashSet<Guid> criteresMesureIds = new HashSet<Guid>();

            foreach (GroupeMesures groupeMesures in groupesMesures)
            {
                // Groups with a null or empty measure list are skipped.
                if (!(groupeMesures.Mesures.IsNullOrEmpty()))
                {
                    foreach (Mesure mesure in groupeMesures.Mesures)
                    {
                        criteresMesureIds.Add(mesure.CritereMesureId);
                    }
                }
            }
            return criteresMesureIds;
        }

        /// <summary>
        /// Controle que la date du groupe de mesures est postérieure ou égale à la date de remplissage du contenu
        /// </summary>
        /// <param name="groupeMesures">le groupe de mesures à contrôler</param>
        /// <param name="contenuListe">le contenu de mesures à contrôler</param>
        /// <returns>l'erreur obtenue sinon resultat en succes</returns>
        /// <version>MIA 9.71</version>
        public static BusinessResult ControlerCoherenceDateGroupeMesuresContenu(GroupeMesures groupeMesures, ContenuListe contenuListe)
        {
            // An empty result means success; an error is added only when the dates conflict.
            BusinessResult br = new BusinessResult();
            //Controle seulement si le contenuListe n'est pas nul et qu'il correspond au Contenu du groupe de mesures
            if (contenuListe != null && contenuListe.Id.IsEqual(groupeMesures.ContenuId))
            {
                //Controle sur la date de remplissage du contenu des groupes de mesures
                if (groupeMesures.Dt < contenuListe.DtCreation || (groupeMesures.Dt.Equals(contenuListe.DtCreation) && groupeMesures.Heure.HasValue && contenuListe.HeureCreation.HasValue && groupeMesures.Heure.Value < contenuListe.HeureCreation))
                {
                    // The fill date, and its time when known, goes into the error message.
                    string dateTimeDtFinString = contenuListe.DtCreation.ToShortDateString();
                    if (contenuListe.HeureCreation.HasValue)
                    {
                        dateTimeDtFinString = dateTimeDtFinString + " " + contenuListe.HeureCreation.Value.ToShortTimeString();
                    }

                    br.AddError(BusinessErrorKindsCuverie.GroupeMesures.DtGroupeMesureAnterieurDtRemplissageContenu,
                        BusinessErrorResCuverie.GroupesMesures.DtGroupeMesureAnterieurDtRemplissageContenu, dateTimeDtFinString);
                }
            }
            return br;
        }
    }
}
