using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Exceptions;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe de service contenant des méthodes permettant de charger, sauver et supprimer des modèles d'intervention.
    /// </summary>    
    public class ModeleInterventionService : ServiceBase, IModeleInterventionService
    {
        public ModeleIntervention ChargerModeleInterventionParId(Guid modeleInterventionId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ModeleInterventionDAL.ChargerModeleInterventionParId(modeleInterventionId, br);
        }
        public List<ModeleIntervention> ChargerModelesInterventions(out BusinessResult br)
        {
            br = new BusinessResult();
            return ModeleInterventionDAL.ChargerModelesInterventions(br);
        }
        public List<ModeleIntervention> ChargerModelesInterventionsAvecFiltre(ModeleInterventionLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return ModeleInterventionDAL.ChargerModelesInterventionsAvecFiltre(filtre, br);
        }
        /// <summary>
        /// Checks code, label and reform date, then updates the template, or inserts it if no row
        /// was updated. Nothing is written when a check fails.
        /// </summary>
        public void SauverModeleIntervention(ModeleIntervention modeleIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            Controler(modeleIntervention, br);
            if (!br.IsSuccess) return;

            if (!ModeleInterventionDAL.ModifierModeleIntervention(modeleIntervention, br))
            {
                // A false return with a failed br means an error, not a missing row, so no insert
                // is attempted.
                if (br.IsSuccess)
                {
                    // ce point de contrôle permet à l'utilisateur de saisir un modèle d'intervention avec un code existant                    
                    ModeleInterventionDAL.AjouterModeleIntervention(modeleIntervention, br);
                }
            }
        }
        public void SupprimerModeleInterventionParId(Guid modeleInterventionId, out BusinessResult br)
        {
            br = new BusinessResult();
            ModeleInterventionDAL.SupprimerModeleInterventionParId(modeleInterventionId, br);
        }

        /// <summary>
        /// Contrôle la Modèle Intervention avant de la sauvegarder
        /// </summary>
        /// <param name="modeleIntervention">Modèle d'intervention à contrôler</param>
        /// <param name="br">Résultat métier recevant les violations</param>
        private void Controler(ModeleIntervention modeleIntervention, BusinessResult br)
        {
            // Violations are gathered in brViolations and merged into br only at the end, so the
            // data-access calls below can keep checking br.IsSuccess for technical errors alone.
            BusinessResult brViolations = new BusinessResult();

            if (ModeleInterventionDAL.ExisterCodeModeleIntervention(modeleIntervention, br))
            {
                // Le code "{0}" existe déjà, merci d'en saisir un nouveau.
                brViolations.EntitiesRef[modeleIntervention].PropertiesRef["Code"].Violations.Add(
                                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                                            BusinessViolationLevel.Error,
                                            BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, modeleIntervention.Code);
            }
            // A data-access failure stops the checks early and the collected violations are not
            // merged.
            if (!br.IsSuccess) { return; }
            if (ModeleInterventionDAL.ExisterLibelleModeleIntervention(modeleIntervention, br))
            {
                // Le libellé "{0}" existe déjà, merci d'en saisir un nouveau.
                brViolations.EntitiesRef[modeleIntervention].PropertiesRef["Libelle"].Violations.Add(
                                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                                            BusinessViolationLevel.Error,
                                            BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, modeleIntervention.Libelle);
            }
            if (!br.IsSuccess) { return; }
            // The reform date is checked only when one is set: it may not fall before the
            // template's last use. When the template has never been used there is nothing to
            // compare.
            if (modeleIntervention.DtReforme.HasValue)
            {
                DateTime? dateDerniereUtilisation = ModeleInterventionDAL.DonnerDateDerniereUtilisationParModeleInterventionId(modeleIntervention.Id, br);
                if (br.IsSuccess && dateDerniereUtilisation.HasValue)
                {
                    // Equal dates are accepted; only a last use strictly later than the reform
                    // date is rejected.
                    if (dateDerniereUtilisation.Value > modeleIntervention.DtReforme.Value)
                    {
                        // La date de reforme ne peut pas être inférieure à la date de la dernière utilisation du modèle d'intervention ({0})
                        brViolations.EntitiesRef[modeleIntervention].PropertiesRef["DtReforme"].Violations.Add(
                                                    BusinessErrorKindsCuverie.ModelesInterventions.DateReformeInferieureDateDerniereUtilisation,
                                                    BusinessViolationLevel.Error,BusinessErrorResCuverie.ModelesInterventions.DateReformeInferieureDateDerniereUtilisation, dateDerniereUtilisation.Value.ToShortDateString());
                    }
                }
            }
            // Merged last so that br.IsSuccess turns false on any violation, which blocks the save
            // in SauverModeleIntervention.
            br.Merge(brViolations);
        }
    }
}
