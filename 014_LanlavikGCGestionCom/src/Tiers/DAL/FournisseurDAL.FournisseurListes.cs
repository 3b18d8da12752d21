/*
 * Loads supplier data for list screens from SQL Server, limited to the current domain and keyed by
 * tier id. The main list query is a UNION ALL of two branches, one for companies and one for
 * natural persons, each joined to the tier's latest dated description and to that description's
 * address. Three loaders return the main list and differ only in how the set of suppliers is
 * restricted: a WHERE clause built from a lookup filter, a table-valued parameter of ids, or a
 * temporary table filled from a works filter. The last two share the SQL from
 * DonnerRequeteFournisseurListe, and four more loaders read extra details for a list of ids
 * through a table-valued @TIERSID parameter. Every public method binds a GCDataAccessSession to
 * its BusinessResult, fills a dictionary row by row, and completes the session only when the
 * result is still successful.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Divers.DAL;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Data Access : FournisseurDAL
    /// </summary>
    public static partial class FournisseurDAL
    {
        #region Méthodes privées

        private static string DonnerRequeteFournisseurListe(string nomJointure, string nomChampDomaineId, string nomChampId)
        {
            // Both branches must return the same columns in the same order for UNION ALL. The
            // company branch takes Nom from Denomination when TypeEntreprise is 'SO' and from Nom
            // otherwise, while the person branch uses NomUsage and an empty TypeDenomination. A
            // supplier with no matching family, coordinates or address row is dropped by the inner
            // joins. Title and export number come from LEFT JOINs and may be null.
            return $@" SELECT F.TiersId, FL.FamilleTiersId, FL.Actif, FT.Libelle AS LibelleFamille, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, F.Code, 
            F.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, ED.TitreId, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom, ED.TypeEntreprise AS TypeDenomination, 
            TEX.NumeroIdentification FROM {nomJointure} filtre
            INNER JOIN CFGIP.VueFournisseur F ON filtre.{nomChampDomaineId} = F.DomaineId AND filtre.{nomChampId} = F.TiersId
            INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId
            INNER JOIN GCGestCom.Fournisseur FL ON FL.DomaineId = F.DomaineId AND FL.Id = T.Id
            INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = F.DomaineId AND FT.Id = FL.FamilleTiersId
            INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = F.DomaineId AND CO.Id = T.CoordonneesId
            INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = F.DomaineId AND E.TiersId = F.TiersId
            INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId
             AND ED.ADate = E.DerniereDescriptionADate
            INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = F.DomaineId AND ED.SiegeSocialId = A.Id
            LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = F.DomaineId AND TEX.TiersId = F.TiersId
            LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = F.DomaineId AND ED.TitreId = TI.Id

            UNION ALL 

            SELECT F.TiersId, FL.FamilleTiersId, FL.Actif, FT.Libelle as LibelleFamille, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, F.Code, 
            F.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, PPD.TitreId, PPD.NomUsage AS Nom, '' AS TypeDenomination, TEX.NumeroIdentification FROM {nomJointure} filtre
            INNER JOIN CFGIP.VueFournisseur F ON filtre.{nomChampDomaineId} = F.DomaineId AND filtre.{nomChampId} = F.TiersId
            INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId
            INNER JOIN GCGestCom.Fournisseur FL ON FL.DomaineId = F.DomaineId AND FL.Id = T.Id
            INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = F.DomaineId AND FT.Id = FL.FamilleTiersId
            INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = F.DomaineId AND CO.Id = T.CoordonneesId
            INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = F.DomaineId AND PP.TiersId = F.TiersId
            INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId
            AND  PPD.ADate = PP.DerniereDescriptionADate
            INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = F.DomaineId AND PPD.AdresseId = A.Id
            LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = F.DomaineId AND TEX.TiersId = F.TiersId
            LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = F.DomaineId AND PPD.TitreId = TI.Id";
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Chargement de la liste des [FournisseurListe] pour la base client et fournisseur
        /// </summary>
        public static BusinessResult<Dictionary<Guid, FournisseurListe>> ChargerFournisseurListesBase(ClientFournisseurLookupFilter filtre)
        {
            // Created before the session because the session takes it at construction. Its
            // IsSuccess is checked later to decide whether the session is completed.
            BusinessResult<Dictionary<Guid, FournisseurListe>> businessResult = new BusinessResult<Dictionary<Guid, FournisseurListe>>();

            using (var session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // The {0} placeholder appears in both branches, so the single string.Format call
                // applies the same extra filter to companies and to natural persons. Both halves
                // also use the same @DOMAINEID parameter. Because the text goes through
                // string.Format, any literal brace added to this SQL would have to be doubled.
                const string SQLQUERY = @"SELECT F.TiersId, FL.FamilleTiersId, FL.Actif, FT.Libelle AS LibelleFamille, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, F.Code, 
                F.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, ED.TitreId, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom, ED.TypeEntreprise AS TypeDenomination,
                TEX.NumeroIdentification FROM CFGIP.VueFournisseur F
                INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId
                INNER JOIN GCGestCom.Fournisseur FL ON FL.DomaineId = F.DomaineId AND FL.Id = T.Id
                INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = F.DomaineId AND FT.Id = FL.FamilleTiersId
                INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = F.DomaineId AND CO.Id = T.CoordonneesId
                INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = F.DomaineId AND E.TiersId = F.TiersId
                INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId
                 AND ED.ADate = E.DerniereDescriptionADate
                INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = F.DomaineId AND ED.SiegeSocialId = A.Id
                LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = F.DomaineId AND TEX.TiersId = F.TiersId
                LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = F.DomaineId AND ED.TitreId = TI.Id
                WHERE (F.DomaineId = @DOMAINEID) {0}

                UNION ALL 

                SELECT F.TiersId, FL.FamilleTiersId, FL.Actif, FT.Libelle as LibelleFamille, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, F.Code,  
                F.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, PPD.TitreId, PPD.NomUsage AS Nom, '' AS TypeDenomination,
                TEX.NumeroIdentification FROM CFGIP.VueFournisseur F
                INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId
                INNER JOIN GCGestCom.Fournisseur FL ON FL.DomaineId = F.DomaineId AND FL.Id = T.Id
                INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = F.DomaineId AND FT.Id = FL.FamilleTiersId
                INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = F.DomaineId AND CO.Id = T.CoordonneesId
                INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = F.DomaineId AND PP.TiersId = F.TiersId
                INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId
                AND  PPD.ADate = PP.DerniereDescriptionADate
                INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = F.DomaineId AND PPD.AdresseId = A.Id
                LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = F.DomaineId AND TEX.TiersId = F.TiersId
                LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = F.DomaineId AND PPD.TitreId = TI.Id
                WHERE (F.DomaineId = @DOMAINEID) {0}";

                // On construit le filtre pour la clause where
                List<SqlParameter> listeParametre = new List<SqlParameter>();
                // The returned clause text is spliced into {0} below, and the parameters collected
                // in listeParametre are added to the command. Those parameters must be added for
                // the names the clause refers to to resolve.
                System.Text.StringBuilder clauseWhere = ConstruireClauseWhereClientFournisseurListe(filtre, listeParametre);

                // InvariantCulture keeps the formatting of the SQL text independent of the current
                // thread culture.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQLQUERY, clauseWhere)))
                {
                    // The domain comes from GCService.RenvoyerDomaine, so rows from other domains
                    // are excluded in both union branches.
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Each filter parameter is added once; the same parameter serves both
                    // occurrences of the clause because the branches refer to identical names.
                    foreach (SqlParameter p in listeParametre.ToArray())
                    {
                        dataAccessCommand.Parameters.Add(p);
                    }

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        // Keyed by the supplier id. Index assignment is used instead of Add, so a
                        // tier returned by both branches, or twice by one branch, does not throw.
                        // The row read last replaces the earlier one.
                        Dictionary<Guid, FournisseurListe> dictionnaire = new Dictionary<Guid, FournisseurListe>();
                        while (dataAccessReaderResult.Read())
                        {
                            FournisseurListe fournisseur = CreationFournisseurListeAPartirDataReader(dataAccessReaderResult);
                            dictionnaire[fournisseur.Id] = fournisseur;
                        }

                        // The dictionary is assigned only after every row has been read. An empty
                        // result set therefore gives an empty dictionary, not null.
                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Completion is skipped when the result carries a failure, and the session
                        // is then disposed without being completed.
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement d'une liste de <see cref="FournisseurListe"/> via les Ids
        /// </summary>
        public static BusinessResult<Dictionary<Guid, FournisseurListe>> ChargerListeFournisseurListeAvecListeId(IEnumerable<Guid> listeId)
        {
            // The same dictionary-building pattern is used here, but the suppliers are restricted
            // by an explicit list of ids instead of a WHERE clause.
            BusinessResult<Dictionary<Guid, FournisseurListe>> businessResult = new BusinessResult<Dictionary<Guid, FournisseurListe>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // The table-valued parameter serves as the filtre source, and its rows are matched
                // through the columns DomainId and Value. Those names must match the table type
                // filled on the next line, or the query fails.
                using (DataAccessCommand commande = session.CreateSqlCommand(DonnerRequeteFournisseurListe("@tFournisseurId", "DomainId", "Value")))
                {
                    // The SqlParameter built from listeId carries both the domain and the id of
                    // each row. No @DOMAINEID is set here, so the domain scope depends on what the
                    // helper writes into DomainId. An empty listeId returns an empty dictionary.
                    commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeId, "@tFournisseurId"));

                    using (DataAccessReaderResult dataAccessReaderResult = commande.ExecuteReader())
                    {
                        Dictionary<Guid, FournisseurListe> dictionnaire = new Dictionary<Guid, FournisseurListe>();
                        while (dataAccessReaderResult.Read())
                        {
                            FournisseurListe fournisseur = CreationFournisseurListeAPartirDataReader(dataAccessReaderResult);
                            // Duplicate ids in listeId or a tier matched by both branches collapse
                            // to a single entry, and the last row read wins.
                            dictionnaire[fournisseur.Id] = fournisseur;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement de la liste des [FournisseurListe] pour la base client et fournisseur à partir du filtre des travaux
        /// </summary>
        public static BusinessResult<Dictionary<Guid, FournisseurListe>> ChargerFournisseurListesBaseDepuisFiltreTravaux(TravauxClientFournisseurFiltre filtre)
        {
            // Restricts the list with a works filter that is turned into a temporary table in the
            // same command batch.
            BusinessResult<Dictionary<Guid, FournisseurListe>> businessResult = new BusinessResult<Dictionary<Guid, FournisseurListe>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // Created with empty text because the converter below writes the temporary-table
                // statements into this command's CommandText before the SELECT is appended.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    // Création de la table temporaire pour filtre les fournisseurs
                    BDDConvertisseurEntiteFiltre<TravauxClientFournisseurFiltre> bddConvertisseurTravauxClientFournisseurFiltre = new BDDConvertisseurTravauxClientFournisseurFiltre(dataAccessCommand, new string[] { "Id" });
                    // The filter entity must be converted before CreerTableTemporaire is called.
                    // The "Id" column name given to the converter is the one the final query joins
                    // on.
                    bddConvertisseurTravauxClientFournisseurFiltre.ConvertirEntite(filtre);
                    // The name given here must match the one passed to
                    // DonnerRequeteFournisseurListe two lines below, or the SELECT refers to a
                    // table that does not exist.
                    bddConvertisseurTravauxClientFournisseurFiltre.CreerTableTemporaire("#tFiltreFournisseur");

                    // Construction de la requête finale
                    dataAccessCommand.CommandText = string.Format(CultureInfo.InvariantCulture, "{0} {1}", dataAccessCommand.CommandText, DonnerRequeteFournisseurListe("#tFiltreFournisseur", "DomaineId", "Id"));

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, FournisseurListe> dictionnaire = new Dictionary<Guid, FournisseurListe>();
                        while (dataAccessReaderResult.Read())
                        {
                            FournisseurListe fournisseur = CreationFournisseurListeAPartirDataReader(dataAccessReaderResult);
                            // Same keying rule as the other list loaders: a later row with the
                            // same supplier id overwrites the earlier one.
                            dictionnaire[fournisseur.Id] = fournisseur;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement des listes de [ClientFournisseurListeCoordonneesLivraison] par Ids
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> ChargerFournisseurListesCoordonneesLivraisonParIds(List<Guid> listeTiersId)
        {
            // Returns the default delivery contact for each requested supplier. Suppliers without
            // a default address are absent from the dictionary.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> businessResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // The table parameter is matched on Id only, and the domain is enforced by the
                // WHERE clause. Only rows flagged AdresseParDefaut = 'true' are read, and the
                // address and coordinates are both required through inner joins.
                string sqlQuery = @"SELECT FA.FournisseurId,
                AL.Nom, AL.Prenom, AL.TitreId, VA.CountryId, VA.Adresse, VA.CodePostal, VA.Commune, VCO.TelephoneFixe, VCO.TelephonePortable, VCO.TelephoneFax, VCO.Email
                FROM GCGestCom.FournisseurAdresseLivraison FA
                INNER JOIN @TIERSID TIERS ON TIERS.Id = FA.FournisseurId 
                INNER JOIN GCGestCom.AdresseLivraison AL ON AL.DomaineId = FA.DomaineId AND FA.AdresseLivraisonId = AL.AdresseId
                INNER JOIN CFGIP.VueAdresse VA ON VA.DomaineID = FA.DomaineId AND VA.Id = AL.AdresseId
                INNER JOIN CFGIP.VueCoordonnees VCO ON VCO.DomaineId = FA.DomaineId AND VCO.Id = AL.CoordonneesId
                WHERE FA.DomaineId = @DOMAINEID AND FA.AdresseParDefaut = 'true'";

                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(sqlQuery))
                {
                    // @DOMAINEID limits FournisseurAdresseLivraison and, through the join
                    // conditions, the address and coordinate rows.
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Alimenter le paramètre de type table
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeTiersId, dataAccessCommand, "@TIERSID", false);

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison> dictionnaire = new Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>();
                        while (dataAccessReaderResult.Read())
                        {
                            ClientFournisseurListeCoordonneesLivraison item = CreationFournisseurListeCoordonneesLivraisonAPartirDataReader(dataAccessReaderResult);
                            // The key is read from the FournisseurId column rather than from the
                            // built item. If a supplier has more than one default address row, the
                            // last one read is kept.
                            dictionnaire[dataAccessReaderResult.GetGuidValue("FournisseurId")] = item;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement des listes de [ClientFournisseurListeGRC] par Ids
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> ChargerFournisseurListesInfosGRCParIds(List<Guid> listeTiersId)
        {
            // Reads CRM details (last document date and number, creation date, contact consent and
            // preferred contact channel) for the given suppliers.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> businessResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // All columns come straight from GCGestCom.Fournisseur, so each supplier id yields
                // at most one row within the domain. Ids with no supplier row in that table are
                // absent from the result.
                string sqlQuery = @"SELECT F.Id, F.DtDernierDocument, F.NrDernierDocument, F.DtCreation, F.AccepteContactsComm, F.MoyenContactPreferentiel FROM GCGestCom.Fournisseur F INNER JOIN @TIERSID TIERS ON TIERS.Id = F.Id WHERE F.DomaineId = @DOMAINEID";

                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Alimenter le paramètre de type table
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeTiersId, dataAccessCommand, "@TIERSID", false);

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeGRC> dictionnaire = new Dictionary<Guid, ClientFournisseurListeGRC>();
                        while (dataAccessReaderResult.Read())
                        {
                            ClientFournisseurListeGRC item = CreationFournisseurListeInfosGRCAPartirDataReader(dataAccessReaderResult);
                            // Keyed by the Id column of the supplier row.
                            dictionnaire[dataAccessReaderResult.GetGuidValue("Id")] = item;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement des listes de [ClientFournisseurListeEntreprise] par Ids
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> ChargerFournisseurListesInfosEntrepriseParIds(List<Guid> listeTiersId)
        {
            // Returns company identification data (SIREN, VAT number, legal category, trade name
            // and NIC) for the requested tiers.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> businessResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // Starts from VueEntreprise, so natural persons in the list produce no row. The
                // NIC comes from a nested join: a principal repartition is paired with its
                // establishment first, and the pair is then left-joined. A company without a
                // principal establishment is still returned with a null Nic, and the legal
                // category is likewise optional.
                string sqlQuery = @"SELECT E.TiersId, E.Siren, E.NrTvaIntracommunautaire, CJ.LibelleCourt AS LibCategorieJuridique, ED.NomCommercial, ET.Nic
                FROM CFGIP.VueEntreprise E
                INNER JOIN @TIERSID TIERS ON TIERS.Id = E.TiersId
                INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId
                AND ED.ADate = E.DerniereDescriptionADate
                LEFT JOIN CFGIP.VueCategorieJuridique CJ ON CJ.CodeInsee = ED.CategorieJuridiqueCodeInsee
                LEFT JOIN (
                    CFGIP.VueRepartitionEtablissement RE 
                    INNER JOIN CFGIP.Etablissement ET ON ET.DomaineId = RE.DomaineId
                    AND ET.Id = RE.EtablissementId
                ) 
                ON RE.DomaineId = E.DomaineId AND RE.EntrepriseTiersId = E.TiersId
                AND RE.Principal = 1
                WHERE E.DomaineId =  @DOMAINEID";

                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(sqlQuery))
                {
                    // The domain filters the company rows; the legal category join uses only
                    // CodeInsee and has no domain condition.
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Alimenter le paramètre de type table
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeTiersId, dataAccessCommand, "@TIERSID", false);

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeEntreprise> dictionnaire = new Dictionary<Guid, ClientFournisseurListeEntreprise>();
                        while (dataAccessReaderResult.Read())
                        {
                            ClientFournisseurListeEntreprise item = CreationFournisseurListeInfosEntrepriseAPartirDataReader(dataAccessReaderResult);
                            // Keyed by TiersId. If several principal repartitions match one
                            // company, each produces a row and only the last one read is kept.
                            dictionnaire[dataAccessReaderResult.GetGuidValue("TiersId")] = item;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement d'une liste de [<see cref="ClientFournisseurListeFacturation"/>]
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> ChargerFournisseurListesInfosFacturationParIds(List<Guid> listeTiersId)
        {
            // Returns billing settings (billing type, taxation country, VAT situation, discounts,
            // payment terms and method, depot) for the given suppliers.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> businessResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(FournisseurDAL)))
            {
                // Same shape as the CRM query: at most one row per supplier id, read from
                // GCGestCom.Fournisseur and limited by @DOMAINEID.
                string sqlQuery = @"SELECT F.Id, F.TypeFacturationId, F.PaysTaxationId, F.SituationTva, F.RemiseLigne, F.RemisePied, F.DelaiReglement, F.ModeReglement, F.DepotId FROM GCGestCom.Fournisseur F INNER JOIN @TIERSID TIERS ON TIERS.Id = F.Id WHERE F.DomaineId = @DOMAINEID";

                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Alimenter le paramètre de type table
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeTiersId, dataAccessCommand, "@TIERSID", false);

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeFacturation> dictionnaire = new Dictionary<Guid, ClientFournisseurListeFacturation>();
                        while (dataAccessReaderResult.Read())
                        {
                            ClientFournisseurListeFacturation item = CreationFournisseurListeFacturationAPartirDataReader(dataAccessReaderResult);
                            // Keyed by the supplier Id column. Ids that have no supplier row in
                            // the domain are simply missing from the dictionary.
                            dictionnaire[dataAccessReaderResult.GetGuidValue("Id")] = item;
                        }

                        businessResult.Value = dictionnaire;
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }
        #endregion
    }
}
