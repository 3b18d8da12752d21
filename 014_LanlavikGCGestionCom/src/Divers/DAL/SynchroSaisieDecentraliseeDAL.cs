/*
 * Writes database rows to an output folder, one .idc file per table, each produced by
 * ExporterEnIDC from a query reader. Exporter drives the run. It first dumps whole reference
 * tables and the stock of the requested products. It then turns the requested codes into Ids and
 * moves from table to table, collecting foreign-key Guids from each exported DataTable into local
 * HashSets that feed later queries. LireEtExporterTable binds such a set as a domain-scoped
 * table-valued parameter, so each set must be complete before the query that reads it. Every step
 * merges into one BusinessResult, and the run stops at the first failure.
 */
namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Holds only static methods. Every inline query except the whole-table dumps in ExporterTable
    /// and the FonctionCompteBancaire lookup restricts its rows to the domain returned by
    /// GCService.RenvoyerDomaine.
    /// </summary>
    public static class SynchroSaisieDecentraliseeDAL
    {
        /// <summary>
        /// Runs the full export for paramSynchroSD into dossierSortie and returns the merged
        /// BusinessResult. The queries written in this method share one GCDataAccessSession.
        /// Complete is called only after the last step, so any early return disposes the session
        /// without completing it. The helpers that return a BusinessResult each open and complete
        /// their own session.
        /// </summary>
        internal static BusinessResult Exporter(SynchroSD paramSynchroSD, string dossierSortie)
        {
            // The BusinessResult of every helper is merged into this one. IsSuccess is tested
            // after almost every step, so the first failure ends the run and the files already
            // written stay in dossierSortie.
            BusinessResult result = new BusinessResult();
            // Each set gathers the Ids found while exporting one table and feeds the query of a
            // table that refers to them. A HashSet keeps each Id once even when several rows or
            // tables yield it, so the table-valued parameters built from the sets hold no
            // duplicate values.
            HashSet<Guid> clientsIds = new HashSet<Guid>();
            HashSet<Guid> fournisseursIds = new HashSet<Guid>();
            HashSet<Guid> transporteursIds = new HashSet<Guid>();
            HashSet<Guid> profilCommercIds = new HashSet<Guid>();
            // Filled from ClientAdresseLivraison.AdresseLivraisonId. It is read by the
            // AdresseLivraison query and later by RecuperationDetailAdressesGC.
            HashSet<Guid> adressesLivraison = new HashSet<Guid>();
            // Filled by the AdresseLivraison, Etablissement, Tiers and GRCRdv steps. It is read
            // only near the end, by the Coordonnees export and the telephone and e-mail helper.
            HashSet<Guid> coordonneesIds = new HashSet<Guid>();
            HashSet<Guid> etablissementsIds = new HashSet<Guid>();
            HashSet<Guid> comptesBancairesIds = new HashSet<Guid>();
            // Filled by the AdresseLivraison, EntrepriseDescription, EtablissementDescription,
            // person-description, Depot and GRCRdv steps. It is exported once, as CFGIP.Adresse,
            // after all of them.
            HashSet<Guid> adressesIds = new HashSet<Guid>();
            // Only the Societe and EntrFisc steps add to this set. It is exported as
            // Commun.AdrPostale.
            HashSet<Guid> adressesPostalesIds = new HashSet<Guid>();
            // Person Ids of the contacts of clients and of entreprises. These contacts are read
            // without being exported, and the Ids widen the PersonnePhysique lookup.
            HashSet<Guid> personneUniqueKey = new HashSet<Guid>();
            HashSet<Guid> vendeurIds = new HashSet<Guid>();
            HashSet<Guid> collaborateursIds = new HashSet<Guid>();
            HashSet<Guid> fonctionsCollaborateursIds = new HashSet<Guid>();
            HashSet<Guid> representantsIds = new HashSet<Guid>();
            // Holds ints rather than Guids because FonctionCompteBancaireId is cast to int when
            // the set is filled.
            HashSet<int> fonctionCBIds = new HashSet<int>();
            HashSet<Guid> sitesIds = new HashSet<Guid>();
            HashSet<Guid> depotsIds = new HashSet<Guid>();
            HashSet<Guid> tiersIds = new HashSet<Guid>();
            HashSet<Guid> societesIds = new HashSet<Guid>();
            HashSet<Guid> entreprisesIds = new HashSet<Guid>();
            HashSet<Guid> paramEntrFiscIds = new HashSet<Guid>();
            HashSet<Guid> paramEditionSimplIds = new HashSet<Guid>();
            HashSet<Guid> familleTiersIDs = new HashSet<Guid>();
            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                // Whole reference tables are written first. They have no link to the requested
                // Ids, so their place in the order does not affect the sets below.
                result.Merge(ExporterTablesCompletes(dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Stock rows for the requested products. ExporterStockProduit runs in a session of
                // its own.
                result.Merge(ExporterStockProduit(paramSynchroSD.IdsProduit, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                ////export des données selon les IDC
                if (paramSynchroSD.CodesVendeurARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT V.* FROM GCGestCom.Vendeur V INNER JOIN @lstCodeVendeur VL ON VL.DomainId = V.DomaineId AND VL.Value = V.Code WHERE V.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesVendeurARecup, "lstCodeVendeur"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            DataTable table = ExporterEnIDC(result2, "GCGestCom.Vendeur", dossierSortie);
                            foreach (DataRow rowVendeur in table.Rows)
                            {
                                vendeurIds.Add((Guid)rowVendeur["Id"]);
                            }
                        }
                    }
                }

                // Like each identical check after a step, this returns the merged result at once.
                // The enclosing using then disposes the session without calling Complete.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Supplier codes are turned into Ids through GCGestCom.Tiers, and nothing is
                // exported here. The Ids then select the rows of both supplier tables below and
                // also join the entreprise and person candidate sets.
                if (paramSynchroSD.CodesFournisseursARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT Id FROM GCGestCom.Tiers T INNER JOIN @lstCodeFourn F ON F.DomainId = T.DomaineId AND F.Value = T.Code WHERE T.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesFournisseursARecup, "lstCodeFourn"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            while (result2.Read())
                            {
                                fournisseursIds.Add(result2.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Runs even when no supplier code was given. In that case LireEtExporterTable
                // binds its placeholder, so a GCGestCom.Fournisseur file is still written.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT F.* FROM GCGestCom.Fournisseur F INNER JOIN @lstFourn LF ON LF.DomainId = F.DomaineId AND LF.Value = F.Id WHERE F.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(fournisseursIds, dac, "GCGestCom.Fournisseur", "lstFourn", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // CFGIP.Fournisseur is keyed by TiersId rather than Id, but it is matched against
                // the same supplier set.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT F.* FROM CFGIP.Fournisseur F INNER JOIN @lstFourn LF ON LF.DomainId = F.DomaineId AND LF.Value = F.TiersId WHERE F.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(fournisseursIds, dac, "CFGIP.Fournisseur", "lstFourn", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The collaborator codes select CFGIP.Collaborateur rows, and those rows are
                // exported. PersonnePhysiqueTiersId is cast without a DBNull check, so that column
                // must hold a value on every returned row. The Ids collected here drive both
                // GCGestCom.Collaborateur and the PersonnePhysique lookup.
                if (paramSynchroSD.CodesCollaborateurARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT T.* FROM CFGIP.Collaborateur T INNER JOIN @lstCodeColla C ON C.DomainId = T.DomaineId AND C.Value = T.Code WHERE T.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesCollaborateurARecup, "lstCodeColla"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            DataTable table = ExporterEnIDC(result2, "CFGIP.Collaborateur", dossierSortie);
                            foreach (DataRow rowCollaborateur in table.Rows)
                            {
                                collaborateursIds.Add((Guid)rowCollaborateur["PersonnePhysiqueTiersId"]);
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Representative rows are exported here. Their Ids are reused for commission
                // settings, for the entreprise set and for the person candidates.
                if (paramSynchroSD.CodesRepresentantARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT R.* FROM GCGestCom.Representant R INNER JOIN @lstCodeRepre LR ON LR.DomainId = R.DomaineId AND LR.Value = R.Code WHERE R.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesRepresentantARecup, "lstCodeRepre"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            DataTable table = ExporterEnIDC(result2, "GCGestCom.Representant", dossierSortie);
                            foreach (DataRow rowRepresentant in table.Rows)
                            {
                                representantsIds.Add((Guid)rowRepresentant["Id"]);
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Commission settings of the representatives found above, matched on
                // RepresentantId. With no representatives, the placeholder is bound instead.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT RPC.* FROM GCGestCom.RepresentantParamCommi RPC INNER JOIN @lstRepresentants LR ON LR.DomainId = RPC.DomaineId AND LR.Value = RPC.RepresentantId WHERE RPC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(representantsIds, dac, "GCGestCom.RepresentantParamCommi", "lstRepresentants", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // GCGestCom.Collaborateur is matched on its Id against the person Ids taken from
                // CFGIP.Collaborateur. A null FonctionCollaborateurId is skipped, so only
                // functions that are actually set are exported next.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT C.* FROM GCGestCom.Collaborateur C INNER JOIN @lstColla LC ON LC.DomainId = C.DomaineId AND LC.Value = C.Id WHERE C.DomaineId = @DOMAINEID"))
                {
                    DataTable collaborateurResult = LireEtExporterTable(collaborateursIds, dac, "GCGestCom.Collaborateur", "lstColla", dossierSortie);
                    foreach (DataRow rowCollaborateur in collaborateurResult.Rows)
                    {
                        if (rowCollaborateur["FonctionCollaborateurId"] != DBNull.Value)
                        {
                            fonctionsCollaborateursIds.Add((Guid)rowCollaborateur["FonctionCollaborateurId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Exports the collaborator functions gathered just above. This step must stay
                // after the GCGestCom.Collaborateur step, which is the set's only source.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT FC.* FROM GCGestCom.FonctionCollaborateur FC INNER JOIN @lstFonctionColla LFC ON LFC.DomainId = FC.DomaineId AND LFC.Value = FC.Id WHERE FC.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(fonctionsCollaborateursIds, dac, "GCGestCom.FonctionCollaborateur", "lstFonctionColla", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Client codes are turned into Ids through GCGestCom.Tiers, as for suppliers, and
                // nothing is exported here. clientsIds is the most widely read set: client tables,
                // delivery addresses, entreprises, contacts, person candidates and the detail
                // helpers near the end all use it.
                if (paramSynchroSD.CodesClientARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT Id FROM GCGestCom.Tiers T INNER JOIN @lstCodeClien C ON C.DomainId = T.DomaineId AND C.Value = T.Code WHERE T.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesClientARecup, "lstCodeClien"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            while (result2.Read())
                            {
                                clientsIds.Add(result2.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Transporter rows are exported directly from the code lookup. The reader is
                // closed before the loop, which works on the loaded DataTable and no longer needs
                // the reader. The Ids only join the entreprise set.
                if (paramSynchroSD.CodesTransporteursARecup.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT T.* FROM GCGestCom.Transporteur T INNER JOIN @lstCodeTransporteurs CT ON CT.DomainId = T.DomaineId AND CT.Value = T.Code WHERE T.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(paramSynchroSD.CodesTransporteursARecup, "lstCodeTransporteurs"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        DataTable tableTransporteur;
                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            tableTransporteur = ExporterEnIDC(result2, "GCGestCom.Transporteur", dossierSortie);
                        }

                        foreach (DataRow rowTransporteur in tableTransporteur.Rows)
                        {
                            transporteursIds.Add((Guid)rowTransporteur["Id"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Reads GCGestCom.Client for the client Ids. Each non-null ProfilCommercialId is
                // kept and exported later, with GCGestCom.ProfilCommercial.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT T.* FROM GCGestCom.Client T INNER JOIN @lstClient LC ON LC.DomainId = T.DomaineId AND LC.Value = T.Id WHERE T.DomaineId = @DOMAINEID"))
                {
                    DataTable clientResult = LireEtExporterTable(clientsIds, dac, "GCGestCom.Client", "lstClient", dossierSortie);
                    foreach (DataRow rowProfilCom in clientResult.Rows)
                    {
                        if (rowProfilCom["ProfilCommercialId"] != DBNull.Value)
                        {
                            profilCommercIds.Add((Guid)rowProfilCom["ProfilCommercialId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Delivery-address links of the clients, matched on ClientId. A non-null
                // AdresseLivraisonId is collected for the AdresseLivraison step and its detail
                // helper.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CAL.* FROM GCGestCom.ClientAdresseLivraison CAL INNER JOIN @lstClient LC ON LC.DomainId = CAL.DomaineId AND LC.Value = CAL.ClientId WHERE CAL.DomaineId = @DOMAINEID"))
                {
                    DataTable calResult = LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientAdresseLivraison", "lstClient", dossierSortie);
                    foreach (DataRow rowCalr in calResult.Rows)
                    {
                        if (rowCalr["AdresseLivraisonId"] != DBNull.Value)
                        {
                            adressesLivraison.Add((Guid)rowCalr["AdresseLivraisonId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // AdresseLivraison is matched on its AdresseId column against the Ids gathered
                // from ClientAdresseLivraison.AdresseLivraisonId. Each row adds its coordinates Id
                // and address Id, which are exported near the end with CFGIP.Coordonnees and
                // CFGIP.Adresse.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT AL.* FROM GCGestCom.AdresseLivraison AL INNER JOIN @lstAdressesId LA ON LA.DomainId = AL.DomaineId AND LA.Value = AL.AdresseId WHERE AL.DomaineId = @DOMAINEID"))
                {
                    DataTable adresseLivraisonResult = LireEtExporterTable(adressesLivraison, dac, "GCGestCom.AdresseLivraison", "lstAdressesId", dossierSortie);
                    foreach (DataRow rowADL in adresseLivraisonResult.Rows)
                    {
                        if (rowADL["CoordonneesId"] != DBNull.Value)
                        {
                            coordonneesIds.Add((Guid)rowADL["CoordonneesId"]);
                        }

                        if (rowADL["AdresseId"] != DBNull.Value)
                        {
                            adressesIds.Add((Guid)rowADL["AdresseId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // CFGIP.Client is keyed by TiersId and matched against the same client Ids.
                // Nothing is collected from it.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT T.* FROM CFGIP.Client T INNER JOIN @lstClient LC ON LC.DomainId = T.DomaineId AND LC.Value = T.TiersId WHERE T.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(clientsIds, dac, "CFGIP.Client", "lstClient", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every Societe of the domain is exported, not only linked ones. Its Id joins the
                // entreprise candidates. Its AdrPostaleId is cast without a DBNull check, so it
                // must be set on every row, and it feeds the Commun.AdrPostale export.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM Commun.Societe WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    DataTable tableSociete;
                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        tableSociete = ExporterEnIDC(result2, "Commun.Societe", dossierSortie);
                    }

                    foreach (DataRow rowSociete in tableSociete.Rows)
                    {
                        societesIds.Add((Guid)rowSociete["Id"]);
                        adressesPostalesIds.Add((Guid)rowSociete["AdrPostaleId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Entreprise rows are sought for the union of clients, transporters, societes,
                // suppliers and representatives. The union is built in a new set, so none of the
                // source sets change. For example, clients {A, B} and transporters {B, C} give {A,
                // B, C}, and the shared B is bound once.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT E.* FROM CFGIP.Entreprise E INNER JOIN @lstEntreprisesAChargerIds LC ON LC.DomainId = E.DomaineId AND LC.Value = E.TiersId WHERE E.DomaineId = @DOMAINEID"))
                {
                    HashSet<Guid> setEntreprises = new HashSet<Guid>(clientsIds);
                    setEntreprises.UnionWith(transporteursIds);
                    setEntreprises.UnionWith(societesIds);
                    setEntreprises.UnionWith(fournisseursIds);
                    setEntreprises.UnionWith(representantsIds);

                    // entreprisesIds receives only the TiersId of rows that exist in
                    // CFGIP.Entreprise. A candidate with no such row therefore drops out of every
                    // entreprise step that follows, including RepartitionEtablissement and the
                    // contact lookup.
                    DataTable entrepriseResult = LireEtExporterTable(setEntreprises, dac, "CFGIP.Entreprise", "lstEntreprisesAChargerIds", dossierSortie);
                    foreach (DataRow rowEntreprise in entrepriseResult.Rows)
                    {
                        entreprisesIds.Add((Guid)rowEntreprise["TiersId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Descriptions of the entreprises found above. The seat and correspondence
                // addresses, when set, join the address set.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ED.* FROM CFGIP.EntrepriseDescription ED INNER JOIN @lstEntrepriseTiersIds LC ON LC.DomainId = ED.DomaineId AND LC.Value = ED.EntrepriseTiersId WHERE ED.DomaineId = @DOMAINEID"))
                {
                    DataTable entrepriseDescrResult = LireEtExporterTable(entreprisesIds, dac, "CFGIP.EntrepriseDescription", "lstEntrepriseTiersIds", dossierSortie);
                    foreach (DataRow rowEntrepriseDescr in entrepriseDescrResult.Rows)
                    {
                        if (rowEntrepriseDescr["SiegeSocialId"] != DBNull.Value)
                        {
                            adressesIds.Add((Guid)rowEntrepriseDescr["SiegeSocialId"]);
                        }

                        if (rowEntrepriseDescr["CorrespondanceId"] != DBNull.Value)
                        {
                            adressesIds.Add((Guid)rowEntrepriseDescr["CorrespondanceId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The five entreprise-description detail tables, exported in a separate session
                // from the same entreprisesIds.
                result.Merge(RecuperationDetailEntrepriseDescription(entreprisesIds, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Links entreprises to establishments. This step must run before the four
                // Etablissement steps, because it is the only source of etablissementsIds.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT RE.* FROM CFGIP.RepartitionEtablissement RE INNER JOIN @lstEntrepriseTiersIds LC ON LC.DomainId = RE.DomaineId AND LC.Value = RE.EntrepriseTiersId WHERE RE.DomaineId = @DOMAINEID"))
                {
                    DataTable repartitionResult = LireEtExporterTable(entreprisesIds, dac, "CFGIP.RepartitionEtablissement", "lstEntrepriseTiersIds", dossierSortie);
                    foreach (DataRow rowRepartitionEtab in repartitionResult.Rows)
                    {
                        if (rowRepartitionEtab["EtablissementId"] != DBNull.Value)
                        {
                            etablissementsIds.Add((Guid)rowRepartitionEtab["EtablissementId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Establishment rows. Their non-null coordinates Ids are added for the Coordonnees
                // export at the end.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT E.* FROM CFGIP.Etablissement E INNER JOIN @lstEtablissementsIds LC ON LC.DomainId = E.DomaineId AND LC.Value = E.Id WHERE E.DomaineId = @DOMAINEID"))
                {
                    DataTable etablissementResult = LireEtExporterTable(etablissementsIds, dac, "CFGIP.Etablissement", "lstEtablissementsIds", dossierSortie);
                    foreach (DataRow rowEtab in etablissementResult.Rows)
                    {
                        if (rowEtab["CoordonneesId"] != DBNull.Value)
                        {
                            coordonneesIds.Add((Guid)rowEtab["CoordonneesId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Bank-account links of the establishments. The account Ids collected here are one
                // of the two ways an account is selected in the CompteBancaire step.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ECB.* FROM CFGIP.EtablissementCompteBancaire ECB INNER JOIN @lstEtablissementsIds LC ON LC.DomainId = ECB.DomaineId AND LC.Value = ECB.EtablissementId WHERE ECB.DomaineId = @DOMAINEID"))
                {
                    DataTable ecbResult = LireEtExporterTable(etablissementsIds, dac, "CFGIP.EtablissementCompteBancaire", "lstEtablissementsIds", dossierSortie);
                    foreach (DataRow rowEtabCB in ecbResult.Rows)
                    {
                        if (rowEtabCB["CompteBancaireId"] != DBNull.Value)
                        {
                            comptesBancairesIds.Add((Guid)rowEtabCB["CompteBancaireId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Establishment descriptions. A non-null AdresseId joins the address set.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ED.* FROM CFGIP.EtablissementDescription ED INNER JOIN @lstEtablissementsIds LC ON LC.DomainId = ED.DomaineId AND LC.Value = ED.EtablissementId WHERE ED.DomaineId = @DOMAINEID"))
                {
                    DataTable edResult = LireEtExporterTable(etablissementsIds, dac, "CFGIP.EtablissementDescription", "lstEtablissementsIds", dossierSortie);
                    foreach (DataRow rowEtabDescr in edResult.Rows)
                    {
                        if (rowEtabDescr["AdresseId"] != DBNull.Value)
                        {
                            adressesIds.Add((Guid)rowEtabDescr["AdresseId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Matched on EtablissementDescriptionEtablissementId against the establishment
                // Ids. Nothing is collected from these rows.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDC.* FROM CFGIP.EtablissementDescriptionCommentaire EDC INNER JOIN @lstEtablissementsIds LC ON LC.DomainId = EDC.DomaineId AND LC.Value = EDC.EtablissementDescriptionEtablissementId WHERE EDC.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(etablissementsIds, dac, "CFGIP.EtablissementDescriptionCommentaire", "lstEtablissementsIds", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // ContactTiers is only read here, not exported. The person Id of each contact of a
                // client goes into personneUniqueKey. With no clients the query is skipped instead
                // of being given a placeholder.
                if (clientsIds.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CT.* FROM CFGIP.ContactTiers CT INNER JOIN @lstClient LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.TiersId WHERE CT.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(clientsIds, "lstClient"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            while (result2.Read())
                            {
                                personneUniqueKey.Add(result2.GetGuidValue("PersonnePhysiqueTiersId"));
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Same read for the contacts of entreprises, bound under the lstClient name that
                // this SQL text expects. Both reads fill one set, so a person who is a contact of
                // both a client and an entreprise is counted once.
                if (entreprisesIds.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CT.* FROM CFGIP.ContactTiers CT INNER JOIN @lstClient LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.TiersId WHERE CT.DomaineId = @DOMAINEID"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(entreprisesIds, "lstClient"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            while (result2.Read())
                            {
                                personneUniqueKey.Add(result2.GetGuidValue("PersonnePhysiqueTiersId"));
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Candidates for CFGIP.PersonnePhysique: clients, contacts, collaborators,
                // representatives, suppliers and sellers. They are joined in a fresh set, so none
                // of the sources change.
                HashSet<Guid> setPersonnePhysiquesAChercher = new HashSet<Guid>(clientsIds);
                setPersonnePhysiquesAChercher.UnionWith(personneUniqueKey);
                setPersonnePhysiquesAChercher.UnionWith(collaborateursIds);
                setPersonnePhysiquesAChercher.UnionWith(representantsIds);
                setPersonnePhysiquesAChercher.UnionWith(fournisseursIds);
                setPersonnePhysiquesAChercher.UnionWith(vendeurIds);

                // Holds only the candidates that actually have a PersonnePhysique row. This set,
                // not the candidate set, later selects the CFGIP.Tiers rows.
                HashSet<Guid> tiersPersonnePhysiqueGCIds = new HashSet<Guid>();
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT PP.* FROM CFGIP.PersonnePhysique PP INNER JOIN @lstPersPhy LC ON LC.DomainId = PP.DomaineId AND LC.Value = PP.TiersId WHERE PP.DomaineId = @DOMAINEID"))
                {
                    DataTable personnePhysique = LireEtExporterTable(setPersonnePhysiquesAChercher, dac, "CFGIP.PersonnePhysique", "lstPersPhy", dossierSortie);
                    foreach (DataRow rowpersPhys in personnePhysique.Rows)
                    {
                        tiersPersonnePhysiqueGCIds.Add((Guid)rowpersPhys["TiersId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // A stored procedure returns the person descriptions, and they are written under
                // the name CFGIP.PersonnePhysiqueDescription. Its parameter names carry an
                // explicit @ prefix. The call is skipped when the candidate set is empty, because
                // no placeholder is added here. Non-null AdresseId values join the address set.
                if (setPersonnePhysiquesAChercher.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateStoredProcCommand("GCGestCom.SynchroSD_DonnerPersonnePhysiqueDescADate"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(setPersonnePhysiquesAChercher, "@lstPersPhy"));
                        dac.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            DataTable table = ExporterEnIDC(result2, "CFGIP.PersonnePhysiqueDescription", dossierSortie);
                            foreach (DataRow rowPers in table.Rows)
                            {
                                if (rowPers["AdresseId"] != DBNull.Value)
                                {
                                    adressesIds.Add((Guid)rowPers["AdresseId"]);
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every site of the domain is exported. The Ids are added to the CFGIP.Tiers
                // selection below.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM GCGestCom.Site WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    DataTable tableSite;
                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        tableSite = ExporterEnIDC(result2, "GCGestCom.Site", dossierSortie);
                    }

                    foreach (DataRow rowSite in tableSite.Rows)
                    {
                        sitesIds.Add((Guid)rowSite["Id"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every depot of the domain is exported. Each Id is added to the Tiers selection,
                // and a non-null AdresseId is added to the address set.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM GCGestCom.Depot WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    DataTable tableDepot;
                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        tableDepot = ExporterEnIDC(result2, "GCGestCom.Depot", dossierSortie);
                    }

                    foreach (DataRow rowDepot in tableDepot.Rows)
                    {
                        depotsIds.Add((Guid)rowDepot["Id"]);
                        if (rowDepot["AdresseId"] != DBNull.Value)
                        {
                            adressesIds.Add((Guid)rowDepot["AdresseId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The Tiers selection is the union of real persons, entreprises, sites and depots,
                // so this step must follow all four of those steps. For example, persons {P},
                // entreprises {E} and sites {S} give {P, E, S}, and a depot Id equal to S adds
                // nothing.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT T.* FROM CFGIP.Tiers T INNER JOIN @lstTiers LC ON LC.DomainId = T.DomaineId AND LC.Value = T.Id WHERE T.DomaineId = @DOMAINEID"))
                {
                    HashSet<Guid> setTiers = new HashSet<Guid>(tiersPersonnePhysiqueGCIds);
                    foreach (Guid guidEntreprise in entreprisesIds)
                    {
                        setTiers.Add(guidEntreprise);
                    }

                    foreach (Guid guidsites in sitesIds)
                    {
                        setTiers.Add(guidsites);
                    }

                    foreach (Guid guiddepots in depotsIds)
                    {
                        setTiers.Add(guiddepots);
                    }

                    DataTable tableTiers = LireEtExporterTable(setTiers, dac, "CFGIP.Tiers", "lstTiers", dossierSortie);

                    // CoordonneesId is cast without a DBNull check. Every found tiers enters
                    // tiersIds, which drives the contacts and bank-account steps. Ids from the
                    // union that have no Tiers row never reach tiersIds.
                    foreach (DataRow rowTiers in tableTiers.Rows)
                    {
                        coordonneesIds.Add((Guid)rowTiers["CoordonneesId"]);
                        tiersIds.Add((Guid)rowTiers["Id"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Person Ids of the contacts of every exported tiers. They drive only the
                // ContactCommentaire step.
                HashSet<Guid> lstPersPhysiques = new HashSet<Guid>();
                // ContactTiers is exported here for every found tiers. This write produces the
                // CFGIP.ContactTiers file, because the two earlier reads of this table wrote
                // nothing.
                using (DataAccessCommand dacTiersPP = dataSession.CreateSqlCommand("SELECT DISTINCT CT.* FROM CFGIP.ContactTiers CT INNER JOIN @lstTiers LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.TiersId WHERE CT.DomaineId = @DOMAINEID"))
                {
                    DataTable tableContactTiers = LireEtExporterTable(tiersIds, dacTiersPP, "CFGIP.ContactTiers", "lstTiers", dossierSortie);
                    foreach (DataRow rowContactTiers in tableContactTiers.Rows)
                    {
                        lstPersPhysiques.Add((Guid)rowContactTiers["PersonnePhysiqueTiersId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // GCGestCom.ContactTiers rows are reached through CFGIP.ContactTiers. A row is
                // written only when its domain, person and tiers all match a contact of an
                // exported tiers.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CTGC.* FROM CFGIP.ContactTiers CT INNER JOIN @lstTiers LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.TiersId  INNER JOIN GCGestCom.ContactTiers CTGC ON CT.DomaineId = CTGC.DomaineId AND CT.PersonnePhysiqueTiersId = CTGC.PersonnePhysiqueTiersId AND CT.TiersId = CTGC.TiersId  WHERE CT.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(tiersIds, dac, "GCGestCom.ContactTiers", "lstTiers", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Comments of the contact persons collected above, matched on
                // PersonnePhysiqueTiersId.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CC.* FROM CFGIP.ContactCommentaire CC INNER JOIN @lstPersPhyCT LC ON LC.DomainId = CC.DomaineId AND LC.Value = CC.PersonnePhysiqueTiersId WHERE CC.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(lstPersPhysiques, dac, "CFGIP.ContactCommentaire", "lstPersPhyCT", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // An account is kept when its TiersId is an exported tiers or its Id came from
                // EtablissementCompteBancaire. The two LEFT JOINs with the IS NOT NULL test act as
                // an OR. For example, account X owned by tiers T and account Y known only through
                // an establishment are both written, while an account matching neither is not.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CB.* FROM CFGIP.CompteBancaire CB " +
                    "LEFT OUTER JOIN @tiersIds TI ON TI.DomainId = CB.DomaineId AND TI.Value = CB.TiersId " +
                    "LEFT OUTER JOIN @compteBancaireIds CBI ON CBI.DomainId = CB.DomaineId AND CBI.Value = CB.Id " +
                    "WHERE ((TI.Value IS NOT NULL) OR (CBI.Value IS NOT NULL)) AND CB.DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    bool isTiersIdsEmpty = false;
                    // Table-valued parameters are given Guid.Empty when a set is empty, as
                    // LireEtExporterTable does, and that placeholder is taken out after the query,
                    // so later steps never see it.
                    if (!tiersIds.Any())
                    {
                        tiersIds.Add(Guid.Empty);
                        isTiersIdsEmpty = true;
                    }

                    dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(tiersIds, "tiersIds"));

                    bool isComptesBancairesIdsEmpty = false;
                    if (!comptesBancairesIds.Any())
                    {
                        comptesBancairesIds.Add(Guid.Empty);
                        isComptesBancairesIdsEmpty = true;
                    }

                    dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(comptesBancairesIds, "compteBancaireIds"));

                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        DataTable table = ExporterEnIDC(result2, "CFGIP.CompteBancaire", dossierSortie);
                        foreach (DataRow rowCptBanq in table.Rows)
                        {
                            // The Ids of the exported accounts are added so that the function and
                            // mandate queries also cover accounts owned by a Tiers. If the set
                            // only held the placeholder, only that placeholder is removed
                            // below.
                            comptesBancairesIds.Add((Guid)rowCptBanq["Id"]);
                        }
                    }

                    // tiersIds can be cleared outright because nothing is added to it during the
                    // query. Clearing returns it to empty, as it was before.
                    if (isTiersIdsEmpty)
                    {
                        tiersIds.Clear();
                    }

                    // Remove is used here instead of Clear. For example, an empty set gains the
                    // placeholder, then account X from the reader, and removing the placeholder
                    // leaves {X} for the steps below.
                    if (isComptesBancairesIdsEmpty)
                    {
                        comptesBancairesIds.Remove(Guid.Empty);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Function links of the accounts. FonctionCompteBancaireId is cast to int, which
                // matches the type of fonctionCBIds.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CBF.* FROM CFGIP.CompteBancaireFonction CBF INNER JOIN @lstCB LC ON LC.DomainId = CBF.DomaineId AND LC.Value = CBF.CompteBancaireId WHERE CBF.DomaineId = @DOMAINEID"))
                {
                    DataTable cbfResult = LireEtExporterTable(comptesBancairesIds, dac, "CFGIP.CompteBancaireFonction", "lstCB", dossierSortie);
                    foreach (DataRow row in cbfResult.Rows)
                    {
                        fonctionCBIds.Add((int)row["FonctionCompteBancaireId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Runs only when functions were found. The int Ids go through the int variant of
                // the table-valued helper under the name lstCodeTransporteurs, which is the name
                // the SQL text joins on. Rows are matched on FCB.Id alone.
                if (fonctionCBIds.Any())
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT FCB.* FROM CFGIP.FonctionCompteBancaire FCB INNER JOIN @lstCodeTransporteurs LT ON LT.Value = FCB.Id"))
                    {
                        dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainInt(fonctionCBIds.ToList(), "lstCodeTransporteurs"));
                        dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult result2 = dac.ExecuteReader())
                        {
                            ExporterEnIDC(result2, "CFGIP.FonctionCompteBancaire", dossierSortie);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Mandate references are matched with RUM.Id against the account set, after that
                // set was widened with the exported account Ids.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT RUM.* FROM CFGIP.ReferenceUniqueMandat RUM INNER JOIN @lstCB LC ON LC.DomainId = RUM.DomaineId AND LC.Value = RUM.Id WHERE RUM.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(comptesBancairesIds, dac, "CFGIP.ReferenceUniqueMandat", "lstCB", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // This helper and the next two each open their own session and export several
                // detail tables. They need clientsIds and adressesLivraison to be complete, which
                // holds from this point on.
                result.Merge(RecuperationTiersZonesLibres(clientsIds, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(RecuperationDetailClient(clientsIds, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(RecuperationDetailAdressesGC(adressesLivraison, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Commercial profiles referenced by the exported clients.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT PC.* FROM GCGestCom.ProfilCommercial PC INNER JOIN @lstProfilCom LPC ON LPC.DomainId = PC.DomaineId AND LPC.Value = PC.Id WHERE PC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(profilCommercIds, dac, "GCGestCom.ProfilCommercial", "lstProfilCom", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every EntrFisc row of the domain is exported. ParamEntrFiscId is optional.
                // AdrPostaleId is cast directly, so every row must have it.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    DataTable tableEntrFisc;
                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        tableEntrFisc = ExporterEnIDC(result2, "GCComptaMat.EntrFisc", dossierSortie);
                    }

                    foreach (DataRow rowEntrFisc in tableEntrFisc.Rows)
                    {
                        if (rowEntrFisc["ParamEntrFiscId"] != DBNull.Value)
                        {
                            paramEntrFiscIds.Add((Guid)rowEntrFisc["ParamEntrFiscId"]);
                        }

                        adressesPostalesIds.Add((Guid)rowEntrFisc["AdrPostaleId"]);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Parameter rows referenced by the EntrFisc rows just exported.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT PEF.* FROM GCComptaMat.ParamEntrFisc PEF INNER JOIN @lstParamEntrFisc LEF ON LEF.DomainId = PEF.DomaineId AND LEF.Value = PEF.Id WHERE PEF.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(paramEntrFiscIds, dac, "GCComptaMat.ParamEntrFisc", "lstParamEntrFisc", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // This step must follow both the Societe and EntrFisc steps, which are the only
                // sources of adressesPostalesIds.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT AP.* FROM Commun.AdrPostale AP INNER JOIN @lstAdrPostale LAP ON LAP.DomainId = AP.DomaineId AND LAP.Value = AP.Id WHERE AP.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(adressesPostalesIds, dac, "Commun.AdrPostale", "lstAdrPostale", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every ParamStock row of the domain is exported. A non-null ParamEditionSimplId
                // is kept for the next step.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    DataTable tableParamStock;
                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        tableParamStock = ExporterEnIDC(result2, "GCGestCom.ParamStock", dossierSortie);
                    }

                    foreach (DataRow rowParamStock in tableParamStock.Rows)
                    {
                        if (rowParamStock["ParamEditionSimplId"] != DBNull.Value)
                        {
                            paramEditionSimplIds.Add((Guid)rowParamStock["ParamEditionSimplId"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Exports only the ParamEditionSimpl rows named by ParamStock.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT PES.* FROM GCGestCom.ParamEditionSimpl PES INNER JOIN @lstParamEditionSimpl LPES ON LPES.DomainId = PES.DomaineId AND LPES.Value = PES.Id WHERE PES.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(paramEditionSimplIds, dac, "GCGestCom.ParamEditionSimpl", "lstParamEditionSimpl", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Every FamilleTiers row of the domain is exported. Its Ids select the tax and
                // document-form rows of the two steps below.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT * FROM GCGestCom.FamilleTiers WHERE DomaineId = @DOMAINEID"))
                {
                    dac.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult result2 = dac.ExecuteReader())
                    {
                        DataTable table = ExporterEnIDC(result2, "GCGestCom.FamilleTiers", dossierSortie);
                        foreach (DataRow rowFamilleTiers in table.Rows)
                        {
                            familleTiersIDs.Add((Guid)rowFamilleTiers["Id"]);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Taxes of all the tiers families, matched on FamilleTiersId.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT FTT.* FROM GCGestCom.FamilleTiersTaxe FTT INNER JOIN @lstFamillesTiers LFTT ON LFTT.DomainId = FTT.DomaineId AND LFTT.Value = FTT.FamilleTiersId WHERE FTT.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(familleTiersIDs, dac, "GCGestCom.FamilleTiersTaxe", "lstFamillesTiers", dossierSortie);
                }

                // Document forms of the same families.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT FTTFD.* FROM GCGestCom.FamilleTiersTypeFormeDocument FTTFD INNER JOIN @lstFamillesTiers LFTT ON LFTT.DomainId = FTTFD.DomaineId AND LFTT.Value = FTTFD.FamilleTiersId WHERE FTTFD.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(familleTiersIDs, dac, "GCGestCom.FamilleTiersTypeFormeDocument", "lstFamillesTiers", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Edition rows are exported only when PDFs are requested and at least one document
                // Id is given. They are matched on DocumentId.
                if (paramSynchroSD.EnvoyerPDF && !EnumerableHelper.IsEmpty(paramSynchroSD.IdsDocument))
                {
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT DE.* FROM GCGestCom.DocumentEdition DE INNER JOIN @lstDocuments LD ON LD.DomainId = DE.DomaineId AND LD.Value = DE.DocumentId WHERE DE.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsDocument, dac, "GCGestCom.DocumentEdition", "lstDocuments", dossierSortie);
                    }
                }

                // The GRC event tables are exported only when relation Ids are given. Without
                // them, no file is written for these tables.
                if (paramSynchroSD.IdsRelation.Count > 0)
                {
                    // The event table is matched on its own Id. The seven tables below are matched
                    // on GRCEvenementId against the same set.
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCE.* FROM GCGestCom.GRCEvenement GRCE INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCE.DomaineId AND LAT.Value = GRCE.Id WHERE GRCE.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCEvenement", "lstRelations", dossierSortie);
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCEC.* FROM GCGestCom.GRCEvenementCollaborateur GRCEC INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCEC.DomaineId AND LAT.Value = GRCEC.GRCEvenementId WHERE GRCEC.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCEvenementCollaborateur", "lstRelations", dossierSortie);
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCEC.* FROM GCGestCom.GRCEvenementCommentaire GRCEC INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCEC.DomaineId AND LAT.Value = GRCEC.GRCEvenementId WHERE GRCEC.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCEvenementCommentaire", "lstRelations", dossierSortie);
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCECT.* FROM GCGestCom.GRCEvenementContactTiers GRCECT INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCECT.DomaineId AND LAT.Value = GRCECT.GRCEvenementId WHERE GRCECT.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCEvenementContactTiers", "lstRelations", dossierSortie);
                    }

                    // Appointments add their coordinates and addresses. This block must stay
                    // before the Coordonnees and Adresse exports, which read those sets.
                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCR.* FROM GCGestCom.GRCRdv GRCR INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCR.DomaineId AND LAT.Value = GRCR.GRCEvenementId WHERE GRCR.DomaineId = @DOMAINEID"))
                    {
                        DataTable grcrdvResult = LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCRdv", "lstRelations", dossierSortie);
                        foreach (DataRow rowGRCRdv in grcrdvResult.Rows)
                        {
                            if (rowGRCRdv["CoordonneesId"] != DBNull.Value)
                            {
                                coordonneesIds.Add((Guid)rowGRCRdv["CoordonneesId"]);
                            }

                            if (rowGRCRdv["AdresseId"] != DBNull.Value)
                            {
                                adressesIds.Add((Guid)rowGRCRdv["AdresseId"]);
                            }
                        }
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCT.* FROM GCGestCom.GRCTache GRCT INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCT.DomaineId AND LAT.Value = GRCT.GRCEvenementId WHERE GRCT.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCTache", "lstRelations", dossierSortie);
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCA.* FROM GCGestCom.GRCAutre GRCA INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCA.DomaineId AND LAT.Value = GRCA.GRCEvenementId WHERE GRCA.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCAutre", "lstRelations", dossierSortie);
                    }

                    using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT GRCEF.* FROM GCGestCom.GRCEvenementFichier GRCEF INNER JOIN @lstRelations LAT ON LAT.DomainId = GRCEF.DomaineId AND LAT.Value = GRCEF.GRCEvenementId WHERE GRCEF.DomaineId = @DOMAINEID"))
                    {
                        LireEtExporterTable(paramSynchroSD.IdsRelation, dac, "GCGestCom.GRCEvenementFichier", "lstRelations", dossierSortie);
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Exported only after every step that adds coordinates: AdresseLivraison,
                // Etablissement, Tiers and GRCRdv.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT C.* FROM CFGIP.Coordonnees C INNER JOIN @lstCoord LC ON LC.DomainId = C.DomaineId AND LC.Value = C.Id WHERE C.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(coordonneesIds, dac, "CFGIP.Coordonnees", "lstCoord", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Exported last among the address steps, once every source of adressesIds has run.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT A.* FROM CFGIP.Adresse A INNER JOIN @lstAdresses LC ON LC.DomainId = A.DomaineId AND LC.Value = A.Id WHERE A.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(adressesIds, dac, "CFGIP.Adresse", "lstAdresses", dossierSortie);
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The e-mail and telephone data of the coordinates. It needs the final coordinates
                // set, so it stays after every step that adds to that set.
                result.Merge(RecuperationCoordonnesTelephoneEmail(coordonneesIds, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Reached only when every step succeeded.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Exports the GCGestCom.Stock rows whose ProduitId is in produitIds, in a session of its
        /// own that is completed only on success.
        /// </summary>
        private static BusinessResult ExporterStockProduit(HashSet<Guid> produitIds, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                // The domain test sits in the ON clause. For an INNER JOIN this filters the same
                // rows that a WHERE clause would.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT S.* FROM GCGestCom.Stock S " +
                    "INNER JOIN @lstPdtIds P ON P.DomainId = S.DomaineId AND P.Value = S.ProduitId AND S.DomaineId = @DOMAINEID "))
                {
                    // An empty product set still writes GCGestCom.Stock.idc, through the
                    // placeholder added by LireEtExporterTable. The caller's set is emptied again
                    // afterwards.
                    LireEtExporterTable(produitIds, dac, "GCGestCom.Stock", "lstPdtIds", dossierSortie);
                }
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Dumps each listed table in full, in list order, each through ExporterTable with its own
        /// session. The first failure stops the loop, so the later tables are not written. No
        /// domain filter applies.
        /// </summary>
        private static BusinessResult ExporterTablesCompletes(string dossierSortie)
        {
            BusinessResult result = new BusinessResult();
            // Each entry is a schema-qualified name used both in the SELECT and as the file name.
            // For example, "CO.Journal" becomes CO.Journal.idc in dossierSortie.
            foreach (string table in new List<string>
            {
                "CFGIP.Devise",
                "CFGIP.Domaine",
                "CFGIP.Dossier",
                "CFGIP.DossierApplication",
                "Commun.ModuleApplicatifDomaine",
                "GCComptaMat.Campagne",
                "GCComptaMat.DroitTaxeDouane",
                "GCComptaMat.DroitTaxeDouaneTaux",
                "CFGIP.Droit",
                "CFGIP.ModeleMail",
                "CFGIP.Parametre",
                "CFGIP.PersonnePhysiqueUtilisateur",
                "CFGIP.Role",
                "CFGIP.RoleUtilisateurRoleEntreprise",
                "CFGIP.RoleUtilisateurRoleEtablissement",
                "CFGIP.Utilisateur",
                "CFGIP.UtilisateurApplication",
                "CFGIP.UtilisateurRole",
                "CFGIP.UtilisateurRoleEntreprise",
                "CFGIP.UtilisateurRoleEtablissement",
                "CFGIP.UtilisateurSignatureMail",
                "Commun.MotDePasseDossier",
                "GC_PDX.Societe",
                "Commun.ParamSignature",
                "GCGestCom.TPVCompositionCode",
                "GCGestCom.TPVCategorieMvtEspece",
                "GCGestCom.ParamCourrierMailing",
                "Commun.AideUtilisateur",
                "GCGestCom.ListeJourTravail",
                "GCGestCom.ParamPlanning",
                "CFGIP.Perimetre",
                "CFGIP.DroitPerimetre",
                "CO.AnaActivite",
                "CO.Compte",
                "CO.CptExo",
                "CO.CptParamSaisie",
                "CO.Dossier",
                "CO.DossierEntp",
                "CO.DossierEtalon",
                "CO.DossierInterv",
                "CO.DossierIntervDetail",
                "CO.Exercice",
                "CO.JnlExo",
                "CO.Journal",
                "CO.LienDossierEtalon",
                "CO.LienDossierEtalonRole",
                "CO.Periode",
                "CO.PrefGenerale",
                "CO.TVA",
                "CO.TVAExo",
                "CO_COMMUN.TypeTauxTVA",
                "CO_COMMUN.ValeurTauxTVA",
                "CO_PDX.ParamCommun",
                "CO_PDX.Socie",
                "GCGestCom.ParamGenCompta",
                "GCGestCom.DepotSociete",
                "GCGestCom.Emplacement",
                "GCGestCom.FamPdt",
                "GCComptaMat.Millesime",
                "GCComptaMat.VinAlc",
                "GCComptaMat.VinAlcEntrFisc",
                "GCComptaMat.VinAlcDroitTaxeDouane",
                "GCGestCom.Cuvee",
                "CFGIP.Titre",
                "CFGIP.FonctionInterlocuteur",
                "CFGIP.TypeFonctionInterlocuteur",
                "GCGestCom.FoireSalon",
                "GCGestCom.TypeMessInst",
                "GCGestCom.TiersZoneLibre",
                "GCGestCom.TiersZoneLibreListeValeur",
                "Commun.TypeTelephone",
                "GCGestCom.ParamGenTiers",
                "GCGestCom.GRCCategorie",
                "GCGestCom.ParamGRCTPV",
                "GCGestCom.ParamGRCTPVCommentaire"})
            {
                // Each table's result is merged before the check, so a failure of one table is
                // reported in the returned result.
                result.Merge(ExporterTable(table, dossierSortie));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Exports the e-mail and telephone link rows of the given coordinates, then the Email and
        /// Telephone rows they point to, in one session of its own. The link tables must be read
        /// first because they fill emailIds and telephoneIds.
        /// </summary>
        private static BusinessResult RecuperationCoordonnesTelephoneEmail(HashSet<Guid> coordonneesIds, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                // Only non-null EmailId values are kept. An empty result makes the Email step bind
                // the placeholder.
                HashSet<Guid> emailIds = new HashSet<Guid>();
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CE.* FROM Commun.CoordonneesEmail CE INNER JOIN @lstCoord LC ON LC.DomainId = CE.DomaineId AND LC.Value = CE.CoordonneesId AND CE.DomaineId = @DOMAINEID"))
                {
                    DataTable coordonneesEmailResult = LireEtExporterTable(coordonneesIds, dac, "Commun.CoordonneesEmail", "lstCoord", dossierSortie);
                    foreach (DataRow rowCooEmail in coordonneesEmailResult.Rows)
                    {
                        if (rowCooEmail["EmailId"] != DBNull.Value)
                        {
                            emailIds.Add((Guid)rowCooEmail["EmailId"]);
                        }
                    }
                }

                // Built the same way as the e-mail Ids, from the telephone link rows.
                HashSet<Guid> telephoneIds = new HashSet<Guid>();
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CT.* FROM Commun.CoordonneesTelephone CT INNER JOIN @lstCoord LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.CoordonneesId AND CT.DomaineId = @DOMAINEID"))
                {
                    DataTable coordonneesTelephoneResult = LireEtExporterTable(coordonneesIds, dac, "Commun.CoordonneesTelephone", "lstCoord", dossierSortie);
                    foreach (DataRow rowCootTelephone in coordonneesTelephoneResult.Rows)
                    {
                        if (rowCootTelephone["TelephoneId"] != DBNull.Value)
                        {
                            telephoneIds.Add((Guid)rowCootTelephone["TelephoneId"]);
                        }
                    }
                }

                // The e-mail Ids are bound under the name lstCoord because that is the parameter
                // this SQL text joins on. typeTableName must always match the @ name in the query.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT E.* FROM Commun.Email E INNER JOIN @lstCoord LC ON LC.DomainId = E.DomaineId AND LC.Value = E.Id AND E.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(emailIds, dac, "Commun.Email", "lstCoord", dossierSortie);
                }

                // Same reuse of lstCoord, this time carrying the telephone Ids.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT T.* FROM Commun.Telephone T INNER JOIN @lstCoord LC ON LC.DomainId = T.DomaineId AND LC.Value = T.Id AND T.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(telephoneIds, dac, "Commun.Telephone", "lstCoord", dossierSortie);
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Exports the comment, accounting, tax, social and VAT details of the entreprises. Each
        /// table is matched on EntrepriseDescriptionEntrepriseTiersId, in one session completed
        /// only on success.
        /// </summary>
        private static BusinessResult RecuperationDetailEntrepriseDescription(HashSet<Guid> entrepriseTiersIds, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDC.* FROM CFGIP.EntrepriseDescriptionCommentaire EDC INNER JOIN @lstEntr LC ON LC.DomainId = EDC.DomaineId AND LC.Value = EDC.EntrepriseDescriptionEntrepriseTiersId WHERE EDC.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(entrepriseTiersIds, dac, "CFGIP.EntrepriseDescriptionCommentaire", "lstEntr", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDIC.* FROM CFGIP.EntrepriseDescriptionInfosComptables EDIC INNER JOIN @lstEntr LC ON LC.DomainId = EDIC.DomaineId AND LC.Value = EDIC.EntrepriseDescriptionEntrepriseTiersId WHERE EDIC.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(entrepriseTiersIds, dac, "CFGIP.EntrepriseDescriptionInfosComptables", "lstEntr", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDIF.* FROM CFGIP.EntrepriseDescriptionInfosFiscales EDIF INNER JOIN @lstEntr LC ON LC.DomainId = EDIF.DomaineId AND LC.Value = EDIF.EntrepriseDescriptionEntrepriseTiersId WHERE EDIF.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(entrepriseTiersIds, dac, "CFGIP.EntrepriseDescriptionInfosFiscales", "lstEntr", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDIS.* FROM CFGIP.EntrepriseDescriptionInfosSociales EDIS INNER JOIN @lstEntr LC ON LC.DomainId = EDIS.DomaineId AND LC.Value = EDIS.EntrepriseDescriptionEntrepriseTiersId WHERE EDIS.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(entrepriseTiersIds, dac, "CFGIP.EntrepriseDescriptionInfosSociales", "lstEntr", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT EDITVA.* FROM CFGIP.EntrepriseDescriptionInfosTVA EDITVA INNER JOIN @lstEntr LC ON LC.DomainId = EDITVA.DomaineId AND LC.Value = EDITVA.EntrepriseDescriptionEntrepriseTiersId WHERE EDITVA.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(entrepriseTiersIds, dac, "CFGIP.EntrepriseDescriptionInfosTVA", "lstEntr", dossierSortie);
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Exports the instructions, weekdays and remarks of the delivery addresses. Each table is
        /// matched on AdresseLivraisonId against the set gathered in Exporter.
        /// </summary>
        private static BusinessResult RecuperationDetailAdressesGC(HashSet<Guid> adressesLivraison, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ALC.* FROM GCGestCom.AdresseLivraisonConsignes ALC INNER JOIN @lstAdressesId LA ON LA.DomainId = ALC.DomaineId AND LA.Value = ALC.AdresseLivraisonId AND ALC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(adressesLivraison, dac, "GCGestCom.AdresseLivraisonConsignes", "lstAdressesId", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ALJS.* FROM GCGestCom.AdresseLivraisonJourSemaine ALJS INNER JOIN @lstAdressesId LA ON LA.DomainId = ALJS.DomaineId AND LA.Value = ALJS.AdresseLivraisonId AND ALJS.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(adressesLivraison, dac, "GCGestCom.AdresseLivraisonJourSemaine", "lstAdressesId", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT ALR.* FROM GCGestCom.AdresseLivraisonRemarque ALR INNER JOIN @lstAdressesId LA ON LA.DomainId = ALR.DomaineId AND LA.Value = ALR.AdresseLivraisonId AND ALR.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(adressesLivraison, dac, "GCGestCom.AdresseLivraisonRemarque", "lstAdressesId", dossierSortie);
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Exports the client detail tables keyed by clientsIds, in one session completed only on
        /// success.
        /// </summary>
        private static BusinessResult RecuperationDetailClient(HashSet<Guid> clientsIds, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CT.* FROM GCGestCom.ClientTaxe CT INNER JOIN @lstClient LC ON LC.DomainId = CT.DomaineId AND LC.Value = CT.ClientId AND CT.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientTaxe", "lstClient", dossierSortie);
                }

                // ClientCE, ClientFacturerA and ClientParrain each link two clients. Joining the
                // client set twice keeps a link only when both ends are exported clients. For
                // example, with clients {A, B}, a link A–B is written and a link A–C is not.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT CCE.* FROM GCGestCom.ClientCE CCE " +
                        " INNER JOIN @lstClient C1 ON C1.DomainId = CCE.DomaineId AND C1.Value = CCE.CEId " +
                        " INNER JOIN @lstClient C2 ON C2.DomainId = CCE.DomaineId AND C2.Value = CCE.ClientId " +
                        " WHERE CCE.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientCE", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CC.* FROM GCGestCom.ClientCommentaire CC INNER JOIN @lstClient LC ON LC.DomainId = CC.DomaineId AND LC.Value = CC.ClientId AND CC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientCommentaire", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT CFA.* FROM GCGestCom.ClientFacturerA CFA " +
                       " INNER JOIN @lstClient C1 ON C1.DomainId = CFA.DomaineId AND C1.Value = CFA.ClientOrigineId " +
                       " INNER JOIN @lstClient C2 ON C2.DomainId = CFA.DomaineId AND C2.Value = CFA.ClientDestinationId " +
                       " WHERE CFA.DomaineId = @DOMAINEID"))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientFacturerA", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CFS.* FROM GCGestCom.ClientFoireSalon CFS INNER JOIN @lstClient LC ON LC.DomainId = CFS.DomaineId AND LC.Value = CFS.ClientId AND CFS.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientFoireSalon", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT CPP.* FROM GCGestCom.ClientParrain CPP " +
                        " INNER JOIN @lstClient C1 ON C1.DomainId = CPP.DomaineId AND C1.Value = CPP.ParrainId " +
                        " INNER JOIN @lstClient C2 ON C2.DomainId = CPP.DomaineId AND C2.Value = CPP.ClientId " +
                        " WHERE CPP.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientParrain", "lstClient", dossierSortie);
                }

                // ClientCompte is keyed by ClientTiersId rather than ClientId.
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CC.* FROM CFGIP.ClientCompte CC INNER JOIN @lstClient LC ON LC.DomainId = CC.DomaineId AND LC.Value = CC.ClientTiersId AND CC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "CFGIP.ClientCompte", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT FDC.* FROM GCGestCom.FormeDocumentClient FDC INNER JOIN @lstClient LC ON LC.DomainId = FDC.DomaineId AND LC.Value = FDC.ClientId AND FDC.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.FormeDocumentClient", "lstClient", dossierSortie);
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Exports the date, list, numeric and text free-zone values of the clients, each matched
        /// on ClientId.
        /// </summary>
        private static BusinessResult RecuperationTiersZonesLibres(HashSet<Guid> clientsIds, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CZLD.* FROM GCGestCom.ClientZoneLibreDate CZLD INNER JOIN @lstClient LC ON LC.DomainId = CZLD.DomaineId AND LC.Value = CZLD.ClientId AND CZLD.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientZoneLibreDate", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CZLL.* FROM GCGestCom.ClientZoneLibreListe CZLL INNER JOIN @lstClient LC ON LC.DomainId = CZLL.DomaineId AND LC.Value = CZLL.ClientId AND CZLL.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientZoneLibreListe", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CZLN.* FROM GCGestCom.ClientZoneLibreNumerique CZLN INNER JOIN @lstClient LC ON LC.DomainId = CZLN.DomaineId AND LC.Value = CZLN.ClientId AND CZLN.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientZoneLibreNumerique", "lstClient", dossierSortie);
                }

                using (DataAccessCommand dac = dataSession.CreateSqlCommand("SELECT DISTINCT CZLT.* FROM GCGestCom.ClientZoneLibreTexte CZLT INNER JOIN @lstClient LC ON LC.DomainId = CZLT.DomaineId AND LC.Value = CZLT.ClientId AND CZLT.DomaineId = @DOMAINEID "))
                {
                    LireEtExporterTable(clientsIds, dac, "GCGestCom.ClientZoneLibreTexte", "lstClient", dossierSortie);
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Binds idsUnique as the table-valued parameter named typeTableName, runs dac and writes
        /// the rows to tableName.idc. It returns the loaded table so the caller can collect further
        /// Ids. The caller creates and disposes dac.
        /// </summary>
        private static DataTable LireEtExporterTable(HashSet<Guid> idsUnique, DataAccessCommand dac, string tableName, string typeTableName, string dossierSortie)
        {
            bool isIdsUniqueEmpty = false;
            // A table-valued parameter with no rows is avoided by adding Guid.Empty. The set
            // belongs to the caller, so it is changed for the length of the call.
            if (EnumerableHelper.IsNullOrEmpty(idsUnique))
            {
                idsUnique.Add(Guid.Empty);
                isIdsUniqueEmpty = true;
            }

            // The domain is set only when the SQL text contains @DOMAINEID. The test is an exact,
            // case-sensitive string match.
            if (dac.CommandText.Contains("@DOMAINEID"))
            {
                dac.SetParam("DomaineId", GCService.RenvoyerDomaine());
            }

            dac.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(idsUnique, typeTableName));

            DataTable result;
            using (DataAccessReaderResult r = dac.ExecuteReader())
            {
                result = ExporterEnIDC(r, tableName, dossierSortie);
            }

            // Clearing is correct only because nothing else was added during the call. For
            // example, {} becomes {Guid.Empty} for the query and {} again here.
            if (isIdsUniqueEmpty)
            {
                idsUnique.Clear();
            }

            return result;
        }

        /// <summary>
        /// Exports every row of nomTable, whatever the domain. The name is inserted into the SQL
        /// text as it is, so it must be a valid table name.
        /// </summary>
        private static BusinessResult ExporterTable(string nomTable, string dossierSortie)
        {
            BusinessResult result = new BusinessResult();

            using (var dataSession = new GCDataAccessSession(result, typeof(SynchroSaisieDecentraliseeDAL)))
            {
                // Logs the table name before the query, so a failing dump can be traced to its
                // table.
                Trace.WriteLine("Export complet de la table : " + nomTable, TraceLevel.Info);
                string sql = "SELECT * FROM " + nomTable + " ";
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(sql))
                {
                    using (DataAccessReaderResult dar = dataCommand.ExecuteReader())
                    {
                        ExporterEnIDC(dar, nomTable, dossierSortie);
                    }
                }

                // The session is completed only when no failure was recorded in this method's
                // result.
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads all the reader's rows into a DataTable named after the table, writes it to
        /// dossierSortie as &lt;table&gt;.idc, logs the row count and returns the table.
        /// FileMode.Create replaces an existing file, so if one table name is exported twice, only
        /// the last export is kept.
        /// </summary>
        private static DataTable ExporterEnIDC(DataAccessReaderResult result, string table, string dossierSortie)
        {
            DataTable dataTable = new DataTable(table);
            // Invariant culture is set on the table and on its DataSet, so culture-dependent
            // comparisons inside them do not vary with the machine's settings.
            dataTable.Locale = CultureInfo.InvariantCulture;
            // Load reads the reader to its end. The returned table remains usable after the caller
            // disposes the reader.
            dataTable.Load(result);
            using (var dataSet = new DataSet())
            {
                dataSet.Locale = CultureInfo.InvariantCulture;
                dataSet.Tables.Add(dataTable);

                // The DataSet holds only the one table added above, so this loop writes exactly
                // one file.
                foreach (DataTable dt in dataSet.Tables)
                {
                    using (FileStream writer = new FileStream(Path.Combine(dossierSortie, dt.TableName + ".idc"), FileMode.Create))
                    {
                        // CreateFrom is given the table and the open stream. The returned
                        // container is disposed straight away, before the using closes the file.
                        DataContainer.CreateFrom(dt, writer).Dispose();
                    }
                }
            }

            // The row count is formatted with the current culture only for the trace line. It does
            // not affect the written file.
            Trace.WriteLine("Table = " + table + " Enregistrements = " + dataTable.Rows.Count.ToString(CultureInfo.CurrentCulture), TraceLevel.Info);
            return dataTable;
        }
    }
}
