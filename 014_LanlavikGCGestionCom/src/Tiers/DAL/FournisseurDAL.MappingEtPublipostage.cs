/*
 * Reads supplier data from the database and shapes it into entity objects: private mappers copy
 * the columns of the current reader row into one sub-object each (free fields, document settings,
 * transport, grouping, accounting, excise), one method sets the commercial-contact consent flag
 * for a set of suppliers, and another loads mailing data for a list of supplier ids. The mappers
 * never call Read, so the caller must have already advanced the reader and must have named its
 * columns exactly as the mappers expect. Both database methods open a GCDataAccessSession bound to
 * their BusinessResult and run one command limited to the domain returned by
 * GCService.RenvoyerDomaine. They call Complete only when that result still reports success. Ids
 * reach SQL as table-valued parameters joined in the query.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using IsaCompta.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Entities.CollectionsData;
using Lanlavik.GC.ComptaMat.Entities.CpteInterne;
using Lanlavik.GC.ComptaMat.Entities.Facturation;
using Lanlavik.GC.ComptaMat.Entities.GestCptesInts;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Entities.Geographie;
using Lanlavik.GC.Common.Entities.Tiers;
using Lanlavik.GC.Common.Entities.Tiers.QueryEntity;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;
#endregion

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class FournisseurDAL
    {
        /// <summary>
        /// Copies the free fields of the current row: six text values, six list values, four
        /// numeric values and two dates, each nullable or string so that an empty column stays
        /// empty instead of failing.
        /// </summary>
        private static ClientFournisseurListeZonesLibres CreationFournisseurListeZonesLibresAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Columns ZlNumerique1 to 4 feed properties ZlNum1 to 4 and are read as nullable
            // decimal, then converted to double?, so a database NULL stays null while a stored
            // 12.5 becomes 12.5 as a double.
            var objetRetour = new ClientFournisseurListeZonesLibres
            {
                ZlAlpha1 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha1"),
                ZlAlpha2 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha2"),
                ZlAlpha3 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha3"),
                ZlAlpha4 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha4"),
                ZlAlpha5 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha5"),
                ZlAlpha6 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha6"),

                ZlListe1 = DataReaderHelper.GetStringValue(dataReader, "ZlListe1"),
                ZlListe2 = DataReaderHelper.GetStringValue(dataReader, "ZlListe2"),
                ZlListe3 = DataReaderHelper.GetStringValue(dataReader, "ZlListe3"),
                ZlListe4 = DataReaderHelper.GetStringValue(dataReader, "ZlListe4"),
                ZlListe5 = DataReaderHelper.GetStringValue(dataReader, "ZlListe5"),
                ZlListe6 = DataReaderHelper.GetStringValue(dataReader, "ZlListe6"),

                ZlNum1 = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique1"),
                ZlNum2 = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique2"),
                ZlNum3 = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique3"),
                ZlNum4 = (double?)DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique4"),

                ZlDate1 = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "ZlDate1"),
                ZlDate2 = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "ZlDate2")
            };

            return objetRetour;
        }
        /// <summary>
        /// Maps per-document print and email settings: columns ending in CM fill the Bc properties,
        /// those ending in BL fill the Bl ones and those ending in FA fill the Facture ones, while
        /// LanguageId fills LangueEdition.
        /// </summary>
        private static ClientFournisseurListeDocuments CreationFournisseurListeDocumentsAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The copy counts are nullable ints, so a NULL count in the row gives null rather than
            // zero, and callers can tell an unset count from an explicit one.
            var objetRetour = new ClientFournisseurListeDocuments
            {
                FormeBcEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailCM"),
                FormeBcPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierCM"),
                FormeBlEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailBL"),
                FormeBlPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierBL"),
                FormeFactureEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailFA"),
                FormeFacturePapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierFA"),
                LangueEdition = DataReaderHelper.GetStringValue(dataReader, "LanguageId"),
                NbExemplaireBc = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesCM"),
                NbExemplaireBl = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesBL"),
                NbExemplaireFacture = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesFA")
            };

            return objetRetour;
        }

        /// <summary>
        /// Builds the transport settings and turns up to seven stored weekday numbers into day
        /// names in the current UI culture, so JoursSemaineListe holds display text rather than
        /// numbers.
        /// </summary>
        private static ClientFournisseurListeTransport CreationFournisseurListeInfosTransportAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Packaging and carrier are nullable Guids, so a missing reference stays null; the
            // three text fields are copied unchanged.
            var objetRetour = new ClientFournisseurListeTransport
            {
                ConsignesPreparation = DataReaderHelper.GetStringValue(dataReader, "ConsignesPreparation"),
                EmballageDefautId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EmballageParDefautId"),
                RemarquesLivraison = DataReaderHelper.GetStringValue(dataReader, "RemarquesLivraison"),
                TransporteurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TransporteurId"),
                TypeFacturationPortId = DataReaderHelper.GetStringValue(dataReader, "TypeFacturationPortId"),
            };
            // The culture is read once per row, so the same stored value gives a French name such
            // as lundi on a thread with French UI culture and Monday on an English one.
            var cultureInfo = CultureInfo.CurrentUICulture;
            // Each JourN column is a nullable byte cast to DayOfWeek, where 0 is Sunday and 6 is
            // Saturday; a stored 1 therefore becomes the name of Monday. A value above 6 is not a
            // defined DayOfWeek, and GetDayName throws ArgumentOutOfRangeException for it.
            var jour1 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour1");
            // NULL columns are skipped rather than added as blanks: with Jour1 = 1, Jour2 NULL and
            // Jour3 = 5, the list holds two names, Monday then Friday, in column order.
            if (jour1.HasValue)
            {
                // GetDayName returns the full day name from the culture's DateTimeFormat, not the
                // abbreviated form.
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour1.Value));
            }
            // Repeated values are not removed, so a day stored in both Jour1 and Jour2 appears
            // twice in the list.
            var jour2 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour2");
            if (jour2.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour2.Value));
            }
            // The slots are independent: a NULL in Jour2 does not stop Jour3 to Jour7 from being
            // read.
            var jour3 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour3");
            if (jour3.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour3.Value));
            }
            var jour4 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour4");
            if (jour4.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour4.Value));
            }
            var jour5 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour5");
            if (jour5.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour5.Value));
            }
            var jour6 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour6");
            if (jour6.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour6.Value));
            }
            // Jour7 is the last slot read, so the list gains at most seven entries, and a row with
            // all seven columns NULL adds nothing to it.
            var jour7 = DataReaderHelper.GetNullableValue<byte>(dataReader, "Jour7");
            if (jour7.HasValue)
            {
                objetRetour.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour7.Value));
            }
            return objetRetour;
        }

        /// <summary>
        /// Reads the CM and BL grouping type identifiers as raw strings from TypeRegroupementCMId
        /// and TypeRegroupementBLId, with no conversion to an enum.
        /// </summary>
        private static RegroupementsTransfertsDocuments CreationFournisseurListesRegroupementsTransfertsDocumentsAPartirDataReader(DataAccessReaderResult dataReader)
        {
            var objetRetour = new RegroupementsTransfertsDocuments
            {
                TypeRegroupementBL = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementBLId"),
                TypeRegroupementCM = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementCMId"),
            };
            return objetRetour;
        }

        /// <summary>
        /// Maps the accounting references: the account number comes from the NumeroCompte column,
        /// while CompteCentralisateur is copied from the column of the same name.
        /// </summary>
        private static InformationsComptables CreationFournisseurListesInformationsComptablesAPartirDataReader(DataAccessReaderResult dataReader)
        {
            var objetRetour = new InformationsComptables
            {
                CompteCentralisateur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateur"),
                CompteComptable = DataReaderHelper.GetStringValue(dataReader, "NumeroCompte"),
            };
            return objetRetour;
        }

        /// <summary>
        /// Maps the excise identifiers. The movement status arrives as a text code in
        /// TypeStatutMvtAcciseId and EnumHelper converts it to StatutMvtProduitSoumisAccisesEnum.
        /// EstDebitantBoissons is read with GetValue&lt;bool&gt; instead of the nullable reads used
        /// elsewhere.
        /// </summary>
        private static InformationsAccises CreationFournisseurListesInformationsAccisesAPartirDataReader(DataAccessReaderResult dataReader)
        {
            var objetRetour = new InformationsAccises
            {
                NrAcciseDeclarant = DataReaderHelper.GetStringValue(dataReader, "NrAcciseDeclarant"),
                NrAcciseEntrepot = DataReaderHelper.GetStringValue(dataReader, "NrAcciseEntrepot"),
                NrCVIEVV = DataReaderHelper.GetStringValue(dataReader, "NrCVIEVV"),
                StatutMvtProduitSoumisAccises = EnumHelper.GetValueOfEnum<StatutMvtProduitSoumisAccisesEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeStatutMvtAcciseId")),
                EstDebitantBoissons = DataReaderHelper.GetValue<bool>(dataReader, "EstDebitantBoissons")
            };
            return objetRetour;
        } 

        #region Update
        /// <summary>
        /// Modifie l'accord pour les contacts commerciaux d'une liste de fournisseurs
        /// </summary>
        /// <param name="listeIdsFournisseur">La liste des fournisseurs</param> 
        /// <param name="accepteContactsCommerciaux">accord pour les contacts commerciaux</param>  
        /// <returns>Retourne l'état d'execution</returns>
        public static BusinessResult ModifierAccepteContactComListeIdsFournisseur(IEnumerable<Guid> listeIdsFournisseur, bool accepteContactsCommerciaux)
        {
            // The session below receives this result, and its IsSuccess decides whether the
            // session is completed.
            BusinessResult objetRetour = new BusinessResult();

            // UPDATE ... FROM joins the supplier table to the @TIERSID table parameter on both
            // domain and id, and the WHERE clause also restricts to the current domain. An id from
            // another domain, or one that is not a supplier, matches no row and is ignored without
            // error. Every matched row receives the same flag value.
            const string SQL_INSERER_ACCEPTECC = @"UPDATE F SET F.AccepteContactsComm = @ACCEPTECONTACTSCOMMERCIAUX FROM GCGestCom.Fournisseur AS F INNER JOIN @TIERSID TIERS ON TIERS.DomainId = F.DomaineId AND TIERS.Value = F.Id WHERE F.DomaineId = @DOMAINEID";

            // The session receives objetRetour, the same result whose IsSuccess is tested after
            // the command runs.
            using (var scope = new GCDataAccessSession(objetRetour, typeof(FournisseurDAL)))
            {
                using (var dataCommand = scope.CreateSqlCommand(SQL_INSERER_ACCEPTECC))
                {
                    dataCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataCommand.SetParam("@ACCEPTECONTACTSCOMMERCIAUX", accepteContactsCommerciaux);
                    // SQLHelperGC builds the TIERSID table parameter from the id list, and the
                    // query joins on its DomainId and Value columns. An empty list gives an empty
                    // table, so no row is updated. A repeated id matches the supplier twice, but
                    // SQL Server updates a row once per statement and the value is the same, so
                    // the repeat has no extra effect.
                    dataCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdsFournisseur, "TIERSID"));

                    // The affected row count is not read, so the method cannot report how many
                    // suppliers actually changed.
                    dataCommand.ExecuteNonQuery();
                }

                // Complete is reached only when the result still reports success; otherwise the
                // session is disposed at the end of the using block without it.
                if (objetRetour.IsSuccess)
                {
                    scope.Complete();
                }
            }

            // The result carries only a status; neither a count nor a list of updated suppliers is
            // returned.
            return objetRetour;
        }

        #endregion

        /// <summary>
        /// Loads mailing data for the given supplier ids within the current domain, returning one
        /// TiersPublipostage per result row, which can mean several per supplier.
        /// </summary>
        public static BusinessResult<IEnumerable<GRC.TiersPublipostage>> ChargerListeFournisseurPublipostageAvecListeId(IEnumerable<Guid> listeFournisseurId)
        {
            // A null list is rejected by Requires.NotNull before any session opens; an empty list
            // joins no row and yields an empty result list.
            Requires.NotNull(listeFournisseurId, "listeFournisseurId");
            var objetRetour = new BusinessResult<IEnumerable<GRC.TiersPublipostage>>();

            using (var scope = new GCDataAccessSession(objetRetour, typeof(ClientDAL)))
            {
                // Two SELECT branches are combined by UNION ALL. The first covers suppliers that
                // are natural persons, using their latest description (ADate =
                // DerniereDescriptionADate) and an empty NomCommercial. The second covers
                // companies, using Denomination when TypeEntreprise is 'SO' and Nom otherwise.
                // Both branches must list the same aliases in the same order. Inner joins to
                // address, tiers and coordinates drop a supplier that lacks them, while title,
                // country name, delivery address and the billing (RF) and delivery (RL) contacts
                // are left joins that return NULL when absent.
                const string SQL_SELECT = @"SELECT DISTINCT F.TiersId, F.Code AS CodeTiers, T.Libelle AS TitreTiers, '' AS NomCommercial, PPD.NomUsage AS NomTiers, PP.Prenom AS PrenomTiers, 
		                                A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
		                                RCNA.Text AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
		                                A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
		                                A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
		                                TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
		                                ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
		                                RCNLIV.Text AS PaysTiersLiv, 
		                                ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
		                                ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
		                                CO.Email AS EmailTiers, 
		                                VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
		                                ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
		                                ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
		                                VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueFournisseur F
                                INNER JOIN @LISTEID L ON L.Value = F.TiersId
                                INNER JOIN CFGIP.VuePersonnePhysique PP ON F.DomaineId = PP.DomaineId AND F.TiersId = PP.TiersId
                                INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PP.DomaineId = PPD.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND  PPD.ADate = PP.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON PPD.DomaineId = T.DomaineId  AND PPD.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON PPD.DomaineId = A.DomaineId AND PPD.AdresseId = A.Id
                                LEFT JOIN (
                                    IW.Country CNTA
                                    INNER JOIN IW.ResourceString RCNA ON RCNA.ResourceId = CNTA.ResourceId
                                ) ON CNTA.Id = A.CountryId
                                INNER JOIN CFGIP.VueTiers TI ON F.DomaineId = TI.DomaineId AND TI.Id = F.TiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON F.DomaineId = CAL.DomaineId AND CAL.ClientId = F.TiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN (
                                    IW.Country CNTLIV
                                    INNER JOIN IW.ResourceString RCNLIV ON RCNLIV.ResourceId = CNTLIV.ResourceId
                                ) ON CNTLIV.Id = ALIV.CountryId
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = F.DomaineId AND CTRF.TiersId = F.TiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = F.DomaineId AND CTRL.TiersId = F.TiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE F.DomaineId = @DOMAINEID

                                UNION ALL

                                SELECT DISTINCT F.TiersId, F.Code AS CodeTiers, T.Libelle AS TitreTiers, ED.NomCommercial AS NomCommercial, 
		                                CASE ED.TypeEntreprise 
		                                WHEN 'SO' THEN ED.Denomination
		                                ELSE ED.Nom
		                                END AS NomTiers,
		                                ED.Prenom AS PrenomTiers, 
		                                A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
		                                RCNA.Text AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
		                                A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
		                                A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
		                                TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
		                                ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
		                                RCNLIV.Text AS PaysTiersLiv, 
		                                ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
		                                ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
		                                CO.Email AS EmailTiers, 
		                                VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
		                                ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
		                                ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
		                                VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueFournisseur F
                                INNER JOIN @LISTEID L ON L.Value = F.TiersId
                                INNER JOIN CFGIP.VueEntreprise E ON F.DomaineId = E.DomaineId AND F.TiersId = E.TiersId
                                INNER JOIN CFGIP.VueEntrepriseDescription ED ON E.DomaineId = ED.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND  ED.ADate = E.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON ED.DomaineId = T.DomaineId  AND ED.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON ED.DomaineId = A.DomaineId AND ED.SiegeSocialId = A.Id
                                LEFT JOIN (
                                    IW.Country CNTA
                                    INNER JOIN IW.ResourceString RCNA ON RCNA.ResourceId = CNTA.ResourceId
                                ) ON CNTA.Id = A.CountryId
                                INNER JOIN CFGIP.VueTiers TI ON F.DomaineId = TI.DomaineId AND TI.Id = F.TiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON F.DomaineId = CAL.DomaineId AND CAL.ClientId = F.TiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN (
                                    IW.Country CNTLIV
                                    INNER JOIN IW.ResourceString RCNLIV ON RCNLIV.ResourceId = CNTLIV.ResourceId
                                ) ON CNTLIV.Id = ALIV.CountryId
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = F.DomaineId AND CTRF.TiersId = F.TiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = F.DomaineId AND CTRL.TiersId = F.TiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE F.DomaineId = @DOMAINEID";

                // DISTINCT removes only identical rows within each branch, and UNION ALL keeps
                // every row from both branches. A supplier with two delivery addresses, or two
                // contacts flagged ResponsableFacturation, therefore yields several rows, and a
                // tiers present in both the person and company views appears once per branch.
                using (var dataCommand = scope.CreateSqlCommand(SQL_SELECT))
                {
                    // This table parameter carries only ids, and the query joins on its Value
                    // column alone, while the domain filter comes from @DOMAINEID. A repeated id
                    // doubles the joined rows, but DISTINCT collapses the identical results within
                    // each branch.
                    var param = new DataAccessTableParameterGuid("LISTEID");
                    // The ids are added in enumeration order, but the query has no ORDER BY, so
                    // that order does not set the order of the returned rows.
                    foreach (var guid in listeFournisseurId)
                    {
                        param.AddLine(guid);
                    }
                    dataCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataCommand.SetParam(param);

                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        // The list is filled completely and only then assigned, so Value is set
                        // once the reader has been read to its end.
                        var listeRetour = new List<GRC.TiersPublipostage>();
                        while (dataReader.Read())
                        {
                            // Each row goes through
                            // CreationFournisseurPublipostageAPartirdeReader. The column names it
                            // can use are the aliases chosen in the query, which must stay
                            // identical in both branches.
                            listeRetour.Add(CreationFournisseurPublipostageAPartirdeReader(dataReader));
                        }
                        objetRetour.Value = listeRetour;
                    }

                    // The session is completed on success even though the command only reads,
                    // following the same pattern as the update method.
                    if (objetRetour.IsSuccess)
                    {
                        scope.Complete();
                    }
                }
            }
            // The result is returned whether or not the session succeeded; IsSuccess tells the
            // caller which case applies.
            return objetRetour;
        }
    }
}
