using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Interface utilitaire de compression de pdfs présents sur le disque
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IUtilitaireCompressionPDFService : IServiceBase
    {
        /// <summary>
        /// Fais la compression des documents PDF générés durant un traitement donné.
        /// </summary>
        /// <param name="contexteJournal">Contexte permettant de sauver dans le journal</param>
        /// <param name="traitementId">Id du traitement en cours</param>
        [OperationContract(IsOneWay = true)]
        void CompresserPDFs(ContexteJournal contexteJournal, Guid traitementId);
    }
}
