using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe des règles métiers de dématérialisation interLoire.
    /// </summary>
    internal sealed class DematerialisationInterloireNonApurementRules : DematerialisationFranceLinkNonApurementRules
    {
        /// <summary>
        /// Constructeur de la classe DematerialisationInterloireNonApurementRules.
        /// </summary>
        /// <param name="iterationNAPUR">La liste des itérations de non apurement.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="activationDematerialisation">True si la déma doit être appliquée, false sinon</param>
        internal DematerialisationInterloireNonApurementRules(List<DRMBalanceIterationNAPUR> iterationNAPUR,
                                                              RapportErreurDematerialisation rapportErreur,
                                                              bool activationDematerialisation)
            : base(iterationNAPUR, rapportErreur, activationDematerialisation)
        { }

        /// <summary>
        /// Creation d'un objet EchangeInterloireRnaDocumentNonApure.
        /// </summary>
        /// <returns>L'objet construit.</returns>
        protected override IEchangeRnaDocumentNonApure Creer()
        {
            // The base class calls this factory for each non-cleared document, so every document
            // gets this trade body's exchange type.
            var nonApurement = new EchangeInterloireRnaDocumentNonApure();
            return nonApurement;
        }
    }
}
