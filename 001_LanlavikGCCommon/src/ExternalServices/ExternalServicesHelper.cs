using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using System.Linq;

namespace Lanlavik.GC.Common.ExternalServices
{
    /// <summary>
    /// Classe statique utilitaire pour les External Services
    /// </summary>
    public static class ExternalServicesHelper
    {
        /// <summary>
        /// Créé un nouveau context externe messagerie basé sur le context client courant
        /// </summary>
        /// <returns>le nouveau context externe messagerie</returns>
        public static ExternalContextV1 ExternalContextV1
        {
            get
            {
                // A new context is built on each read, so callers never share or alter one
                // another's copy.
                ExternalContextV1 newContext = new ExternalContextV1();
                ClientContext.Current.CopyToExternalContext(newContext);
                return newContext;
            }
        }


        /// <summary>
        /// Fusionner un résultat de service externe dans un businessresult.
        /// La gestion de PUSH ne sera pas fonctionnelle via Delphi.
        /// </summary>
        /// <param name="to">résultat délection à mettre à jour</param>
        /// <param name="from">résultat de service externe à analyser</param>
        /// <param name="violationKind">type d'erreurs à utiliser</param>
        public static void Merge(BusinessResult to, SimpleBusinessResultV2 from, int violationKind)
        {
            // A successful result is never merged, even if it carries violations.
            if (!from.IsSuccess)
            {
                foreach (SimpleViolationV2 violation in from.Violations)
                {
                    // Information-level violations become warnings; every other level becomes an
                    // error of the given kind, so one violation kind is used for the whole merge.
                    if (violation.Level == SimpleViolationLevelV2.INFORMATION)
                    {
                        to.AddWarning(violationKind, violation.Message);
                    }
                    else
                    {
                        to.AddError(violationKind, violation.Message);
                    }
                }
            }
        }
    }
}
