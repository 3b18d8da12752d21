using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service contract for diesel tax rates attached to carriers; faults follow the shared
    /// standard fault handling declared by StandardFaults.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITaxeGazoleService : IServiceBase
    {
        /// <summary>
        /// Charge la liste des taxes pour un transporteur sur 2 années : l'année rentrée en paramètre et l'année suivante.
        /// </summary>
        /// <param name="anneeCourante">l'année rentrée en paramètre</param>
        /// <param name="transporteurId">transporteur concerné</param>
        [OperationContract]
        List<TaxeGazole> ChargerListeTaxeGazole(Guid transporteurId, DateTime anneeCourante, out BusinessResult br);
        /// <summary>
        /// Charge la liste des taxes pour une liste de transporteurs en remontant aux 2 dernières années
        /// </summary>
        /// <param name="listeTransporteurId">liste des transporteurs</param>
        [OperationContract]
        List<TaxeGazole> ChargerListeToutesTaxesGazoles(List<Guid> listeTransporteurId, out BusinessResult br);
        /// <summary>
        /// Saves the whole list passed in one call; the outcome is reported only through the
        /// returned BusinessResult.
        /// </summary>
        [OperationContract]
        BusinessResult EnregistrerListeTaxeGazole(List<TaxeGazole> listeTaxe);
        /// <summary>
        /// Reports whether any diesel tax row exists at all, independent of carrier.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteTaxeGazole();
    }
}
