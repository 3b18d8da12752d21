/*
 * Reads supplier data for the current domain, one query per aspect of a supplier: code navigation,
 * payment terms, language, header, taxes, invoicing, excise, accounting, grouping, CRM data,
 * document forms and four kinds of free-zone values. Each method creates a BusinessResult, opens a
 * GCDataAccessSession around it, and builds parameterised SQL that always binds @DOMAINEID to
 * GCService.RenvoyerDomaine(). It then reads rows into Value and calls Complete only while the
 * result is still successful. Single-row loaders read at most the first row, and list loaders
 * create their collection before reading, so no rows gives an empty, non-null Value. The four
 * free-zone loaders share one mapper whose type argument picks the column read, and
 * ChargerInformationsGRC is the only method that combines two loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class FournisseurDAL
    {
        /// <summary>
        /// D4742, Cette méthode permet de donner l'id du fournisseur par son code depuis la navigation par PF8 et PF9
        /// </summary>
        public static BusinessResult<Guid> DonnerIdFournisseur(string code, GcNavigationSensEnum navigationSensEnum)
        {
            // The session is built around this result object, and the IsSuccess check before
            // Complete reads the same object.
            BusinessResult<Guid> results = new BusinessResult<Guid>();
            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                // This stays Guid.Empty when no row qualifies. Examples are Suivant from the
                // highest active visible code, Precedent from the lowest, or a domain with no such
                // supplier. The caller then gets Guid.Empty in Value, not a failed result.
                Guid idFourn = Guid.Empty;
                StringBuilder MySql = new StringBuilder();
                MySql.Append("SELECT TOP 1 TiersId FROM CFGIP.VueFournisseur CFGIP ");
                // The join to the supplier table is what lets the Fournisseur.Actif filter apply,
                // and it also drops view rows that have no supplier record in the same domain.
                MySql.Append("INNER JOIN GCGestCom.Fournisseur Fournisseur ON Fournisseur.DomaineId = CFGIP.DomaineId AND CFGIP.TiersId = Fournisseur.Id ");
                // Each case appends the WHERE and ORDER BY clauses. TOP 1 then picks the nearest
                // code in the chosen direction: Suivant gives the smallest code above the current one,
                // and Precedent gives the largest code below it.
                switch (navigationSensEnum)
                {
                    case GcNavigationSensEnum.Suivant:
                        // Take active, visible codes A, C and F. Current code C gives F, and
                        // current F gives no row. Inactive or hidden suppliers are skipped, so
                        // navigation jumps over them, and the comparison follows the database
                        // column's ordering.
                        MySql.Append("WHERE CFGIP.DomaineId = @DOMAINEID "
                                      + " AND Code > @CODEFOURNISSEUR AND Fournisseur.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code ASC ");
                        break;
                    case GcNavigationSensEnum.Precedent:
                        // This mirrors the Suivant case. ORDER BY Code DESC combined with TOP 1 gives
                        // the code just before the current one, not the lowest code.
                        MySql.Append("WHERE CFGIP.DomaineId = @DOMAINEID "
                                              + " AND Code < @CODEFOURNISSEUR AND Fournisseur.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code DESC ");
                        break;
                    // Premier and Dernier ignore the code argument and return the lowest or
                    // highest qualifying code in the domain. With A, C and F, that is A and F.
                    case GcNavigationSensEnum.Premier:
                        MySql.Append("WHERE CFGIP.DomaineId = @DOMAINEID AND Fournisseur.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code ASC ");
                        break;
                    case GcNavigationSensEnum.Dernier:
                        MySql.Append("WHERE CFGIP.DomaineId = @DOMAINEID AND Fournisseur.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code DESC ");
                        break;
                    default:
                        break;
                }

                using (DataAccessCommand command = dataSession.CreateSqlCommand(MySql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Only the Suivant and Precedent SQL contains @CODEFOURNISSEUR, so the code is
                    // bound only when the statement has that placeholder; the Premier and Dernier
                    // queries have none.
                    if (navigationSensEnum != GcNavigationSensEnum.Dernier
                        && navigationSensEnum != GcNavigationSensEnum.Premier)
                    {
                        command.SetParam("CODEFOURNISSEUR", code);
                    }

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read; with TOP 1 there is at most one.
                        if (reader.Read())
                        {
                            idFourn = DataReaderHelper.GetGuidValue(reader, "TiersId");
                        }
                    }

                    // Value is set even when nothing matched, so a successful result can carry
                    // Guid.Empty.
                    results.Value = idFourn;

                    // Complete is reached only when nothing has marked the result as failed;
                    // otherwise the session is disposed without it.
                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Loads only the payment mode and payment delay of one supplier in the current domain.
        /// </summary>
        public static BusinessResult<InformationsRetourClientFournisseur> ChargerInformationsRetourCient(Guid fournisseurId)
        {
            BusinessResult<InformationsRetourClientFournisseur> results = new BusinessResult<InformationsRetourClientFournisseur>();
            // Unlike the other single-row loaders, Value is created before the query. An unknown
            // supplier id therefore yields an object whose ModeReglement and DelaiReglement are
            // unset, not a null Value.
            results.Value = new InformationsRetourClientFournisseur();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT ModeReglement, DelaiReglement ");
                Mysql.Append("FROM GCGestCom.Fournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND Id = @FOURNISSEURID ");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FOURNISSEURID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Both payment columns are read as strings, whatever form the caller
                            // later needs them in.
                            results.Value.ModeReglement = DataReaderHelper.GetStringValue(reader, "ModeReglement");
                            results.Value.DelaiReglement = DataReaderHelper.GetStringValue(reader, "DelaiReglement");
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<string> ChargerLangageParFournisseurId(Guid fournisseurId)
        {
            // When no row matches, Value is never assigned, so the caller sees whatever a new
            // BusinessResult<string> holds.
            BusinessResult<string> results = new BusinessResult<string>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT LanguageId ");
                Mysql.Append("FROM GCGestCom.Fournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // LanguageId is read as a string, not as a Guid.
                            results.Value = DataReaderHelper.GetStringValue(reader, "LanguageId");
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<FournisseurSaisie> ChargerFournisseurParId(Guid fournisseurId)
        {
            BusinessResult<FournisseurSaisie> results = new BusinessResult<FournisseurSaisie>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT ");
                Mysql.Append("Fournisseur.Actif, CFGIPFournisseur.Code, Fournisseur.DomaineId, Id, FamilleTiersId, CFGIPFournisseur.VisibleDansLesListes, ");
                Mysql.Append("Fournisseur.LivrerAAdrFac, Fournisseur.ValeursExpedToutesAdrLiv, Fournisseur.RemarquesToutesAdrLiv ");
                Mysql.Append("FROM GCGestCom.Fournisseur Fournisseur ");
                // The INNER JOIN means a supplier without a matching VueFournisseur row in the
                // same domain is not found at all. Code and VisibleDansLesListes come from the
                // view, not from the supplier table.
                Mysql.Append("INNER JOIN CFGIP.VueFournisseur CFGIPFournisseur ON Fournisseur.DomaineId = CFGIPFournisseur.DomaineId AND Fournisseur.Id = CFGIPFournisseur.TiersId ");
                Mysql.Append("WHERE Fournisseur.DomaineId = @DOMAINEID AND Fournisseur.Id = @ID");

                FournisseurSaisie fournisseur = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            fournisseur = CreationFournisseurAPartirdeReader(reader);
                        }
                    }
                    // fournisseur is still null here when the id matched no row, so a successful
                    // result can carry a null Value.
                    results.Value = fournisseur;

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<List<string>> ChargerTaxesParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<List<string>> results = new BusinessResult<List<string>>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT Taxe ");
                Mysql.Append("FROM GCGestCom.FournisseurTaxe ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The list is created before the loop, so a supplier without taxes gets an
                        // empty list. Each row adds one entry in the order the database returns
                        // it; there is no ORDER BY and duplicates are kept.
                        results.Value = new List<string>();
                        while (reader.Read())
                        {
                            results.Value.Add(DataReaderHelper.GetStringValue(reader, "Taxe"));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<InformationsFacturation> ChargerInformationsFacturationParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<InformationsFacturation> results = new BusinessResult<InformationsFacturation>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                // The invoicing, discount, VAT and payment columns all come from the single
                // supplier row.
                Mysql.Append("SELECT TypeFacturationId, PaysTaxationId, DepotId, RemisePied, RemiseLigne,");
                Mysql.Append("SituationTva, ModeReglement, DelaiReglement ");
                Mysql.Append("FROM GCGestCom.Fournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                InformationsFacturation informationsFact = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            informationsFact = CreationInformationFacturationAPartirdeReader(reader);
                        }
                    }
                    // This is null when the supplier id is unknown in the current domain.
                    results.Value = informationsFact;

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<InformationsAccises> ChargerInformationsAccisesParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<InformationsAccises> results = new BusinessResult<InformationsAccises>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                // The excise fields come straight from the supplier row, with no join.
                Mysql.Append("SELECT EstDebitantBoissons, NrAcciseDeclarant, NrAcciseEntrepot, NrCVIEVV, TypeStatutMvtAcciseId ");
                Mysql.Append("FROM GCGestCom.Fournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                InformationsAccises accises = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            accises = CreationInformationsAccisesAPartirdeReader(reader);
                        }
                    }
                    // This is null when no row matched, as in the other single-row loaders.
                    results.Value = accises;

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<InformationsComptables> ChargerInformationsComptablesParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<InformationsComptables> results = new BusinessResult<InformationsComptables>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT CFGIPFournisseur.NumeroCompte, CompteCentralisateur, AutoLiquidation ");
                Mysql.Append("FROM GCGestCom.Fournisseur Fournisseur ");
                // The account number comes from the CFGIP account view joined on
                // FournisseurTiersId. Because of the INNER JOIN, a supplier with no account row
                // gives a null Value. If the view holds several rows for the supplier, only the
                // first one read is kept, and no ORDER BY decides which.
                Mysql.Append("INNER JOIN CFGIP.VueFournisseurCompte CFGIPFournisseur ON Fournisseur.DomaineId = CFGIPFournisseur.DomaineId AND Fournisseur.Id = CFGIPFournisseur.FournisseurTiersId ");
                Mysql.Append("WHERE Fournisseur.DomaineId = @DOMAINEID AND Fournisseur.Id = @ID");

                InformationsComptables comptables = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            comptables = CreationInformationsComptablesAPartirdeReader(reader);
                        }
                    }
                    results.Value = comptables;

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementTransfertParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<RegroupementsTransfertsDocuments> results = new BusinessResult<RegroupementsTransfertsDocuments>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                // One row carries both grouping types, one for BL and one for CM.
                Mysql.Append("SELECT TypeRegroupementBLId, TypeRegroupementCMId ");
                Mysql.Append("FROM GCGestCom.Fournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                RegroupementsTransfertsDocuments regrp = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            regrp = CreationInformationsRegroupementsTransfertsDocumentsAPartirdeReader(reader);
                        }
                    }
                    results.Value = regrp;

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<InformationsGRC> ChargerInformationsGRCParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<InformationsGRC> results = new BusinessResult<InformationsGRC>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT f.AccepteContactsComm, f.DtCreation, f.MoyenContactPreferentiel, ");
                Mysql.Append("f.DtDernierDocument, f.NrDernierDocument, f.DerniereFactEntrepriseId, f.DernierDocEntrepriseId, f.DerniereFactTypeDocument, d.Dt AS DtDerniereFacture ");
                Mysql.Append("FROM GCGestCom.Fournisseur f ");
                // The LEFT OUTER JOIN keeps the supplier even when no document matches, and then
                // DtDerniereFacture comes back empty. The document is found by company
                // (DerniereFactEntrepriseId), type and number taken from the supplier's
                // last-document columns, within the same domain.
                Mysql.Append("LEFT OUTER JOIN GCGestCom.Document d ON d.DomaineId=f.DomaineId AND d.SocieteId=f.DerniereFactEntrepriseId AND d.TypeDocument=f.DerniereFactTypeDocument AND d.NrDocument=f.NrDernierDocument ");
                Mysql.Append("WHERE f.DomaineId = @DOMAINEID AND f.Id = @ID");

                // 1er résultat
                InformationsGRC infosGRC = null;
                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            infosGRC = CreationInformationsGRCAPartirdeReader(reader);
                        }
                    }

                    results.Value = infosGRC;

                    // Returning here leaves the using blocks, so the command and session are
                    // disposed without Complete and the second load never runs.
                    if (!results.IsSuccess)
                    {
                        return results;
                    }
                }

                // 2ème résultat, on vient alimenter les foires salons
                BusinessResult<List<Guid>> resultFoiresSalon = ChargerListeFournisseurFoireSalon(fournisseurId);
                results.Merge(resultFoiresSalon);

                if (!results.IsSuccess)
                {
                    return results;
                }

                // The append is skipped when infosGRC was not created. If the supplier query
                // returned no row, Value is null at this point. FoiresSalon is appended to, not
                // replaced, so it holds whatever the entity's own initialisation put there plus
                // the loaded ids.
                if (results.Value != null)
                {
                    results.Value.FoiresSalon.AddRange(resultFoiresSalon.Value);
                }
                // Complete is unconditional here because both failure paths have already returned.
                dataSession.Complete();
            }

            return results;
        }

        /// <summary>
        /// Loads the supplier's document-form settings, one entry per row of
        /// FormeDocumentFournisseur.
        /// </summary>
        internal static BusinessResult<ListeFormesDocuments> ChargerListeFormesDocument(Guid fournisseurId)
        {
            BusinessResult<ListeFormesDocuments> results = new BusinessResult<ListeFormesDocuments>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT TypeFormeDocumentId, FournisseurId, DomaineId, FormePapier, NbExemplaires, FormeMail, FormeModeleMailId ");
                Mysql.Append("FROM GCGestCom.FormeDocumentFournisseur ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The container is created before the loop, so a supplier with no rows
                        // still gets a non-null Value with nothing added to FormesDocuments.
                        results.Value = new ListeFormesDocuments();
                        while (reader.Read())
                        {
                            results.Value.FormesDocuments.Add(CreationListeFormeDocumentsAPartirdeReader(reader));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresDateParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> results = new BusinessResult<List<ValeurZoneLibreTiers>>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT Valeur, TiersZoneLibreId ");
                Mysql.Append("FROM GCGestCom.FournisseurZoneLibreDate ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        results.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            // Date makes the mapper read Valeur as a nullable DateTime; the enum
                            // passed must match the table queried.
                            results.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Date));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// TiersZoneLibreId and the type are always set. The switch then fills only the value
        /// property that matches the type and leaves the others unset. Liste reads the ValeurId
        /// column and the other types read Valeur, so the caller's SELECT must include the column
        /// the enum asks for. An enum value outside the four cases fills no value property.
        /// </summary>
        private static ValeurZoneLibreTiers CreationZoneLibreAPartirDataReader(DataAccessReaderResult reader, TypeZoneLibreTiersEnum typeZoneLibreTiersEnum)
        {
            ValeurZoneLibreTiers zoneLibreDate = new ValeurZoneLibreTiers();
            // TiersZoneLibreId is read for every type, and every free-zone query in this class
            // selects it.
            zoneLibreDate.ZoneLibreId = DataReaderHelper.GetGuidValue(reader, "TiersZoneLibreId");
            zoneLibreDate.TypeZoneLibre = typeZoneLibreTiersEnum;
            switch (typeZoneLibreTiersEnum)
            {
                case TypeZoneLibreTiersEnum.Liste:
                    zoneLibreDate.ValeurListeId = DataReaderHelper.GetGuidValue(reader, "ValeurId");
                    break;
                case TypeZoneLibreTiersEnum.Alpha:
                    zoneLibreDate.ValeurTexte = DataReaderHelper.GetStringValue(reader, "Valeur");
                    break;
                case TypeZoneLibreTiersEnum.Num:
                    // Numeric values come back as a nullable decimal from the same Valeur column
                    // name the date and text tables use.
                    zoneLibreDate.ValeurNumerique = DataReaderHelper.GetNullableValue<decimal>(reader, "Valeur");
                    break;
                case TypeZoneLibreTiersEnum.Date:
                    zoneLibreDate.ValeurDate = DataReaderHelper.GetNullableValue<DateTime>(reader, "Valeur");
                    break;
                default:
                    break;
            }

            return zoneLibreDate;
        }

        internal static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresAlphanumeriqueParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> results = new BusinessResult<List<ValeurZoneLibreTiers>>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT Valeur, TiersZoneLibreId ");
                Mysql.Append("FROM GCGestCom.FournisseurZoneLibreTexte ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        results.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            // Alpha makes the mapper read Valeur as a string from the text table.
                            results.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Alpha));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresNumeriqueParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> results = new BusinessResult<List<ValeurZoneLibreTiers>>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                Mysql.Append("SELECT Valeur, TiersZoneLibreId ");
                Mysql.Append("FROM GCGestCom.FournisseurZoneLibreNumerique ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        results.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            // Num makes the mapper read Valeur as a nullable decimal from the
                            // numeric table.
                            results.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Num));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }

        internal static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresListeParFournisseurId(Guid fournisseurId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> results = new BusinessResult<List<ValeurZoneLibreTiers>>();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(results, typeof(FournisseurDAL)))
            {
                StringBuilder Mysql = new StringBuilder();
                // The list-type table holds a ValeurId reference instead of Valeur, which matches
                // the Liste branch of the mapper.
                Mysql.Append("SELECT ValeurId, TiersZoneLibreId ");
                Mysql.Append("FROM GCGestCom.FournisseurZoneLibreListe ");
                Mysql.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");

                using (DataAccessCommand command = dataSession.CreateSqlCommand(Mysql.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        results.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            // Liste makes the mapper read ValeurId into ValeurListeId; passing
                            // another type here would ask for a Valeur column this query does not
                            // select.
                            results.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Liste));
                        }
                    }

                    if (results.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return results;
        }
    }
}
