using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface du service RegistreCaveVenteService.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRegistreCaveVenteService : IServiceBase
    {
        #region Méthodes métier

        /// <see cref="IRegistreCaveVenteService.ChargerParId"/>
        [OperationContract]
        BusinessResult<RegistreCaveVente> ChargerParId(Guid id);

        /// <see cref="IRegistreCaveVenteService.Sauver"/>
        [OperationContract]
        BusinessResult<RegistreCaveVente> Sauver(RegistreCaveVente registreCaveVente);

        /// <see cref="IRegistreCaveVenteService.SupprimerParId"/>
        [OperationContract]
        BusinessResult SupprimerParId(Guid id);
        #endregion Méthodes métier
    }
}
