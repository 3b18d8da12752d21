/*
 * Loads supplier records of the current domain from the CFGIP and GCGestCom views and turns each
 * result row into a transfer object. Each public loader creates its result, opens a
 * GCDataAccessSession on it, runs one UNION ALL query and binds the domain from
 * GCService.RenvoyerDomaine. One branch of that query reads companies through their latest
 * entreprise description, and the other reads natural persons through their latest personne
 * physique description. The loader then fills a list row by row and calls session.Complete only
 * when the result is still successful. The private helpers build an optional WHERE fragment with
 * its parameters, or map the reader's current row into list, delivery, GRC, company or billing
 * objects by column name.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class FournisseurDAL
    {
        #region Listes

        /// <summary>
        /// Finds the suppliers whose coordinates email is in listeEmails and whose GCGestCom
        /// supplier row has AccepteContactsComm = 1, and returns one light object per matching row
        /// with only Id, Code, Email and Nom filled. The natural-person branch takes NomUsage as
        /// the name. The company branch takes Denomination when TypeEntreprise is 'SO' and Nom
        /// otherwise. An empty listeEmails makes the inner join match nothing, so the result is an
        /// empty list.
        /// </summary>
        public static BusinessResult<List<TiersCommunOdyssey>> ChargerListeFournisseursADesabonnerAvecEmails(List<string> listeEmails)
        {
            // The result must exist before the session, because the session is built from it and
            // the final IsSuccess check reads it.
            var res = new BusinessResult<List<TiersCommunOdyssey>>();

            using (var session = new GCDataAccessSession(res, typeof(FournisseurDAL)))
            {
                // Both branches repeat the same domain, contact-consent and email joins. Only the
                // name source differs: the person description or the company description. ADate =
                // DerniereDescriptionADate keeps only the latest description row, so a history of
                // descriptions does not multiply the rows. UNION ALL does not remove duplicates,
                // so a supplier that matches in both branches would be returned twice.
                string cmdSQL = "SELECT F.TiersId, F.Code, CO.Email, PPD.NomUsage AS Nom " +
                    "FROM CFGIP.VueFournisseur F " +
                    "INNER JOIN CFGIP.VueTiers T " +
                    "ON T.DomaineId = F.DomaineId " +
                    "AND T.Id = F.TiersId " +
                    "INNER JOIN GCGestCom.Fournisseur CC " +
                    "ON CC.DomaineId = F.DomaineId " +
                    "AND CC.Id = F.TiersId " +
                    "AND CC.AccepteContactsComm = 1 " +
                    "INNER JOIN CFGIP.VueCoordonnees CO " +
                    "ON CO.DomaineId = T.DomaineId " +
                    "AND CO.Id = T.CoordonneesId " +
                    "INNER JOIN @EMAILS EMAILS " +
                    "ON EMAILS.DomainId = CO.DomaineId " +
                    "AND EMAILS.Value = CO.Email " +
                    "INNER JOIN CFGIP.VuePersonnePhysique PP " +
                    "ON PP.DomaineId = F.DomaineId " +
                    "AND PP.TiersId = F.TiersId " +
                    "INNER JOIN CFGIP.PersonnePhysiqueDescription PPD " +
                    "ON PPD.DomaineId = PP.DomaineId " +
                    "AND PPD.PersonnePhysiqueTiersId = PP.TiersId " +
                    "AND PPD.ADate = PP.DerniereDescriptionADate " +
                    "WHERE F.DomaineId = @DOMAINEID " +
                    "UNION ALL " +
                    "SELECT F.TiersId, F.Code, CO.Email, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom " +
                    "FROM CFGIP.VueFournisseur F " +
                    "INNER JOIN CFGIP.VueTiers T " +
                    "ON T.DomaineId = F.DomaineId " +
                    "AND T.Id = F.TiersId " +
                    "INNER JOIN GCGestCom.Fournisseur CC " +
                    "ON CC.DomaineId = F.DomaineId " +
                    "AND CC.Id = F.TiersId " +
                    "AND CC.AccepteContactsComm = 1 " +
                    "INNER JOIN CFGIP.VueCoordonnees CO " +
                    "ON CO.DomaineId = T.DomaineId " +
                    "AND CO.Id = T.CoordonneesId " +
                    "INNER JOIN @EMAILS EMAILS " +
                    "ON EMAILS.DomainId = CO.DomaineId " +
                    "AND EMAILS.Value = CO.Email " +
                    "INNER JOIN CFGIP.VueEntreprise E " +
                    "ON E.DomaineId = F.DomaineId " +
                    "AND E.TiersId = F.TiersId " +
                    "INNER JOIN CFGIP.VueEntrepriseDescription ED " +
                    "ON ED.DomaineId = E.DomaineId " +
                    "AND ED.EntrepriseTiersId = E.TiersId " +
                    "AND ED.ADate = E.DerniereDescriptionADate " +
                    "WHERE F.DomaineId = @DOMAINEID";

                using (DataAccessCommand cmd = session.CreateSqlCommand(cmdSQL))
                {
                    // The domain filter is bound once and used by both WHERE clauses of the union.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Builds the table-valued parameter EMAILS from the list and the domain. Its
                    // name has to stay EMAILS to match the @EMAILS alias in the query, whose rows
                    // are joined on DomainId and Value.
                    cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeEmails, "EMAILS"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        // The list is filled inside the reader block and assigned to res.Value
                        // only after the loop ends, so a failure during reading leaves Value
                        // unassigned by this method.
                        List<TiersCommunOdyssey> listeClientsOdyssey = new List<TiersCommunOdyssey>();

                        while (reader.Read())
                        {
                            // Each row becomes a new object. TypeTiers is set to Four on every row
                            // because every selected row comes from VueFournisseur. Address and
                            // contact fields keep their defaults because this query does not
                            // select them.
                            TiersCommunOdyssey remiseClientTarif = new TiersCommunOdyssey
                            {
                                Id = DataReaderHelper.GetGuidValue(reader, "TiersId"),
                                Code = DataReaderHelper.GetStringValue(reader, "Code"),
                                Email = DataReaderHelper.GetStringValue(reader, "Email"),
                                Nom = DataReaderHelper.GetStringValue(reader, "Nom"),
                                TypeTiers = TypeTiersEnum.Four
                            };
                            listeClientsOdyssey.Add(remiseClientTarif);
                        }
                        res.Value = listeClientsOdyssey;
                    }
                    // The session is completed only when nothing has marked the result as failed.
                    // Otherwise it is disposed without Complete being called.
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Loads the full mailing data for the given supplier ids: the main address, the country
        /// label in the client's country and language, the email and title, and the names and
        /// titles of the delivery and billing contacts. Companies take their address from
        /// SiegeSocialId and persons from AdresseId. Persons get a NULL NomCommercial, and the
        /// company name again depends on whether TypeEntreprise is 'SO'.
        /// </summary>
        public static BusinessResult<List<TiersCommunOdyssey>> ChargerListeFournisseursOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
        {
            var res = new BusinessResult<List<TiersCommunOdyssey>>();

            using (var session = new GCDataAccessSession(res, typeof(FournisseurDAL)))
            {
                // The address join is INNER, so a supplier without a head-office address (company)
                // or personal address (person) is left out. Title, country, email and contacts are
                // LEFT joins and may come back NULL. Each contact group is a parenthesised join,
                // so a ContactTiers row flagged ResponsableLivraison or ResponsableFacturation =
                // '1' is joined only when its person and latest description also exist. Its title
                // stays optional inside the group. No grouping is applied, so a supplier with two
                // emails, or two flagged delivery contacts, yields one row for each combination.
                string cmdSQL = "SELECT F.TiersId, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, F.Code, EM.Adresse AS Email, VT.Libelle AS Titre, ED.NomCommercial, TL.Libelle AS TitreLivraison, PPDL.NomUsage AS NomLivraison, PPL.Prenom AS PrenomLivraison, TF.Libelle AS TitreFacturation, PPDF.NomUsage AS NomFacturation,PPF.Prenom AS PrenomFacturation, CASE ED.TypeEntreprise " +                                 "WHEN 'SO' THEN " +                                 "ED.Denomination " +                                 "ELSE " +                                 "ED.Nom " +                                 "END AS  Nom, ED.TypeEntreprise AS TypeDenomination " +                                 "FROM CFGIP.VueFournisseur AS F " +                                 "INNER JOIN @TIERSID TIERS " +                                 "ON TIERS.DomainId = F.DomaineId " +                                 "AND TIERS.Value = F.TiersId " +                                 "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId " +                                 "INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = T.DomaineId AND E.TiersId = T.Id " +
                                 "INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId  AND ED.ADate = E.DerniereDescriptionADate " +
                                 "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = ED.DomaineId AND ED.SiegeSocialId = A.Id " +                                 "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = ED.TitreId " +                                 "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId " +                                 "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = A.DomaineId AND CEM.CoordonneesId = T.CoordonneesId " +                                 "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId " +                                 "LEFT JOIN (GCGestCom.ContactTiers CTL " +                                 "INNER JOIN CFGIP.VuePersonnePhysique PPL " +                                 "ON PPL.DomaineId = CTL.DomaineId " +                                 "AND CTL.PersonnePhysiqueTiersId = PPL.TiersId " +                                 "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDL " +                                 "ON PPDL.DomaineId = CTL.DomaineId " +                                 "AND CTL.PersonnePhysiqueTiersId = PPDL.PersonnePhysiqueTiersId AND PPDL.ADate = PPL.DerniereDescriptionADate " +                                 "LEFT JOIN CFGIP.VueTitre TL " +                                 "ON TL.DomaineId = PPDL.DomaineId " +                                 "AND TL.Id = PPDL.TitreId) " +                                 "ON CTL.DomaineId = F.DomaineId " +                                 "AND CTL.TiersId = F.TiersId " +                                 "AND CTL.ResponsableLivraison = '1' " +                                 "LEFT JOIN (GCGestCom.ContactTiers CTF " +                                 "INNER JOIN CFGIP.VuePersonnePhysique PPF " +                                 "ON PPF.DomaineId = CTF.DomaineId " +                                 "AND CTF.PersonnePhysiqueTiersId = PPF.TiersId " +                                 "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDF " +                                 "ON PPDF.DomaineId = PPF.DomaineId " +                                 "AND PPF.TiersId = PPDF.PersonnePhysiqueTiersId AND PPDF.ADate = PPF.DerniereDescriptionADate " +                                 "LEFT JOIN CFGIP.VueTitre TF " +                                 "ON TF.DomaineId = PPDF.DomaineId " +                                 "AND TF.Id = PPDF.TitreId) " +                                 "ON CTF.DomaineId = F.DomaineId " +                                 "AND CTF.TiersId = F.TiersId " +                                 "AND CTF.ResponsableFacturation = '1' " +                                 "WHERE (F.DomaineId = @DOMAINEID) " +                                 "UNION ALL " +                                 "SELECT F.TiersId, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, F.Code, EM.Adresse AS Email, VT.Libelle AS Titre, NULL AS NomCommercial, TL.Libelle AS TitreLivraison, PPDL.NomUsage AS NomLivraison,PPL.Prenom AS PrenomLivraison, TF.Libelle AS TitreFacturation, PPDF.NomUsage AS NomFacturation, PPF.Prenom AS PrenomFacturation, PPD.NomUsage AS Nom, '' AS TypeDenomination " +                                 "FROM CFGIP.VueFournisseur AS F " +                                 "INNER JOIN @TIERSID TIERS " +                                 "ON TIERS.DomainId = F.DomaineId " +                                 "AND TIERS.Value = F.TiersId " +                                 "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId " +                                 "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = F.DomaineId AND PP.TiersId = F.TiersId " +                                 "INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate " +
                                 "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = PPD.DomaineId AND PPD.AdresseId = A.Id " +                                 "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = PPD.TitreId " +                                 "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId " +                                 "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = T.DomaineId AND CEM.CoordonneesId = T.CoordonneesId " +                                 "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId " +                                 "LEFT JOIN (GCGestCom.ContactTiers CTL " +                                 "INNER JOIN CFGIP.VuePersonnePhysique PPL " +                                 "ON PPL.DomaineId = CTL.DomaineId " +                                 "AND CTL.PersonnePhysiqueTiersId = PPL.TiersId " +                                 "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDL " +                                 "ON PPDL.DomaineId = CTL.DomaineId " +                                 "AND CTL.PersonnePhysiqueTiersId = PPDL.PersonnePhysiqueTiersId AND PPDL.ADate = PPL.DerniereDescriptionADate " +                                 "LEFT JOIN CFGIP.VueTitre TL " +                                 "ON TL.DomaineId = PPDL.DomaineId " +                                 "AND TL.Id = PPDL.TitreId) " +                                 "ON CTL.DomaineId = F.DomaineId " +                                 "AND CTL.TiersId = F.TiersId " +                                 "AND CTL.ResponsableLivraison = '1' " +                                 "LEFT JOIN (GCGestCom.ContactTiers CTF " +                                 "INNER JOIN CFGIP.VuePersonnePhysique PPF " +                                 "ON PPF.DomaineId = CTF.DomaineId " +                                 "AND CTF.PersonnePhysiqueTiersId = PPF.TiersId " +                                 "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDF " +                                 "ON PPDF.DomaineId = PPF.DomaineId " +                                 "AND PPF.TiersId = PPDF.PersonnePhysiqueTiersId AND PPDF.ADate = PPF.DerniereDescriptionADate " +                                 "LEFT JOIN CFGIP.VueTitre TF " +                                 "ON TF.DomaineId = PPDF.DomaineId " +                                 "AND TF.Id = PPDF.TitreId) " +                                 "ON CTF.DomaineId = F.DomaineId " +                                 "AND CTF.TiersId = F.TiersId " +                                 "AND CTF.ResponsableFacturation = '1' " +                                 "WHERE (F.DomaineId = @DOMAINEID)";

                using (DataAccessCommand cmd = session.CreateSqlCommand(cmdSQL))
                {
                    // Beyond the domain, the query needs three more values: the id table, the
                    // client country and the client language used by Commun.RenvoyerLibelle.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // TIERSID has to match the @TIERSID alias, which the query joins on DomainId
                    // and Value against F.DomaineId and F.TiersId.
                    cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTiersIds, "TIERSID"));
                    // The parameter name is taken from ParametresSQLCommun rather than written
                    // literally. The query text expects @PaysId and @LangueId, so a change to
                    // either side must keep the two in agreement.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));

                    using (var reader = cmd.ExecuteReader())
                    {
                        // As in the email loader, the filled list is assigned to res.Value only
                        // after every row has been read.
                        List<TiersCommunOdyssey> listeFourisseurOdyssey = new List<TiersCommunOdyssey>();

                        while (reader.Read())
                        {
                            // The SQL column Adresse feeds Adresse1, and the localized LibellePays
                            // feeds Pays. For person rows NomCommercial is read from the NULL the
                            // query selected. For company rows Prenom comes from the entreprise
                            // description.
                            TiersCommunOdyssey remiseClientTarif = new TiersCommunOdyssey
                            {
                                Id = DataReaderHelper.GetGuidValue(reader, "TiersId"),
                                Code = DataReaderHelper.GetStringValue(reader, "Code"),
                                CodePostal = DataReaderHelper.GetStringValue(reader, "CodePostal"),
                                Adresse1 = DataReaderHelper.GetStringValue(reader, "Adresse"),
                                Commune = DataReaderHelper.GetStringValue(reader, "Commune"),
                                Pays = DataReaderHelper.GetStringValue(reader, "LibellePays"),
                                Titre = DataReaderHelper.GetStringValue(reader, "Titre"),
                                Email = DataReaderHelper.GetStringValue(reader, "Email"),
                                Nom = DataReaderHelper.GetStringValue(reader, "Nom"),
                                Prenom = DataReaderHelper.GetStringValue(reader, "Prenom"),
                                NomLivraison = DataReaderHelper.GetStringValue(reader, "NomLivraison"),
                                PrenomLivraison = DataReaderHelper.GetStringValue(reader, "PrenomLivraison"),
                                TitreLivraison = DataReaderHelper.GetStringValue(reader, "TitreLivraison"),
                                NomFacturation = DataReaderHelper.GetStringValue(reader, "NomFacturation"),
                                PrenomFacturation = DataReaderHelper.GetStringValue(reader, "PrenomFacturation"),
                                TitreFacturation = DataReaderHelper.GetStringValue(reader, "TitreFacturation"),
                                NomCommercial = DataReaderHelper.GetStringValue(reader, "NomCommercial"),
                                TypeTiers = TypeTiersEnum.Four
                            };
                            listeFourisseurOdyssey.Add(remiseClientTarif);
                        }
                        res.Value = listeFourisseurOdyssey;
                    }
                    // Completion depends on the result still being successful after the read.
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns every supplier of the current domain with its code, first name, postal code,
        /// commune, landline, mobile and email. Companies use their head-office address and persons
        /// their own address. Suppliers missing a coordinates row or an address are dropped by the
        /// INNER joins. Each row is converted by CreerTiersConnecteurDepuisDataReader.
        /// </summary>
        public static BusinessResult<List<TiersConnecteur>> ChargerListeFournisseurConnecteur()
        {
            var res = new BusinessResult<List<TiersConnecteur>>();

            // Value is created before the session opens, so the caller gets a list even when the
            // query fails. That list is empty, or holds the rows read before the failure.
            res.Value = new List<TiersConnecteur>();

            using (var session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                // There is no filter beyond the domain, so this reads the whole supplier base of
                // the domain. The company branch takes Prenom from the entreprise description and
                // the person branch from VuePersonnePhysique. The name column follows the same
                // 'SO' rule as the other loaders.
                string cmdSQL =
                        "SELECT F.TiersId, F.Code, ED.Prenom, A.CodePostal, A.Commune, CO.TelephoneFixe, CO.TelephonePortable, CO.Email, CASE ED.TypeEntreprise " +
                        "WHEN 'SO' THEN " +
                        "ED.Denomination " +
                        "ELSE " +
                        "ED.Nom " +
                        "END AS  Nom " +
                        "FROM CFGIP.VueFournisseur F " +
                        "INNER JOIN CFGIP.VueTiers T " +
                        "ON T.DomaineId = F.DomaineId " +
                        "AND T.Id = F.TiersId " +
                        "INNER JOIN CFGIP.VueCoordonnees CO " +
                        "ON CO.DomaineId = T.DomaineId " +
                        "AND CO.Id = T.CoordonneesId " +
                        "INNER JOIN CFGIP.VueEntreprise E " +
                        "ON E.DomaineId = F.DomaineId " +
                        "AND E.TiersId = F.TiersId " +
                        "INNER JOIN CFGIP.VueEntrepriseDescription ED " +
                        "ON ED.DomaineId = E.DomaineId " +
                        "AND ED.EntrepriseTiersId = E.TiersId " +
                        "AND ED.ADate = E.DerniereDescriptionADate " +
                        "INNER JOIN CFGIP.VueAdresse A " +
                        "ON A.DomaineId = ED.DomaineId " +
                        "AND ED.SiegeSocialId = A.Id " +
                        "WHERE (F.DomaineId = @DOMAINEID) " +
                        "UNION ALL " +
                        "SELECT F.TiersId, F.Code, PP.Prenom, A.CodePostal, A.Commune, CO.TelephoneFixe, CO.TelephonePortable, CO.Email, PPD.NomUsage AS Nom " +
                        "FROM CFGIP.VueFournisseur F " +
                        "INNER JOIN CFGIP.VueTiers T " +
                        "ON T.DomaineId = F.DomaineId " +
                        "AND T.Id = F.TiersId " +
                        "INNER JOIN CFGIP.VueCoordonnees CO " +
                        "ON CO.DomaineId = T.DomaineId " +
                        "AND CO.Id = T.CoordonneesId " +
                        "INNER JOIN CFGIP.VuePersonnePhysique PP " +
                        "ON PP.DomaineId = F.DomaineId " +
                        "AND PP.TiersId = F.TiersId " +
                        "INNER JOIN CFGIP.PersonnePhysiqueDescription PPD " +
                        "ON PPD.DomaineId = PP.DomaineId " +
                        "AND PPD.PersonnePhysiqueTiersId = PP.TiersId " +
                        "AND  PPD.ADate = PP.DerniereDescriptionADate " +
                        "INNER JOIN CFGIP.VueAdresse A " +
                        "ON A.DomaineId = PPD.DomaineId " +
                        "AND PPD.AdresseId = A.Id " +
                        "WHERE (F.DomaineId = @DOMAINEID) ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(cmdSQL))
                {
                    // This query has no table-valued parameter. The domain is its only input.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows are appended straight into res.Value. A failure partway through
                            // leaves the rows already read in the list.
                            res.Value.Add(CreerTiersConnecteurDepuisDataReader(reader));
                        }
                    }

                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Retourne une Clause Where Avec la clause filtre (AJOUTER DANS LISTE TIERS)
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="parametresSQLWhere"></param>
        /// <returns></returns>
        private static StringBuilder ConstruireClauseWhereClientFournisseurListe(ClientFournisseurLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // Every fragment starts with " AND ", so the caller must append the result after an
            // existing WHERE condition. The aliases FL and F must exist in the caller's query. A
            // null filter, or a filter that shows both unusable and hidden suppliers, returns an
            // empty builder and adds no parameters. For example, with both flags false the text is
            // " AND (FL.Actif = @AFFICHEINUTILISABLE) AND (F.VisibleDansLesListes =
            // @AFFICHENONVISIBLE)" and two parameters, both true, are appended.
            var clauseWhereSql = new StringBuilder();

            if (filtre != null)
            {
                // Filtre sur le champ Actif
                if (!filtre.AfficherInutilisables)
                {
                    clauseWhereSql.Append(" AND (FL.Actif = @AFFICHEINUTILISABLE)");
                    // The parameter goes into the caller's list rather than being returned.
                    // Calling this twice with the same list would add the same parameter name
                    // twice.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("AFFICHEINUTILISABLE", true));
                }

                // Filtre sur le champ Visible
                if (!filtre.AfficherNonVisibles)
                {
                    clauseWhereSql.Append(" AND (F.VisibleDansLesListes = @AFFICHENONVISIBLE)");
                    // Hidden suppliers are excluded by requiring VisibleDansLesListes to be true.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("AFFICHENONVISIBLE", true));
                }
            }

            return clauseWhereSql;
        }

        private static FournisseurListe CreationFournisseurListeAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Reads one supplier list row by column name, so the caller's SELECT must provide
            // every column named here. Inutilisable is the negation of Actif: Actif true gives
            // Inutilisable false. Pays is filled from the CountryId column, not from a translated
            // label. TypeTiers is parsed from the TypeDenomination string through EnumHelper.
            var unFournisseurListe = new FournisseurListe
            {
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
                Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                Adresse = DataReaderHelper.GetStringValue(dataReader, "Adresse"),
                Complement = DataReaderHelper.GetStringValue(dataReader, "Complement"),
                Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId"),
                FamilleLibelle = DataReaderHelper.GetStringValue(dataReader, "LibelleFamille"),
                FamilleTiersId = DataReaderHelper.GetGuidValue(dataReader, "FamilleTiersId"),
                Id = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
                Inutilisable = !DataReaderHelper.GetValue<bool>(dataReader, "Actif"),
                Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
                Tel1 = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
                Email = DataReaderHelper.GetStringValue(dataReader, "Email"),
                TitreId = DataReaderHelper.GetGuidValue(dataReader, "TitreId"),
                Visible = DataReaderHelper.GetValue<bool>(dataReader, "VisibleDansLesListes"),
                TypeTiers = EnumHelper.GetValueOfEnum<TypeDenomination>(DataReaderHelper.GetStringValue(dataReader, "TypeDenomination")),
                NrIdentification = DataReaderHelper.GetStringValue(dataReader, "NumeroIdentification"),
            };

            return unFournisseurListe;
        }

        private static ClientFournisseurListeCoordonneesLivraison CreationFournisseurListeCoordonneesLivraisonAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Maps the delivery coordinates of the current row. Pays again takes CountryId, and
            // the three phone columns map to TelFixe, TelMobile and Fax.
            var unFournisseurCoordonneesLivraison = new ClientFournisseurListeCoordonneesLivraison
            {
                Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
                TitreId = DataReaderHelper.GetGuidValue(dataReader, "TitreId"),
                Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId"),
                Adresse = DataReaderHelper.GetStringValue(dataReader, "Adresse"),
                CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
                Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                TelFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
                TelMobile = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable"),
                Fax = DataReaderHelper.GetStringValue(dataReader, "TelephoneFax"),
                Email = DataReaderHelper.GetStringValue(dataReader, "Email")
            };
            return unFournisseurCoordonneesLivraison;
        }

        private static ClientFournisseurListeGRC CreationFournisseurListeInfosGRCAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The two dates are read as nullable values, so a NULL creation date or a supplier
            // with no document yet keeps null instead of a default date. AccepteContactsComm is
            // read as a plain bool.
            var unFournisseurInfosGRC = new ClientFournisseurListeGRC
            {
                CreationDate = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtCreation"),
                DtDernierDocument = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDernierDocument"),
                NrDernierDocument = DataReaderHelper.GetStringValue(dataReader, "NrDernierDocument"),
                AccepteContactsCommerciaux = DataReaderHelper.GetValue<bool>(dataReader, "AccepteContactsComm"),
                MoyenContactPreferentiel = DataReaderHelper.GetStringValue(dataReader, "MoyenContactPreferentiel")
            };
            return unFournisseurInfosGRC;
        }

        private static ClientFournisseurListeEntreprise CreationFournisseurListeInfosEntrepriseAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Maps the company-only identification fields, with the legal category taken as its
            // label (LibCategorieJuridique) rather than an id. All of them are read as strings,
            // including Siren, Nic and the intra-community VAT number.
            var unFournisseurInfosEntreprise = new ClientFournisseurListeEntreprise
            {
                CategorieJuridique = DataReaderHelper.GetStringValue(dataReader, "LibCategorieJuridique"),
                NomCommercial = DataReaderHelper.GetStringValue(dataReader, "NomCommercial"),
                NrTva = DataReaderHelper.GetStringValue(dataReader, "NrTvaIntracommunautaire"),
                Siren = DataReaderHelper.GetStringValue(dataReader, "Siren"),
                Nic = DataReaderHelper.GetStringValue(dataReader, "Nic"),
            };
            return unFournisseurInfosEntreprise;
        }

        private static ClientFournisseurListeFacturation CreationFournisseurListeFacturationAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The discounts are read as nullable decimals and cast to double?, so NULL stays null
            // and 12.5 becomes 12.5. Decimals with more significant digits than a double holds are
            // rounded by the conversion. TypeFacturation is converted from the TypeFacturationId
            // column into TiersCst.TypeFacturationEnum.
            return new ClientFournisseurListeFacturation
            {
                DelaiReglement = DataReaderHelper.GetStringValue(dataReader, "DelaiReglement"),
                DepotId = DataReaderHelper.GetGuidValue(dataReader, "DepotId"),
                ModeReglement = DataReaderHelper.GetStringValue(dataReader, "ModeReglement"),
                PaysTaxationId = DataReaderHelper.GetStringValue(dataReader, "PaysTaxationId"),
                RemiseLigne = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "RemiseLigne"),
                RemisePied = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "RemisePied"),
                SituationTVA = DataReaderHelper.GetStringValue(dataReader, "SituationTva"),
                TypeFacturation = DataReaderHelper.GetEnumValue<TiersCst.TypeFacturationEnum>(dataReader, "TypeFacturationId")
            };
        }
        #endregion
    }
}
