/*
 * Reads cellar-book contents for the current domain in one query, keeping only movement,
 * maturation, analysis and tasting content types and, optionally, a creation date range.
 * DonnerTousLesContenus builds the SQL text and its parameters, streams the rows, turns each into
 * a ContenuListe through ChargerContenuListeDepuisDataReader, and groups them by content Id. The
 * session is completed only when the result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Systeme;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using System;
using System.Collections.Generic;
using System.Data;

namespace Lanlavik.GC.Cuverie.CahierCave.DAL
{
    public static class CahierCaveDAL
    {
        public static BusinessResult<Dictionary<Guid, List<ContenuListe>>> DonnerTousLesContenus(DateTime? dateDebut, DateTime? dateFin)
        {
            var result = new BusinessResult<Dictionary<Guid, List<ContenuListe>>>();
            result.Value = new Dictionary<Guid, List<ContenuListe>>();

            // These stored codes fill the table parameter joined as @TYPECONTENU, so the inner
            // join drops every other content type.
            var typesContenus = new List<string>()
            {
                TypeContenuEnum.Mouvement.GetDataValue<TypeContenuEnum>(),
                TypeContenuEnum.Maturation.GetDataValue<TypeContenuEnum>(),
                TypeContenuEnum.Analyse.GetDataValue<TypeContenuEnum>(),
                TypeContenuEnum.Degustation.GetDataValue<TypeContenuEnum>(),                
            };

            // ContenuDescription is inner-joined on ContenuId, so a content with several
            // descriptions yields several rows and one with none yields no row at all. The LEFT
            // JOINs leave contenant and product columns null when nothing matches, and with no
            // ORDER BY the row order is up to the server.
            string strSQLsansDates =
                    "SELECT cu.Id, cu.ContenantId, cu.DtCreation, cu.HeureCreation, cu.QuantiteInitiale, cu.TypeContenuId, cd.DtCreation AS DtModif, cd.ProduitId, cd.MillesimeId, p.FamPdtId, p.CuveeId, p.TypeProduitId, ct.Code " +
                    " FROM Cuverie.Contenu cu " +
                    " INNER JOIN @TYPECONTENU TC ON TC.DomainId = cu.DomaineId AND TC.Value = cu.TypeContenuId " +
                    " INNER JOIN Cuverie.ContenuDescription cd ON cd.DomaineId = cu.DomaineId AND cd.ContenuId = cu.Id " +
                    " LEFT JOIN Cuverie.Contenant ct ON ct.DomaineId = cu.DomaineId AND ct.Id = cu.ContenantId " +
                    " LEFT JOIN Cuverie.Produit p ON p.DomaineId = cd.DomaineId AND p.Id = cd.ProduitId " +
                    " WHERE cu.DomaineId = @DOMAINEID";

            string strSQL = strSQLsansDates;

            // Each bound is optional and inclusive; for example, with only dateDebut given the
            // query gains just "AND cu.DtCreation >= @DATEDEBUT" and returns everything created
            // from that date on.
            if (dateDebut.HasValue)
            {
                strSQL += " AND cu.DtCreation >= @DATEDEBUT";
            }
            if (dateFin.HasValue)
            {
                strSQL += " AND cu.DtCreation <= @DATEFIN";
            }

            using (var session = new GCDataAccessSession(result, typeof(CahierCaveDAL)))
            using (var command = session.CreateSqlCommand(strSQL))
            {
                // Parameters are added under the same conditions as the clauses above, which keeps
                // the SQL text and its parameter set in step.
                if (dateDebut.HasValue)
                {
                    command.SetParam("DATEDEBUT", dateDebut.Value);
                }
                if (dateFin.HasValue)
                {
                    command.SetParam("DATEFIN", dateFin.Value);
                }

                // The domain filter takes its value from CVInfos.RenvoyerDomaineId, which limits
                // the results to that domain.
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(typesContenus, "@TYPECONTENU"));

                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var contenu = ChargerContenuListeDepuisDataReader(dataReader);
                        // Rows sharing a content Id, one per description, are appended to the same
                        // list in reading order.
                        if (!result.Value.ContainsKey(contenu.Id))
                        {
                            result.Value.Add(contenu.Id, new List<ContenuListe>());
                        }

                        result.Value[contenu.Id].Add(contenu);
                    }
                }

                if (result.IsSuccess == true)
                    session.Complete();
            }

            return result;
        }


        private static ContenuListe ChargerContenuListeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var contenu = new ContenuListe();

            contenu.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            contenu.ContenantId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenantId");
            contenu.DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");
            contenu.HeureCreation = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "HeureCreation");
            // DtModif is the description's own creation date, so entries grouped under one content
            // Id can carry different modification dates.
            contenu.DateModification = DataReaderHelper.GetValue<DateTime>(dataReader, "DtModif");
            contenu.QuantiteInitiale = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale");
            contenu.ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId");
            contenu.MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId");
            contenu.FamPdtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FamPdtId");
            contenu.CuveeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeId");
            contenu.TypeContenu = EnumHelper.GetValueOfEnum<TypeContenuEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeContenuId"));
            contenu.TypeProduitId = DataReaderHelper.GetStringValue(dataReader, "TypeProduitId");
            // A ContenantListe is created even when the LEFT JOIN found no contenant, so callers
            // get an object whose Code may be empty.
            contenu.ContenantListe = new ContenantListe();
            contenu.ContenantListe.Code = DataReaderHelper.GetStringValue(dataReader, "Code");

            return contenu;
        }
    }
}
