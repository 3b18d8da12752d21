/*
 * Builds and runs one SQL batch that returns per-pallet totals for one shipment, in a DataTable
 * named RECAPPALETTE. First the sort fields are merged into the print fields.
 * MappingChampsRGIteration then turns the print fields into a select list and an ordering list,
 * and reports whether the pallet product must be joined. The batch totals parcel figures per
 * pallet detail line and stores per-pallet sums in the #Tmp_Palette temp table. It then scales
 * those sums by the number of pallets in a CTE, selects from that CTE and drops the temp table at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static class ImpressionRecapPaletteDAL
    {
        /// <summary>
        /// champsImpression is modified in place: any sort field not already listed, compared
        /// case-insensitively, is appended, so the caller's list gains those names. A sort term can
        /// only be built for a field that is also selected.
        /// </summary>
        public static DataTable ChargerRecapPalette(Guid expeditionId, List<string> champsImpression, Dictionary<string, RGIterationCst.RGOrdreTri> champsTri, BusinessResult br)
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName =  "RECAPPALETTE";
            dataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
            
            const string aliasPalette = "RECAP";
            const string aliasProduitPalette = "PRODUITPAL";

            ExpRecapPaletteRGIteration rgIteration = new ExpRecapPaletteRGIteration(aliasPalette,
                aliasProduitPalette);

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionRecapPaletteDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    // requêtes de selection et de groupe by.
                    StringBuilder reqSelect = new StringBuilder();
                    StringBuilder reqGroupBy = new StringBuilder();
                    string separateur = "";

                    // The product join is needed by product fields and by the default ORDER BY on
                    // PRODUITPAL.code. Article fields additionally require the PaletteId column.
                    bool jointureProduitPalette = false;
                    bool jointureArticleInterop = false;

                    // Certains champs obligatoires pour les moteurs de stockeEdition devront se glisser ici aussi par exemple: le champ PaletteId
                    if (champsTri != null)
                    {
                        foreach (KeyValuePair<string, RGIterationCst.RGOrdreTri> tri in champsTri)
                        {
                            if (champsImpression.Find(
                                c =>
                                string.Equals(c, tri.Key, StringComparison.OrdinalIgnoreCase)) ==
                                null)
                            {
                                champsImpression.Add(tri.Key);
                            }
                        }
                    }

                    // Passing false means only product fields turn the product join on. It is
                    // forced on just below when no sort term was built.
                    jointureProduitPalette = MappingChampsRGIteration(champsImpression, champsTri, rgIteration, false,
                                                                      command, reqSelect, reqGroupBy,
                                                                      ref jointureArticleInterop, ref separateur);
                                                
                    // car on peut avoir demandé un tri sur un champ non voulu dans l'impression
                    if (champsTri == null || champsTri.Count == 0 || reqGroupBy.Length == 0)
                    {
                        jointureProduitPalette = true; 
                    }

                    if (jointureArticleInterop)
                    {
                        // Exact, case-sensitive match on the name PaletteId. When it is absent,
                        // the pallet key is appended so the result carries it.
                        if (champsImpression.Find(
                                c =>
                                c == "PaletteId") ==
                                null)
                        {
                            RGChampBase champRG = rgIteration.DonnerCleEtrangere(ExpRecapPaletteRGChampCst.PaletteId, aliasPalette);
                            champRG.NomRG = "PaletteId";
                            reqSelect.AppendLine(separateur + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                        }
                    }

                    // Création d'une CTE pour calculer les informations propre à la palette en fonction du mapping des champs utilisés:
                    // Mesurer, Poids Net, Poids Brut, Quantité, Quantité eq 75
                    command.CommandText += "CREATE TABLE #Tmp_Palette(DomaineId integer, TmpExpPalettisationId uniqueidentifier, TmpNbColis int , TmpVolume float, TmpPoidsNet float, TmpPoidsBrut float, Quantite float, QuantiteEq75 int);";

                    // Per pallet detail line, the totals of one parcel. Only the gross weight
                    // includes the packaging tare.
                    command.CommandText += " /* CTE de Calcul des informations des colis constituant la palette */"
                                         + "  WITH Tmp_Colis (ExpPalettisationDetailId, PoidsNet , PoidsBrut, Quantite, Volume,  QuantiteEq75 ) AS " +
                                           " ( " +

                                           " SELECT PALDET.Id " +
                                           " , SUM(COLSYN.PoidsNet) " + " /* Pour le récap palette, le poids brut des produits inclus également la tare de l'emballage */ " +
                                           " , SUM(COLSYN.PoidsBrut + COL.TareEmballage)" +
                                           " , SUM(COLSYN.Quantite)" +
                                           " , SUM(COLSYN.Volume)" +
                                           " , SUM(COLSYN.QuantiteEq75) " +

                                           "  FROM GCGestCom.EXPExpedition EXP " +
                                           "  INNER JOIN GCGestCom.EXPColisage COL" +
                                                   " ON COL.DomaineId=EXP.DomaineId" +
                                                   " AND COL.EXPExpeditionId=EXP.id " +
                                           " INNER JOIN GCGestCom.VueExpColisageSynthese COLSYN" +
                                                   " ON COLSYN.DomaineId=COL.DomaineId" +
                                                   " AND COLSYN.Id=COL.Id " +
                                           " INNER JOIN GCGestCom.EXPPalettisationDetail PALDET" +
                                                   " ON PALDET.DomaineId= COL.DomaineId AND" +
                                                   " PALDET.EXPColisageId= COL.Id " +

                                           " INNER JOIN GCGestCom.EXPPalettisation PAL" +
                                                 " ON PAL.DomaineId=PALDET.DomaineId" +
                                                 " AND PAL.Id=PALDET.EXPPalettisationId " +
                                    " WHERE EXP.Id=@EXPEDITIONID" +
                                    " AND EXP.DomaineId=@DOMAINEID " +

                                    " GROUP BY PALDET.Id " +
                                    " ) ";

                    // Multiplies each detail line's parcel totals by its NbColis and sums per
                    // palettisation. With 10 parcels of gross weight 12, TmpPoidsBrut is 120. The
                    // inner join on the pallet product drops palettisations whose PaletteId has no
                    // Produit row.
                    command.CommandText += " /* Calcul des informations de la palette */ " +
                                           " INSERT INTO #Tmp_Palette " +
                           
                                           " SELECT " +
                                           "  PAL.DomaineId, " +
                                           " PAL.Id, " +
                                           " SUM(PALDET.NbColis)," +
                                           " SUM(Tmp_Colis.Volume * PALDET.NbColis), " +
                                           " SUM(Tmp_Colis.PoidsNet * PALDET.NbColis), " +
                                           " SUM(Tmp_Colis.PoidsBrut * PALDET.NbColis), " +
                                           " SUM(Tmp_Colis.Quantite * PALDET.NbColis), " +
                                           " SUM(Tmp_Colis.QuantiteEq75 * PALDET.NbColis) " +

                                           " FROM GCGestCom.EXPExpedition EXP " +
                                           "  INNER JOIN GCGestCom.EXPColisage COL" +
                                                   " ON COL.DomaineId=EXP.DomaineId" +
                                                   " AND COL.EXPExpeditionId=EXP.id " +
                                           " INNER JOIN GCGestCom.EXPPalettisationDetail PALDET" +
                                                 " ON PALDET.DomaineId= COL.DomaineId AND" +
                                                 " PALDET.EXPColisageId= COL.Id " +

                                            " INNER JOIN GCGestCom.EXPPalettisation PAL" +
                                                  " ON PAL.DomaineId=PALDET.DomaineId" +
                                                  " AND PAL.Id=PALDET.EXPPalettisationId " +

                                            " INNER JOIN GCGestCom.Produit PALSTD" +
                                                  " ON PALSTD.DomaineId=PAL.DomaineId" +
                                                  " AND PALSTD.Id=PAL.PaletteId " +

                                            " INNER JOIN tmp_colis" +
                                                   " ON Tmp_Colis.ExpPalettisationDetailId = PALDET.Id " +

                                            " WHERE EXP.Id=@EXPEDITIONID" +
                                           " AND EXP.DomaineId=@DOMAINEID " +
                                           " GROUP BY PAL.DomaineId, PAL.Id; ";
                    // The SQL text names @EXPEDITIONID and @DOMAINEID literally, so these two
                    // parameters must carry exactly those names. Both statements of the batch
                    // share them.
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId, command.Parameters);
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), command.Parameters);


                    // Scales each pallet total by NbPalettes and adds the pallet tare to the gross
                    // weight. Continuing the example with NbPalettes 2 and Tare 20, PoidsBrut is
                    // 120 × 2 + 2 × 20 = 280, and Tare is reported as 40. This CTE reuses the
                    // Tmp_Palette name without the #, and the final SELECT reads it under the
                    // RECAP alias.
                    command.CommandText += "WITH Tmp_Palette (Id, NrDebut, NrFin, PaletteId, CapaciteTheorique, NbPalettes, DomaineId, Commentaire, Tare, NbColis, Volume, PoidsNet, PoidsBrut, Quantite, QuantiteEq75) AS " +
                                           " ( SELECT PAL.Id, PAL.NrDebut, Pal.NrFin, PAL.PaletteId, PAL.CapaciteTheorique, PAL.NbPalettes " +
                                           " , PAL.DomaineId, PAL.Commentaire " +
                                           " , CAST(PAL.Tare * PAL.NbPalettes AS FLOAT) " +
                                           " , CAST(#Tmp_Palette.TmpNbColis * PAL.NbPalettes AS INTEGER) " +
                                           "  , CAST(#Tmp_Palette.TmpVolume * PAL.NbPalettes AS FLOAT) " +
                                           " , CAST(#Tmp_Palette.TmpPoidsNet * PAL.NbPalettes AS FLOAT) " +
                                           " , CAST(#Tmp_Palette.TmpPoidsBrut * PAL.NbPalettes + (PAL.NbPalettes*PAL.Tare) AS FLOAT) " +
                                           " , CAST(#Tmp_Palette.Quantite * PAL.NbPalettes AS FLOAT) " +
                                           " , CAST(#Tmp_Palette.QuantiteEq75 * PAL.NbPalettes AS FLOAT) " +
                                           " FROM #Tmp_Palette " +
                                           "  INNER JOIN GCGestCom.EXPPalettisation PAL" +
                                                 " ON PAL.DomaineId=#Tmp_Palette.DomaineId" +
                                                 " AND PAL.Id=#Tmp_Palette.TmpExpPalettisationId ) ";


                    command.CommandText += " SELECT " + reqSelect.ToString() +
                                            " FROM Tmp_Palette " + aliasPalette + " ";
                    
                    // Inner join, so a pallet whose PaletteId has no product row in the domain is
                    // left out of the result.
                    if (jointureProduitPalette)
                    {
                        command.CommandText += " INNER JOIN GcGestCom.Produit " +
                                               aliasProduitPalette +
                                               " ON " + aliasProduitPalette + ".DomaineId = " +
                                               aliasPalette + ".DomaineId" +
                                               " AND " + aliasProduitPalette + ".Id = " +
                                               aliasPalette + ".PaletteId ";
                    }

                    // reqGroupBy holds only ORDER BY terms here. When it is empty, the fallback
                    // orders by product code and capacity, which relies on the product join forced
                    // above.
                    command.CommandText += " ORDER BY ";
                    // un tri d'aggregat doit primer sur celui demandé pour le tri car le group by n'apparait qu'une fois
                    if (champsTri != null && reqGroupBy.Length > 0)
                    {
                        command.CommandText += reqGroupBy.ToString();
                    }
                    else
                    {
                        command.CommandText += aliasProduitPalette + ".code" + ", " + aliasPalette + ".CapaciteTheorique ";
                    }

                    // Dropped in the same batch, after the final SELECT has read the temp table.
                    command.CommandText += " DROP  TABLE #Tmp_Palette ";

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        dataTable.Load(reader);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Clears the read-only flag that DataTable.Load keeps from the reader, so the caller
            // can edit every column.
            if (dataTable != null)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (dataColumn.ReadOnly)
                    {
                        dataColumn.ReadOnly = false;
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Appends one select line per resolvable print field and one sort term per field that also
        /// has an entry in champsTri. Sort terms follow the order of champsImpression, not the
        /// dictionary order. For example, fields Code and Poids with Poids sorted descending give
        /// only that field's SQL followed by DESC. The result starts from the
        /// jointureProduitPalette value passed in and becomes true if any field belongs to a
        /// product iteration.
        /// </summary>
        private static bool MappingChampsRGIteration(List<string> champsImpression, Dictionary<string, RGIterationCst.RGOrdreTri> champsTri, ExpRecapPaletteRGIteration iteration,
            Boolean jointureProduitPalette, DataAccessCommand command, StringBuilder reqSelect, StringBuilder reqGroupBy, ref bool jointureArticleInterop, ref string separateur)
        {
            foreach (string champImpression in champsImpression)
            {
                RGIterationBase iterationRG;
                RGChampBase champRG;
                iteration.DonnerChampRG(champImpression, out champRG, out iterationRG);
                if (champRG != null)
                {
                    if (iterationRG is ProduitBaseRGIteration)
                    {
                        jointureProduitPalette = true;
                    }
                    if (iterationRG is ArticleBaseRGIteration)
                    {
                        jointureArticleInterop = true;
                    }

                    string champSQL;
                    // Calculated fields get their expression from BaseRGIterationCalcul, and plain
                    // fields use their column name. The sort term reuses the same expression,
                    // because a select alias cannot be combined with other terms in the ORDER BY.
                    if (champRG.Calcul)
                    {
                        champSQL = BaseRGIterationCalcul.ChampSQL(iterationRG, champRG, command.Parameters);
                    }
                    else
                    {
                        champSQL = champRG.ChampBDD.SQLName;
                    }
                    // Certains attributs peuvent avoir une valeur nulle pour chaque enregistrment dans ce cas la valeur du champ est une chaine vide
                    if (!StringHelper.IsNullOrEmpty(champSQL))
                    {
                        reqSelect.AppendLine(separateur + champSQL + " AS " + champRG.NomRG);
                        RGIterationCst.RGOrdreTri tri;
                        // Looked up by the resolved NomRG, which may differ in case from the name
                        // supplied in champsTri.
                        if (champsTri != null && champsTri.TryGetValue(champRG.NomRG, out tri))
                        {
                            if (reqGroupBy.Length > 0)
                            {
                                reqGroupBy.Append(", ");
                            }
                            reqGroupBy.Append(champSQL);
                            if (tri == RGIterationCst.RGOrdreTri.Decroissant)
                            {
                                reqGroupBy.Append(" DESC ");
                            }
                        }
                    }
                }
                // Becomes a comma only once a line has been written, so unresolved leading fields
                // do not produce a leading comma.
                if (reqSelect.Length > 0)
                {
                    separateur = ", ";
                }
            }
            return jointureProduitPalette;
        }

    }
}
