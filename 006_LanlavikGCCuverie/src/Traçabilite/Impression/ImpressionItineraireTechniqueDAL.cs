/*
 * Reads from SQL Server the data printed in the technical itinerary report for wine contents, and
 * loads and saves the report's print settings for each domain. The data covers one content's
 * header fields, harvest movements with their analytic criteria, harvest lots, maturity measures,
 * oenological operations, upkeep, exits and stock-movement exits. Most public loaders run one
 * query into a DataTable whose extra columns are typed NULL placeholders, then walk the rows and
 * fill those columns through private helpers that open their own session and write into the same
 * DataRow. Criterion values are placed by profile order: RecupererOrdreDeTriDegre finds the degree
 * criterion's position, the degree value gets its own column, and
 * RemplirCritereAnalytiqueDansDataTable shifts the other criteria around it. Methods complete
 * their GCDataAccessSession only while their BusinessResult is still successful.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;


namespace Lanlavik.GC.Cuverie.Traçabilite.Impression
{
    /// <summary>
    /// Data access layer de l'Itinéraire technique des vendanges
    /// </summary>
    public static class ImpressionItineraireTechniqueDAL
    {
        /// <summary>
        /// Requete pour déterminer le multiplicateur suivant l'unite de contenu paramétré
        /// L'unité contenu vient de la table de param Cuverie.ParamUnitecontenu
        /// L'unité contenu peut etre L en litre ou H en hectolitre
        /// Le multiplicateur vaut 1 si l'unite est L 
        /// Le multiplicateur vaut 100 si l'unite est H
        /// </summary>
        private const string _requeteMultiplicateurSuivantUniteContenu = "DECLARE @uniteContenu nvarchar(5) " +
                                                                         "DECLARE @multiplicateurUniteContenu decimal(15,6) " +
                                                                         "SELECT @uniteContenu = puc.DonneeSystemeId FROM Cuverie.ParamUniteContenu puc " +
                                                                         "WHERE puc.DomaineId = @DOMAINEID " +
                                                                         "SELECT @multiplicateurUniteContenu = (CASE WHEN @uniteContenu = 'L' THEN 1 ELSE 100 END) ";

        /// <summary>
        /// Récupère les données du champs unique dans la base de données
        /// </summary>
        /// <param name="contenu">le contenu contenu</param>
        /// <param name="profilAnalytiqueId">le profil analytique sélectionné</param>
        /// <param name="profilMaturiteId">le profil analytique maturité sélectionné</param>
        /// <param name="dt">la date du jour ou la date du contenu?</param>
        /// <returns>une BusinessResult avec en valeur une ImpressionITKChampsUnique</returns>
        public static BusinessResult<ImpressionITKChampsUnique> ChargerDonneesChampsUnique(Lanlavik.GC.Cuverie.Inventaire.ContenuListe contenu, Guid profilAnalytiqueId, Guid profilMaturiteId, DateTime dt)
        {
            // Holds the header values for one content. Value stays null unless the query returns a
            // row, and the criterion steps after the session depend on that.
            BusinessResult<ImpressionITKChampsUnique> result = new BusinessResult<ImpressionITKChampsUnique>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // One query gathers the labels for the content's product, family, vintage, cuvée,
                // container and company. Product and vintage come from the content's latest
                // description created on or before @DATE, so a later description does not show on
                // a print for an earlier date.
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT S.Code AS CodeSociete, P.Code AS ProduitCode, P.Libelle AS ProduitLibelle, ");
                // A product without its own CouleurProduitId gets the localized label of its
                // general colour, resolved for the client's country and language. Otherwise the
                // product-colour label is used.
                requete.Append(" ProduitCouleur = Case when P.CouleurProduitId IS null then Commun.RenvoyerLibelle(Coul.ResourceId, @PAYSID, @LANGUEID) else Cp.Libelle end, ");
                requete.Append("F.Code AS FamilleCode, F.Libelle AS FamilleLibelle, M.Code AS MillesimeLibelle, ");
                requete.Append("Cuvee.Libelle AS CuveeLibelle, Cuvee.Code AS CuveeCode, Co.Code AS ContenantCode, ");
                requete.Append("Condi.LibelleCourt AS ConditionnementLibelle,Condi.Code AS ConditionnementCode,L.Quantite AS NombreBouteilles, ");
                requete.Append("Mb.LibelleCourt AS BarriqueModele, Tc.Libelle AS CuveType, C.QuantiteInitiale AS ContenantVolume, U.DonneeSystemeId AS VolumeUnite, ");
                requete.Append("CAST(Null AS date) AS DateInventaire, ");
                // Each simple CASE compares a column with itself. That comparison is true only
                // when the column is not NULL. A container that matches a Cuve row gets the tank
                // type. Failing that, one with a LotBouteilles row gets the bottle-lot type, and
                // any other container, barrels included, gets the barrel type.
                requete.Append("CASE Cuve.ContenantId WHEN ISNULL(Cuve.ContenantId,null) THEN @TYPECONTENANTCUVE ");
                requete.Append("ELSE (CASE L.ContenantId WHEN ISNULL(L.ContenantId,null) THEN @TYPECONTENANTLOTBT ");
                requete.Append("ELSE @TYPECONTENANTBARR END) ");
                requete.Append("END AS ContenantType ");
                requete.Append("FROM Cuverie.Contenu C ");
                requete.Append("INNER JOIN (");
                requete.Append(" SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId,");
                requete.Append(" infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, ");
                // RANK numbers the descriptions of each content from the newest DtCreation. Rank 1
                // is kept in the join below. Two descriptions with the same DtCreation both rank 1
                // and produce two result rows.
                requete.Append("RANK() OVER ");
                requete.Append(" (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang ");
                requete.Append(" FROM Cuverie.ContenuDescription AS infosDescription ");
                requete.Append(" WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE ");
                requete.Append(" ) AS infos ON infos.DomaineId = C.DomaineId AND infos.rang = 1 AND infos.ContenuId = C.Id ");
                // Inner join: when the domain has no ParamUniteContenu row, the query returns
                // nothing, result.Value stays null and no criteria are loaded.
                requete.Append("INNER JOIN Cuverie.ParamUniteContenu U ON C.DomaineId = U.DomaineId ");
                requete.Append("INNER JOIN Cuverie.Contenant Co ON C.DomaineId = Co.DomaineId AND C.ContenantId=Co.Id ");
                // Inner join on the billing-company view: a content whose container belongs to a
                // company missing from that view yields no row at all.
                requete.Append("INNER JOIN Commun.VueEntrepriseFacturanteEdition S ON Co.DomaineId = S.DomaineId AND Co.SocieteId = S.Id ");
                // The product and every join hanging off it are LEFT JOINs. A description without
                // a product still returns a row, with the product, family, cuvée and colour
                // columns null.
                requete.Append("LEFT JOIN Cuverie.Produit P ON C.DomaineId=P.DomaineId AND infos.ProduitId = P.Id ");
                requete.Append("LEFT JOIN Cuverie.CouleurProduit Cp ON P.DomaineId = Cp.DomaineId AND P.CouleurProduitId = Cp.Id ");
                requete.Append("LEFT JOIN GCComptaMat.VinAlc F ON P.DomaineId = F.DomaineId AND P.FamPdtId = F.Id ");
                requete.Append("LEFT JOIN GCComptaMat.Millesime M ON C.DomaineId = M.DomaineId AND infos.MillesimeId = M.Id ");
                requete.Append("LEFT JOIN GCGestCom.Cuvee Cuvee ON P.DomaineId =Cuvee.DomaineId AND P.CuveeId = Cuvee.Id ");
                // Only one of the bottle-lot, barrel or tank joins is expected to match a given
                // container. The others leave their columns null, and the ContenantType CASE above
                // relies on that.
                requete.Append("LEFT JOIN Cuverie.LotBouteilles L ON Co.DomaineId = L.DomaineId AND Co.Id = L.ContenantId ");
                requete.Append("LEFT JOIN GCGestCom.Produit Condi ON L.DomaineId = Condi.DomaineId AND L.CondiBtId = Condi.Id ");
                requete.Append("LEFT JOIN Cuverie.Barrique B ON Co.DomaineId = B.DomaineId AND Co.Id = B.ContenantId ");
                requete.Append("LEFT JOIN GCGestCom.Produit Mb ON B.DomaineId = Mb.DomaineId AND B.ModeleBarriqueId = Mb.Id ");
                requete.Append("LEFT JOIN Cuverie.Cuve Cuve ON Co.DomaineId = Cuve.DomaineId AND Co.Id = Cuve.ContenantId ");
                requete.Append("LEFT JOIN Cuverie.TypeCuve Tc ON Cuve.DomaineId = Tc.DomaineId AND Cuve.TypeCuveId = Tc.Id ");
                // This colour join is on the id alone, with no domain column, unlike the other
                // joins.
                requete.Append(" Left JOIN GCComptaMat.Couleur Coul ON P.CouleurId = Coul.Id ");
                requete.Append("WHERE C.DomaineId = @DOMAINEID AND C.Id = @CONTENUID ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    // The parameter names taken from ParametresSQLCommun must spell @DOMAINEID,
                    // @PAYSID and @LANGUEID as written in the query text, since no other
                    // parameters supply those names.
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@CONTENUID", contenu.Id));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@DATE", dt));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    // The three container-type labels are read from application resources and
                    // passed as parameters. The SQL therefore returns the same localized strings
                    // as the rest of the application.
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@TYPECONTENANTCUVE", Lanlavik.ApplicationResources.Instance.GetString("ReferenceResources.Cuverie.TypeContenant.CUVE")));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@TYPECONTENANTLOTBT", Lanlavik.ApplicationResources.Instance.GetString("ReferenceResources.Cuverie.TypeContenant.LOTBT")));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@TYPECONTENANTBARR", Lanlavik.ApplicationResources.Instance.GetString("ReferenceResources.Cuverie.TypeContenant.BARR")));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Every row read replaces result.Value. If the joins or tied description
                        // dates return several rows, the last one read is the one kept.
                        while (dataReader.Read())
                        {
                            result.Value = CreerImpressionITKCHampsUnique(dataReader, contenu);
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // Code ajouté pour l'édition des critères analytiques
            if (!profilAnalytiqueId.IsNullOrEmpty() && result.Value != null)
            {
                result.Merge(ChargerDonneesChampsUniqueCritere(result.Value, profilAnalytiqueId, false));
            }

            if (!profilMaturiteId.IsNullOrEmpty() && result.Value != null)
            {
                result.Merge(ChargerDonneesChampsUniqueCritere(result.Value, profilMaturiteId, true));
            }

            return result;
        }

        /// <summary>
        /// Créer l'impression du champs unique
        /// </summary>
        /// <param name="dataReader">le datareader</param>
        /// <param name="contenu">le contenu contenu</param>
        /// <returns>un impressionITKChampsUnique</returns>
        private static ImpressionITKChampsUnique CreerImpressionITKCHampsUnique(DataAccessReaderResult dataReader, Lanlavik.GC.Cuverie.Inventaire.ContenuListe contenu)
        {
            // Copies the reader columns one by one into the print object. Columns missing from a
            // row come back through DataReaderHelper and are not checked here.
            ImpressionITKChampsUnique impressionITKChampsUnique = new ImpressionITKChampsUnique();
            impressionITKChampsUnique.ProduitCode = DataReaderHelper.GetStringValue(dataReader, "ProduitCode");
            impressionITKChampsUnique.ProduitLib = DataReaderHelper.GetStringValue(dataReader, "ProduitLibelle");
            impressionITKChampsUnique.ProduitCouleur = DataReaderHelper.GetStringValue(dataReader, "ProduitCouleur");
            impressionITKChampsUnique.FamilleCode = DataReaderHelper.GetStringValue(dataReader, "FamilleCode");
            impressionITKChampsUnique.FamilleLibelle = DataReaderHelper.GetStringValue(dataReader, "FamilleLibelle");
            impressionITKChampsUnique.MillesimeLibelle = DataReaderHelper.GetStringValue(dataReader, "MillesimeLibelle");
            impressionITKChampsUnique.CuveeCode = DataReaderHelper.GetStringValue(dataReader, "CuveeCode");
            impressionITKChampsUnique.CuveeLibelle = DataReaderHelper.GetStringValue(dataReader, "CuveeLibelle");
            // ContenantVolume first takes the content's initial quantity from the query. The
            // content's current quantity may replace it just below.
            impressionITKChampsUnique.ContenantVolume = DataReaderHelper.GetValue<decimal>(dataReader, "ContenantVolume");
            impressionITKChampsUnique.VolumeUnite = DataReaderHelper.GetStringValue(dataReader, "VolumeUnite");
            // A container without a bottle lot gives a NULL quantity. The default 0 then prints as
            // "0", formatted with the current culture.
            impressionITKChampsUnique.NombreBouteilles = DataReaderHelper.GetValue<int>(dataReader, "NombreBouteilles", 0).ToString(CultureInfo.CurrentCulture);
            impressionITKChampsUnique.ConditionnementCode = DataReaderHelper.GetStringValue(dataReader, "ConditionnementCode");
            impressionITKChampsUnique.ConditionnementLibelle = DataReaderHelper.GetStringValue(dataReader, "ConditionnementLibelle");
            impressionITKChampsUnique.ContenantCode = DataReaderHelper.GetStringValue(dataReader, "ContenantCode");
            impressionITKChampsUnique.ContenantType = DataReaderHelper.GetStringValue(dataReader, "ContenantType");
            impressionITKChampsUnique.CuveType = DataReaderHelper.GetStringValue(dataReader, "CuveType");
            impressionITKChampsUnique.BarriqueModele = DataReaderHelper.GetStringValue(dataReader, "BarriqueModele");
            impressionITKChampsUnique.CodeSociete = DataReaderHelper.GetStringValue(dataReader, "CodeSociete");

            // When the content object is supplied, the volume computed by
            // IContenuRules.CalculerQuantiteCourante replaces the stored initial quantity.
            if (contenu != null)
            {
                impressionITKChampsUnique.ContenantVolume = IContenuRules.CalculerQuantiteCourante(contenu);
            }

            return impressionITKChampsUnique;
        }

        /// <summary>
        /// Récupère les données du champs unique avec les critères mesures
        /// </summary>
        /// <param name="impressionITKChampsUnique">l'impression du champ unique</param>
        /// <param name="profilAnalytiqueId">le profil analytique</param>
        /// <param name="maturite">booléen indiquant si c'est la maturité ou pas</param>
        /// <returns>une businessResult avec en valeur l'impression du champ unique</returns>
        public static BusinessResult ChargerDonneesChampsUniqueCritere(ImpressionITKChampsUnique impressionITKChampsUnique, Guid profilAnalytiqueId, bool maturite)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            // Writes up to 15 header slots (code, designation, unit and an O/N averaging flag)
            // straight into the object passed in. The returned BusinessResult carries only errors,
            // not the data.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // A UNION of two parts. The first takes at most 15 profile criteria that are not
                // the degree system criterion; its TOP has no ORDER BY of its own. The second adds
                // the degree criterion. The ORDER BY at the end sorts the combined rows by profile
                // order.
                requete.Append("(SELECT TOP(15) C.Ordre, Cm.Code AS CodeCritere, Cm.EstCalculable, U.Libelle AS UniteCritere, ");
                // A criterion without a system-data link shows its own label. One linked to system
                // data shows that resource's label, localized for the client's country and
                // language.
                requete.Append("DesignationCritere = CASE WHEN Cm.DonneeSystemeId IS NULL ");
                requete.Append("THEN Cm.Libelle ");
                requete.Append("ELSE Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) ");
                requete.Append(" END ");
                requete.Append("FROM Cuverie.CritMesureProfilMesures C ");
                requete.Append("INNER JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
                requete.Append("LEFT JOIN Cuverie.DonneeSysteme ds ON Cm.DonneeSystemeId = Ds.Id ");
                requete.Append("LEFT JOIN Cuverie.UniteMesure AS U ON Cm.DomaineId = U.DomaineId AND Cm.UniteMesureId = U.Id ");
                // The explicit IS NULL test keeps user-defined criteria. A NULL DonneeSystemeId
                // compared with <> gives unknown, which would otherwise drop them.
                requete.Append("WHERE (CM.DonneeSystemeId is null or Cm.DonneeSystemeId <> @DEGRE) ");
                requete.Append("AND C.DomaineId = @DOMAINEID AND C.ProfilMesuresId = @PROFILMESUREID)");
                requete.Append("UNION ");
                requete.Append("(SELECT C.Ordre, Cm.Code AS CodeCritere, Cm.EstCalculable, U.Libelle AS UniteCritere, ");
                // The degree row is always linked to system data, so its label is always taken
                // from the localized resource.
                requete.Append("DesignationCritere = Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) ");
                requete.Append("FROM Cuverie.CritMesureProfilMesures C ");
                requete.Append("INNER JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
                requete.Append("LEFT JOIN Cuverie.DonneeSysteme ds ON Cm.DonneeSystemeId = Ds.Id ");
                requete.Append("LEFT JOIN Cuverie.UniteMesure AS U ON Cm.DomaineId = U.DomaineId AND Cm.UniteMesureId = U.Id ");
                requete.Append("WHERE Cm.DonneeSystemeId = @DEGRE ");
                requete.Append("AND C.DomaineId = @DOMAINEID AND C.ProfilMesuresId = @PROFILMESUREID)");
                // This ORDER BY applies to the whole UNION, so the degree row sits among the
                // others at its own profile position.
                requete.Append("Order by C.Ordre");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@PROFILMESUREID", profilAnalytiqueId));
                    // The same constant is compared with DonneeSystemeId in the SQL and with
                    // CodeCritere in the loop below. The degree criterion must therefore carry
                    // that value in both columns.
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, ImpressionITKLibelleColonne.NomColonneCommun.Degre));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // i counts only non-degree rows and becomes the slot number. With profile
                        // orders 1 pH, 2 degree and 3 acidity, pH goes to slot 1 and acidity to
                        // slot 2.
                        int i = 0;
                        // Read runs before the count test, so reading stops after the 16th
                        // non-degree row. The TOP(15) above already limits those rows to 15.
                        while (dataReader.Read() && i < 16)
                        {
                            // Ne pas traiter le degré parce que CreerImpressionChampsUnique a deja fait cette conversion.
                            if (!String.Equals(DataReaderHelper.GetStringValue(dataReader, "CodeCritere"), ImpressionITKLibelleColonne.NomColonneCommun.Degre))
                            {
                                // Incremented before the call so that the first non-degree
                                // criterion lands in slot 1. Slots 1..15 match the
                                // ValeurCritere1..15 columns filled elsewhere only when the
                                // profile's Ordre values have no gaps.
                                i = i + 1;
                                // The flag picks between the analytic property set (Code1,
                                // Designation1, …) and the maturity set (MaturiteCode1, …). The
                                // reader columns are the same for both.
                                if (!maturite)
                                {
                                    CreerImpressionChampsUnique(dataReader, impressionITKChampsUnique, i);
                                }
                                else
                                {
                                    CreerImpressionChampsUniqueMaturite(dataReader, impressionITKChampsUnique, i);
                                }
                                
                            }
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Créer l'impression du champs unique
        /// </summary>
        /// <param name="dataReader">le datareader</param>
        /// <param name="impressionITKChampsUnique">l'impression du champs unique</param>
        /// <param name="ordreTri">l'ordre de tri</param>
        private static void CreerImpressionChampsUniqueMaturite(DataAccessReaderResult dataReader, ImpressionITKChampsUnique impressionITKChampsUnique, int ordreTri)
        {
            // The slot number picks which numbered group of four maturity properties receives the
            // current row. Slots 1 to 7 are written here and slots 8 to 15 in
            // CreerImpressionChampsUniqueMaturite2.
            switch (ordreTri)
            {
                case 1:
                    impressionITKChampsUnique.MaturiteCode1 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation1 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite1 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    // EstCalculable defaults to false when NULL, so the flag prints "O" for a
                    // calculable criterion and "N" in every other case.
                    impressionITKChampsUnique.MaturiteCalculMoyenne1 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 2:
                    impressionITKChampsUnique.MaturiteCode2 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation2 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite2 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne2 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 3:
                    impressionITKChampsUnique.MaturiteCode3 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation3 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite3 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne3 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 4:
                    impressionITKChampsUnique.MaturiteCode4 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation4 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite4 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne4 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 5:
                    impressionITKChampsUnique.MaturiteCode5 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation5 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite5 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne5 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 6:
                    impressionITKChampsUnique.MaturiteCode6 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation6 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite6 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne6 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 7:
                    impressionITKChampsUnique.MaturiteCode7 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation7 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite7 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne7 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                // Slots 8 to 15 are passed on unchanged, so the slot number keeps the same meaning
                // in both methods.
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    CreerImpressionChampsUniqueMaturite2(dataReader, impressionITKChampsUnique, ordreTri);
                    break;
                // Any slot outside 1..15 leaves the object untouched, so extra rows are dropped
                // silently.
                default:
                    break;
            }
        }

        private static void CreerImpressionChampsUniqueMaturite2(DataAccessReaderResult dataReader, ImpressionITKChampsUnique impressionITKChampsUnique, int ordreTri)
        {
            // Second half of the maturity mapping. Only 8 to 15 are handled, and other values fall
            // through to default with no effect.
            switch (ordreTri)
            {
                case 8:
                    impressionITKChampsUnique.MaturiteCode8 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation8 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite8 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne8 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 9:
                    impressionITKChampsUnique.MaturiteCode9 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation9 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite9 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne9 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 10:
                    impressionITKChampsUnique.MaturiteCode10 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation10 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite10 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne10 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 11:
                    impressionITKChampsUnique.MaturiteCode11 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation11 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite11 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne11 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 12:
                    impressionITKChampsUnique.MaturiteCode12 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation12 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite12 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne12 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 13:
                    impressionITKChampsUnique.MaturiteCode13 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation13 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite13 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne13 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 14:
                    impressionITKChampsUnique.MaturiteCode14 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation14 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite14 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne14 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 15:
                    impressionITKChampsUnique.MaturiteCode15 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.MaturiteDesignation15 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.MaturiteUnite15 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.MaturiteCalculMoyenne15 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                // Values 1 to 7 never reach this switch, because the caller handles them before
                // delegating.
                default:
                    break;
            }
        }

        /// <summary>
        /// Créer l'impression du champs unique
        /// </summary>
        /// <param name="dataReader">le datareader</param>
        /// <param name="impressionITKChampsUnique">l'impression du champs unique</param>
        /// <param name="ordreTri">l'ordre de tri</param>
        private static void CreerImpressionChampsUnique(DataAccessReaderResult dataReader, ImpressionITKChampsUnique impressionITKChampsUnique, int ordreTri)
        {
            // The analytic counterpart of CreerImpressionChampsUniqueMaturite. It writes the same
            // four reader columns into the numbered Code, Designation, Unite and CalculMoyenne
            // properties.
            switch (ordreTri)
            {
                case 1:
                    impressionITKChampsUnique.Code1 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation1 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite1 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    // Same O/N rule as for maturity: NULL or false gives "N".
                    impressionITKChampsUnique.CalculMoyenne1 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 2:
                    impressionITKChampsUnique.Code2 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation2 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite2 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne2 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 3:
                    impressionITKChampsUnique.Code3 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation3 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite3 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne3 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 4:
                    impressionITKChampsUnique.Code4 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation4 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite4 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne4 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 5:
                    impressionITKChampsUnique.Code5 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation5 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite5 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne5 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 6:
                    impressionITKChampsUnique.Code6 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation6 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite6 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne6 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 7:
                    impressionITKChampsUnique.Code7 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation7 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite7 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne7 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                // Slots 8 to 15 go to CreerImpressionChampsUnique2, and any other slot is ignored.
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    CreerImpressionChampsUnique2(dataReader, impressionITKChampsUnique, ordreTri);
                    break;
                default:
                    break;
            }
        }

        private static void CreerImpressionChampsUnique2(DataAccessReaderResult dataReader, ImpressionITKChampsUnique impressionITKChampsUnique, int ordreTri)
        {
            // Handles only slots 8 to 15 of the analytic header. Other slot numbers change
            // nothing.
            switch (ordreTri)
            {
                case 8:
                    impressionITKChampsUnique.Code8 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation8 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite8 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne8 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 9:
                    impressionITKChampsUnique.Code9 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation9 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite9 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne9 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 10:
                    impressionITKChampsUnique.Code10 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation10 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite10 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne10 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 11:
                    impressionITKChampsUnique.Code11 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation11 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite11 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne11 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 12:
                    impressionITKChampsUnique.Code12 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation12 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite12 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne12 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 13:
                    impressionITKChampsUnique.Code13 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation13 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite13 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne13 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 14:
                    impressionITKChampsUnique.Code14 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation14 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite14 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne14 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                case 15:
                    impressionITKChampsUnique.Code15 = DataReaderHelper.GetStringValue(dataReader, "CodeCritere");
                    impressionITKChampsUnique.Designation15 = DataReaderHelper.GetStringValue(dataReader, "DesignationCritere");
                    impressionITKChampsUnique.Unite15 = DataReaderHelper.GetStringValue(dataReader, "UniteCritere");
                    impressionITKChampsUnique.CalculMoyenne15 = DataReaderHelper.GetValue<bool>(dataReader, "EstCalculable", false) ? "O" : "N";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Récupère les données de vendange dans la base de données
        /// </summary>
        /// <param name="listeMvtId">liste des mvts</param>
        /// <param name="profilAnalytiqueId">le profil analytique</param>
        /// <returns>une BusinessResult avec en valeur le datatable des données de vendange</returns>
        public static BusinessResult<DataTable> ChargerDonneesVendange(List<Guid> listeMvtId, Guid profilAnalytiqueId)
        {
            // Builds one row for each listed harvest movement and parent content, then fills each
            // row with the degree value, the profile criteria and the collaborator codes. The
            // DataTable is returned only if every row was filled without error.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                DataTable dataTable = new DataTable();
                // The invariant culture keeps the table's culture-sensitive operations independent
                // of the client settings.
                dataTable.Locale = CultureInfo.InvariantCulture;
                StringBuilder commande = new StringBuilder();
                // Besides movement, intervention and supply fields, the SELECT declares typed NULL
                // columns (volumes, supplier fields, ValeurCritere1..15 and ValeurCritereDegre).
                // The helpers below and later callers can then write into the row without adding
                // columns.
                commande.Append("SELECT C.DomaineId, C.Id As ContenuId,A.Numero AS NrApport,A.ApporteurId AS FournisseurId,I.Id AS InterventionId, M.Id AS MvtId, Commun.RenvoyerLibelle(T.ResourceId, @PAYSID, @LANGUEID) AS TypeMvt, I.Dt AS Dt, I.Nr AS Nr, I.Heure AS Heure, I.DtHeureSaisie as DtHeure, I.Observations AS Observations, ");
                commande.Append("CAST(Null AS float) AS VolumeTotalVendage, ");
                commande.Append("CAST(Null AS varchar) AS CodesCollaborateur, ");
                commande.Append("CAST(Null AS varchar) AS CodeApporteur, ");
                commande.Append("CAST(Null AS varchar) AS PrenomApporteur, ");
                commande.Append("CAST(Null AS varchar) AS NomApporteur, ");
                commande.Append("CAST(Null AS float) AS Volume, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere1, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere2, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere3, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere4, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere5, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere6, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere7, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere8, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere9, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere10, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere11, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere12, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere13, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere14, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere15, ");
                commande.Append("CAST(Null AS float) AS ValeurCritereDegre ");
                commande.Append("FROM Cuverie.Mvt M ");
                commande.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
                commande.Append("INNER JOIN Cuverie.TypeMvt T ON I.TypeMvtId = T.Id ");
                // The arc links the movement to its parent content (PereId). A movement with arcs
                // to several parent contents gives one row for each.
                commande.Append("INNER JOIN Cuverie.Arc Arc ON M.DomaineId=Arc.DomaineId AND M.Id = Arc.MvtId ");
                commande.Append("INNER JOIN Cuverie.Contenu C ON C.DomaineId = Arc.DomaineId AND C.Id = Arc.PereId ");
                // LEFT JOIN on Apport: movements with no supply record keep NrApport and
                // FournisseurId as NULL.
                commande.Append("LEFT JOIN Cuverie.Apport A ON M.DomaineId = A.DomaineId AND M.Id = A.MvtId ");
                // The table-valued parameter restricts the rows to the movement ids the caller
                // passed. An empty list yields an empty table.
                commande.Append("INNER JOIN @MVTID MVT ON MVT.Id = M.Id ");
                commande.Append("WHERE M.DomaineId = @DomaineId ");
                // Only contents of the filling or supply types are kept. Movements whose parent
                // content is of any other type are left out.
                commande.Append(" AND (c.TypeContenuId =@REMPL OR c.TypeContenuId = @APPORT) ");
                // Grouping on every selected source column collapses identical rows repeated by
                // the arc or supply joins.
                commande.Append("group by C.DomaineId, C.Id,A.Numero,A.ApporteurId,I.Id, M.Id, T.ResourceId, I.Dt, I.Nr, I.Heure,I.Observations, I.DtHeureSaisie ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@REMPL", CuverieCst.TypeContenu.REMPLISSAGE));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@APPORT", CuverieCst.TypeContenu.APPORT));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    // The parameter name from ImpressionITKLibelleRG must be the @MVTID used in
                    // the join above, and the helper fills it with the given ids.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtId, command, ImpressionITKLibelleRG.VendangeColonneRG.NomParametreMvtId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableVendange");
                    }
                }

                // chargement de l'ordre de tri pour le degré des critères analytiques
                BusinessResult<int> ordreTriDegre = RecupererOrdreDeTriDegre(profilAnalytiqueId);
                result.Merge(ordreTriDegre);
                // on ne charge les criteres analytiques et les codes collaborateur que si tout c'est déroulé correctement pour les datatable précédents.
                if (result.IsSuccess)
                {
                    // Each row goes through three steps in order: degree value, other criteria,
                    // collaborators. A step runs only if the previous one succeeded for that row.
                    // Failures are merged, and the loop still moves on to the next row.
                    foreach (DataRow ligneDataTable in dataTable.Rows)
                    {
                        // InterventionId comes from an inner join on Intervention, so the cast to
                        // Guid does not meet a NULL.
                        BusinessResult resultChargerCriteresDegre = Charger15CriteresAnalytiquesDegre((Guid)ligneDataTable["InterventionId"], ligneDataTable);
                        if (!resultChargerCriteresDegre.IsSuccess)
                        {
                            result.Merge(resultChargerCriteresDegre);
                        }
                        else
                        {
                            // The degree's position is passed so that criteria placed after it in
                            // the profile move back one column. The degree itself has its own
                            // ValeurCritereDegre column.
                            BusinessResult resultChargerCriteres = Charger15CriteresAnalytiques((Guid)ligneDataTable["InterventionId"], profilAnalytiqueId, ligneDataTable, ordreTriDegre.Value);
                            if (!resultChargerCriteres.IsSuccess)
                            {
                                result.Merge(resultChargerCriteres);
                            }
                            else
                            {
                                // true directs the joined codes into the harvest column
                                // CodesCollaborateur rather than the exit column.
                                BusinessResult resultChargerCodeCollaborateur = ChargerCodesCollaborateur((Guid)ligneDataTable["InterventionId"], ligneDataTable, true);
                                if (!resultChargerCodeCollaborateur.IsSuccess)
                                {
                                    result.Merge(resultChargerCodeCollaborateur);
                                }
                            }
                        }
                    }
                    // Value is assigned only when no row failed. Otherwise the caller gets the
                    // merged errors and no table.
                    if (result.IsSuccess)
                    {
                        result.Value = dataTable;
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les codes collaborateurs pour une intervention
        /// </summary>
        /// <param name="interventionId">l'id de l'intervention</param>
        /// <param name="ligneDataTable">la ligne datatable</param>
        /// <param name="depuisVendanges">booléen indiquant si c'est depuis le journal des vendanges ou depuis les sorties que c'est apellé</param>
        /// <returns>une businessResult avec en valeur les codes collaborateurs</returns>
        private static BusinessResult ChargerCodesCollaborateur(Guid interventionId, DataRow ligneDataTable, bool depuisVendanges)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();
            // Lists the codes of the collaborators attached to one intervention, joining through
            // the collaborator view on the physical-person id.
            StringBuilder requete = new StringBuilder();
            requete.Append("select C.Code AS CodesCollaborateur from Cuverie.IntervColla Ic ");
            requete.Append("INNER JOIN CFGIP.VueCollaborateur C ON Ic.DomaineId = C.DomaineId AND Ic.CollaborateurId = C.PersonnePhysiqueTiersId ");
            requete.Append(" WHERE Ic.DomaineId = @DOMAINEID AND Ic.InterventionId = @INTERVENTIONID");


            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        string codeCollaborateur = string.Empty;
                        while (dataReader.Read())
                        {
                            // Each code is followed by "; ". With codes A1 and B2 the text becomes
                            // "A1; B2; " before trimming.
                            codeCollaborateur += DataReaderHelper.GetStringValue(dataReader, "CodesCollaborateur") + "; ";
                        }

                        // With no collaborator the text stays empty and the row is left unchanged,
                        // so the column keeps its NULL placeholder.
                        if (!string.IsNullOrEmpty(codeCollaborateur))
                        {
                            // Removes the last two characters, the trailing "; ", so "A1; B2; "
                            // becomes "A1; B2".
                            codeCollaborateur = codeCollaborateur.Substring(0, codeCollaborateur.Length - 2);

                            // Maj des valeurs dans le datarow
                            ligneDataTable.BeginEdit();
                            // The same method serves harvest rows (CodesCollaborateur column) and
                            // exit rows (Collaborateurs column). The flag must match the table the
                            // row comes from, or the column name will not be found.
                            if (depuisVendanges)
                            {
                                ligneDataTable[ImpressionITKLibelleColonne.VendangeColonne.CodesCollaborateur] = codeCollaborateur;
                            }
                            else
                            {
                                ligneDataTable[ImpressionITKLibelleColonne.SortieColonne.Collaborateurs] = codeCollaborateur;
                            }
                            ligneDataTable.EndEdit();
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les 15 critères analytiques pour une inter spécifique de vendanges
        /// </summary>
        /// <param name="interventionId">l'id de l'intervention</param>
        /// <param name="ligneDataTable">la ligne datatable</param>
        /// <returns>une businessResult avec en valeur les 15 critères analytique d'une intervention</returns>
        private static BusinessResult Charger15CriteresAnalytiquesDegre(Guid interventionId, DataRow ligneDataTable)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            // réalisation de la requete qui permet de récupérer les 15 critères pour la vendange concernée
            StringBuilder commande = new StringBuilder();
            // Walks from the fillings of the intervention's movements through the movement
            // analysis, measure groups and measures to the criterion, and keeps only the degree
            // criterion.
            commande.Append("SELECT Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.Remplissage AS A ");
            commande.Append(" INNER JOIN Cuverie.Mvt AS Mvt ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");
            commande.Append(" INNER JOIN Cuverie.Intervention AS I ON Mvt.DomaineId = A.DomaineId AND Mvt.InterventionId = I.Id");
            commande.Append(" LEFT JOIN Cuverie.MvtAnalyse AS R ON A.DomaineId = R.DomaineId AND A.MvtId = R.MvtId");
            commande.Append(" LEFT JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId");
            commande.Append(" LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId");
            commande.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId");
            commande.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id");
            // The test on Cm.Code removes rows where the LEFT JOINs found nothing, so only real
            // degree measures remain. No profile filter applies here.
            commande.Append(" WHERE A.DomaineId = @DOMAINEID AND I.Id = @INTERVENTIONID AND Cm.Code =@DEGRE Order by C.Ordre");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, ImpressionITKLibelleColonne.NomColonneCommun.Degre));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Each row read overwrites ValeurCritereDegre, so when several degree
                        // measures exist the last one read by profile order is kept. With none,
                        // the column stays NULL.
                        while (dataReader.Read())
                        {
                            ligneDataTable.BeginEdit();
                            // Maj des valeurs dans le datarow
                            ligneDataTable[ImpressionITKLibelleColonne.VendangeColonne.ValeurCritereDegre] = DataReaderHelper.GetNullableValue<double>(dataReader, "ValeurNumerique");
                            ligneDataTable.EndEdit();
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les 15 critères analytiques pour une inter spécifique de vendanges
        /// </summary>
        /// <param name="interventionId">l'id de l'intervention</param>
        /// <param name="profilAnalytiqueId">le profil analytique sélectionné</param>
        /// <param name="ligneDataTable">la ligne de data table contenant les informations de l'intervention</param>
        /// <param name="ordreTriDegre">l'ordre de tri du degré</param>
        /// <returns>une businessResult avec en valeur les 15 critères analytique d'une intervention</returns>
        private static BusinessResult Charger15CriteresAnalytiques(Guid interventionId, Guid profilAnalytiqueId, DataRow ligneDataTable, int ordreTriDegre)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            // réalisation de la requete qui permet de récupérer les 15 critères pour la vendange concernée
            StringBuilder commande = new StringBuilder();
            // Same path as the degree query, but filtered on the selected profile instead of on
            // the degree code. The degree row is therefore returned too and is skipped later when
            // the columns are filled.
            commande.Append("SELECT Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.Remplissage AS A ");
            commande.Append(" INNER JOIN Cuverie.Mvt AS Mvt ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");
            commande.Append(" INNER JOIN Cuverie.Intervention AS I ON Mvt.DomaineId = A.DomaineId AND Mvt.InterventionId = I.Id");
            commande.Append(" LEFT JOIN Cuverie.MvtAnalyse AS R ON A.DomaineId = R.DomaineId AND A.MvtId = R.MvtId");
            commande.Append(" LEFT JOIN Cuverie.GroupeMesures AS G ON R.DomaineId = G.DomaineId AND R.AnalyseId = G.AnalyseId");
            commande.Append(" LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId");
            commande.Append(" LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId");
            commande.Append(" LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id");
            // GROUP BY on code, value and order collapses identical measures reached through
            // several analyses or groups. ORDER BY Ordre gives the rows in profile order.
            commande.Append(" WHERE A.DomaineId = @DOMAINEID AND I.Id = @INTERVENTIONID AND C.ProfilMesuresId = @PROFILMESURESID group by Cm.Code, M.ValeurNumerique, C.Ordre  Order by C.Ordre");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@INTERVENTIONID", interventionId));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@PROFILMESURESID", profilAnalytiqueId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // BeginEdit and EndEdit wrap all the column writes of
                        // RemplirCritereAnalytiqueDansDataTable for this row.
                        ligneDataTable.BeginEdit();
                        RemplirCritereAnalytiqueDansDataTable(ligneDataTable, ordreTriDegre, dataReader);
                        ligneDataTable.EndEdit();
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données de Lot Vendange dans la base de données
        /// </summary>
        /// <param name="mvtId">l'id du mouvement</param>
        /// <returns>une BusinessResult avec en valeur le datatable des données du lot vendange</returns>
        public static BusinessResult<DataTable> ChargerDonneesLotVendanges(Guid mvtId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // One row for each harvest lot, with grape variety, quality, vine state, weight,
                // plot, machine and harvest type, plus a typed NULL VolumeContenant column for
                // callers to fill.
                StringBuilder commande = new StringBuilder();
                commande.Append("SELECT Tv.Libelle AS TypeVendange, En.DtPlantation AS DatePlantation, ");
                //Récupération des valeurs pour les stats
                commande.Append("L.Meteo AS Meteo, Mat.Code AS CodeMachine, Mat.Libelle AS LibelleMachine, ");
                // Champs calculés
                commande.Append("CAST(Null AS float) AS VolumeContenant, ");

                // Fin champs calculés
                commande.Append("I.Id AS InterventionId, L.Id AS LotId, L.ContenuId AS ContenuId, L.Id AS LotVendangeId, L.Lot AS Lot, L.Dt AS Date, Ce.Code AS CepageCode, Ce.Libelle AS CepageLib, Q.Libelle AS Qualite, ");
                // Poids is the unit's weight times the lot quantity. Quantity 12 in a unit of
                // weight 50 gives 600, and a lot without a unit gives NULL.
                commande.Append("E.Libelle AS EtatVigne, L.Quantite,(U.Poids*L.Quantite) AS Poids, L.Observations , P.Code AS CodeParcelle, P.Libelle AS LibelleParcelle, ");
                commande.Append("C.Code AS CepageCodeParcelle, C.Libelle AS CepageLibParcelle, F.Code FamilleCepageCodeParcelle, F.Libelle AS FamilleCepageLibelleParcelle, ");
                commande.Append("En.Surface AS SurfaceParcelle, ");
                // A unit without a system-data link shows its own label. A linked one shows the
                // resource label localized for the client's country and language.
                commande.Append("Unite = (CASE WHEN u.DonneeSystemeId IS NULL THEN u.Libelle ELSE Commun.RenvoyerLibelle(ds.ResourceId, @PAYSID, @LANGUEID) END ), ");
                // Six listed grape-type ids map to 'B' or 'R'. Every other id, including a variety
                // with no type, gives 'S'.
                commande.Append("CASE T.Id WHEN 'MTBLC' THEN 'B' ");
                commande.Append("WHEN 'RSBLC' THEN 'B' ");
                commande.Append("WHEN 'REBLC' THEN 'B' ");
                commande.Append("WHEN 'MTRGE' THEN 'R' ");
                commande.Append("WHEN 'RERGE' THEN 'R' ");
                commande.Append("WHEN 'RSRGE' THEN 'R' ");
                commande.Append("ELSE 'S' ");
                commande.Append("END AS CouleurRaisin ");
                // The lot's own variety (Ce) and the plantation variety reached through the
                // plantation (C) are joined separately, so the two can differ on the same row.
                commande.Append("FROM Cuverie.LotVendange AS L LEFT JOIN Cuverie.Cepage AS Ce ON L.DomaineId = Ce.DomaineId AND L.CepageId = Ce.Id ");
                commande.Append("LEFT JOIN Cuverie.TypeRaisin AS T ON Ce.TypeRaisinId = T.Id ");
                commande.Append("LEFT JOIN Cuverie.QualiteVendange AS Q ON L.DomaineId = Q.DomaineId AND L.QualiteVendangeId = Q.Id ");
                commande.Append("LEFT JOIN Cuverie.EtatVigne AS E ON L.DomaineId = E.DomaineId AND L.EtatVigneId = E.Id ");
                commande.Append("LEFT JOIN Cuverie.Unite AS U ON L.DomaineId = U.DomaineId AND L.UniteId = U.Id ");
                commande.Append("LEFT JOIN Cuverie.Encepagement AS En ON L.DomaineId = En.DomaineId AND L.EncepagementId =En.Id ");
                commande.Append("LEFT JOIN Cuverie.Cepage AS C ON L.DomaineId = C.DomaineId AND En.CepageId = C.Id ");
                commande.Append("LEFT JOIN Cuverie.Parcelle AS P ON En.DomaineId = P.DomaineId AND En.ParcelleId = P.Id ");
                commande.Append("LEFT JOIN GCComptaMat.VinAlc AS F ON L.DomaineId = F.DomaineId AND En.FamPdtId = F.Id ");
                // The inner joins on movement and intervention drop lots not attached to a
                // movement.
                commande.Append("INNER JOIN Cuverie.Mvt AS M ON L.DomaineId = M.DomaineId AND L.MvtId = M.Id ");
                commande.Append("INNER JOIN Cuverie.Intervention AS I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");

                // Récupération des valeurs pour les stats
                commande.Append("LEFT JOIN Cuverie.Materiel Mat ON L.DomaineId = Mat.DomaineId AND Mat.Id = L.MaterielId ");
                commande.Append("LEFT JOIN Cuverie.TypeVendange Tv ON L.DomaineId=Tv.DomaineId AND L.TypeVendangeId = Tv.Id ");

                commande.Append("LEFT JOIN Cuverie.DonneeSysteme ds ON u.DonneeSystemeId = ds.Id ");

                // The movement filter, and the @MVTID parameter further down, are added
                // only for a non-empty movement id. Both places must keep the same condition.
                commande.Append("WHERE M.DomaineId = @DOMAINEID ");
                // With Guid.Empty no movement filter is added, so the query returns every lot of
                // the domain.
                if (!mvtId.IsNullOrEmpty())
                {
                    commande.Append("AND M.Id = @MVTID ");
                }

                DataTable dataTable;
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    if (!mvtId.IsNullOrEmpty())
                    {
                        command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@MVTID", mvtId));
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableLotVendange");
                    }
                }
                // Value is set before the success test, so a failed result may still carry the
                // table read so far.
                result.Value = dataTable;

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie les données liées à la maturité
        /// </summary>
        /// <param name="lotId">l'id du lot</param>
        /// <param name="profilMaturiteId">l'id du profil de maturité</param>
        /// <returns>une businessResult avec en valeur le datatable de maturité</returns>
        public static BusinessResult<DataTable> ChargerDonneesMaturite(Guid lotId, Guid profilMaturiteId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            // This table is replaced by the one read from the query. It keeps this empty instance
            // only if the reader step does not run.
            DataTable dataTable = new DataTable();
            dataTable.Locale = CultureInfo.InvariantCulture;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // Besides the measure group id, the SELECT returns typed NULL columns
                // ValeurCritere1..15 and ValeurCritereDegre that the loop below fills.
                requete.Append("SELECT G.Id AS GroupeMesureId, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere1, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere2, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere3, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere4, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere5, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere6, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere7, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere8, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere9, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere10, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere11, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere12, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere13, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere14, ");
                requete.Append("CAST(Null AS float) AS ValeurCritere15, ");
                requete.Append("CAST(Null AS float) AS ValeurCritereDegre ");
                requete.Append("FROM Cuverie.GroupeMesures AS G ");
                requete.Append("LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId ");
                requete.Append("LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId ");
                requete.Append("LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
                // The WHERE on the profile keeps only groups with at least one measure of a
                // criterion in that profile. GROUP BY G.Id gives one row for each group.
                requete.Append("WHERE G.DomaineId = @DOMAINEID AND G.LotVendangeId = @LOTID AND C.ProfilMesuresId = @PROFILMESURESID ");
                requete.Append("GROUP BY G.Id");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@LOTID", lotId));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@PROFILMESURESID", profilMaturiteId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableMaturite");
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // chargement de l'ordre de tri pour le degré des critères analytiques
            BusinessResult<int> ordreTriDegre = RecupererOrdreDeTriDegre(profilMaturiteId);
            result.Merge(ordreTriDegre);
            // on ne charge les criteres analytiques que si tout c'est déroulé correctement pour les datatable précédents.
            if (result.IsSuccess)
            {
                // For each measure group, the degree value is written first and then the other
                // criteria. The second step is skipped for a group whose degree step failed.
                foreach (DataRow ligneDataTable in dataTable.Rows)
                {
                    //Chargement des 15 critères analytiques de maturité
                    BusinessResult resultChargerCriteresDegre = Charger15CriteresMaturiteDegre((Guid)ligneDataTable["GroupeMesureId"], ligneDataTable);
                    if (!resultChargerCriteresDegre.IsSuccess)
                    {
                        result.Merge(resultChargerCriteresDegre);
                    }
                    else
                    {
                        BusinessResult resultChargerCriteres = Charger15CriteresMaturite((Guid)ligneDataTable["GroupeMesureId"], profilMaturiteId, ordreTriDegre.Value, ligneDataTable);
                        if (!resultChargerCriteres.IsSuccess)
                        {
                            result.Merge(resultChargerCriteres);
                        }
                    }
                    // Value is set after each row while no error has occurred. When the table has
                    // no rows, Value is never assigned.
                    if (result.IsSuccess)
                    {
                        result.Value = dataTable;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Récupère l'ordre de triée pour le degré
        /// </summary>
        /// <param name="profilId">le profil id</param>
        /// <returns>une businessResult avec en valeur l'ordre de tri</returns>
        private static BusinessResult<int> RecupererOrdreDeTriDegre(Guid profilId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // 0 is returned when the profile has no degree criterion.
                // RemplirCritereAnalytiqueDansDataTable reads 0 as "no shift".
                int ordreDeTri = 0;

                StringBuilder commande = new StringBuilder();
                // Finds the profile position (Ordre) of the criterion whose code is the degree
                // code.
                commande.Append("select C.Ordre AS OrdreTri from Cuverie.CritMesureProfilMesures C ");
                commande.Append(" Inner join Cuverie.CritereMesure Cm ON C.DomaineId = Cm.DomaineId AND C.CritereMesureId = Cm.Id ");
                commande.Append(" where C.DomaineId =  @DOMAINEID AND C.ProfilMesuresId= @PROFILMESURESID AND Cm.DomaineId = @DOMAINEID AND Cm.Code = @DEGRE ");
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The code is given here as a literal, while the other degree lookups use
                    // ImpressionITKLibelleColonne.NomColonneCommun.Degre. Both have to name the
                    // same criterion code.
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, "DEGRE"));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@PROFILMESURESID", profilId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // If the profile contains several matching rows, the last Ordre read is
                        // kept.
                        while (dataReader.Read())
                        {
                            ordreDeTri = DataReaderHelper.GetValue<int>(dataReader, "OrdreTri");
                        }
                    }
                }
                // Value is set only on success, so a failed lookup leaves the result without a
                // position.
                if (result.IsSuccess)
                {
                    //stocke le résultat au cas où.
                    result.Value = ordreDeTri;
                    // Valide la transaction DAL.
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charge les 15 critères analytiques pour une intervention spécifique de maturité
        /// </summary>
        /// <param name="groupeMesureId">l'id du groupe mesure</param>
        /// <param name="ligneDataTable">la ligne datatable</param>
        /// <returns>une businessResult avec en valeur les 15 critères analytique d'une intervention</returns>
        private static BusinessResult Charger15CriteresMaturiteDegre(Guid groupeMesureId, DataRow ligneDataTable)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // Reads the degree measure of one measure group, with no profile filter. The test
                // on Cm.Code removes groups without a degree measure.
                requete.Append("SELECT G.Id,Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.GroupeMesures AS G ");
                requete.Append("LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId ");
                requete.Append("LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId ");
                requete.Append("LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
                requete.Append("WHERE G.DomaineId = @DOMAINEID AND G.Id = @GROUPEMESUREID AND Cm.Code=@DEGRE ");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@GROUPEMESUREID", groupeMesureId));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, ImpressionITKLibelleColonne.NomColonneCommun.Degre));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Every row overwrites the SuiviMaturiteColonne degree column, so the last
                        // one read wins. With no rows, the column stays NULL.
                        while (dataReader.Read())
                        {
                            ligneDataTable.BeginEdit();
                            // Maj des valeurs dans le datarow
                            ligneDataTable[ImpressionITKLibelleColonne.SuiviMaturiteColonne.ValeurCritereDegre] = DataReaderHelper.GetNullableValue<double>(dataReader, "ValeurNumerique");
                            ligneDataTable.EndEdit();
                        }
                    }
                }


                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les 15 critères analytiques pour une intervention spécifique de maturité
        /// </summary>
        /// <param name="groupeMesureId">l'id du groupe mesure</param>
        /// <param name="profilAnalytiqueId">le profil analytique sélectionné</param>
        /// <param name="ordreDeTriDegre">l'ordre de tri du degré</param>
        /// <param name="ligneDataTable">la ligne de data table contenant les informations actuelles</param>
        /// <returns>un businessResult avec en valeur les 15 critères analytiques</returns>
        private static BusinessResult Charger15CriteresMaturite(Guid groupeMesureId, Guid profilAnalytiqueId, int ordreDeTriDegre, DataRow ligneDataTable)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // Reads all the group's measures that belong to the chosen profile, in profile
                // order. Unlike the harvest query, it does not group identical rows.
                requete.Append("SELECT G.Id,Cm.Code, M.ValeurNumerique AS ValeurNumerique, C.Ordre AS Ordre FROM Cuverie.GroupeMesures AS G ");
                requete.Append("LEFT JOIN Cuverie.Mesure AS M ON G.DomaineId = M.DomaineId AND G.Id = M.GroupeMesuresId ");
                requete.Append("LEFT JOIN Cuverie.CritMesureProfilMesures AS C ON M.DomaineId = C.DomaineId AND M.CritereMesureId = C.CritereMesureId ");
                requete.Append("LEFT JOIN Cuverie.CritereMesure AS Cm ON C.DomaineId =Cm.DomaineId and C.CritereMesureId=Cm.Id ");
                requete.Append("WHERE G.DomaineId = @DOMAINEID AND G.Id = @GROUPEMESUREID AND C.ProfilMesuresId = @PROFILMESURESID  ORDER BY C.Ordre ");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@GROUPEMESUREID", groupeMesureId));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter("@PROFILMESURESID", profilAnalytiqueId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The row edit spans the whole fill. RemplirCritereAnalytiqueDansDataTable
                        // skips the degree row and shifts the other columns.
                        ligneDataTable.BeginEdit();
                        RemplirCritereAnalytiqueDansDataTable(ligneDataTable, ordreDeTriDegre, dataReader);
                        ligneDataTable.EndEdit();
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie le récapitulatif des opérations pour chaque produits
        /// </summary>
        /// <param name="listeContenuId">liste des contenu id</param>
        /// <returns>une businessResult avec en valeur le tableau des opérations</returns>
        public static BusinessResult<DataTable> ChargerDonneesRecapOeno(List<Guid> listeContenuId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // Sums the doses of each oenological product for each treated content and
                // operation date, over the contents in the given list.
                StringBuilder requete = new StringBuilder();
                // Prepends the batch that reads the domain's content unit into
                // @multiplicateurUniteContenu. The variable exists only inside this command text,
                // and @DOMAINEID serves both statements. Any unit other than 'L', including a
                // missing ParamUniteContenu row, gives 100.
                requete.Append(_requeteMultiplicateurSuivantUniteContenu);
                // Sums one dose per treated content, product and operation date. If a volume gap
                // ("Ecart") with a non-zero quantity falls after the operation, the dose is
                // recomputed as (Quantite × Dose × CoeffConversion) / (Quantite × CoeffConversion
                // + Dose × summed quantity of such gaps / multiplier). Otherwise the entered dose is used as it
                // is. "After" means a later date. On the same date it means a later hour when both
                // hours are set, and a later entry timestamp when either hour is missing. Example
                // with unit L (multiplier 1): Quantite 10, Dose 2, coefficient 1, gap 5 gives 20 /
                // (10 + 10) = 1.
                requete.Append("SELECT Opc.ContenuId,P.Id As ProduitId,O.Dt AS DateDerniereOpe, sum (CASE when(e.Quantite is not null AND e.Quantite <> 0) THEN ((od.Quantite * od.dose * po.CoeffConversion) / (od.Quantite * po.CoeffConversion + od.Dose * e.Quantite / @multiplicateurUniteContenu)) ELSE od.Dose end) AS Dose, P.Code AS ProduitCode, P.LibelleCourt AS ProduitLib, U.Libelle AS Unite, ");
                // Pourcentage is a typed NULL column left for the caller to fill.
                requete.Append(" CAST(Null AS float) AS Pourcentage ");
                requete.Append(" from Cuverie.Operation O ");
                requete.Append("INNER JOIN Cuverie.Intervention io ON io.DomaineId = o.DomaineId AND io.Id = o.InterventionId ");
                requete.Append("INNER JOIN Cuverie.OpeDetail Od ON O.DomaineId = Od.DomaineId AND O.Id = Od.OperationId ");
                requete.Append("INNER JOIN Cuverie.OpeDetailContenu Opc ON Od.DomaineId = Opc.DomaineId AND Od.Id= Opc.OpeDetailId  ");
                requete.Append("LEFT JOIN GCGestCom.Produit P ON O.DomaineId = P.DomaineId AND O.PdtOenoId = P.Id ");
                requete.Append("LEFT JOIN Cuverie.PdtOeno Po ON O.DomaineId = Po.DomaineId AND O.PdtOenoId = Po.ProduitId ");
                requete.Append("LEFT JOIN Cuverie.UniteUtilPdtOeno U ON Po.DomaineId = U.DomaineId AND Po.UniteUtilPdtOenoId = U.Id ");
                // This table-valued parameter carries a DomainId and a Value column, matching the
                // helper that builds it. ChargerDonneesIntervention uses the same parameter name
                // with an Id column.
                requete.Append("INNER JOIN @CONTENUID CONTENU ON CONTENU.DomainId = Opc.DomaineId AND CONTENU.Value = Opc.ContenuId ");
                // An aggregate with no GROUP BY always returns exactly one row, so OUTER APPLY
                // keeps every operation. e.Quantite is NULL when no gap follows, which selects the
                // entered dose.
                requete.Append("OUTER APPLY (SELECT sum(ec.Quantite) AS Quantite FROM Cuverie.Ecart ec ");
                // When a gap has no intervention, ie.DtHeureSaisie is NULL. On the same date with
                // a missing hour, that gap then fails the entry-time test and is not counted.
                requete.Append("LEFT JOIN Cuverie.Intervention ie ON ie.DomaineId = ec.DomaineId AND ie.Id = ec.InterventionId ");
                requete.Append("WHERE ec.DomaineId = Opc.DomaineId AND ec.ContenuId = Opc.ContenuId AND ec.Quantite is not null AND ec.Quantite <> 0 AND (ec.Dt > o.Dt OR (ec.Dt = o.Dt AND ((ec.Heure is not null AND o.Heure is not null and ec.Heure > o.heure) OR ((ec.Heure is null OR o.Heure is null) AND ie.DtHeureSaisie > io.DtHeureSaisie))))) e ");
                // The tests on P keep only operations that have a product, which turns the product
                // LEFT JOIN into a filter.
                requete.Append("WHERE P.DomaineId = @DOMAINEID AND P.Id is not null ");
                // Several details of the same product on the same date for one content add into
                // one row.
                requete.Append("group by Opc.ContenuId,P.Id,O.Dt,P.Code,P.LibelleCourt,U.Libelle ");
                requete.Append("order by P.LibelleCourt");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // SetParam takes the parameter already built by the domain-and-guid helper.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeContenuId, ImpressionITKLibelleRG.RecapOpeColonneRG.ParametreContenuId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        result.Value = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableRecapOpe");
                    }
                }


                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Rempli une ligne de DataTable en lui injectant les données de 15 Critère Analytique
        /// </summary>
        /// <param name="ligneDataTable">ligne de DataTable à remplir</param>
        /// <param name="ordreDeTriDegre">du datatable</param>
        /// <param name="dataReaderCriteres">Dataset contenant les données sur les critères analytique</param>
        /// <returns>void</returns>
        private static void RemplirCritereAnalytiqueDansDataTable(DataRow ligneDataTable, int ordreDeTriDegre, DataAccessReaderResult dataReaderCriteres)
        {
            int nbCriteres = 0;
            while (dataReaderCriteres.Read())
            {
                if (DataReaderHelper.GetStringValue(dataReaderCriteres, "Code") != ImpressionITKLibelleColonne.NomColonneCommun.Degre)
                {
                    if (nbCriteres < 15)
                    {
                        //Nombre de critères analytiques pour cette vendange
                        nbCriteres = nbCriteres + 1;
                        int critereOrdre = DataReaderHelper.GetValue<int>(dataReaderCriteres, "Ordre", 0);
                        if (ordreDeTriDegre < critereOrdre && ordreDeTriDegre != 0)
                        {
                            critereOrdre = critereOrdre - 1;
                        }

                        if (critereOrdre > 0)
                        {
                            string nomColonne = "ValeurCritere" + critereOrdre.ToString();
                            ligneDataTable[nomColonne] = DataReaderHelper.GetNullableValue<double>(dataReaderCriteres, "ValeurNumerique");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère les données de la vendange dans la base de données
        /// </summary>
        /// <param name="listeContenuId">liste des contenu id</param>
        /// <returns>un datatable avec au final les données</returns>
        public static BusinessResult<DataTable> ChargerDonneesIntervention(List<Guid> listeContenuId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // One row for each operation detail and treated content, with product, lot, dose,
                // material, justification and observations, plus a Collaborateur column filled
                // afterwards.
                StringBuilder requete = new StringBuilder();
                // The unit-multiplier batch is needed for VolumePresentContenantDepart below and
                // reads @DOMAINEID.
                requete.Append(_requeteMultiplicateurSuivantUniteContenu);
                requete.Append("SELECT Cu.Id AS ContenuId, G.Code AS CodeGroupe, Od.Id AS OpeDetailId, O.Dt AS Dt, O.Heure AS Heure,T.Libelle AS Operation, ");
                requete.Append("P.Code AS ProduitCode, P.LibelleCourt AS ProduitLib, L.NrLot AS Lot, ");
                requete.Append("Od.Dose AS Dose,U.Libelle AS Unite, Ma.Code AS CodeMateriel, Ma.Libelle AS Materiel, ");
                requete.Append("J.Libelle AS Justification, I.Observations AS ObservationIntervention, Od.Observations AS ObservationOperation, ");
                requete.Append("CAST(Null AS varchar) AS Collaborateur, Co.Code AS Contenant, ");
                // Volume = quantity × conversion coefficient × multiplier ÷ dose. With quantity 2,
                // coefficient 1, unit H (multiplier 100) and dose 10, it gives 20. A NULL dose,
                // quantity or coefficient gives NULL.
                requete.Append("(Od.Quantite * Po.CoeffConversion * @multiplicateurUniteContenu / Od.Dose) AS VolumePresentContenantDepart ");
                requete.Append(" from Cuverie.Operation O ");
                requete.Append("INNER JOIN Cuverie.OpeDetail Od ON O.DomaineId = Od.DomaineId AND O.Id = Od.OperationId ");
                requete.Append("LEFT JOIN Cuverie.Intervention I ON O.DomaineId= I.DomaineId AND O.InterventionId = I.Id ");
                requete.Append("INNER JOIN Cuverie.OpeDetailContenu Opc ON Od.DomaineId = Opc.DomaineId AND Od.Id= Opc.OpeDetailId ");
                requete.Append("INNER JOIN Cuverie.Contenu Cu ON Opc.DomaineId = Cu.DomaineId AND Opc.ContenuId = Cu.Id ");
                requete.Append("INNER JOIN Cuverie.Contenant Co ON Cu.DomaineId = Co.DomaineId AND Cu.ContenantId = Co.Id ");
                requete.Append("LEFT JOIN Cuverie.TypeOperation T ON O.DomaineId = T.DomaineId AND O.TypeOperationId = T.Id ");
                requete.Append("LEFT JOIN GCGestCom.Produit P ON O.DomaineId = P.DomaineId AND O.PdtOenoId = P.Id ");
                requete.Append("LEFT JOIN Cuverie.PdtOeno Po ON O.DomaineId = Po.DomaineId AND O.PdtOenoId = Po.ProduitId ");
                requete.Append("LEFT JOIN GCGestCom.Lot AS L ON O.DomaineId = L.DomaineId AND O.LotId = L.Id ");
                requete.Append("LEFT JOIN Cuverie.UniteUtilPdtOeno U ON Po.DomaineId = U.DomaineId AND Po.UniteUtilPdtOenoId = U.Id ");
                requete.Append("LEFT JOIN Cuverie.Materiel Ma ON O.DomaineId = Ma.DomaineId AND O.MaterielId = Ma.Id ");
                requete.Append("LEFT JOIN Cuverie.JustificationOperation AS J ON O.DomaineId = J.DomaineId AND O.JustificationOperationId=J.Id ");
                requete.Append("LEFT JOIN Cuverie.GroupeContenants G ON Od.DomaineId=G.DomaineId AND Od.GroupeContenantsId = G.Id ");
                // Joins on the Id column that AlimenterSqlParameterPourJointureTypeTable produces,
                // under the same parameter name as the operation recap.
                requete.Append("INNER JOIN @CONTENUID CONTENU ON CONTENU.Id = Opc.ContenuId ");
                requete.Append("WHERE O.DomaineId = @DOMAINEID ");

                DataTable dataTable;
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeContenuId, command, ImpressionITKLibelleRG.RecapOpeColonneRG.ParametreContenuId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableOperation");
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

                // Value is set even when the result is no longer successful, and the loop below
                // reads it.
                result.Value = dataTable;
            }

            // Collaborator codes are added after the session has closed, with one query for each
            // row. Errors from every row are merged into the result.
            foreach (DataRow ligneDataTable in result.Value.Rows)
            {
                result.Merge(ChargerCodesCollaborateurOperation((Guid)ligneDataTable[ImpressionITKLibelleColonne.OperationColonne.OpeDetailId], ligneDataTable));
            }

            return result;
        }

        /// <summary>
        /// Charge les codes collaborateurs pour une opération
        /// </summary>
        /// <param name="opeDetailId">l'id du détail de l'opération</param>
        /// <param name="ligneDataTable">la ligne du datatable</param>
        /// <returns>une businessResult avec en valeur les codes collaborateurs pour les opérations</returns>
        private static BusinessResult ChargerCodesCollaborateurOperation(Guid opeDetailId, DataRow ligneDataTable)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // Lists the codes of the collaborators attached to one operation detail.
                requete.Append("select C.Code AS CodesCollaborateur from Cuverie.OpeDetailColla Oc ");
                requete.Append("INNER JOIN CFGIP.VueCollaborateur C ON Oc.DomaineId = C.DomaineId AND Oc.CollaborateurId=C.PersonnePhysiqueTiersId ");
                requete.Append(" WHERE Oc.DomaineId = @DOMAINEID AND Oc.OpeDetailId = @OPERATIONDETAILID");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The parameter name comes from ImpressionITKLibelleColonne and must be
                    // exactly @OPERATIONDETAILID as written in the query.
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ImpressionITKLibelleColonne.NomColonneCommun.OperationDetailId, opeDetailId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        string codeCollaborateur = string.Empty;
                        while (dataReader.Read())
                        {
                            // Codes are joined with "; ". The trailing separator is removed below,
                            // and the row is left unchanged when there is no collaborator.
                            codeCollaborateur += DataReaderHelper.GetStringValue(dataReader, ImpressionITKLibelleColonne.NomColonneCommun.CodesCollaborateur) + "; ";
                        }

                        if (!string.IsNullOrEmpty(codeCollaborateur))
                        {
                            codeCollaborateur = codeCollaborateur.Substring(0, codeCollaborateur.Length - 2);

                            // Maj des valeurs dans le datarow
                            ligneDataTable.BeginEdit();
                            ligneDataTable[ImpressionITKLibelleColonne.OperationColonne.Collaborateur] = codeCollaborateur;
                            ligneDataTable.EndEdit();
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données de sorties dans la base de données
        /// </summary>
        /// <param name="listeMvtId">liste des id des mvt</param>
        /// <returns>une businessResult avec en valeur les données de la sortie</returns>
        public static BusinessResult<DataTable> ChargerDonneesSortie(List<Guid> listeMvtId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                DataTable dataTable = new DataTable();
                dataTable.Locale = CultureInfo.InvariantCulture;
                StringBuilder commande = new StringBuilder();
                // Rows come from the arcs whose child id is in the list, and the list ids are
                // matched against A.FilsId. NbBouteille divides the volume by the bottle size when
                // one is known, so 75 at size 0.75 gives 100, and it is 0 otherwise.
                commande.Append("select C.Id as MvtId,A.FilsId AS Id, (Case when P.Volume is not null then (A.Quantite /P.Volume) else 0 end) AS NbBouteille,A.Quantite AS Volume,I.Id AS InterventionId, I.Dt AS Dt,Co.Code AS CodeContenant,S.ClientId AS TiersId,S.Facture AS NrDoc,L.NrLot AS NrLot, ");
                commande.Append("I.Observations AS Observation,S.DaaDsa AS NrTitreMvt,S.Contrat AS Contrat, D.Libelle AS Destination, ");
                // pour le tiers
                commande.Append("CAST(Null AS varchar) AS TitreClient, ");
                commande.Append("CAST(Null AS varchar) AS PrenomClient, ");
                commande.Append("CAST(Null AS varchar) AS NomClient, ");
                commande.Append("CAST(Null AS varchar) AS CodeClient, ");
                // ajout des codes collab
                commande.Append("CAST(Null AS varchar) AS Collaborateurs, ");
                // ajout du champs sortieGC
                commande.Append(StringHelperGc.QuotedString(CommonCst.CODE_NON));
                commande.Append(" AS SortieGC, ");
                commande.Append("CAST(Null AS varchar) AS TypeMouvement, ");
                commande.Append("P.Code AS CodeConditionnement, P.LibelleCourt AS LibelleConditionnement, P.Volume AS VolumeConditionnement ");
                commande.Append("FROM Cuverie.Arc A ");
                commande.Append(" INNER JOIN Cuverie.Contenu C ON C.DomaineId=A.DomaineId AND C.Id=A.PereId ");
                commande.Append("INNER JOIN Cuverie.Contenant Co ON C.DomaineId = Co.DomaineId AND C.ContenantId = Co.Id ");
                commande.Append("INNER JOIN Cuverie.Mvt M ON A.DomaineId = M.DomaineId AND A.MvtId = M.Id ");
                commande.Append("INNER JOIN Cuverie.Intervention I ON M.DomaineId = I.DomaineId AND M.InterventionId = I.Id ");
                commande.Append("INNER JOIN Cuverie.Sortie S ON M.DomaineId = S.DomaineId AND M.Id= S.MvtId ");
                // The movement-detail joins keep only details that include the arc's parent
                // content. A movement with several such details gives several rows.
                commande.Append("INNER JOIN Cuverie.MvtDetail md on md.DomaineId=M.DomaineId and md.MvtId=M.Id ");
                commande.Append("INNER JOIN Cuverie.MvtDetailContenu mdc on mdc.DomaineId=md.DomaineId and mdc.MvtDetailId=MD.Id AND mdc.ContenuId=C.Id ");
                commande.Append("LEFT JOIN Cuverie.DestinationSortie D ON S.DomaineId = D.DomaineId AND S.DestinationSortieId = D.Id ");
                commande.Append("LEFT JOIN Cuverie.LotBouteilles LBT ON Co.DomaineId = LBT.DomaineId AND CO.Id = LBT.ContenantId ");
                commande.Append(" LEFT JOIN GCGestCom.Produit P ON LBT.DomaineId = P.DomaineId AND LBT.CondiBtId = P.Id ");
                commande.Append("LEFT JOIN GCGestCom.Lot L ON md.DomaineId = L.DomaineId AND md.LotId = L.Id ");
                commande.Append("INNER JOIN @MVTID MVT ON MVT.Id = A.FilsId ");
                commande.Append(" WHERE A.DomaineId = @DOMAINEID ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtId, command, ImpressionITKLibelleRG.VendangeColonneRG.NomParametreMvtId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableSortie");
                    }
                }

                // Collaborator codes are written into the Collaborateurs exit column. A failure is
                // merged, and the remaining rows are still processed.
                foreach (DataRow ligneDataTable in dataTable.Rows)
                {
                    BusinessResult resultCollaborateurs = ChargerCodesCollaborateur((Guid)ligneDataTable[ImpressionITKLibelleColonne.SortieColonne.InterventionId], ligneDataTable, false);
                    if (!resultCollaborateurs.IsSuccess)
                    {
                        result.Merge(resultCollaborateurs);
                    }
                }

                if (result.IsSuccess)
                {
                    // spécifie les clé primaire pour gérer les sortieGC
                    dataTable.PrimaryKey = new[] { dataTable.Columns[ImpressionITKLibelleColonne.NomColonneCommun.Id] };
                    result.Value = dataTable;
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les sortieGC
        /// </summary>
        /// <param name="listeMvtStockDetailId">liste des mvtstock detail id</param>
        /// <param name="contenantDateDebutDateFinParContenuId">contenant date début date fin par contenu id</param>
        /// <returns>une businessResult avec les données de la sortie GC</returns>
        public static BusinessResult<DataTable> ChargerSortieGC(List<Guid> listeMvtStockDetailId, Dictionary<Guid, ContenantDateDebutDateFin> contenantDateDebutDateFinParContenuId)
        {
            // Initialisation des variables par le jeu de paramètre  
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                // The temporary table holds each container's date range for the query below. It
                // exists only on this connection, so every later step reuses the same command and
                // connection.
                string requeteTableTemporaire = "CREATE TABLE #CONTENANTSFILTRES ( Id uniqueidentifier, DateDebut date, DateFin date, DomaineId int ) ";
                
				DataTable tableTemporaire = new DataTable();
                tableTemporaire.Clear();
                tableTemporaire.Locale = CultureInfo.InvariantCulture;

                // Créer les colonnes de la table temporaire
                tableTemporaire.Columns.Add(new DataColumn("Id", typeof(Guid)));
                tableTemporaire.Columns.Add(new DataColumn("DateDebut", typeof(DateTime)));
                tableTemporaire.Columns.Add(new DataColumn("DateFin", typeof(DateTime)));
                tableTemporaire.Columns.Add(new DataColumn("DomaineId", typeof(int)));

                // Only the dictionary's values are used. Two contents in the same container give
                // two temp rows for that container.
                foreach (ContenantDateDebutDateFin contenantDateDebutDateFin in contenantDateDebutDateFinParContenuId.Values)
                {
                    // Remplir les lignes de la table temporaire
                    DataRow ligneinsert = tableTemporaire.NewRow();
                    ligneinsert["Id"] = contenantDateDebutDateFin.ContenantId;
                    ligneinsert["DateDebut"] = contenantDateDebutDateFin.DateDebut;
                    ligneinsert["DateFin"] = contenantDateDebutDateFin.DateFin;
                    // DomaineId is stored on each row because the join below matches it against
                    // the stock detail's domain.
                    ligneinsert["DomaineId"] = CVInfos.RenvoyerDomaineId();
                    tableTemporaire.Rows.Add(ligneinsert);
                }

                DataTable dataTable = new DataTable();
                dataTable.Locale = CultureInfo.InvariantCulture;

                StringBuilder commande = new StringBuilder();
                // The leading semicolon ends any previous statement, which T-SQL requires before
                // WITH.
                commande.Append(";WITH CTE as ("); 
                // For a housed product (EstLoge = 1), quantity and volume come from the stock
                // detail and the container code is '-'. For any other product, volume comes from
                // the detail's container link and the container code is shown.
                commande.Append("select S.Id, NbBouteille = (Case Condi.EstLoge when 1 then S.Quantite else 0 end), Volume = (Case Condi.EstLoge when 1 then S.Volume else C.Volume end), CAST (null As uniqueIdentifier) AS InterventionId, S.Dt AS Dt, CodeContenant = Case Condi.EstLoge when 1 then '-' else Co.Code end,");
                // The document number is used when the detail is tied to a document. Otherwise the
                // stock movement's piece number is used.
                commande.Append("Doc.TiersId AS TiersId, NrDoc = CASE when Doc.Id IS NULL then M.NrPiece else Doc.NrDocument end, ");
                commande.Append("L.NrLot AS NrLot, M.Commentaire AS Observation, ");
                // pour le tiers
                commande.Append("CAST(Null AS varchar) AS NrTitreMvt, ");
                commande.Append("CAST(Null AS varchar) AS Contrat, ");
                commande.Append("CAST(Null AS uniqueIdentifier) AS MvtId, ");
                commande.Append("CAST(Null AS varchar) AS Destination, ");
                commande.Append("CAST(Null AS varchar) AS TitreClient, ");
                commande.Append("CAST(Null AS varchar) AS PrenomClient, ");
                commande.Append("CAST(Null AS varchar) AS NomClient, ");
                commande.Append("CAST(Null AS varchar) AS CodeClient, ");
                // ajout des codes collab
                commande.Append("CAST(Null AS varchar) AS Collaborateurs, ");
                // ajout du champs sortieGC
                commande.Append(StringHelperGc.QuotedString(CommonCst.CODE_OUI));
                commande.Append(" AS SortieGC, Commun.RenvoyerLibelle(N.ResourceId, @PAYSID, @LANGUEID) AS TypeMouvement, Condi.Code AS CodeConditionnement, Condi.LibelleCourt AS LibelleConditionnement, Condi.Volume AS VolumeConditionnement, Co.Id AS ContenantId, S.DomaineId AS DomaineId ");
                commande.Append("from GCGestCom.MvtStockDetail S ");
                commande.Append("LEFT JOIN Cuverie.MvtStockDetailContenant C ON S.DomaineId = C.DomaineId AND S.Id = C.MvtStockDetailId ");
                commande.Append("LEFT JOIN Cuverie.Contenant Co ON C.DomaineId = Co.DomaineId AND C.ContenantId = Co.Id ");
                commande.Append("INNER JOIN GCGestCom.MvtStock M ON S.DomaineId = M.DomaineId AND S.MvtStockId = M.Id ");
                commande.Append("LEFT JOIN GCGestCom.Lot L ON S.DomaineId = L.DomaineId AND S.LotId = L.Id ");
                commande.Append("INNER JOIN GCGestCom.MvtStockNature N ON M.MvtStockNatureId = N.Id ");
                commande.Append("INNER JOIN GCGestCom.Produit Condi ON S.DomaineId = Condi.DomaineId AND S.CondiProduitId = Condi.Id ");
                commande.Append("LEFT JOIN GCGestCom.DocDetail DocD ON S.DomaineId = DocD.DomaineId AND S.DocDetailId = DocD.Id ");
                commande.Append("LEFT JOIN GCGestCom.Document Doc ON DocD.DomaineId = Doc.DomaineId AND DocD.DocumentId = Doc.Id ");
				// LEFT JOIN: a container missing from the temporary table gets NULL dates and then
				// fails the date test below.
				commande.Append("left join #CONTENANTSFILTRES contenantsTraca on Co.Id = contenantsTraca.Id AND S.DomaineId = contenantsTraca.DomaineId ");
                commande.Append("INNER JOIN @MVTSTOCKDETAIL MVTDET ON MVTDET.Id = S.Id ");
                // Non-housed details pass only with a container whose range covers the detail
                // date, both ends included. If the dictionary is empty, only housed products
                // remain.
                commande.Append("where (Condi.EstLoge = 1  OR (ContenantId Is not null AND S.Dt >= contenantsTraca.DateDebut AND S.Dt <= contenantsTraca.DateFin)) AND S.DomaineId = @DOMAINEID ");
				
				// This GROUP BY includes the container id, so a detail split over several
				// containers keeps one row for each container.
				commande.Append("group by S.Id,(Case Condi.EstLoge when 1 then S.Quantite else 0 end), Case Condi.EstLoge when 1 then S.Volume else C.Volume end,S.Dt,Case Condi.EstLoge when 1 then '-' else Co.Code end,Doc.TiersId , CASE when Doc.Id IS NULL then M.NrPiece else Doc.NrDocument end, L.NrLot , M.Commentaire, Commun.RenvoyerLibelle(N.ResourceId, @PAYSID, @LANGUEID) , Condi.Code, Condi.LibelleCourt, Condi.Volume, Co.Id, S.DomaineId) ");
				// The outer SELECT drops ContenantId and DomaineId and groups on the rest. Rows
				// duplicated by several temp ranges for the same container then collapse into one.
				commande.Append("select cte.Id AS Id, cte.NbBouteille AS NbBouteille, cte.Volume AS Volume, cte.InterventionId AS InterventionId, cte.Dt AS Dt, cte.CodeContenant AS CodeContenant, cte.TiersId AS TiersId, cte.NrDoc AS NrDoc, cte.NrLot AS NrLot, cte.Observation AS Observation, cte.NrTitreMvt AS NrTitreMvt, cte.Contrat AS Contrat, cte.MvtId AS MvtId, cte.Destination AS Destination, cte.TitreClient AS TitreClient, cte.PrenomClient AS PrenomClient, cte.NomClient AS NomClient, cte.CodeClient AS CodeClient, cte.Collaborateurs AS Collaborateurs, cte.SortieGC AS SortieGC, cte.TypeMouvement AS TypeMouvement, cte.CodeConditionnement AS CodeConditionnement, cte.LibelleConditionnement AS LibelleConditionnement, cte.VolumeConditionnement AS VolumeConditionnement ");
				commande.Append("from CTE cte ");
				commande.Append("Group by cte.Id, cte.NbBouteille, cte.Volume, cte.InterventionId, cte.Dt, cte.CodeContenant, cte.TiersId, cte.NrDoc, cte.NrLot, cte.Observation, cte.NrTitreMvt, ");
				commande.Append("cte.Contrat, cte.MvtId, cte.Destination, cte.TitreClient, cte.PrenomClient, cte.NomClient, cte.CodeClient, cte.Collaborateurs, cte.SortieGC, cte.TypeMouvement, ");
				commande.Append("cte.CodeConditionnement, cte.LibelleConditionnement, cte.VolumeConditionnement ");
                // The temporary table is dropped at the end of the main batch, so the drop happens
                // only if that batch runs.
                commande.Append("Drop Table #CONTENANTSFILTRES ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteTableTemporaire))
                {
                    // Creates the temporary table before the bulk copy, which needs the table to
                    // exist.
                    command.ExecuteNonQuery();

                    // on supprime les paramètres d'insertion pour exécuter la requête sur cette même connexion
                    command.ClearParams();
                        
                    if (result.IsSuccess)
                    {
                        // The bulk copy runs on the command's own connection, the one session
                        // where the temporary table is visible.
                        SqlBulkCopy bulkcopy = new SqlBulkCopy(command.Connection.CurrentConnection);

                        // La taille du paquet est prise en compte à la fin de l'insertion massive des données. Un nombre inférieur
                        //aura pour effet de valider l'insertion avant la fin et un nombre supérieur de multiplier les pertes en cas d'échec
                        bulkcopy.BatchSize = 0;

                        // Si le nombre de donnée à insérer est trop important, augmenter cette valeur pour éviter les dépassements de TimeOut
                        bulkcopy.BulkCopyTimeout = 20;

                        // Paramétrage de l'insertion
                        bulkcopy.DestinationTableName = "#CONTENANTSFILTRES";

                        // Le mapping se fait par nom de colonne et non plus dans l'ordre ordinale (une opération pourrait changer en cours les positions)
                        bulkcopy.ColumnMappings.Add("Id", "Id");
                        bulkcopy.ColumnMappings.Add("DateDebut", "DateDebut");
                        bulkcopy.ColumnMappings.Add("DateFin", "DateFin");
                        bulkcopy.ColumnMappings.Add("DomaineId", "DomaineId");

                        // Pour finir l'insertion
                        bulkcopy.WriteToServer(tableTemporaire);
                       
                        if (result.IsSuccess)
                        {
                            // on exécute la requête
                            command.CommandText = commande.ToString();
                            command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                            command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                            // The list fills @MVTSTOCKDETAIL, which the query joins on S.Id to
                            // restrict the stock details.
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtStockDetailId, command, "@MVTSTOCKDETAIL", false);

                            if (result.IsSuccess)
                            {
                                //Lecture des données insérées
                                using (DataAccessReaderResult dataReader = command.ExecuteReader())
                                {
                                    dataTable = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableSortieGC");
                                }
                            }
                        }
                    }

                   
                }
                if (result.IsSuccess)
                {
                    // spécifie les clé primaire pour gérer les sortieGC
                    dataTable.PrimaryKey = new[] { dataTable.Columns[ImpressionITKLibelleColonne.NomColonneCommun.Id], dataTable.Columns[ImpressionITKLibelleColonne.SortieColonne.CodeContenant] };
                    result.Value = dataTable;
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données sur l'analyse pour la fermentation
        /// </summary>
        /// <param name="nombreMesures">nombre de mesures</param>
        /// <returns>une businessResult avec en valeur le datatable pour les données de l'analyse de fermentation</returns>
        public static BusinessResult<DataTable> ChargerDonneesAnalyseFermentation(int nombreMesures)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();
                // A SELECT with no FROM returns exactly one row of typed NULL columns. It is a way
                // to get an empty, typed fermentation table from the server.
                commande.Append("SELECT ");
                commande.Append("CAST(Null AS uniqueIdentifier) AS ContenuId, ");
                commande.Append("CAST(Null AS varchar) AS CodeContenant, ");
                commande.Append("CAST(Null AS varchar) AS CodeProduit, ");
                commande.Append("CAST(Null AS varchar) AS LibelleProduit, ");
                commande.Append("CAST(Null AS varchar) AS MillesimeProduit, ");
                commande.Append("CAST(Null AS Date) AS Dt, ");
                commande.Append("CAST(Null AS Date) AS Heure, ");
                commande.Append("CAST(Null AS Date) AS DtEchantillon, ");
                commande.Append("CAST(Null AS float) AS VolumeContenant, ");
                commande.Append("CAST(Null AS float) AS VolumeContenantDepart, ");
                commande.Append("CAST(Null AS varchar) AS CodeCollaborateurs, ");
                commande.Append("CAST(Null AS varchar) AS Observation, ");
                commande.Append("CAST(Null AS Date) AS DtResultat, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere1, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere2, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere3, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere4, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere5, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere6, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere7, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere8, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere9, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere10, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere11, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere12, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere13, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere14, ");
                commande.Append("CAST(Null AS float) AS ValeurCritere15, ");
                commande.Append("CAST(Null AS float) AS ValeurCritereDegre, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere1, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere2, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere3, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere4, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere5, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere6, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere7, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere8, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere9, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere10, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere11, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere12, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere13, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere14, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritere15, ");
                commande.Append("CAST(Null AS varchar) AS EstCalculeeCritereDegre ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        result.Value = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableRecapAnalyse");
                        //On crée une ligne de résultat pour chaque ctrôle de fermentation
                        for (int i = 1; i < nombreMesures; i++)
                        {
                            result.Value.Rows.Add(result.Value.NewRow());
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère l'id du critère Degré
        /// </summary>
        /// <returns>une businessResult avec en valeur le guid du critère Degré</returns>
        public static BusinessResult<Guid> ChargerCritereIdDegre()
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder requete = new StringBuilder();
                // Finds the criterion linked to the degree system data for the current domain.
                requete.Append("SELECT Id FROM Cuverie.CritereMesure WHERE DomaineId=@DOMAINEID AND DonneeSystemeId=@DEGRE ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun.Degre.ParameterName, ImpressionITKLibelleColonne.NomColonneCommun.Degre));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // If several criteria match, the last id read is kept. With none, Value is
                        // not assigned.
                        while (dataReader.Read())
                        {
                            result.Value = DataReaderHelper.GetGuidValue(dataReader, ImpressionITKLibelleColonne.NomColonneCommun.Id);
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données pour le bilan par cépage ou parcelle
        /// </summary>
        /// <param name="nombreDeLigne">le nb de ligne</param>
        /// <returns>une businessResult avec en valeur le tableau pour le bilan par cépage ou parcelle</returns>
        public static BusinessResult<DataTable> ChargerDonneesBilanCepageParcelle(int nombreDeLigne)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();
                // Same pattern as the fermentation table: one typed row of NULLs built on the
                // server.
                commande.Append("SELECT ");
                commande.Append("CAST(Null AS varchar) AS Code, ");
                commande.Append("CAST(Null AS varchar) AS Libelle, ");
                commande.Append("CAST(Null AS float) AS Qt, ");
                commande.Append("CAST(Null AS varchar) AS Unite, ");
                commande.Append("CAST(Null AS float) AS Pourcentage, ");
                commande.Append("CAST(Null AS float) AS Volume ");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(commande.ToString()))
                {

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        result.Value = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableBilan");
                        //On crée une ligne de résultat pour chaque cépage/parcelle
                        for (int i = 1; i < nombreDeLigne; i++)
                        {
                            result.Value.Rows.Add(result.Value.NewRow());
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données du récapitulatif de l'entretien dans la base de données
        /// </summary>
        /// <param name="contenuIds">la liste des id des contenus</param>
        /// <returns>une businessResult avec en valeur le tableau avec les données du récapitulatif d'entretien</returns>
        internal static BusinessResult<DataTable> ChargerDonneesRecapEntretien(List<Guid> contenuIds)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                DataTable dataTable = new DataTable();
                dataTable.Locale = CultureInfo.InvariantCulture;

                StringBuilder commande = new StringBuilder();
                // One row for each upkeep detail and linked content in the list. Unite holds the
                // product's stock-unit id, not a label.
                commande.Append("SELECT P.Code AS PdtCode, P.LibelleCourt AS PdtLib, D.Quantite AS Qt, E.Dt AS DtDernierEntretien,P.UniteStockId AS Unite ");
                commande.Append("FROM Cuverie.Entretien E ");
                commande.Append("INNER JOIN Cuverie.EntretienDetail D ON E.DomaineId = D.DomaineId AND E.Id = D.EntretienId ");
                commande.Append("INNER JOIN Cuverie.EntretienContenu C ON E.DomaineId = C.DomaineId AND E.Id = C.EntretienId ");
                commande.Append("LEFT JOIN GCGestCom.Produit P ON D.DomaineId = P.DomaineId AND D.PdtEntretienId = P.Id ");
                // The table-valued parameter keeps only upkeeps linked to the listed contents.
                commande.Append("INNER JOIN @CONTENUIDS CNT  ON CNT.Id = C.ContenuId ");
                commande.Append("WHERE E.DomaineId= @DOMAINEID ");
                using ( DataAccessCommand command = dataAccessSession.CreateSqlCommand( commande.ToString() ) )
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable( contenuIds, command, "@CONTENUIDS" );
                    // The domain here comes from GCService.RenvoyerDomaine rather than CVInfos,
                    // and SetParam is given the name without "@".
                    command.SetParam( "DOMAINEID", GCService.RenvoyerDomaine() );
                    using ( DataAccessReaderResult dataReader = command.ExecuteReader() )
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable( dataReader, "TableRecapEntretien" );
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                    // Value is set only on success, so a failed call returns no table.
                    result.Value = dataTable;
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère les données du détail de l'entretien dans la base de données
        /// </summary>
        /// <param name="contenuIds">la liste des id des contenus</param>
        /// <returns>une businessResult avec en valeur le tableau avec les données du détail d'entretien</returns>
        internal static BusinessResult<DataTable> ChargerDonneesDetailEntretien(List<Guid> contenuIds)
        {
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                DataTable dataTable = new DataTable();
                dataTable.Locale = CultureInfo.InvariantCulture;

                StringBuilder commande = new StringBuilder();
                // One row for each upkeep detail and linked content. A detail of an upkeep linked
                // to several listed contents appears once for each, each with its own container
                // code.
                commande.Append("SELECT D.Id AS EntretienDetailId,D.Dt,D.Heure AS Hr,Co.Code AS Cuve, D.TypeEntretienId, T.Libelle AS EntretienLib, ");
                commande.Append("P.Code AS PdtCode,P.LibelleCourt AS PdtLib,L.NrLot,D.Quantite AS Qt, P.UniteStockId AS Unite, ");
                commande.Append("M.Libelle AS MatLib,D.Observations AS Obs, ");
                // CollaCode and CollaNom are typed NULL columns left for the caller to fill.
                commande.Append("CAST (NULL AS VARCHAR) AS CollaCode, CAST (NULL AS VARCHAR) AS CollaNom ");
                commande.Append("FROM Cuverie.Entretien E ");
                commande.Append("INNER JOIN Cuverie.EntretienDetail D ON E.DomaineId = D.DomaineId AND E.Id = D.EntretienId ");
                commande.Append("INNER JOIN Cuverie.EntretienContenu C ON E.DomaineId = C.DomaineId AND E.Id = C.EntretienId ");
                commande.Append("LEFT JOIN GCGestCom.Produit P ON D.DomaineId = P.DomaineId AND D.PdtEntretienId = P.Id ");
                commande.Append("INNER JOIN Cuverie.Contenu Cu ON C.DomaineId = Cu.DomaineId AND C.ContenuId = Cu.Id ");
                commande.Append("INNER JOIN Cuverie.Contenant Co ON Cu.DomaineId = Co.DomaineId AND Cu.ContenantId = Co.Id ");
                commande.Append("LEFT JOIN Cuverie.TypeEntretien T ON D.DomaineId = T.DomaineId AND D.TypeEntretienId = T.Id ");
                commande.Append("LEFT JOIN GCGestCom.Lot L ON D.DomaineId = L.DomaineId AND D.LotId = L.Id ");
                commande.Append("LEFT JOIN Cuverie.Materiel M ON D.DomaineId = M.DomaineId AND D.MaterielUtiliseId = M.Id ");
                commande.Append("INNER JOIN @CONTENUIDS CNT  ON CNT.Id = C.ContenuId ");
                commande.Append("WHERE E.DomaineId= @DOMAINEID ");

                using ( DataAccessCommand command = dataAccessSession.CreateSqlCommand( commande.ToString() ) )
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable( contenuIds, command, "@CONTENUIDS" );
                    command.SetParam( "DOMAINEID", GCService.RenvoyerDomaine() );
                    using ( DataAccessReaderResult dataReader = command.ExecuteReader() )
                    {
                        dataTable = DataTableRules.ConvertDataReaderToDataTable( dataReader, "TableDetailEntretien" );
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                    result.Value = dataTable;
                }
            }

            return result;
        }

        /// <summary>
        /// Récupère l'id du contenu avant un remplissage
        /// </summary>
        /// <param name="contenuIdRemplissage">l'id du contenu si le remplissage</param>
        /// <returns>un businessresult avec en valeur l'id du contenu</returns>
        internal static BusinessResult<Guid> RecupererContenuIdAvantRemplissage(Guid contenuIdRemplissage)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
                // Defaults for a content id that is not found: an empty container id and the
                // current time. The next lookup then searches with those values.
                Guid contenantId = Guid.Empty;
                DateTime dt = DateTime.Now;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();    
                // Reads the container and entry timestamp of the filling content. They are used to
                // find the content that was in the same container just before.
                commande.Append("SELECT ContenantId, DtHeureSaisie FROM Cuverie.Contenu ");
                commande.Append( "WHERE DomaineId = @DOMAINEID AND Id = @CONTENUID" );
                using ( DataAccessCommand command = dataAccessSession.CreateSqlCommand( commande.ToString() ) )
                {
                    command.SetParam( "DOMAINEID", GCService.RenvoyerDomaine() );
                    command.SetParam( "CONTENUID", contenuIdRemplissage );
                    using ( DataAccessReaderResult dataReader = command.ExecuteReader() )
                    {
                        if ( dataReader.Read() )
                        {
                            contenantId = DataReaderHelper.GetGuidValue( dataReader, "ContenantId" );
                            dt = DataReaderHelper.GetValue<DateTime>( dataReader, "DtHeureSaisie" );
                        }
                    }
                }

                // Called while this method's session is still open. Its errors are merged before
                // the success test.
                BusinessResult<Guid> oRecup = RecupererContenuAvecContenantEtDate(contenantId,dt);
                result.Merge(oRecup);
                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                    // Value is set only when a previous content was found. Otherwise it keeps its
                    // initial value.
                    if (!oRecup.Value.IsNullOrEmpty())
                    {
                        result.Value = oRecup.Value;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Récupère l'id du contenu avec le contenant fourni et la date fournie
        /// </summary>
        /// <param name="contenantId">l'id du contenant</param>
        /// <param name="dt">la date</param>
        /// <returns>un businessResult avec en valeur l'id du contenu correspondant</returns>
        private static BusinessResult<Guid> RecupererContenuAvecContenantEtDate(Guid contenantId,DateTime dt)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            Guid contenuId = Guid.Empty;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();    
                // Returns the most recent content of the container entered strictly before the
                // given time. A content entered at exactly the same timestamp is not returned.
                commande.Append("SELECT TOP 1 Id FROM Cuverie.Contenu ");
                commande.Append("WHERE DomaineId = @DOMAINEID AND ContenantId =@CONTENANTID AND DtHeureSaisie <@DT ");
                commande.Append("ORDER BY DtHeureSaisie DESC ");
                using ( DataAccessCommand command = dataAccessSession.CreateSqlCommand( commande.ToString() ) )
                {
                    command.SetParam( "DOMAINEID", GCService.RenvoyerDomaine() );
                    command.SetParam( "CONTENANTID", contenantId );
                    command.SetParam( "DT",dt );
                    using ( DataAccessReaderResult dataReader = command.ExecuteReader() )
                    {
                        if ( dataReader.Read() )
                        {
                            contenuId = DataReaderHelper.GetGuidValue( dataReader, "Id" );
                        }
                    }
                }

                // Valide la transaction DAL.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                    // An empty id from the query is not copied into Value, so "not found" and
                    // "failed" both leave Value unset.
                    if (!contenuId.IsNullOrEmpty())
                    {
                        result.Value = contenuId;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Charge les paramètres d'édition des ITK
        /// </summary>
        /// <returns>une businessResult avec en valeur les paramètres d'édition des ITK</returns>
        public static BusinessResult<FiltreItineraireTechnique> ChargerParamsEditionITK()
        {
            BusinessResult<FiltreItineraireTechnique> oResult = new BusinessResult<FiltreItineraireTechnique>();
            // When the domain has no ParamITK row, this new object is returned with its default
            // values.
            FiltreItineraireTechnique preferencesEditionITK = new FiltreItineraireTechnique();
            using (GCDataAccessSession oDataSession = new GCDataAccessSession(oResult, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();
                // The column list must stay in step with the UPDATE and INSERT in
                // EnregistrerParamsEditionITK, which map the same columns to the same properties.
                commande.Append("SELECT ProfilAnalytiqueVendangeId,ProfilMaturiteId,ProfilAnalytiqueId ");
                commande.Append(", RecapVendange, AnalyseVendange, DetailVendange, MaturiteVendange, BilanParCepage, BilanParParcelle ");
                commande.Append(", RecapOperation, DetailOperation, ObservationsOperation, RecapEntretien, DetailEntretien, ObservationsEntretien ");
                commande.Append(", DerniereAnalyse, DetailAnalyse, RecapSortie, DetailSortie, EditionTempsPassage ");
                commande.Append("FROM Cuverie.ParamITK ");
                commande.Append("WHERE (DomaineId = @DOMAINEID)");
                using (DataAccessCommand oCmd = oDataSession.CreateSqlCommand(commande.ToString()))
                {
                    oCmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    using (DataAccessReaderResult oDataReader = oCmd.ExecuteReader())
                    {
                        if (oDataReader.Read())
                        {
                            // The column names differ from the property names.
                            // ProfilAnalytiqueVendangeId feeds ProfilAnalytiqueId, and
                            // ProfilAnalytiqueId feeds ProfilAnalytiqueAnalyseId. A NULL profile
                            // becomes Guid.Empty.
                            preferencesEditionITK.ProfilAnalytiqueId = DataReaderHelper.GetValue<Guid>(oDataReader, "ProfilAnalytiqueVendangeId", Guid.Empty);
                            preferencesEditionITK.ProfilAnalytiqueMaturiteId = DataReaderHelper.GetValue<Guid>(oDataReader, "ProfilMaturiteId", Guid.Empty);
                            preferencesEditionITK.ProfilAnalytiqueAnalyseId = DataReaderHelper.GetValue<Guid>(oDataReader, "ProfilAnalytiqueId", Guid.Empty);
                            // RecapVendange is stored in JournalVendange and ObservationsOperation
                            // in Observations. The save method uses the reverse mapping.
                            preferencesEditionITK.JournalVendange = DataReaderHelper.GetValue<bool>(oDataReader, "RecapVendange");
                            preferencesEditionITK.AnalyseVendange = DataReaderHelper.GetValue<bool>(oDataReader, "AnalyseVendange");
                            preferencesEditionITK.DetailVendange = DataReaderHelper.GetValue<bool>(oDataReader, "DetailVendange");
                            preferencesEditionITK.MaturiteVendange = DataReaderHelper.GetValue<bool>(oDataReader, "MaturiteVendange");
                            preferencesEditionITK.BilanParCepage = DataReaderHelper.GetValue<bool>(oDataReader, "BilanParCepage");
                            preferencesEditionITK.BilanParParcelle = DataReaderHelper.GetValue<bool>(oDataReader, "BilanParParcelle");
                            preferencesEditionITK.RecapOperation = DataReaderHelper.GetValue<bool>(oDataReader, "RecapOperation");
                            preferencesEditionITK.DetailOperation = DataReaderHelper.GetValue<bool>(oDataReader, "DetailOperation");
                            preferencesEditionITK.Observations = DataReaderHelper.GetValue<bool>(oDataReader, "ObservationsOperation");
                            preferencesEditionITK.RecapEntretien = DataReaderHelper.GetValue<bool>(oDataReader, "RecapEntretien");
                            preferencesEditionITK.DetailEntretien = DataReaderHelper.GetValue<bool>(oDataReader, "DetailEntretien");
                            preferencesEditionITK.ObservationsEntretien = DataReaderHelper.GetValue<bool>(oDataReader, "ObservationsEntretien");
                            preferencesEditionITK.DerniereAnalyse = DataReaderHelper.GetValue<bool>(oDataReader, "DerniereAnalyse");
                            preferencesEditionITK.DetailAnalyse = DataReaderHelper.GetValue<bool>(oDataReader, "DetailAnalyse");
                            preferencesEditionITK.RecapSortie = DataReaderHelper.GetValue<bool>(oDataReader, "RecapSortie");
                            preferencesEditionITK.DetailSortie = DataReaderHelper.GetValue<bool>(oDataReader, "DetailSortie");
                            preferencesEditionITK.EditionTempsPassage = DataReaderHelper.GetValue<bool>(oDataReader, "EditionTempsPassage");
                        }
                    }
                    // Value is set whether or not a row was found, so callers always get a
                    // settings object.
                    oResult.Value = preferencesEditionITK;
                }

                // Valide la transaction DAL.
                if (oResult.IsSuccess)
                {
                    oDataSession.Complete();
                }
            }
            return oResult;
        }

        /// <summary>
        /// Enregistre les paramètres d'édition des ITK
        /// </summary>
        /// <param name="preferencesEditionITK">les préférences d'édition des ITK</param>
        /// <returns>une businessResult indiquant le succès de l'enregistrement</returns>
        public static BusinessResult EnregistrerParamsEditionITK(FiltreItineraireTechnique preferencesEditionITK)
        {
            BusinessResult oResult = new BusinessResult();
            using (GCDataAccessSession oDataSession = new GCDataAccessSession(oResult, typeof(ImpressionItineraireTechniqueDAL)))
            {
                StringBuilder commande = new StringBuilder();
                // Upsert: the UPDATE runs first on the domain's row. @@ROWCOUNT counts the rows
                // matched even when no value changes, so the INSERT runs only when the domain has
                // no row yet.
                commande.Append("UPDATE Cuverie.ParamITK ");
                commande.Append("SET ProfilAnalytiqueVendangeId = @PROFILANALYTIQUEVENDANGEID ");
                commande.Append(", ProfilMaturiteId = @PROFILMATURITEID ");
                commande.Append(", ProfilAnalytiqueId = @PROFILANALYTIQUEID ");
                commande.Append(", RecapVendange = @RECAPVENDANGE ");
                commande.Append(", AnalyseVendange = @ANALYSEVENDANGE ");
                commande.Append(", DetailVendange = @DETAILVENDANGE ");
                commande.Append(", MaturiteVendange = @MATURITEVENDANGE ");
                commande.Append(", BilanParCepage = @BILANPARCEPAGE ");
                commande.Append(", BilanParParcelle = @BILANPARPARCELLE ");
                commande.Append(", RecapOperation = @RECAPOPERATION ");
                commande.Append(", DetailOperation = @DETAILOPERATION ");
                commande.Append(", ObservationsOperation = @OBSERVATIONSOPERATION ");
                commande.Append(", RecapEntretien = @RECAPENTRETIEN ");
                commande.Append(", DetailEntretien = @DETAILENTRETIEN ");
                commande.Append(", ObservationsEntretien = @OBSERVATIONSENTRETIEN ");
                commande.Append(", DerniereAnalyse = @DERNIEREANALYSE ");
                commande.Append(", DetailAnalyse = @DETAILANALYSE ");
                commande.Append(", RecapSortie = @RECAPSORTIE ");
                commande.Append(", DetailSortie = @DETAILSORTIE ");
                commande.Append(", EditionTempsPassage = @EDITIONTEMPSPASSAGE ");
                commande.Append("WHERE DomaineId = @DOMAINEID ");
                // Must directly follow the UPDATE in the same batch, since any statement in
                // between would reset @@ROWCOUNT.
                commande.Append("IF @@ROWCOUNT = 0 ");
                commande.Append("BEGIN ");
                commande.Append("INSERT INTO Cuverie.ParamITK");
                commande.Append("(DomaineId, ProfilAnalytiqueVendangeId, ProfilMaturiteId, ProfilAnalytiqueId ");
                commande.Append(", RecapVendange, AnalyseVendange, DetailVendange, MaturiteVendange, BilanParCepage, BilanParParcelle ");
                commande.Append(", RecapOperation, DetailOperation, ObservationsOperation, RecapEntretien, DetailEntretien, ObservationsEntretien ");
                commande.Append(", DerniereAnalyse, DetailAnalyse, RecapSortie, DetailSortie, EditionTempsPassage) ");
                commande.Append("VALUES(@DOMAINEID, @PROFILANALYTIQUEVENDANGEID, @PROFILMATURITEID, @PROFILANALYTIQUEID ");
                commande.Append(", @RECAPVENDANGE, @ANALYSEVENDANGE, @DETAILVENDANGE, @MATURITEVENDANGE, @BILANPARCEPAGE, @BILANPARPARCELLE ");
                commande.Append(", @RECAPOPERATION, @DETAILOPERATION, @OBSERVATIONSOPERATION, @RECAPENTRETIEN, @DETAILENTRETIEN, @OBSERVATIONSENTRETIEN ");
                commande.Append(", @DERNIEREANALYSE, @DETAILANALYSE, @RECAPSORTIE, @DETAILSORTIE, @EDITIONTEMPSPASSAGE) ");
                commande.Append("END ");
                using (DataAccessCommand oCmd = oDataSession.CreateSqlCommand(commande.ToString()))
                {
                    oCmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    // Each parameter mirrors a column read by ChargerParamsEditionITK under the
                    // same renamed mapping: ProfilAnalytiqueId to the harvest profile column,
                    // ProfilAnalytiqueAnalyseId to the analytic profile column, JournalVendange to
                    // RecapVendange.
                    oCmd.SetParam("PROFILANALYTIQUEVENDANGEID", preferencesEditionITK.ProfilAnalytiqueId);
                    oCmd.SetParam("PROFILMATURITEID", preferencesEditionITK.ProfilAnalytiqueMaturiteId);
                    oCmd.SetParam("PROFILANALYTIQUEID", preferencesEditionITK.ProfilAnalytiqueAnalyseId);
                    oCmd.SetParam("RECAPVENDANGE", preferencesEditionITK.JournalVendange);
                    oCmd.SetParam("ANALYSEVENDANGE", preferencesEditionITK.AnalyseVendange);
                    oCmd.SetParam("DETAILVENDANGE", preferencesEditionITK.DetailVendange);
                    oCmd.SetParam("MATURITEVENDANGE", preferencesEditionITK.MaturiteVendange);
                    oCmd.SetParam("BILANPARCEPAGE", preferencesEditionITK.BilanParCepage);
                    oCmd.SetParam("BILANPARPARCELLE", preferencesEditionITK.BilanParParcelle);
                    oCmd.SetParam("RECAPOPERATION", preferencesEditionITK.RecapOperation);
                    oCmd.SetParam("DETAILOPERATION", preferencesEditionITK.DetailOperation);
                    oCmd.SetParam("OBSERVATIONSOPERATION", preferencesEditionITK.Observations);
                    oCmd.SetParam("RECAPENTRETIEN", preferencesEditionITK.RecapEntretien);
                    oCmd.SetParam("DETAILENTRETIEN", preferencesEditionITK.DetailEntretien);
                    oCmd.SetParam("OBSERVATIONSENTRETIEN", preferencesEditionITK.ObservationsEntretien);
                    oCmd.SetParam("DERNIEREANALYSE", preferencesEditionITK.DerniereAnalyse);
                    oCmd.SetParam("DETAILANALYSE", preferencesEditionITK.DetailAnalyse);
                    oCmd.SetParam("RECAPSORTIE", preferencesEditionITK.RecapSortie);
                    oCmd.SetParam("DETAILSORTIE", preferencesEditionITK.DetailSortie);
                    oCmd.SetParam("EDITIONTEMPSPASSAGE", preferencesEditionITK.EditionTempsPassage);
                    // The one command either updates or inserts. Its effect is kept only if the
                    // session is completed below.
                    oCmd.ExecuteNonQuery();
                }

                if (oResult.IsSuccess)
                {
                    oDataSession.Complete();
                }
            }
            return oResult;
        }
    }
}
