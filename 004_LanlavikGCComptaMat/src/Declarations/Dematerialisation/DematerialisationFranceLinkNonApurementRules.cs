/*
 * Builds the non-discharge documents of a DRM. Each stored iteration is checked against the shared
 * error report, and each one with a title number becomes a document that the subclass's Creer
 * makes and that is then filled from the iteration.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    abstract class DematerialisationFranceLinkNonApurementRules
    {
        private readonly List<DRMBalanceIterationNAPUR> _iterationNAPUR;
        private readonly RapportErreurDematerialisation _rapportErreur;
        private readonly bool _activationDematerialisation;

        protected DematerialisationFranceLinkNonApurementRules(List<DRMBalanceIterationNAPUR> iterationNAPUR, RapportErreurDematerialisation rapportErreur, bool activationDematerialisation)
        {
            _iterationNAPUR = iterationNAPUR;
            _rapportErreur = rapportErreur;
            _activationDematerialisation = activationDematerialisation;
        }

        internal List<T> TraiterReleveNonApurement<T>() where T : IEchangeRnaDocumentNonApure
        {
            List<T> dDocument = new List<T>();

            foreach (DRMBalanceIterationNAPUR iterationNAPUR in _iterationNAPUR)
            {
                TraiterTitreNonApure(iterationNAPUR, dDocument);
            }

            return dDocument;
        }

        private void TraiterTitreNonApure<T>(DRMBalanceIterationNAPUR iterationNAPUR, List<T> resultat) where T : IEchangeRnaDocumentNonApure
        {
            // The check runs for every iteration, including those skipped below for lacking a
            // title number, so the report covers all lines.
            DematerialisationRules.ControlerReleverNonApurement(iterationNAPUR, _rapportErreur, _activationDematerialisation);

            // Iterations whose title number StringHelperGc treats as empty add no document.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(iterationNAPUR.NrTitre))
            {
                var nonApurement = Creer();

                nonApurement.NumeroDaaDae = iterationNAPUR.NrTitre;
                nonApurement.DateEnvoi = iterationNAPUR.DtEnlev;
                // A null or whitespace excise number is sent as an empty string rather than null.
                nonApurement.NumeroAcciseDestinataire = !string.IsNullOrWhiteSpace(iterationNAPUR.NrAccise) ? iterationNAPUR.NrAccise : string.Empty;

                // Creer must return an instance of T, or this cast throws InvalidCastException.
                resultat.Add((T)nonApurement);
            }
        }

        protected abstract IEchangeRnaDocumentNonApure Creer();
    }
}
