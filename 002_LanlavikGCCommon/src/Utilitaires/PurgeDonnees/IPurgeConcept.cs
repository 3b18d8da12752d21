using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Contrat commun des services de purge d'un concept : compter ce qu'une purge supprimerait,
    /// purger, et lire l'avancement d'un traitement.
    /// </summary>
    [ServiceContract]
    public interface IPurgeConcept
    {
        [OperationContract]
        BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId);

        [OperationContract]
        BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId);

        [OperationContract]
        BusinessResult<int> PurgerHistorique(DateTime dtSuppression, Guid entrepriseId, ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport);
    }

    /// <summary>
    /// Purge d'un concept en sens unique : l'appel ne rend rien, l'avancement se lit par
    /// IPurgeConcept.RegarderAvancement.
    /// </summary>
    [ServiceContract]
    public interface IPurgeConceptOneWay
    {
        [OperationContract(IsOneWay = true)]
        void Supprimer(TreatmentReport treatmentReport, DateTime dtSuppression, Guid entrepriseId, ExoComptaMat exoComptaSociete);
    }
}
