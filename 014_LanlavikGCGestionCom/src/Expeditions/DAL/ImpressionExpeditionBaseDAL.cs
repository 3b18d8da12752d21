using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using static Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static class ImpressionExpeditionBaseDAL
    {
        /// <summary>
        /// Met en place le champ permettant de savoir si la requete porte sur les documents d'une meme circulation
        /// </summary>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get de param fatsleimp</param>
        /// <param name="parametresSQL">Collection de parametres SQL</param>
        public static void ChampCalculMemeColis(out string nomChampSQL, IDataParameterCollection parametresSQL)
        {
            // The returned text is a parameter reference, not a column, so every row gets the same
            // value, CODE_NON.
            nomChampSQL = " @MEMECOLIS_" + CommonCst.CODE_NON;
            SQLParameterHelper.SqlParameterAjouter("@MEMECOLIS_" + CommonCst.CODE_NON, CommonCst.CODE_NON, parametresSQL);
        }
        /// <summary>
        /// Met en place le champ concaténé pour l'emballage du colis et le conditionnement
        /// </summary>
        /// <param name="aliasConditionnement">Nom du champ sql qui indique la colonne dans le select declarant la condi du colis</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get de param fatsleimp</param>
        public static void ChampCalculCondiEmbal(string aliasConditionnement, out string nomChampSQL)
        {
            // Produces a text expression such as 'C75-CART6' from the two codes. If either code is
            // NULL, the concatenation yields NULL under default SQL Server settings.
            nomChampSQL = aliasConditionnement + ".Code+'-'+" + BordereauExpeditionBaseAlias.Emballage + ".Code ";
        }

        /// <summary>
        /// Met en place le champ permettant de definir si un colis est panaché ou pas
        /// </summary>
        /// <param name="aliasColisageSynthese">Nom de la vue synthese du document colisage</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get</param>
        /// <param name="parametresSQL">Collection de parametres SQL</param>
        public static void ChampCalculColisPanache(string aliasColisageSynthese, out string nomChampSQL, IDataParameterCollection parametresSQL)
        {
            string ParamChar = "@AVIS_COLISPANACHE_" + CommonCst.CODE_OUI;
            // A parcel is reported as mixed when its synthesis view counts more than one detail
            // line.
            nomChampSQL = " CASE WHEN " + aliasColisageSynthese + ".NbLignesDetail > 1 THEN " + ParamChar;
            SQLParameterHelper.SqlParameterAjouter(ParamChar, CommonCst.CODE_OUI, parametresSQL);

            ParamChar = "@AVIS_COLISPANACHE_" + CommonCst.CODE_NON;
            nomChampSQL = nomChampSQL + " ELSE " + ParamChar + " END  ";
            SQLParameterHelper.SqlParameterAjouter(ParamChar, CommonCst.CODE_NON, parametresSQL);
        }
        /// <summary>
        /// Met en place le champ permettant de renvoyer le type de circulation du colis de l'expedition (chargement)
        /// </summary>
        /// <param name="aliasMvtComptaMatDetail">Nom de la table des detail de mvt comptamat</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get</param>
        /// <param name="parametresSQL">Collection de parametres SQL</param>
        public static void ChampCalculTypeCirculation(string aliasMvtComptaMatDetail, out string nomChampSQL, IDataParameterCollection parametresSQL)
        {
            //Construction des parametres
            string typeCirculationCodeAucun = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.Aucun;
            string typeCirculationCodeNeutre = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.Neutre;
            string typeCirculationCodeSousCrd = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.SousCRD;

            // Order of the WHEN branches matters: a movement title type takes precedence over the
            // fiscal state. Only SousCRD and Aucun states are mapped; any other state gives an
            // empty string. The query must supply @PaysId and @LangueId and join TypeTitreMvt and
            // EtatFiscalLoge under those names.
            nomChampSQL = "CASE" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NOT NULL" +
                          "     THEN Commun.RenvoyerLibelle(TypeTitreMvt.ResourceId, @PaysId, @LangueId)" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NULL AND " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId = " + typeCirculationCodeSousCrd +
                          "     THEN Commun.RenvoyerLibelle(EtatFiscalLoge.ResourceId, @PaysId, @LangueId)" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NULL AND " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId = " + typeCirculationCodeAucun +
                          "     THEN 'VRAC'" +
                          " ELSE ''" +
                          " END ";
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeAucun, EtatFiscalLogeCode.Aucun, parametresSQL);
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeNeutre, EtatFiscalLogeCode.Neutre, parametresSQL);
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeSousCrd, EtatFiscalLogeCode.SousCRD, parametresSQL);
        }
        /// <summary>
        /// 	Met en place le champ permettant de renvoyer le code du type de circulation du colis de l'expedition (chargement)
        /// </summary>
        /// <param name="aliasMvtComptaMatDetail">Nom de la table des detail de mvt comptamat</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get</param>
        /// <param name="parametresSQL">Collection de parametres SQL</param>
        public static void ChampCalculTypeCirculationCode(string aliasMvtComptaMatDetail, out string nomChampSQL, IDataParameterCollection parametresSQL)
        {
            //Construction des parametres
            string typeCirculationCodeAucun = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.Aucun;
            string typeCirculationCodeNeutre = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.Neutre;
            string typeCirculationCodeSousCrd = EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + EtatFiscalLogeCode.SousCRD;

            // Same rules as ChampCalculTypeCirculation, but returns the ids instead of labels. The
            // branches mix ids with the text 'VRAC', so the column types must be compatible with
            // that text.
            nomChampSQL = "CASE" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NOT NULL" +
                          "     THEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NULL AND " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId = " + typeCirculationCodeSousCrd +
                          "     THEN " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId" +
                          " WHEN " + aliasMvtComptaMatDetail + ".TypeTitreMvtId IS NULL AND " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId = " + typeCirculationCodeAucun +
                          "     THEN 'VRAC'" +
                          " ELSE ''" +
                          " END ";
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeAucun, EtatFiscalLogeCode.Aucun, parametresSQL);
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeNeutre, EtatFiscalLogeCode.Neutre, parametresSQL);
            SQLParameterHelper.SqlParameterAjouter(typeCirculationCodeSousCrd, EtatFiscalLogeCode.SousCRD, parametresSQL);
        }
        /// <summary>
        /// Met en place le champ permettant le calcul du code article pour le tri
        /// </summary>
        public static void ChampCalculCodeArticleTri(string aliasColisageSynthese, string aliasColisage, string aliasProduit, out string nomChampSQL)
        {

            // Sort key: single-product parcels get 'A' plus the product code, and mixed parcels
            // get 'Z' plus their first parcel number, so mixed parcels sort last. The comparison
            // is textual, so 'Z12' sorts before 'Z9'.
            nomChampSQL = " CASE WHEN " + aliasColisageSynthese + ".NbLignesDetail > 1 " +
                          " THEN 'Z'+CAST(" + aliasColisage + ".NrDebut AS NVARCHAR) ELSE 'A'+" + aliasProduit + ".Code END ";
        }
        /// <summary>
        /// Met en place le champ permettant de renvoyer l'etat fiscale du coilis de l'expedition (chargement)
        /// </summary>
        /// <param name="aliasMvtComptaMatDetail">Nom de la table des detail de mvt comptamat</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get</param>
        public static void ChampCalculEtatFiscal(string aliasMvtComptaMatDetail, out string nomChampSQL)
        {
            nomChampSQL = aliasMvtComptaMatDetail + ".EtatFiscalLogeId ";
        }
        /// <summary>
        /// Met en place le champ permettant de renvoyer le type de titre du colis de l'expedition (déstockage)
        /// </summary>
        /// <param name="aliasMvtComptaMatDetail">Nom de la table des detail de mvt comptamat</param>
        /// <param name="nomChampSQL">Retour du nom du champs SQL pour le get</param>
        public static void ChampCalculTypeTitre(string aliasMvtComptaMatDetail, out string nomChampSQL)
        {
            nomChampSQL = aliasMvtComptaMatDetail + ".TypeTitreMvtId ";
        }

        /// <summary>
        /// Builds the script that creates and fills a temp table with one row of totals per
        /// document of the shipment. Each per-parcel line value is multiplied by the number of
        /// identical parcels in its packing row. For example, D.Volume 0.75 with E.NbColis 4 adds 3
        /// to VolumeDocument.
        /// </summary>
        public static string ConstuireTableTempSyntheseDocument(Guid expeditionId,
                                                                   IDataParameterCollection parametresSQL)
        {
            // Only the table name is used here. The caller runs the returned script and reads this
            // temp table.
            TableExpDocumentSyntheseTmp tableExpDocumentSynthese = new TableExpDocumentSyntheseTmp(null);
            StringBuilder instruction = new StringBuilder();
            instruction.AppendLine(" CREATE TABLE " + tableExpDocumentSynthese.Name + " (DocumentId uniqueIdentifier, "+
                                                                                           " VolumeDocument Float,"+
                                                                                           " PoidsNetDocument Float,"+
                                                                                           " PoidsBrutDocument Float,"+
                                                                                           " QuantiteDocument Float,"+
                                                                                           " QuantiteEq75Document Float, "+
                                                                                           " NbLignes Int) ");
            instruction.AppendLine(" INSERT INTO  " + tableExpDocumentSynthese.Name);
            instruction.AppendLine(" SELECT DOC.Id " +
                                       "  ,CAST(SUM(D.Volume * E.NbColis) AS FLOAT) " +
                                       "  ,CAST(SUM(D.PoidsNet * E.NbColis) AS FLOAT) " +
                                       "  ,CAST(SUM((D.PoidsBrut + E.TareEmballage) * E.NbColis) AS FLOAT) " +
                                       "  ,CAST(SUM(D.QtParColis * E.NbColis) AS FLOAT) " +
                                       "  ,CAST(SUM(D.QuantiteEq75 * E.NbColis) AS FLOAT) " +
                                       "  ,CAST(COUNT(D.Id) AS Int)");
            instruction.AppendLine(" FROM Gcgestcom.EXpColisageDetail D");
            instruction.AppendLine(" INNER JOIN Gcgestcom.EXpColisage E ON E.DomaineId = D.DomaineId AND E.Id=D.EXPColisageId");
            instruction.AppendLine(" INNER JOIN GCGestCom.Document DOC ON DOC.DomaineId = E.DomaineId AND  DOC.Id=E.DocumentId");
            // Both filters are named parameters, and their values are added just below. The caller
            // must run the script with this same parameter collection.
            instruction.AppendLine(" WHERE E.DomaineId=" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + " " +
                                   " AND E.EXPExpeditionId=" + ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName);
            // One row per document. A document with no packing detail for this shipment gets no
            // row, not a row of zeros.
            instruction.AppendLine(" GROUP BY DOC.Id ");
            instruction.AppendLine(";");

            // Adding the domain parameter here and again in the other builders assumes
            // SqlParameterAjouter accepts an existing name. The same names are shared when several
            // fragments are combined into one query.
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), parametresSQL);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId, parametresSQL);

            return instruction.ToString();
        }

        /// <summary>
        /// Fonction permettant de retraiter les champs images 
        /// la conception Crystal utilise des champs en IO.Stream et est très gourmand en perf.
        /// On est donc obligé de modifier visuellement les colonnes byte[] de notre DataTable pour forcer la conversion en IO.Stream
        /// </summary>
        /// <param name="dtTable">Dataset</param>
        public static void RetraiterChampImage(DataTable dtTable)
        {
            if (dtTable != null)
            {
                // The index only advances when the current column is kept. A removal shifts the
                // next column into position i. The replacement is appended at the end with type
                // Stream, so it is never matched again and the loop ends.
                for (int i = 0; i < dtTable.Columns.Count; )
                {
                    if (dtTable.Columns[i].DataType == typeof(byte[]))
                    {
                        // The new column has the same name but no values. Any byte[] content is
                        // not copied across, and the column moves to the last position.
                        using (DataColumn dcColonneStream = new DataColumn(dtTable.Columns[i].ColumnName, typeof(System.IO.Stream)))
                        {
                            dtTable.Columns.Remove(dtTable.Columns[i]);
                            dtTable.Columns.Add(dcColonneStream);
                        }
                    }
                    else
                    {
                        i++;
                    }
                }

                // Every remaining column is made writable so the report side can fill the table.
                foreach (DataColumn dcColonne in dtTable.Columns)
                {
                    if (dcColonne.ReadOnly)
                    {
                        dcColonne.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a grouping key chosen per packing row by its RegroupementCondi. It is the
        /// packaging code, or the volume rank from the temp table built by
        /// CreationTableColisageCondi. Any other value yields NULL.
        /// </summary>
        public static string ChampCalculColisageCondi(string aliasColisage, string aliasConditionnement, string aliasTempColisageCondiVolume, IDataParameterCollection parametresSql)
        {
            // Parameter names carry the value as a suffix, so each comparison value has its own
            // parameter. The CASE below must use exactly these names.
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.EXPColisage.RegroupementCondi.ParameterName + "_" + RegrpCondi.Code.GetDataValue(),
                                                  RegrpCondi.Code.GetDataValue(), parametresSql);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.EXPColisage.RegroupementCondi.ParameterName + "_" + RegrpCondi.Volume.GetDataValue(),
                                                  RegrpCondi.Volume.GetDataValue(), parametresSql);

            // Both branches return text: NrLigne is NVARCHAR. This keeps the CASE result type
            // consistent with the Code column.
            return " CASE " + aliasColisage + ".RegroupementCondi "

                    + " WHEN " + ParametresSQLExpeditions.EXPColisage.RegroupementCondi.ParameterName + "_" + RegrpCondi.Code.GetDataValue()
                    + " THEN " + aliasConditionnement + ".Code "

                    + " WHEN " + ParametresSQLExpeditions.EXPColisage.RegroupementCondi.ParameterName + "_" + RegrpCondi.Volume.GetDataValue()
                    + " THEN " + aliasTempColisageCondiVolume + ".NrLigne "

                    + "ELSE NULL END ";
        }

        /// <summary>
        /// Same pattern as ChampCalculColisageCondi, for packaging. It returns the packaging code,
        /// or the parcel-quantity rank from the temp table built by CreationTableColisageEmbal.
        /// </summary>
        public static string ChampCalculColisageEmbal(string aliasColisage, string aliasEmballageColis, string aliasTempColisageEmbalQuantite, IDataParameterCollection parametresSql)
        {
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.EXPColisage.RegroupementEmbal.ParameterName + "_" + RegrpEmballage.Code.GetDataValue(),
                                                   RegrpEmballage.Code.GetDataValue(), parametresSql);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.EXPColisage.RegroupementEmbal.ParameterName + "_" + RegrpEmballage.Quantite.GetDataValue(),
                                                  RegrpEmballage.Quantite.GetDataValue(), parametresSql);

            return " CASE " + aliasColisage + ".RegroupementEmbal "

                    + " WHEN " + ParametresSQLExpeditions.EXPColisage.RegroupementEmbal.ParameterName + "_" + RegrpEmballage.Code.GetDataValue()
                    + " THEN " + aliasEmballageColis + ".Code "

                    + " WHEN " + ParametresSQLExpeditions.EXPColisage.RegroupementEmbal.ParameterName + "_" + RegrpEmballage.Quantite.GetDataValue()
                    + " THEN " + aliasTempColisageEmbalQuantite + ".NrLigne "

                    + "ELSE NULL END ";
        }

        /// <summary>
        /// Ranks the distinct packaging volumes of the current domain. A NULL volume is treated as
        /// 0 and shares rank with a real 0. For example, volumes 0.375, 0.75 and 1.5 get NrLigne
        /// '1', '2' and '3'. NVARCHAR(4) holds ranks up to 9999.
        /// </summary>
        public static string CreationTableColisageCondi(string nomTableTempColisageCondiVolume, IDataParameterCollection parametresSql)
        {
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CONDITIONNEMENT, ProduitCst.TypeProduit.CONDITIONNEMENT, parametresSql);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), parametresSql);

            // The table name is inserted as given. The caller must pass a temp table name that
            // does not already exist in the session.
            return " CREATE TABLE " + nomTableTempColisageCondiVolume + " "
                    + " (Volume FLOAT, NrLigne NVARCHAR(4)) "
                    + " INSERT INTO " + nomTableTempColisageCondiVolume + " "
                    + " SELECT ISNULL(Volume,0), CAST(ROW_NUMBER() OVER (ORDER BY ISNULL(Volume,0)) AS NVARCHAR) AS NrLigne "
                    + "  FROM GCGestCom.Produit WHERE (TypeProduitId=" + ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CONDITIONNEMENT + ") AND (DomaineId=@DOMAINEID) "
                    + " GROUP BY ISNULL(Volume, 0) ";
        }

        /// <summary>
        /// Same as CreationTableColisageCondi, ranking distinct parcel quantities of packaging
        /// products. A NULL quantity is ranked as 0.
        /// </summary>
        public static string CreationTableColisageEmbal(string nomTableTempColisageEmbalQuantite, IDataParameterCollection parametresSql)
        {
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.EMBALLAGE, ProduitCst.TypeProduit.EMBALLAGE, parametresSql);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), parametresSql);

            return " CREATE TABLE " + nomTableTempColisageEmbalQuantite + " "
                    + " (QuantiteColis FLOAT, NrLigne NVARCHAR(4)) "
                    + " INSERT INTO " + nomTableTempColisageEmbalQuantite + " "
                    + " SELECT ISNULL(QuantiteColis,0), CAST(ROW_NUMBER() OVER (ORDER BY ISNULL(QuantiteColis,0)) AS NVARCHAR) AS NrLigne "
                    + "  FROM GCGestCom.Produit WHERE (TypeProduitId=" + ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.EMBALLAGE + ") AND (DomaineId=@DOMAINEID) "
                    + " GROUP BY ISNULL(QuantiteColis,0) ";
        }
    }
}
