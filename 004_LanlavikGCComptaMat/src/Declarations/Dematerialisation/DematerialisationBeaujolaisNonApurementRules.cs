using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Collections.Generic;

    /// <summary>Classe helper logic pour les DRM en Ligne des non apurements.</summary>
    internal sealed class DematerialisationBeaujolaisNonApurementRules : DematerialisationFranceLinkNonApurementRules
    {
        /// <summary>Initialise une nouvelle instance de la classe <see cref="DematerialisationBeaujolaisNonApurementRules"/>.</summary>
        /// <param name="iterationNAPUR">Liste Itérations NAPUR.</param>
        /// <param name="rapportErreur">Rapport des erreurs</param>
        /// <param name="activationDematerialisation">Si True : on effectue en premier la dématérialisation, sinon les règles métiers en premier.</param>
        internal DematerialisationBeaujolaisNonApurementRules(List<DRMBalanceIterationNAPUR> iterationNAPUR, RapportErreurDematerialisation rapportErreur, bool activationDematerialisation)
            : base(iterationNAPUR, rapportErreur, activationDematerialisation)
        {
        }


        /// <summary>Création de la Beaujolaisrnadocumentnonapure.</summary>
        /// <returns>L'interface de la RnaDocNonApure</returns>
        protected override IEchangeRnaDocumentNonApure Creer()
        {
            // Factory hook called by the base rules so that each unsettled document is built with
            // the Beaujolais exchange type, giving the serialised file this schema's layout.
            return new EchangeBeaujolaisRnaDocumentNonApure();
        }
    }
}
