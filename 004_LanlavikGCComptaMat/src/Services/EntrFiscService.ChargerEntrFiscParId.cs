// Missing from the first commit (GC's own ComptaMat service, which no file holds), written from its callers in part 014
// (the Stock, Produits and Documents services): the bonded warehouses of the domain, one by id, all of them, or those of
// one company, read through EntrFiscDAL (GCComptaMat.EntrFisc).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class EntrFiscService
    {
        /// <summary>The bonded warehouse of this id (null when there is none).</summary>
        public EntrFisc ChargerEntrFiscParId(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            EntrFisc entrFisc = EntrFiscDAL.ChargerEntrFiscParId(entrFiscId, businessResult);
            return ChargerEntrepotEsp(entrFisc, businessResult);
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
            businessResult = new BusinessResult();
            return EntrFiscDAL.ChargerListe(societeId, businessResult);
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        /// <summary>The bonded warehouses of the domain, or of one company when societeId is given, by excise number.</summary>
        public static List<EntrFisc> ChargerListe(Guid? societeId, BusinessResult businessResult)
        {
            var liste = new List<EntrFisc>();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscDAL)))
            {
                string sql = "SELECT {0} FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID"
                    + (societeId.HasValue ? " AND SocieteId = @SOCIETEID" : string.Empty) + " ORDER BY NrAccise";
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(sql, LectureParametre.Colonnes<EntrFisc>(Proprietes, ""))))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (societeId.HasValue)
                    {
                        command.SetParam("SOCIETEID", societeId.Value);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LectureParametre.Lire<EntrFisc>(lecteur, Proprietes));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
