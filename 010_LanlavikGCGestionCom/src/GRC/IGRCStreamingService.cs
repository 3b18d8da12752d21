using System;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.GRC
{
    #region Service
    /// <summary>
    /// These enums are declared as known types so that they can be serialised through the streamed
    /// operations, whose signatures do not name them.
    /// </summary>
    [ServiceKnownType(typeof(GRCTypeEvenementEnum))]
    [ServiceKnownType(typeof(GRCTypeAutreEnum))]
    [ServiceKnownType(typeof(PrioriteEnum))]
    [ServiceKnownType(typeof(GRCSensEnum))]
    [ServiceContract]
    [StandardFaults]
    public interface IGRCStreamingService : IServiceBase
    {
        #region Rendez-Vous
        /// <summary>
        /// Ajoute ou modifie un rendez-vous selon son id, et retourne son id
        /// </summary>
        /// <param name="evenementGRCStreamParameters">Paramètre contenant le rendez-vous à ajouter</param>
        [OperationContract]
        EvenementGRCResponse AjouterRendezVous(EvenementGRCStreamParameters evenementGRCStreamParameters);

        /// <summary>
        /// Récupère un rendez vous
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètre contenant l'id du rendez-vous à récupérer</param>
        /// <returns>Le rendez-vous dans un StreamResponse se trouvant dans EvenementGRCStreamResponse</returns>
        [OperationContract]
        EvenementGRCStreamResponse ChargerRendezVous(EvenementGRCParameters evenementGRCParameters);
        #endregion
        #region Tache
        /// <summary>
        /// Ajoute ou modifie une tâche selon son id, et retourne son id
        /// </summary>
        /// <param name="evenementGRCStreamParameters">Paramètre contenant la tache à ajouter</param>
        [OperationContract]
        EvenementGRCResponse AjouterTache(EvenementGRCStreamParameters evenementGRCStreamParameters);

        /// <summary>
        /// Récupère une tâche
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètre contenant l'id de la tâche à récupérer</param>
        /// <returns>La tâcha dans un StreamResponse se trouvant dans EvenementGRCStreamResponse</returns>
        [OperationContract]
        EvenementGRCStreamResponse ChargerTache(EvenementGRCParameters evenementGRCParameters);
        #endregion
        #region Autre
        /// <summary>
        /// Ajoute ou modifie un évènement autre selon son id, et retourne son id
        /// </summary>
        /// <param name="evenementGRCStreamParameters">Paramètre contenant l'évènement autre à ajouter</param>
        [OperationContract]
        EvenementGRCResponse AjouterAutre(EvenementGRCStreamParameters evenementGRCStreamParameters);

        /// <summary>
        /// Récupère un évènement autre
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètre contenant l'id de l'évènement autre à récupérer</param>
        /// <returns>L'évènement autre dans un StreamResponse se trouvant dans EvenementGRCStreamResponse</returns>
        [OperationContract]
        EvenementGRCStreamResponse  ChargerAutre(EvenementGRCParameters evenementGRCParameters);
        #endregion
        #region Planniung
        /// <summary>
        /// Charge la liste des éléments de planning
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètres de filtre qui permettent de filter la liste renvoyée</param>
        /// <returns>Liste sérialisé</returns>
        [OperationContract]
        EvenementGRCStreamResponse ChargerListeEvenements(EvenementGRCParameters evenementGRCParameters);
        #endregion
        /// <summary>
        /// Récupère la liste des rendez-vous
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètre contenant l'id depuis lequel récupérer les rendez-vous</param>
        /// <returns>Retourne la liste des rendez-vous sérialisée dans un StreamResponse et contenue dans la réponse</returns>
        [OperationContract]
        EvenementGRCStreamResponse ChargerListeRendezVousGRC(EvenementGRCParameters evenementGRCParameters);

        /// <summary>
        /// Récupère la liste des tâches
        /// </summary>
        /// <param name="evenementGRCParameters">Paramètre contenant l'id depuis lequel récupérer les tâches</param>
        /// <returns>Retourne la liste des tâches sérialisée dans un StreamResponse et contenue dans la réponse</returns>
        [OperationContract]
        EvenementGRCStreamResponse ChargerListeTacheGRC(EvenementGRCParameters evenementGRCParameters);
    }
    #endregion
}
