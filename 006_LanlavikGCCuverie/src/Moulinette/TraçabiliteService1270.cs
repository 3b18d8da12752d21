/*
 * Returns the nullable vidage date of a contenu as read by TraçabiliteDAL1270, which reports
 * errors into the fresh BusinessResult handed back through br.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class TraçabiliteService1270 : ServiceBase, ITraçabiliteService1270
    {
        public DateTime? DonnerDateVidageContenu(Guid contenuId, out BusinessResult br)
        {
            br = new BusinessResult();
            return TraçabiliteDAL1270.DonnerDateVidageContenu(contenuId, br);
        }
    }
}
