/*
 * Loads one GroupeContenants1270 by id through GroupeContenantsDAL1270, which reports errors into
 * the fresh BusinessResult returned through br.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class GroupeContenantsService1270 : ServiceBase, IGroupeContenantsService1270
    {
        public GroupeContenants1270 ChargerGroupeContenantsParId(Guid groupeContenantsId, out BusinessResult br)
        {
            br = new BusinessResult();
            return GroupeContenantsDAL1270.ChargerGroupeContenantsParId(groupeContenantsId, br);
        }
    }
}
