/*
 * Loads the expedition-wide totals used when printing. One SQL command has a CTE that sums parcel
 * weights, volume and 75cl-equivalent quantity in one branch, and pallet tare and pallet count in
 * a second branch. Both branches can be limited to a list of documents passed as a table
 * parameter. The first row read is copied into a ChampsUniquesExpedition, and any failure is
 * reported through the BusinessResult out parameter.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static class ImpressionExpeditionDAL
    {
        /// <summary>
        /// br is always a new BusinessResult. If the reader returns no row, the result comes back
        /// exactly as it was constructed.
        /// </summary>
        public static ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult br)
        {
            br = new BusinessResult();
            ChampsUniquesExpedition result = new ChampsUniquesExpedition();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionBordereauExpeditionDAL)))
            {
                string instructionJoin = "";
                using (DataAccessCommand cmd = session.CreateSqlCommand(""))
                {
                    // With a null or empty list, instructionJoin stays empty and every parcel of
                    // the expedition is counted. Otherwise the same join is put into both CTE
                    // branches, so parcels and pallets are filtered by the same documents.
                    if (listeDocumentId != null && listeDocumentId.Count > 0)
                    {
                        // The name @LISTEDOC must match the table name used in the join text
                        // below.
                        DataAccessTableParameterGuid parameterTableLIST = new DataAccessTableParameterGuid("@LISTEDOC");
                        foreach (Guid documentId in listeDocumentId)
                        {
                            parameterTableLIST.AddLine(documentId);
                        }
                        // The join is on COL.DocumentId, and the alias COL is the same in both
                        // branches, so this one string fits both places it is inserted.
                        instructionJoin += "INNER JOIN @LISTEDOC LISTEDOC ON LISTEDOC.[Value] = COL.DocumentId ";
                        cmd.SetParam(parameterTableLIST);
                    }
                    //Il faut faire la SUM avant le Join gros problème sur les jointure quand une table n'est pas remplie
                    cmd.CommandText =
                          "WITH TmpSytheseExpedition " +
                             "(NbColis, PoidsNet, PoidsBrut, Volume, QuantiteEq75, TarePalettes, NbPalettes) " +
                             "AS " +
                          " ( " +
                            "/* Calcul du global liées au colisage */" +
                            "SELECT " +
                                         "SUM(COL.NbColis), " +
                                         "SUM(COLSYN.PoidsNet * COL.NbColis), " +
                                         "SUM((COLSYN.PoidsBrut + COL.TareEmballage) * COL.NbColis)," +
                                         "SUM(COLSYN.Volume * COL.NbColis), " +
                                         "SUM(COLSYN.QuantiteEq75 * COL.NbColis), " +
                                         "0, " +
                                         "0 " +
                            "FROM GCGestCom.EXPColisage COL " +
                                 instructionJoin +
                                 "INNER JOIN GCGestCom.VueExpColisageSynthese COLSYN on COLSYN.Id = COL.Id " +
                                 "INNER JOIN GCGestCom.Document DOC on DOC.DomaineId = COL.DomaineId AND DOC.Id=COL.DocumentId " +
                             "WHERE COL.DomaineId=@DOMAINEID AND COL.EXPExpeditionId=@EXPEDITIONID " +
                             "UNION " +
                            "/* Calcul du global liée aux palettes (tare, nb palettes)*/" +
                             "SELECT 0, 0, 0, 0, 0, ISNULL(SUM(PAL.NbPalettes * PAL.Tare), 0), ISNULL(SUM(PAL.NbPalettes), 0) " +
                             "From GCGestCom.EXPPalettisation PAL " +
                             "Where EXISTS " +
                                 "( " +
                                 "SELECT * " +
                                 "FROM  GCGestCom.EXPColisage COL " +
                                        instructionJoin +
                                        "INNER JOIN GCGestCom.EXPPalettisationDetail PALDET ON Paldet.DomaineId = COL.DomaineId AND Paldet.EXPColisageId = COL.Id " +
                                        "INNER JOIN GCGestCom.Document DOC on DOC.DomaineId = COL.DomaineId AND DOC.Id=COL.DocumentId " +
                                 "WHERE COL.DomaineId=@DOMAINEID AND COL.EXPExpeditionId=@EXPEDITIONID " +
                                    "AND PALDET.EXPPalettisationId=PAL.Id " +
                                 ")" +
                          ") " +
                          " /* Synthèse du résultat */ " +
                          "SELECT C.Id," +
                            "EXPExpedition.ConsignesExpedition, " +
                          "SUM(TmpSytheseExpedition.NbColis) AS NbColis,  " +
                          "CAST(SUM(PoidsNet) AS FLOAT(30)) AS PoidsNet,  " +
                          "CAST(SUM(PoidsBrut) + SUM(TarePalettes) AS FLOAT(30)) AS PoidsBrut,  " +
                          "CAST(SUM(Volume) AS FLOAT(30)) AS Volume,  " +
                          "CAST(SUM(QuantiteEq75) AS FLOAT(30)) AS QuantiteEq75,  " +
                          "SUM(NbPalettes) AS NbPalettes,  " +
                          "CASE C.RegroupementCondi WHEN 'VOL' then 'V' WHEN 'CODE' then 'C'  END As CodeVolume,  " +
                          "CASE C.RegroupementEmbal WHEN 'CODE' then 'C' WHEN 'QT' then 'Q'  END As CodeQtColis " +
                          "FROM TmpSytheseExpedition " +
                          " INNER JOIN GCGestCom.EXPExpedition ON EXPExpedition.Id=@EXPEDITIONID" +
                          " INNER JOIN GCGestCom.EXPColisage C ON EXPExpedition.Id = C.EXPExpeditionId GROUP BY EXPExpedition.ConsignesExpedition,C.RegroupementCondi,C.RegroupementEmbal,C.Id" +
                         ";";
                    // The SQL text uses @DOMAINEID and @EXPEDITIONID literally, so these parameter
                    // names must resolve to those exact names.
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId);
                    // The final SELECT groups by C.Id, so it returns one row per parcel record of
                    // the expedition. The CTE is not linked to C, so every row carries the same
                    // totals. For example, if the parcel branch gives 10 parcels and 120 gross,
                    // and the pallet branch gives a tare of 25 over 2 pallets, each row has
                    // PoidsBrut 145 and NbPalettes 2.
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, since the totals are the same on every row.
                        // CodeVolume and CodeQtColis therefore come from whichever parcel record
                        // comes first.
                        if (reader.Read())
                        {
                            result.ConsignesExpedition = DataReaderHelper.GetValue(reader, "ConsignesExpedition", "");
                            result.NbPalette = DataReaderHelper.GetValue(reader, "NbPalettes", 0);
                            result.PoidsNet = DataReaderHelper.GetValue(reader, "PoidsNet", 0d);
                            result.PoidsBrut = DataReaderHelper.GetValue(reader, "PoidsBrut", 0d);
                            result.Volume = DataReaderHelper.GetValue(reader, "Volume", 0d);
                            result.Equivalent75 = DataReaderHelper.GetValue(reader, "QuantiteEq75", 0d);
                            result.NbColis = DataReaderHelper.GetValue(reader, "NbColis", 0);
                            // The SQL maps VOL to V and CODE to C. Any other grouping value gives
                            // NULL in the query.
                            result.CodeVolume = DataReaderHelper.GetValue(reader, "CodeVolume", string.Empty);
                            // The SQL maps CODE to C and QT to Q. Any other value gives NULL in
                            // the query.
                            result.CodeQtColis = DataReaderHelper.GetValue(reader, "CodeQtColis", string.Empty);
                        }
                    }
                }
                // The session is completed only when no error was recorded. Otherwise it is
                // disposed without being completed.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The result is returned even when br reports a failure, so callers must check br
            // before using it.
            return result;
        }
    }
}
