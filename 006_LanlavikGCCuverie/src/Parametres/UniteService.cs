/*
 * Loads and saves units (Unite) through UniteDAL, and validates them before writing. SauverUnites
 * runs four steps in a fixed order inside one GCDataAccessSession bound to br: deletions, checks,
 * modifications, then additions. It returns at the first step that leaves br unsuccessful and
 * completes the session only after all four succeed. The checks reload the units from the database
 * and record violations in br per entity and property: label uniqueness for added and modified
 * units, and a weight rule for modified units used by a harvest lot. Every public method starts
 * from a new BusinessResult handed back through its out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;
using IW.Data;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Unite.
    /// </summary>
    public class UniteService : ServiceBase, IUniteService
    {
        /// <summary>
        /// ChargerUniteParDonneeSystemeId.
        /// </summary>
        public Unite ChargerUniteParDonneeSystemeId(string donneeSystemeId, out BusinessResult br)
        {
            // A new result is created per call, so errors from earlier calls never carry over.
            br = new BusinessResult();

            return UniteDAL.ChargerUniteParDonneeSystemeId(donneeSystemeId, br);
        }

        /// <summary>
        /// ChargerUnites.
        /// </summary>
        public List<Unite> ChargerUnites(out BusinessResult br)
        {
            br = new BusinessResult();

            return UniteDAL.ChargerUnites(br);
        }

        /// <summary>
        /// SauverUnites.
        /// </summary>
        public void SauverUnites(IList<Unite> unitesAjoutees, IList<Unite> unitesModifiees, IList<Guid> unitesSupprimees, out BusinessResult br)
        {
            // br has to exist before the session, because the session is constructed with it.
            br = new BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(UniteService)))
            {
                // Deletions run before Controler reads the units back from the database.
                UniteDAL.SupprimerUnites(unitesSupprimees, br);
                if (br.IsSuccess == false)
                {
                    // Returning inside the using block disposes the session without calling
                    // Complete.
                    return;
                }

                // The checks run before any update or insert, so a violation stops those writes;
                // the deletions already sent stay inside the uncompleted session.
                Controler(unitesAjoutees, unitesModifiees, br);
                if (br.IsSuccess == false)
                {
                    return;
                }

                UniteDAL.ModifierUnites(unitesModifiees, br);
                if (br.IsSuccess == false)
                {
                    return;
                }

                // Complete is called only if the additions succeed as well.
                UniteDAL.AjouterUnites(unitesAjoutees, br);
                // A failure in the additions leaves the session uncompleted, as for the earlier
                // steps.
                if (br.IsSuccess == false)
                {
                    return;
                }

                // Reached only when all four steps left br successful.
                session.Complete();
            }
        }

        /// <summary>
        /// Controle les unites.
        /// </summary>
        private void Controler(IEnumerable<Unite> unitesAjoutees, IEnumerable<Unite> unitesModifiees, BusinessResult br)
        {
            // Loading goes into a separate result, so it is merged into br only when the load
            // fails.
            BusinessResult brLocal;
            var unitesEnBase = ChargerUnites(out brLocal);

            // If the units cannot be reloaded, neither check runs and only the load errors reach
            // br.
            if (brLocal.IsSuccess)
            {
                // Both checks run even if the first one records violations, so br collects all of
                // them in a single pass.
                ControlerUniciteLibelle(unitesAjoutees, unitesModifiees, unitesEnBase, br);
                // Only modified units are checked for weight, because added units have no stored
                // weight to compare with.
                ControlerPoids(unitesModifiees, unitesEnBase, br);
            }
            else
            {
                br.Merge(brLocal);
            }
        }

        /// <summary>
        /// Controle de modification de poids impossible si la valeurOrigine est saisie sur un lot de vendange de l'unité.
        /// </summary>
        /// <param name="unitesAControler">unitesAControler.</param>
        /// <param name="unitesEnBase">unitesEnBase.</param>
        /// <param name="br">br.</param>
        private void ControlerPoids(IEnumerable<Unite> unitesAControler, IEnumerable<Unite> unitesEnBase, BusinessResult br)
        {
            // Weight violations are collected here and merged into br after each changed weight is
            // examined.
            BusinessResult brLocal = new BusinessResult();
            bool utiliseeParLotVendange;

            foreach (var uniteAControler in unitesAControler)
            {
                // The stored unit is matched by Id through GuidHelper.IsEqual; a modified unit
                // with no stored match is skipped.
                var uniteEnBase = unitesEnBase.Where(unite => GuidHelper.IsEqual(unite.Id, uniteAControler.Id)).FirstOrDefault();

                if (uniteEnBase != null)
                {
                    // The database lookup happens only when the weight changed; for example, 50
                    // stored and 50 submitted skips it.
                    if (uniteEnBase.Poids != uniteAControler.Poids)
                    {
                        utiliseeParLotVendange = UniteDAL.EstUtiliseePourLotVendange(uniteAControler.Id, br);

                        // A lookup error stops the loop and leaves the remaining units unchecked.
                        if (br.IsSuccess == false)
                        {
                            return;
                        }
                        else if (utiliseeParLotVendange)
                        {
                            // When the stored weight prints as empty text, the message variant
                            // without a value is chosen; otherwise the stored weight is passed as
                            // its argument.
                            if (string.IsNullOrEmpty(uniteEnBase.Poids.ToString()))
                            {
                                brLocal.EntitiesRef[uniteAControler].PropertiesRef["Poids"].Violations.Add(BusinessErrorKindsCuverie.Unites.UtiliseeParLotVendange, BusinessViolationLevel.Error, BusinessErrorResCuverie.Unites.UtiliseeParLotVendangeValeurOriginePoidsVide);
                            }
                            else
                            {
                                brLocal.EntitiesRef[uniteAControler].PropertiesRef["Poids"].Violations.Add(
                                    BusinessErrorKindsCuverie.Unites.UtiliseeParLotVendange,
                                    BusinessViolationLevel.Error,
                                    BusinessErrorResCuverie.Unites.UtiliseeParLotVendange,
                                    uniteEnBase.Poids.ToString());
                            }
                        }

                        // The merge happens for every changed weight, whether or not a violation
                        // was added.
                        br.Merge(brLocal);
                    }
                }
            }
        }

        /// <summary>
        /// Controle doublons d'unites ajoutées.
        /// </summary>
        /// <param name="unitesAjoutees">unitesAjoutees.</param>
        /// <param name="unitesModifiees">unitesModifiees.</param>
        /// <param name="unitesEnBase">unitesEnBase.</param>
        /// <param name="br">br.</param>
        private void ControlerUniciteLibelle(IEnumerable<Unite> unitesAjoutees, IEnumerable<Unite> unitesModifiees, IEnumerable<Unite> unitesEnBase, BusinessResult br)
        {
            // For an added unit, any stored unit with the same label is a clash; the ordinal
            // comparison means "Kg" and "kg" do not clash.
            foreach (var uniteAControler in unitesAjoutees)
            {
                if (unitesEnBase.Where(uniteEnBase => uniteEnBase.Libelle.Equals(uniteAControler.Libelle, StringComparison.Ordinal)).Any())
                {
                    br.EntitiesRef[uniteAControler].PropertiesRef["Libelle"].Violations.Add(
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, 
                        BusinessViolationLevel.Error, 
                        BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja,
                        uniteAControler.Libelle);
                }
            }

            foreach (var uniteAControler in unitesModifiees)
            {
                // The unit's own stored row is excluded by Id, so a modified unit that keeps its
                // label is not reported against itself.
                if (unitesEnBase.Where(uniteEnBase => uniteEnBase.Libelle.Equals(uniteAControler.Libelle, StringComparison.Ordinal) && GuidHelper.IsEqual(uniteEnBase.Id, uniteAControler.Id) == false).Any())
                {
                    br.EntitiesRef[uniteAControler].PropertiesRef["Libelle"].Violations.Add(
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, 
                        BusinessViolationLevel.Error, 
                        BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, 
                        uniteAControler.Libelle);
                }
            }
        }
    }
}
