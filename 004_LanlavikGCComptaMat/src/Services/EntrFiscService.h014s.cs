// Missing from the first commit, written from their callers (part 014's Stock, Produits and Documents services): the
// bonded warehouse of an id, and those of one company (from the domain's list, EntrFiscService.h006.cs).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class EntrFiscService
    {
        /// <summary>The bonded warehouse of this id (null when there is none).</summary>
        public EntrFisc ChargerEntrFiscParId(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return EntrFiscDAL.ChargerEntrFiscParId(entrFiscId, businessResult);
        }

        /// <summary>The bonded warehouse of this id, in a typed result.</summary>
        public BusinessResult<EntrFisc> ChargerEntrFiscParId(Guid entrFiscId)
        {
            var resultat = new BusinessResult<EntrFisc>();
            resultat.Value = EntrFiscDAL.ChargerEntrFiscParId(entrFiscId, resultat);
            return resultat;
        }

        /// <summary>The bonded warehouses of one company.</summary>
        public List<EntrFisc> ChargerListeEntrFiscPourSociete(Guid societeId, out BusinessResult businessResult)
        {
            return ChargerListeEntrFisc(out businessResult).FindAll(entrFisc => entrFisc.SocieteId == societeId);
        }
    }
}
