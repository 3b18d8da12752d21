/*
 * Loads and saves free-zone types (TypeZoneLibre) and free-zone values (ValeurZoneLibre), passing
 * each call to ZoneLibreDAL with a new BusinessResult returned through an out parameter. Saving
 * values follows a fixed order inside one GCDataAccessSession bound to br: deletions, checks,
 * modifications, then additions. It stops at the first step that leaves br unsuccessful and
 * completes the session only after all of them succeed. The check reloads the stored values and
 * reports a label as a duplicate when another value in the same CategorieZoneLibre already uses
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// ZoneLibre.
    /// </summary>
    public class ZoneLibreService : ServiceBase, IZoneLibreService
    {
        /// <summary>
        /// ZoneLibreService.
        /// Charge les types de zones libres.
        /// </summary>
        public List<TypeZoneLibre> ChargerTypesZonesLibres(out BusinessResult br)
        {
            br = new BusinessResult();
            return ZoneLibreDAL.ChargerTypesZonesLibres(br);
        }

        /// <summary>
        /// ZoneLibreService.
        /// Sauvegarde les types de zones libres.
        /// </summary>
        public void SauverTypesZonesLibres(List<TypeZoneLibre> typesZonesLibres, out BusinessResult br)
        {
            // Types are saved by a single DAL call, with no session or checks at this level.
            br = new BusinessResult();
            ZoneLibreDAL.ModifierTypesZonesLibres(typesZonesLibres, br);
        }

        /// <summary>
        /// Charge les valeurs des zones libres.
        /// </summary>
        public List<ValeurZoneLibre> ChargerValeursZonesLibres(out BusinessResult br)
        {
            br = new BusinessResult();
            return ZoneLibreDAL.ChargerValeursZonesLibres(br);
        }

        /// <summary>
        /// Charger les valeursZoneLibre par filtre.
        /// </summary>
        public List<ValeurZoneLibre> ChargerValeursZonesLibresAvecFiltre(ValeurZoneLibreLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return ZoneLibreDAL.ChargerValeursZonesLibresAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Sauvegardes les valeurs des zones libres.
        /// </summary>
        public void SauverValeursZonesLibres(IList<ValeurZoneLibre> valeursZonesLibresAjoutees, IList<ValeurZoneLibre> valeursZonesLibresModifiees, IList<Guid> valeursZonesLibresIdsSupprimees, out BusinessResult br)
        {
            // br must exist before the session, which is built with it.
            br = new BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(ZoneLibreService)))
            {
                // Deletions are sent before Controler reloads the stored values.
                ZoneLibreDAL.SupprimerValeursZonesLibres(valeursZonesLibresIdsSupprimees, br);
                if (br.IsSuccess == false)
                {
                    // Returning inside the using block disposes the session without completing it.
                    return;
                }

                // The checks come before the updates and inserts, so a duplicate label stops them;
                // the deletions stay in the uncompleted session.
                Controler(valeursZonesLibresAjoutees, valeursZonesLibresModifiees, br);
                if (br.IsSuccess == false)
                {
                    return;
                }

                ZoneLibreDAL.ModifierValeurZoneLibre(valeursZonesLibresModifiees, br);
                if (br.IsSuccess == false)
                {
                    return;
                }

                // Complete follows the additions only when that step succeeds.
                ZoneLibreDAL.AjouterValeursZonesLibres(valeursZonesLibresAjoutees, br);
                if (br.IsSuccess == false)
                {
                    return;
                }

                // Reached only when deletions, checks, modifications and additions all succeeded.
                session.Complete();
            }
        }

        /// <summary>
        /// Controle les valeurs de zones libres.
        /// </summary>
        private void Controler(IEnumerable<ValeurZoneLibre> valeursZonesLibresAjoutees, IEnumerable<ValeurZoneLibre> valeursZonesLibresModifiees, BusinessResult br)
        {
            BusinessResult brLocal;
            // The reload uses its own result, so its errors reach br only through the else branch.
            var valeurZonesLibresEnBase = ChargerValeursZonesLibres(out brLocal);

            // A failed load and a null or empty list both take the else branch, which merges
            // brLocal into br; with nothing stored, there is nothing to clash with.
            if (brLocal.IsSuccess && !EnumerableHelper.IsNullOrEmpty(valeurZonesLibresEnBase))
            {
                ControlerUniciteLibelle(valeursZonesLibresAjoutees, valeursZonesLibresModifiees, valeurZonesLibresEnBase, br);
            }
            else
            {
                br.Merge(brLocal);
            }
        }

        /// <summary>
        /// Controle doublons des valeurs de zones libres.
        /// </summary>
        private void ControlerUniciteLibelle(IEnumerable<ValeurZoneLibre> valeursZonesLibresAjoutees, IEnumerable<ValeurZoneLibre> valeursZonesLibresModifiees, IEnumerable<ValeurZoneLibre> valeursZonesLibresEnBase, BusinessResult br)
        {
            VerifierUniciteLibelle(valeursZonesLibresAjoutees, valeursZonesLibresEnBase, br);

            // Modified values are checked only when the added ones raised no violation, so a
            // failing save reports duplicates among the additions first.
            if (br.IsSuccess == true)
            {
                VerifierUniciteLibelle(valeursZonesLibresModifiees, valeursZonesLibresEnBase, br);
            }
        }

        /// <summary>
        /// Verifier l'unicité des libellés des valeurs de zones libres a controler.
        /// </summary>
        /// <param name="valeursZonesLibresAVerifier">valeursZonesLibresAVerifier.</param>
        /// <param name="valeursZonesLibresEnBase">valeursZonesLibresEnBase.</param>
        /// <param name="br">br.</param>
        private void VerifierUniciteLibelle(IEnumerable<ValeurZoneLibre> valeursZonesLibresAVerifier, IEnumerable<ValeurZoneLibre> valeursZonesLibresEnBase, BusinessResult br)
        {
            foreach (ValeurZoneLibre valeurZoneLibreAControler in valeursZonesLibresAVerifier)
            {
                // A clash needs the same label, compared ordinally, and the same
                // CategorieZoneLibre; for example, "Rouge" in two different categories is allowed.
                // No Id is compared, so for a modified value its own stored row is included in the
                // search.
                if (valeursZonesLibresEnBase.Where(valeurZoneLibreEnBase => valeurZoneLibreEnBase.Libelle.Equals(valeurZoneLibreAControler.Libelle, StringComparison.Ordinal) && valeurZoneLibreEnBase.CategorieZoneLibre == valeurZoneLibreAControler.CategorieZoneLibre).Any())
                {
                    // The violation is attached to the Libelle property of the entity being
                    // checked, with the label as the message argument.
                    br.EntitiesRef[valeurZoneLibreAControler].PropertiesRef["Libelle"].Violations.Add(
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                        BusinessViolationLevel.Error,
                        BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja,
                        valeurZoneLibreAControler.Libelle);
                }
            }
        }
    }
}
