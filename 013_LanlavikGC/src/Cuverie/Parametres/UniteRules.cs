using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Business rules for the Unite entity: checks, initialisation and label uniqueness.
    /// </summary>
    public static class UniteRules
    {
        /// <summary>
        /// Controler l'entité <see cref="Unite"/>
        /// </summary>
        /// <param name="uniteAControler"><see cref="Unite"/> à controler</param>
        /// <param name="br"><see cref="BusinessResult"/>garde le résultat du controle</param>
        public static void Controler(Unite uniteAControler, BusinessResult br)
        {
            // Vérifie la présence de la désignation de l'unité.
            if (StringHelperGc.IsNullOrEmptyWithTrim(uniteAControler.Libelle))
            {
                br.EntitiesRef[uniteAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }

            // Si l'unité est le kilogramme, controle du coefficient
            if (uniteAControler.DonneeSystemeId == CuverieCst.Unite.KILOGRAMME)
            {
                // A coefficient is required only for the kilogram system unit; other units may
                // leave it empty.
                if (!uniteAControler.Coeff.HasValue)
                {
                    // Coefficiant requis
                    br.EntitiesRef[uniteAControler].PropertiesRef["Coeff"].Violations.Add(
                        Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                        BusinessViolationLevel.Error,
                        BusinessErrorResCuverie.Unites.CoeffObligatoire);
                }
            }

            // Vérifie l'utilisation de nombre strictement supérieur à zéro pour le coefficiant.
            if (uniteAControler.Coeff.HasValue && uniteAControler.Coeff <= 0)
            {
                br.EntitiesRef[uniteAControler].PropertiesRef["Coeff"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Unites.CoeffSuperieurZero);
            }

            // Vérifie l'utilisation de nombre strictement supérieur à zéro pour le poids de l'unité.
            if (uniteAControler.Poids.HasValue && uniteAControler.Poids <= 0)
            {
                br.EntitiesRef[uniteAControler].PropertiesRef["Poids"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Unites.PoidsSuperieurZero);
            }
        }


        /// <summary>
        /// Initialiser l'entité <see cref="Unite"/>
        /// </summary>
        /// <param name="uniteAInitialiser"><see cref="Unite"/> a initaliser</param>
        public static void Initialiser(Unite uniteAInitialiser)
        {
            uniteAInitialiser.Id = Guid.NewGuid();
        }


        /// <summary>
        /// Vérifie l'unicité du libellé de l'unité.
        /// </summary>
        /// <param name="uniteAControler"><see cref="Unite"/>d'unité dont on vérifie les critères de l'unité</param>
        /// <param name="listeUnites"><see cref="Unite"/> d'Unité dans laquelle on recherche l'unité
        /// del'unité dont on vérifie les critères</param>
        /// <param name="br">le résultat du contrôle de l'unité dont on vérifie les critères</param>
        public static void ControlerUniciteLibelle(Unite uniteAControler, IEnumerable<Unite> listeUnites, BusinessResult br)
        {
            // Only the candidate label is trimmed, and a null candidate label throws before any
            // match. Run Controler first, and leave the unit itself out of the list.
            var unitesIds = from unite in listeUnites
                            where unite.Libelle.Equals(uniteAControler.Libelle.Trim(), StringComparison.CurrentCultureIgnoreCase)
                            select unite.Id;

            if (unitesIds.Any())
            {
                br.EntitiesRef[uniteAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, uniteAControler.Libelle.Trim());
            }
        }       
    }
}
