/*
 * Exposes load, save and delete of a client's Chorus Pro data by id as thin pass-throughs: each
 * method returns the DAL's BusinessResult unchanged, with no session opened and no checks added.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ClientChorusProService : ServiceBase, IClientChorusProService
    {
        #region Méthodes

        public BusinessResult<ClientChorusPro> ChargerClientChorusProParId(Guid clientId)
        {
            return ClientChorusProDAL.ChargerClientChorusProParId(clientId);
        }

        public BusinessResult SauverClientChorusPro(ClientChorusPro clientChorusProASauver)
        {
            return ClientChorusProDAL.SauverClientChorusPro(clientChorusProASauver);
        }

        public BusinessResult SupprimerClientChorusProParId(Guid clientId)
        {
            return ClientChorusProDAL.SupprimerClientChorusProParId(clientId);
        }

        #endregion
    }
}
