/*
 * WCF contract for tracking a data purge: counting records, reading progress for a concept and
 * treatment, and recording progress, each through a BusinessResult.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    [ServiceContract]
    [StandardFaults]
    public interface IPurgeParadoxService : IServiceBase
    {
        [OperationContract]
        BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId);

        [OperationContract]
        BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId);

        /// <summary>
        /// The record count is passed with the report and state, so it travels with each progress
        /// update.
        /// </summary>
        [OperationContract]
        BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, TreatmentState state, int nbEnregistrement);
    }
}
