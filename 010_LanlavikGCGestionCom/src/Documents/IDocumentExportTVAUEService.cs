using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Contract for the EU VAT export threshold checks on documents.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDocumentExportTVAUEService : IServiceBase
    {
        /// <summary>
        /// Receives the document before and after a change so that the cumulated amount can be
        /// moved from one state to the other.
        /// </summary>
        [OperationContract]
        BusinessResult CumulerDocument(Document ancienDocument, Document nouveauDocument);

        /// <summary>
        /// The boolean tells whether the check is made from the central site.
        /// </summary>
        [OperationContract]
        BusinessResult<List<DepassementSeuilExportUE>> ChargerDepassementSeuilExportUE(DocumentPourSeuilExportTVAUE documentApresModification, bool estDepuisSiteCentral);

        /// <param name="entrepriseId">Id de l'entreprise pour laquelle le seuil a été dépassé</param>
        /// <param name="annee">L'année en cours</param>
        [OperationContract]
        BusinessResult SauverNePlusVoir(Guid entrepriseId, int annee);

        /// <param name="entrepriseId">Id de l'entreprise pour laquelle le seuil a été dépassé</param>
        /// <param name="annee">L'année en cours</param>
        [OperationContract]
        BusinessResult<bool> EstAffichageMessage(Guid entrepriseId, int annee);

        /// <summary>
        /// Méthode vérifiant si le document entraîne un export TVAUE incorrect.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> EstExportTVAUEIncorrecte(DocumentPourSeuilExportTVAUE documentApresModification);
    }
}
