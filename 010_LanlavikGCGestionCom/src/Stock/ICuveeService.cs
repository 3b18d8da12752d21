using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services qui rendent disponibles les fonctionnalités nécessaires aux "Cuvées" et "Notions Cuvées" associées.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICuveeService : IServiceBase
    {
        /// <summary>
        /// Charger la liste des cuvées.
        /// </summary>
        /// <param name="gestionErreurs">les messages</param>
        [OperationContract]
        List<Cuvee> ChargerListeCuvee(out BusinessResult gestionErreurs);

        /// <summary>
        /// Charger la liste des notions cuvée associés aux cuvées.
        /// </summary>
        /// <param name="gestionErreurs">Les messages</param>
        [OperationContract]
        List<NotionCuvee> ChargerListeNotionCuvee(out BusinessResult gestionErreurs);

        /// <summary>
        /// Lire les données ParamCuvee situé dans le fichier
        /// </summary>
        /// <param name="gestionErreurs">Les messages</param>
        [OperationContract]
        NotionCuvee ChargerNotionCuveeParam(out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarder la liste des cuvées.
        /// </summary>
        /// <param name="cuveeModifiee">Cuvées modifiées</param>
        /// <param name="cuveeAjoutee">Cuvées ajoutées</param>
        /// <param name="cuveeSupprimee">Cuvées supprimées</param>
        /// <param name="gestionErreurs">Les messages</param>
        [OperationContract]
        void Sauver(IList<Cuvee> cuveeModifiee, IList<Cuvee> cuveeAjoutee, IList<Cuvee> cuveeSupprimee, out BusinessResult gestionErreurs);

        /// <summary>
        /// Lire la notion cuvée générique
        /// </summary>
        [OperationContract]
        string GetNotionCuveeResGenerique();
    }
}
