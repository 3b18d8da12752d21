// Missing from the first commit, written from its callers (part 014 SaisieRecolteService, part 009 ManipulationUIService, part 015
// harvest and declassing screens, through the contract IManipulationService of part 010): the manipulations a wine or spirit may
// undergo, and those ticked for a wine/spirit and vintage (ManipulationDAL of part 004).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ManipulationService : ServiceBase, IManipulationService
    {
        public BusinessResult<List<Manipulation>> ChargerManipulationListe()
        {
            return ManipulationDAL.ChargerManipulationListe(null, null);
        }

        public BusinessResult<List<Manipulation>> ChargerManipulationListeVinAlc(Guid vinAlcId, Guid? millesimeId)
        {
            return ManipulationDAL.ChargerManipulationListe(vinAlcId, millesimeId);
        }
    }
}
