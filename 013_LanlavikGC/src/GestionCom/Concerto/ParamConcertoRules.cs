/*
 * Validates a Concerto setting by requiring NrRessortissant, Operateur and Certificat. For each
 * one missing, it adds an error-level violation on the matching property of that entity in br. All
 * three checks run, so every missing field is reported in one pass.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// Règles métier et validations pour l'entité <see cref="ParamConcerto"/>.
    /// </summary>
    public static class ParamConcertoRules
    {
        /// <summary>
        /// Valide les données d'un paramétrage Concerto.
        /// </summary>
        public static bool Valider(ParamConcerto paramConcerto, Data.BusinessResult br)
        {
            // Null and empty both count as missing, but a string of spaces passes. paramConcerto
            // is dereferenced without a guard, so it must not be null.
            if (string.IsNullOrEmpty(paramConcerto.NrRessortissant))
            {
                br.EntitiesRef[paramConcerto].PropertiesRef[nameof(paramConcerto.NrRessortissant)].Violations
                    .Add(BusinessErrorKindsGestionCom.ParamConcerto.NrRessortissantObligatoire, Data.BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.ParamConcerto.NrRessortissantObligatoire);
            }

            if (string.IsNullOrEmpty(paramConcerto.Operateur))
            {
                br.EntitiesRef[paramConcerto].PropertiesRef[nameof(paramConcerto.Operateur)].Violations
                    .Add(BusinessErrorKindsGestionCom.ParamConcerto.OperateurObligatoire, Data.BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.ParamConcerto.OperateurObligatoire);
            }

            if (string.IsNullOrEmpty(paramConcerto.Certificat))
            {
                br.EntitiesRef[paramConcerto].PropertiesRef[nameof(paramConcerto.Certificat)].Violations
                    .Add(BusinessErrorKindsGestionCom.ParamConcerto.CertificatObligatoire, Data.BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.ParamConcerto.CertificatObligatoire);
            }

            // The answer is read from br itself, not from these three checks alone.
            return br.IsSuccess;
        }
    }
}
