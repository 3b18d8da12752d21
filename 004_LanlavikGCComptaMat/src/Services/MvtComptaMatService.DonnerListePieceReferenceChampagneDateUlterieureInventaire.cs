// Missing from the first commit, written from its caller (part 015's inventory module): the piece references of the
// movements (GCComptaMat.MvtComptaMat, lines in GCComptaMat.MvtComptaMatDetail) of the fiscal warehouses dated after the
// inventory. Chosen (no file shows it): every movement not cancelled counts, whatever its kind; an empty reference is skipped.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {
        public BusinessResult<List<string>> DonnerListePieceReferenceChampagneDateUlterieureInventaire(List<Guid> listeEntrFiscId, DateTime dtInventaire)
        {
            var resultat = new BusinessResult<List<string>> { Value = new List<string>() };
            if (listeEntrFiscId == null || listeEntrFiscId.Count == 0)
            {
                return resultat;
            }
            List<Guid> ids = listeEntrFiscId.Distinct().ToList();
            string parametres = string.Join(", ", ids.Select((id, i) => "@ENTRFISCID" + i));
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT DISTINCT M.PieceReference FROM GCComptaMat.MvtComptaMat M"
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail MD ON MD.DomaineId = M.DomaineId AND MD.MvtComptaMatId = M.Id"
                    + " WHERE M.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND MD.Dt > @DT AND MD.EntrFiscId IN (" + parametres + ")"
                    + " ORDER BY M.PieceReference"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DT", dtInventaire.Date);
                    for (int i = 0; i < ids.Count; i++)
                    {
                        command.SetParam("ENTRFISCID" + i, ids[i]);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            string reference = lecteur["PieceReference"] as string;
                            if (!string.IsNullOrEmpty(reference))
                            {
                                resultat.Value.Add(reference);
                            }
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
