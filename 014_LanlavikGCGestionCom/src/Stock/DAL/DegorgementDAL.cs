/*
 * Reads, writes and purges the database rows of a dégorgement and its attached rows: destination,
 * retour doseuse, BVD lies, liqueur MCR details and fournitures. Most queries are filtered on the
 * domain returned by GCService.RenvoyerDomaine. Each public method opens its own
 * GCDataAccessSession bound to a BusinessResult and calls Complete only while that result still
 * reports success. Saves are UPDATE-then-INSERT upserts. Loading joins the main row to its
 * attached rows in one query and folds the resulting rows back into one object, then reads the
 * fournitures separately. Valuation methods copy PMPA and cost prices onto the stored rows and
 * onto the matching stock movement lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Metier;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Produits;
using Lanlavik.GC.ParametreLocalisation;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Public;
using Lanlavik.GC.GestionCom.Vente.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe static dédiée aux opérations d'accès aux données de la classe Degorgement
    /// </summary>
    public static class DegorgementDAL
    {

        /// <summary>
        /// Shared FROM clause for both loading queries. Degorgement and its destination use an
        /// inner join, so a dégorgement with no destination row is never returned. Retour doseuse,
        /// BVD lies and MCR details use left outer joins, so they only add nullable columns. Every
        /// join also matches on DomaineId. Because MCR details are one-to-many, a dégorgement with
        /// three details yields three rows. The per-row readers and the DISTINCT in
        /// ChargerDegorgementsAvecFiltre rely on this shape.
        /// </summary>
        private const string _jointureSelect = " FROM GCGestCom.Degorgement d " +
                                                " INNER JOIN GCGestCom.DegorgementDestination dd " +
                                                "ON d.id = dd.DegorgementId AND d.DomaineId = dd.DomaineId " +
                                           " LEFT OUTER JOIN GCGestCom.DegorgementRetourDoseuse rd " +
                                                 "ON d.id = rd.DegorgementId AND d.DomaineId = rd.DomaineId" +
                                           " LEFT OUTER JOIN GCGestCom.DegorgementBVDLies bvd " +
                                                 "ON d.id = bvd.DegorgementId AND d.DomaineId = bvd.DomaineId " +
                                           " LEFT OUTER JOIN GCGestCom.DegorgementLiqueurMCRDetail mcr " +
                                                 "ON d.id = mcr.DegorgementId AND d.DomaineId = mcr.DomaineId " +
                                           " ";

        #region Opérations d'écriture

        /// <summary>
        /// Upserts the main dégorgement row, then writes the domain's dégorgement settings, both in
        /// one session. Complete is reached only if both statements left the result successful. Any
        /// failure in the first statement skips the settings update and leaves the session
        /// uncompleted.
        /// </summary>
        public static BusinessResult SauverDegorgement(Degorgement degorgement, ParamDegorgement paramDegorgement)
        {
            Requires.NotNull(degorgement, "degorgement");
            Requires.NotNull(paramDegorgement, "paramDegorgement");

            // The row is updated by DomaineId and Id. If the UPDATE touched no row (@@ROWCOUNT =
            // 0), the same values are inserted instead. The same call therefore both creates and
            // modifies a dégorgement, and a given Id never produces two rows.
            const string requete = @"UPDATE GCGestCom.Degorgement SET 
                                                MvtComptaMatId = @MVTCOMPTAMATID, 
                                                SocieteId = @SOCIETEID, 
                                                DepotId = @DEPOTID, 
                                                LotId = @LOTID, 
                                                NbBouteilles = @NBBOUTEILLES, 
                                                Dose = @DOSE,         
                                                MvtStockId = @MVTSTOCKID, 
                                                NrPiece = @NRPIECE, 
                                                VolumePerte = @VOLUMEPERTE, 
                                                Dt = @DT, 
                                                DtSysteme = @DTSYSTEME,
                                                MillesimeId = @MILLESIMEID,
                                                CondiProduitId = @CONDIID,
                                                CuveeId = @CUVEEID,
                                                DetentionDroitId = @DETENTIONDROITID,
                                                EtatFiscalLogeId = @ETATFISCALLOGEID,
                                                UniteStockId = @UNITESTOCKID,
                                                ProduitId = @PRODUITID,
                                                EmplacementId = @EMPLACEMENTID,
                                                PMPAProduitUtilise = @PMPAPRODUITUTILISE
                                                WHERE DomaineId = @DOMAINEID AND Id = @ID 
                            IF @@ROWCOUNT=0 
INSERT INTO GCGestCom.Degorgement (DomaineId, Id, MvtComptaMatId, SocieteId,DepotId, LotId, NbBouteilles, Dose, MvtStockId, NrPiece, VolumePerte, Dt, DtSysteme,MillesimeId,CondiProduitId,CuveeId,DetentionDroitId,EtatFiscalLogeId,UniteStockId,ProduitId,EmplacementId,PMPAProduitUtilise) VALUES (@DOMAINEID, @ID, @MVTCOMPTAMATID, @SOCIETEID,@DEPOTID, @LOTID,@NBBOUTEILLES, @DOSE, @MVTSTOCKID, @NRPIECE, @VOLUMEPERTE, @DT, @DTSYSTEME,@MILLESIMEID,@CONDIID,@CUVEEID,@DETENTIONDROITID,@ETATFISCALLOGEID,@UNITESTOCKID,@PRODUITID,@EMPLACEMENTID,@PMPAPRODUITUTILISE)";

            // Only an UPDATE here, keyed on DomaineId alone. If the domain has no ParamDegorgement
            // row, the statement changes nothing and still counts as success.
            const string requetegamma1 = @"UPDATE Cuverie.ParamDegorgement 
                                              SET ConcentrationMCR = @CONCENTRATIONMCR, 
                                                NumerotationAutomatique = @NUMEROTATIONAUTOMATIQUE, 
                                                DernierTypeAdditionDegorgementId = @DERNIERTYPEADDITIONDEGORGEMENTID, 
                                                ExpanderBVD = @EXPANDERBVD, 
                                                ExpanderRetourDoseuse = @EXPANDERRETOURDOSEUSE 
                                            WHERE DomaineId = @DOMAINEID";
            
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", degorgement.Id);
                    command.SetParam("MVTCOMPTAMATID", degorgement.MvtComptaMatId);
                    command.SetParam("SOCIETEID", degorgement.SocieteId);
                    command.SetParam("DEPOTID", degorgement.DepotId);
                    // Lot, product, millésime, conditionnement, cuvée, droit, état fiscal and
                    // stock-unit columns are all read from degorgement.Produit. That object must
                    // therefore be set, even though the Requires checks above only cover the two
                    // parameters.
                    command.SetParam("LOTID", degorgement.Produit.LotId);
                    command.SetParam("NBBOUTEILLES", degorgement.NbBouteilles);
                    command.SetParam("DOSE", degorgement.Dose);
                    command.SetParam("MVTSTOCKID", degorgement.MvtStockId);
                    command.SetParam("NRPIECE", degorgement.NrPiece);
                    command.SetParam("VOLUMEPERTE", degorgement.VolumePerte);
                    command.SetParam("DT", degorgement.Dt);
                    command.SetParam("DTSYSTEME", degorgement.DtSysteme);
                    command.SetParam("PRODUITID", degorgement.Produit.Id);
                    command.SetParam("MILLESIMEID", degorgement.Produit.MillesimeId);
                    command.SetParam("CONDIID", degorgement.Produit.CondiId);
                    command.SetParam("CUVEEID", degorgement.Produit.CuveeId);
                    command.SetParam("DETENTIONDROITID", degorgement.Produit.DetentionDroitId);
                    command.SetParam("ETATFISCALLOGEID", degorgement.Produit.EtatFiscalId);
                    command.SetParam("UNITESTOCKID", degorgement.Produit.UniteStockId);
                    command.SetParam("EMPLACEMENTID", degorgement.EmplacementId);
                    command.SetParam("PMPAPRODUITUTILISE", degorgement.PMPAProduitUtilise);
                    command.ExecuteNonQuery();
                }

                // The settings statement runs only after the dégorgement upsert succeeded, so a
                // failed upsert never leaves the settings changed on their own.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(requetegamma1))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CONCENTRATIONMCR", paramDegorgement.ConcentrationMCR);
                        command.SetParam("NUMEROTATIONAUTOMATIQUE", paramDegorgement.NumerotationAutomatique);
                        // DernierTypeAddition is stored through GetDataValue rather than as the
                        // object itself, so the column receives the value that type exposes for
                        // persistence.
                        command.SetParam("DERNIERTYPEADDITIONDEGORGEMENTID", paramDegorgement.DernierTypeAddition.GetDataValue());
                        command.SetParam("EXPANDERBVD", paramDegorgement.ExpanderBVD);
                        command.SetParam("EXPANDERRETOURDOSEUSE", paramDegorgement.ExpanderRetourDoseuse);
                        command.ExecuteNonQuery();
                    }
                }
                
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Upserts each liqueur MCR detail of a dégorgement and attaches it through DegorgementId.
        /// The work happens in a session whose own result is merged into the returned one.
        /// </summary>
        public static BusinessResult SauverDegorgementListeLiqueurMCRDetail(Guid degorgementId, List<DegorgementLiqueurMCRDetail> listeLiqueurMCRDetail)
        {
            var genericResult = new BusinessResult();

            // A null list returns a successful result without touching the database. An empty list
            // opens a session, executes nothing and completes it.
            if (listeLiqueurMCRDetail != null)
            {
                const string requete = @"UPDATE GCGestCom.DegorgementLiqueurMCRDetail SET 
                                                DepotId = @DEPOTID, 
                                                LotId = @LOTID, 
                                                ProduitId = @PRODUITID, 
                                                Volume = @VOLUME, 
                                                ContenantId = @CONTENANTID,
                                                PMPADetail = @PMPADETAIL
                                                WHERE DomaineId = @DOMAINEID AND Id = @ID 
                            IF @@ROWCOUNT=0 
INSERT INTO GCGestCom.DegorgementLiqueurMCRDetail (DomaineId, Id, DepotId, LotId, ProduitId, Volume, DegorgementId, ContenantId, PMPADetail) VALUES(@DOMAINEID, @ID, @DEPOTID, @LOTID,@PRODUITID,@VOLUME, @DEGORGEMENTID, @CONTENANTID, @PMPADETAIL) ";

                var result = new BusinessResult();
                using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(requete))
                    {
                        foreach (DegorgementLiqueurMCRDetail gl in listeLiqueurMCRDetail)
                        {
                            // Rows without an identifier get a fresh Guid written back onto the
                            // caller's object. A later save of the same list then updates these
                            // rows instead of inserting them again.
                            if (gl.Id.IsNullOrEmpty())
                                gl.Id = Guid.NewGuid();

                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("ID", gl.Id);
                            command.SetParam("DEPOTID", gl.DepotId);
                            command.SetParam("LOTID", gl.LotId);
                            command.SetParam("PRODUITID", gl.ProduitId);
                            command.SetParam("VOLUME", gl.Volume);
                            command.SetParam("DEGORGEMENTID", degorgementId);
                            command.SetParam("CONTENANTID", gl.ContenantId);
                            command.SetParam("PMPADETAIL", gl.PMPADetail);
                            command.ExecuteNonQuery();
                            // One command object is reused for every detail. Clearing the
                            // parameters after each execution lets the next iteration set them
                            // again from scratch.
                            command.ClearParams();
                        }

                        // Complete is decided after the whole loop, so a failure on any detail
                        // leaves every detail of the batch uncompleted together.
                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }
                    }
                }
                // The inner result is merged into the outer one only when the list was not null,
                // which is why a null list always returns success.
                genericResult.Merge(result);
            }
            return genericResult;
        }

        /// <summary>
        /// Upserts the single destination row of a dégorgement: bottles obtained, depot, location,
        /// product characteristics, nomenclature, client and cost price.
        /// </summary>
        public static BusinessResult SauverDegorgementDestination(Guid degorgementId, DegorgementDestination degorgementDestination)
        {
            Requires.NotNull(degorgementDestination, "degorgementDestination");
            // Unlike the list tables, the row is matched by DomaineId and DegorgementId rather
            // than by its own Id. Each dégorgement therefore has at most one destination row, and
            // saving again overwrites it.
            const string requete = @"UPDATE GCGestCom.DegorgementDestination SET 
                             NbBouteilles = @NBBOUTEILLES,  
                            DEPOTID = @DEPOTID, 
                            LotId = @LOTID,  
                            ProduitId = @PRODUITID, 
                            MillesimeId = @MILLESIMEID,
                            CondiProduitId = @CONDIID,
                            CuveeId = @CUVEEID,
                            DetentionDroitId = @DETENTIONDROITID,
                            EtatFiscalLogeId = @ETATFISCALLOGEID,
                            UniteStockId = @UNITESTOCKID,
                            EmplacementId = @EMPLACEMENTID,
                            PrixRevient = @PRIXREVIENT,
                            NomenclatureId = @NOMENCLATUREID ,
                            ClientId = @CLIENTID
                            WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID 
                            IF @@ROWCOUNT=0 
INSERT INTO GCGestCom.DegorgementDestination (DomaineId, DegorgementId, NbBouteilles,  DepotId, LotId, ProduitId, MillesimeId,CondiProduitId,CuveeId,DetentionDroitId,EtatFiscalLogeId,UniteStockId,EmplacementId,NomenclatureId,ClientId,PrixRevient) VALUES (@DOMAINEID, @DEGORGEMENTID, @NBBOUTEILLES,@DEPOTID,@LOTID, @PRODUITID, @MILLESIMEID,@CONDIID,@CUVEEID,@DETENTIONDROITID,@ETATFISCALLOGEID,@UNITESTOCKID,@EMPLACEMENTID,@NOMENCLATUREID,@CLIENTID, @PRIXREVIENT)";

            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGORGEMENTID", degorgementId);
                    command.SetParam("NBBOUTEILLES", degorgementDestination.NbBouteilles);
                    command.SetParam("DEPOTID", degorgementDestination.DepotId);
                    // Every product column below is read from degorgementDestination.Produit, so
                    // that object must be set before the call.
                    command.SetParam("LOTID", degorgementDestination.Produit.LotId);
                    command.SetParam("PRODUITID", degorgementDestination.Produit.Id);
                    command.SetParam("MILLESIMEID", degorgementDestination.Produit.MillesimeId);
                    command.SetParam("CONDIID", degorgementDestination.Produit.CondiId);
                    command.SetParam("CUVEEID", degorgementDestination.Produit.CuveeId);
                    command.SetParam("DETENTIONDROITID", degorgementDestination.Produit.DetentionDroitId);
                    command.SetParam("ETATFISCALLOGEID", degorgementDestination.Produit.EtatFiscalId);
                    command.SetParam("UNITESTOCKID", degorgementDestination.Produit.UniteStockId);
                    command.SetParam("EMPLACEMENTID", degorgementDestination.EmplacementId);
                    command.SetParam("NOMENCLATUREID",degorgementDestination.NomenclatureId);
                    command.SetParam("CLIENTID", degorgementDestination.ClientId);
                    // The column PrixRevient receives PrixRevientArticleFabrique.
                    // CreerDegorgementDestinationDepuisDataReader reads it back into that same
                    // property.
                    command.SetParam("PRIXREVIENT", degorgementDestination.PrixRevientArticleFabrique);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                // Returning inside the using block still disposes the session after the return
                // value is computed, so Complete has already been decided by then.
                return result;
            }
        }

        /// <summary>
        /// Upserts the fournitures of a dégorgement, one row per item matched by its own Id. Items
        /// without an Id receive a new Guid on the caller's object. A null list returns success at
        /// once.
        /// </summary>
        public static BusinessResult SauverDegorgementListeFourniture(Guid degorgementId, List<DegorgementFourniture> listeFourniture)
        {
            var genericResult = new BusinessResult();

            if (listeFourniture != null)
            {
                // The UPDATE also rewrites DegorgementId. A fourniture row found by Id is
                // therefore attached to the dégorgement given here, whatever it pointed to before.
                const string requete = @"UPDATE GCGestCom.DegorgementFourniture SET 
                                                DepotId = @DEPOTID, 
                                                LotId = @LOTID, 
                                                ProduitId = @PRODUITID, 
                                                Quantite = @QUANTITE,
                                                QuantiteDispo = @QUANTITEDISPO, 
                                                FournisseurId = @FOURNISSEURID,
                                                UniteStockId = @UNITESTOCKID, 
                                                DegorgementId = @DEGORGEMENTID ,
                                                Pmpa = @PMPA
                                                WHERE DomaineId = @DOMAINEID AND Id = @ID 
                            IF @@ROWCOUNT=0 
INSERT INTO GCGestCom.DegorgementFourniture (DomaineId, Id, Quantite, QuantiteDispo, DepotId, LotId, ProduitId, FournisseurId, UniteStockId, DegorgementId) VALUES(@DOMAINEID, @ID, @QUANTITE, @QUANTITEDISPO, @DEPOTID, @LOTID,@PRODUITID,@FOURNISSEURID, @UNITESTOCKID, @DEGORGEMENTID) ";

                // The session is bound directly to the returned result rather than to an
                // intermediate one, so failures land in genericResult without a Merge.
                using (var session = new GCDataAccessSession(genericResult, typeof(DegorgementDAL)))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(requete))
                    {
                        foreach (DegorgementFourniture glf in listeFourniture)
                        {
                            if (glf.Id.IsNullOrEmpty())
                                glf.Id = Guid.NewGuid();

                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("ID", glf.Id);
                            command.SetParam("DEPOTID", glf.DepotId);
                            command.SetParam("LOTID", glf.LotId);
                            command.SetParam("PRODUITID", glf.ProduitId);
                            command.SetParam("QUANTITE", glf.Quantite);
                            command.SetParam("DEGORGEMENTID", degorgementId);
                            command.SetParam("QUANTITEDISPO", glf.QuantiteDispo);
                            command.SetParam("FOURNISSEURID", glf.FournisseurId);
                            command.SetParam("UNITESTOCKID", glf.UniteStockId);
                            command.SetParam("PMPA", glf.Pmpa);
                            command.ExecuteNonQuery();
                            // Parameters are cleared after each execution because the same command
                            // serves every item of the list.
                            command.ClearParams();
                        }

                        if (genericResult.IsSuccess)
                        {
                            session.Complete();
                        }
                    }
                }
            }
            return genericResult;
        }
        
        /// <summary>
        /// Upserts the single BVD lies row of a dégorgement, keyed by DomaineId and DegorgementId,
        /// with its depot, volume, product and container.
        /// </summary>
        public static BusinessResult SauverDegorgementBVDLies(Guid degorgementId, DegorgementBVDLies degorgementBVDLies)
        {
            Requires.NotNull(degorgementBVDLies, "degorgementBVDLies");

            // Same update-or-insert pattern as the other saves: when the UPDATE matches no row,
            // the INSERT creates it with the same parameters.
            const string requete = @"UPDATE GCGestCom.DegorgementBVDLies SET DepotId = @DEPOTID, Volume = @VOLUME, ProduitId = @PRODUITID,ContenantId = @CONTENANTID WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID IF @@ROWCOUNT=0 INSERT INTO GCGestCom.DegorgementBVDLies (DomaineId, DegorgementId, DepotId, Volume, ProduitId, ContenantId) VALUES (@DOMAINEID, @DEGORGEMENTID, @DEPOTID,@VOLUME,@PRODUITID,@CONTENANTID)";
            
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGORGEMENTID", degorgementId);
                    command.SetParam("DEPOTID", degorgementBVDLies.DepotId);
                    command.SetParam("VOLUME", degorgementBVDLies.Volume);
                    command.SetParam("PRODUITID", degorgementBVDLies.ProduitId);
                    command.SetParam("CONTENANTID",degorgementBVDLies.ContenantId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }

        /// <summary>
        /// Upserts the single retour doseuse row of a dégorgement. The logic mirrors
        /// SauverDegorgementBVDLies but targets its own table.
        /// </summary>
        public static BusinessResult SauverDegorgementRetourDoseuse(Guid degorgementId, DegorgementRetourDoseuse degorgementRetourDoseuse)
        {
            Requires.NotNull(degorgementRetourDoseuse, "degorgementRetourDoseuse");
            const string requete = "UPDATE GCGestCom.DegorgementRetourDoseuse SET DepotId = @DEPOTID, Volume = @VOLUME, ProduitId = @PRODUITID, ContenantId = @CONTENANTID WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID IF @@ROWCOUNT=0 INSERT INTO GCGestCom.DegorgementRetourDoseuse (DomaineId, DegorgementId, DepotId, Volume, ProduitId, ContenantId) VALUES (@DOMAINEID, @DEGORGEMENTID, @DEPOTID,@VOLUME,@PRODUITID,@CONTENANTID)";

            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGORGEMENTID", degorgementId);
                    command.SetParam("DEPOTID", degorgementRetourDoseuse.DepotId);
                    command.SetParam("VOLUME", degorgementRetourDoseuse.Volume);
                    command.SetParam("PRODUITID", degorgementRetourDoseuse.ProduitId);
                    command.SetParam("CONTENANTID",degorgementRetourDoseuse.ContenantId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }

        /// <summary>
        /// Deletes only the main Degorgement row for this domain and Id. Attached rows are removed
        /// by the separate Supprimer methods below, each called on its own.
        /// </summary>
        public static BusinessResult SupprimerDegorgement(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.Degorgement WHERE DomaineId = @DOMAINEID AND Id = @ID";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", degorgementId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the retour doseuse row of a dégorgement. The statement runs inside a
        /// GCDataAccessSessionDelete scope.
        /// </summary>
        public static BusinessResult SupprimerDegorgementRetourDoseuse(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.DegorgementRetourDoseuse WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof (DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // The scope object is built from the session, the command, the GCGestCom
                    // schema and table constants and the dégorgement Id. It is disposed right
                    // after the DELETE executes. Only the retour doseuse, BVD lies and destination
                    // deletions use such a scope.
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.DegorgementRetourDoseuse, degorgementId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DEGORGEMENTID", degorgementId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the BVD lies row of a dégorgement inside a GCDataAccessSessionDelete scope,
        /// following the same pattern as SupprimerDegorgementRetourDoseuse.
        /// </summary>
        public static BusinessResult SupprimerDegorgementBVDLies(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.DegorgementBVDLies WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof (DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.DegorgementBVDLies, degorgementId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DEGORGEMENTID", degorgementId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the destination row of a dégorgement inside a GCDataAccessSessionDelete scope
        /// built for the DegorgementDestination table.
        /// </summary>
        public static BusinessResult SupprimerDegorgementDestination(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.DegorgementDestination WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof (DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.DegorgementDestination, degorgementId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DEGORGEMENTID", degorgementId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every liqueur MCR detail of the dégorgement in one statement, matched on
        /// DegorgementId, without a GCDataAccessSessionDelete scope.
        /// </summary>
        public static BusinessResult SupprimerDegorgementListeLiqueurMCRDetail(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.DegorgementLiqueurMCRDetail WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID ";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGORGEMENTID", degorgementId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every fourniture row of the dégorgement in one statement, matched on
        /// DegorgementId, without a GCDataAccessSessionDelete scope.
        /// </summary>
        public static BusinessResult SupprimerDegorgementListeFourniture(Guid degorgementId)
        {
            const string requete = "DELETE FROM GCGestCom.DegorgementFourniture WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID ";
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGORGEMENTID", degorgementId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion Opérations d'écriture

        #region Opérations de lecture

        #region Opérations sur un « Degorgement »

        #region Filtre basé sur une clé de données uniques, ou un critère de filtre 

        /// <summary>
        /// Loads one dégorgement with its attached rows in two queries on the same session. The
        /// first query builds the object and its MCR details from the joined rows. The second reads
        /// the fournitures and appends them to the destination. If no row matches, the result
        /// succeeds with a null Value and the fourniture list is not attached.
        /// </summary>
        public static BusinessResult<Degorgement> ChargerDegorgement(Guid degorgementId, bool chargerCommentaireCinquantePremierCaractere)
        {
            String requete1 = @"SELECT 
                                    d.Id,
                                    d.MvtComptaMatId,
                                    d.SocieteId,
                                    d.DepotId,
                                    d.LotId,
                                    d.NbBouteilles,
                                    d.Dose,
                                    d.MvtStockId,
                                    d.NrPiece,
                                    d.VolumePerte,
                                    d.Dt,
                                    d.DtSysteme,
                                    d.ProduitId,
                                    d.MillesimeId ,
                                    d.CuveeId ,
                                    d.CondiProduitId ,
                                    d.DetentionDroitId ,
                                    d.EtatFiscalLogeId ,
                                    d.UniteStockId ,
                                    d.EmplacementId ,
                                    d.PMPAProduitUtilise ,
                                    dd.NbBouteilles as NbBouteillesDegorgees, 
                                    dd.DepotId as DestinationDepotId,
                                    dd.LotId as DestinationLotId,
                                    dd.ProduitId as DestinationProduitId,
                                    dd.MillesimeId as DestinationMillesimeId ,
                                    dd.CuveeId as DestinationCuveeId ,
                                    dd.CondiProduitId as DestinationCondiId ,
                                    dd.DetentionDroitId as DestinationDetentionDroitId ,
                                    dd.EtatFiscalLogeId as DestinationEtatFiscalLogeId ,
                                    dd.UniteStockId as DestinationUniteStockId ,
                                    dd.EmplacementId as DestinationEmplacementId ,
                                    dd.NomenclatureId,
                                    dd.ClientId,
                                    dd.PrixRevient,
                                    rd.DepotId as RetourDoseuseDepotId,
                                    rd.Volume as RetourDoseuseVolume,
                                    rd.ProduitId as RetourDoseuseProduitId,
                                    rd.ContenantId as RetourDoseuseContenantId,
                                    bvd.DepotId as BVDLiesDepotId,
                                    bvd.Volume as BVDLiesVolume,
                                    bvd.ProduitId as BVDLiesProduitId,
                                    bvd.ContenantId as BVDLiesContenantId,
                                    mcr.Id as LiqueurMCRDetailId,
                                    mcr.DepotId as LiqueurMCRDetailDepotId,
                                    mcr.LotId  as LiqueurMCRDetailLotId,
                                    mcr.ProduitId as LiqueurMCRDetailProduitId,
                                    mcr.Volume,
                                    mcr.ContenantId as LiqueurMCRDetailContenantId,
                                    mcr.DegorgementId as LiqueurMCRDegorgementId ,
                                    mcr.PMPADetail
                                ";

            // The query is assembled in three parts: columns, then the shared joins, then the
            // WHERE. The optional comment column and its join can then be inserted between them.
            String jointure = _jointureSelect;
            String requeteEnd = " WHERE d.DomaineId = @DOMAINEID AND d.Id = @ID;";
            

            // The optional comment adds a SUBSTRING column and a left outer join on
            // DegorgementCommentaire. A dégorgement without a comment still loads, with a null
            // comment value.
            if (chargerCommentaireCinquantePremierCaractere)
            {
                requete1 += ", SUBSTRING(c.Commentaire,0,50) AS Commentaire ";
                jointure += " LEFT OUTER JOIN GCGestCom.DegorgementCommentaire c ON d.DomaineId = c.DomaineId AND  d.Id = c.DegorgementId ";
            }

            var requete = requete1 + jointure + requeteEnd ;
            // The fournitures are read from their own table with a separate query. Joining them
            // into the main query would multiply its rows by the number of MCR details.
            const String requeteFourniture = @" SELECT 
                                                        d.Id, 
                                                        d.Quantite, 
                                                        d.QuantiteDispo, 
                                                        d.LotId, 
                                                        d.ProduitId, 
                                                        d.DepotId, 
                                                        d.FournisseurId, 
                                                        d.UniteStockId,
                                                        d.Pmpa
                                                FROM GCGestCom.DegorgementFourniture d 
                                                WHERE d.DomaineId = @DOMAINEID AND d.DegorgementId = @ID";

            var result = new BusinessResult<Degorgement>();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", degorgementId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {

                        // Read is called once here. After that, CreerDegorgementDepuisDataReader
                        // advances the reader itself, consuming every row of the same dégorgement,
                        // and reports through lecture whether a row remains. For example, with
                        // three MCR details the first call reads all three rows and returns with
                        // lecture false.
                        bool lecture = dataReader.Read();
                        while (lecture)
                        {
                            Degorgement degot = CreerDegorgementDepuisDataReader(dataReader, out lecture,chargerCommentaireCinquantePremierCaractere);
                            if (result.IsSuccess)
                            {
                                result.Value = degot;
                            }
                        }
                    }
                }
                
                // Fournitures are queried only when the main read succeeded. They are attached
                // only when a dégorgement was actually found, since a missing destination row
                // means Value is still null.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(requeteFourniture))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", degorgementId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            var lf = CreerListeDegorgementFournitureDepuisDataReader(dataReader);
                            if (result.IsSuccess && result.Value != null)
                            {
                                // The fournitures are stored on the destination object, not
                                // directly on the dégorgement, which is where
                                // MettreAJourSuiteValorisation later looks for them.
                                result.Value.DegorgementDestination.ListeDegorgementFourniture.AddRange(lf);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a list of piece numbers to the Ids of the dégorgements that carry them in the
        /// current domain. Numbers with no matching dégorgement simply produce nothing.
        /// </summary>
        public static BusinessResult<List<Guid>> DonnerListeIdepuisNrPiece(List<int> listeNrPiece)
        {

            var businessResult = new BusinessResult<List<Guid>>
            {
                Value = new List<Guid>()
            };

            // A null or empty list returns a successful result holding an empty list, without
            // opening a session.
            if (listeNrPiece.IsNullOrEmpty())
            {
                return businessResult;
            }

            Requires.NotNull(listeNrPiece, "listeNrPiece");
            
            using (var session = new GCDataAccessSession(businessResult, typeof(DegorgementDAL)))
            {
                using (var command = session.CreateSqlCommand(""))
                {
                    // The numbers are sent as a table-valued parameter, each line pairing the
                    // domain with one number. If a number is listed twice, it adds two lines and
                    // the join returns the matching Id twice.
                    var tableParamDomaine = new DataAccessTableParameterDomainInt("@ListeNrPiece");
                    foreach (var item in listeNrPiece)
                    {
                        tableParamDomaine.AddLine(GCService.RenvoyerDomaine(), item);
                    }
                    command.SetParam(tableParamDomaine);
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    // The command text is set after the parameters because the command was created
                    // with empty text. The inner join keeps only dégorgements whose NrPiece
                    // appears in the table for the same domain.
                    command.CommandText = @"SELECT D.Id FROM GcGestCom.Degorgement D " +
                                            " INNER JOIN @ListeNrPiece LISTENRPIECE ON LISTENRPIECE.DomainId=D.DomaineId " +
                                                                      " AND LISTENRPIECE.[Value] = D.NrPiece " +
                                          " WHERE D.DomaineId = @DOMAINEID " ;

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            businessResult.Value.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        
        /// <summary>
        /// Met à jour le PMPA sur le degorgement, la desti, la fourniture et sur les mouvements de stocks et détails correspondants
        /// </summary>
        /// <param name="degorgement">Degorgement à mettre à jour</param>
        public static BusinessResult MettreAJourSuiteValorisation(Degorgement  degorgement)
        {
            var genericResult = new BusinessResult();
            using (var session = new GCDataAccessSession(genericResult, typeof(DegorgementDAL)))
            {
                // The stock movement referenced by MvtStockId is loaded first. Its detail lines
                // are searched below to find which entry and exit lines receive the new prices.
                MvtStock mvtStock=MvtStockDAL.ChargerMvtStock(degorgement.MvtStockId,genericResult);

                const string requeteDegorgement = @"UPDATE GCGestCom.Degorgement SET PMPAProduitUtilise=@PMPAPRODUITUTILISE WHERE DomaineId = @DOMAINEID AND Id=@ID";
                using (var command = session.CreateSqlCommand(requeteDegorgement))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, degorgement.Id);
                    command.SetParam("@PMPAPRODUITUTILISE", degorgement.PMPAProduitUtilise);
                    command.ExecuteNonQuery();
                }
                // Each step returns early on failure, so Complete is never called and none of the
                // following updates run.
                if (!genericResult.IsSuccess) return genericResult;

                const string requeteDesti = @"UPDATE GCGestCom.DegorgementDestination SET PrixRevient=@PRIXREVIENT WHERE DomaineId = @DOMAINEID AND DegorgementId=@ID";
                using (var command = session.CreateSqlCommand(requeteDesti))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, degorgement.Id);
                    command.SetParam("@PRIXREVIENT", degorgement.DegorgementDestination.PrixRevientArticleFabrique);
                    command.ExecuteNonQuery();
                }
                if (!genericResult.IsSuccess) return genericResult;

                // The entry line is the first detail whose direction code equals Entree, ignoring
                // case, and whose product is the destination product. Its unit price becomes the
                // destination cost price. If no such line exists, the step is skipped without
                // error.
                var mvtStockDetailEntree = mvtStock.MvtStockDetail.FirstOrDefault(mvt => 
                    String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase) 
                    && degorgement.DegorgementDestination.Produit.Id.Equals(mvt.ProduitId));
                if (mvtStockDetailEntree != null)
                {
                    const string requeteMvtStockDetailEntree = @"UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id=@ID";
                    using (var command = session.CreateSqlCommand(requeteMvtStockDetailEntree))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, degorgement.DegorgementDestination.PrixRevientArticleFabrique);
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtStockDetailEntree.Id);
                        command.ExecuteNonQuery();
                    }
                }
                if (!genericResult.IsSuccess) return genericResult;

                // The exit line is the first Sortie detail on the product used for the
                // dégorgement. It receives PMPAProduitUtilise as its unit price, matching the
                // value just written on the Degorgement row.
                var mvtStockDetailSortie = mvtStock.MvtStockDetail.FirstOrDefault(mvt => 
                    String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase) 
                    && degorgement.Produit.Id.Equals(mvt.ProduitId));
                if (mvtStockDetailSortie != null)
                {
                    const string requeteMvtStockDetailSortie = @"UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id=@ID";
                    using (var command = session.CreateSqlCommand(requeteMvtStockDetailSortie))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, degorgement.PMPAProduitUtilise);
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtStockDetailSortie.Id);
                        command.ExecuteNonQuery();
                    }
                }
                if (!genericResult.IsSuccess) return genericResult;

                // Mise à jour des fournitures
                if (degorgement.DegorgementDestination.ListeDegorgementFourniture != null)
                {
                    // The fourniture helper opens its own session and result. Its outcome is
                    // merged here, so a failure there also stops the details step and prevents
                    // this session from completing.
                    genericResult.Merge (MettreAJourSuiteValorisationFournitures(degorgement.DegorgementDestination.ListeDegorgementFourniture, mvtStock));
                }
                if (!genericResult.IsSuccess) return genericResult;

                // Mise à jour des détails de liqueur
                if (!degorgement.ListeDegorgementLiqueurMCRDetail.IsNullOrEmpty())
                {
                    // Liqueur details are revalued only when the list holds at least one item. A
                    // null or empty list leaves the result as it is.
                    genericResult.Merge(MettreAJourSuiteValorisationDetails(degorgement.ListeDegorgementLiqueurMCRDetail, mvtStock));
                }

                if (genericResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return genericResult;
        }

        /// <summary>
        /// Writes each fourniture's PMPA on its row and, when a matching exit line is found in the
        /// stock movement, as that line's unit price. The matching is computed first for all
        /// fournitures, then the updates run one fourniture at a time, stopping at the first
        /// failure.
        /// </summary>
        private static BusinessResult MettreAJourSuiteValorisationFournitures(List<DegorgementFourniture> listeFournitures,MvtStock mvtStock )
        {
            Requires.NotNull(listeFournitures, "listeFournitures");
            Requires.NotNull(mvtStock, "mvtStock");

            var genericResult = new BusinessResult();
            var dicoFournitureSortie = new Dictionary<Guid, Guid?>();
            using (var session = new GCDataAccessSession(genericResult, typeof(DegorgementDAL)))
            {
                // The anchor is the first entry line that has a parent detail. Exit lines are
                // matched only among those whose parent Id equals this anchor's Id. Without such
                // an entry line, no fourniture gets a movement line and only the fourniture rows
                // are updated.
                var corresp = mvtStock.MvtStockDetail.FirstOrDefault(mvt =>
                                String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase)
                                && (!mvt.ParentMvtStockDetailId.IsNullOrEmpty()));

                foreach (DegorgementFourniture fourniture in listeFournitures)
                {
                    if (corresp != null)
                    {
                        // A fourniture matches the first exit line with the same product, lot,
                        // depot and quantity, where Quantite is converted to double for an exact
                        // comparison. For example, a fourniture of 12 on lot L in depot D matches
                        // an exit line of 12.0 with the same product, lot and depot, but not one
                        // of 12.5.
                        var lineCorresp = mvtStock.MvtStockDetail.FindAll(mvt =>
                                                                            String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase)
                                                                            && mvt.ParentMvtStockDetailId.Equals(corresp.Id)).FirstOrDefault(mvt =>
                                                                                                                                                            mvt.ProduitId.Equals(fourniture.ProduitId)
                                                                                                                                                            && mvt.LotId.IsEqual(fourniture.LotId)
                                                                                                                                                            && mvt.DepotId.IsEqual(fourniture.DepotId)
                                                                                                                                                            && mvt.Quantite == Convert.ToDouble(fourniture.Quantite));
                        if (lineCorresp != null)
                        {
                            // Dictionary.Add throws an ArgumentException if two fournitures share
                            // the same Id. Two fournitures with different Ids but identical
                            // product, lot, depot and quantity both map to the same exit line.
                            dicoFournitureSortie.Add(fourniture.Id, lineCorresp.Id);
                        }
                    }
                }
                
                foreach (var fourniture in listeFournitures)
                {
                    const string requeteFourniture = @"UPDATE GCGestCom.DegorgementFourniture SET Pmpa=@PMPA WHERE DomaineId = @DOMAINEID AND Id=@ID";
                    using (var command = session.CreateSqlCommand(requeteFourniture))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, fourniture.Id);
                        command.SetParam("@PMPA", fourniture.Pmpa);
                        command.ExecuteNonQuery();
                    }
                    if (!genericResult.IsSuccess) return genericResult;

                    Guid? mvtDetailSortieId;
                    // The movement line is updated only for fournitures that found a match.
                    // Unmatched ones keep their movement line untouched, while their own Pmpa is
                    // still written.
                    if (dicoFournitureSortie.TryGetValue(fourniture.Id, out mvtDetailSortieId))
                    {
                        const string requeteMvtStockDetail = @"UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id=@ID";
                        using (var command = session.CreateSqlCommand(requeteMvtStockDetail))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtDetailSortieId);
                            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, fourniture.Pmpa);
                            command.ExecuteNonQuery();
                        }
                    }
                    if (!genericResult.IsSuccess) return genericResult;
                }
                
                if (genericResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return genericResult;
        }

        /// <summary>
        /// Same two-pass logic as MettreAJourSuiteValorisationFournitures, applied to liqueur MCR
        /// details. Each detail's PMPADetail is written on its row and on its matched exit movement
        /// line.
        /// </summary>
        private static BusinessResult MettreAJourSuiteValorisationDetails(List<DegorgementLiqueurMCRDetail> listeDetails, MvtStock mvtStock)
        {
            Requires.NotNull(listeDetails, "listeDetails");
            Requires.NotNull(mvtStock, "mvtStock");

            var genericResult = new BusinessResult();
            var dicoDetailSortie = new Dictionary<Guid, Guid?>();
            using (var session = new GCDataAccessSession(genericResult, typeof(DegorgementDAL)))
            {
                var corresp = mvtStock.MvtStockDetail.FirstOrDefault(mvt =>
                                String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase)
                                && (!mvt.ParentMvtStockDetailId.IsNullOrEmpty()));

                foreach (DegorgementLiqueurMCRDetail detail in listeDetails)
                {
                    if (corresp != null)
                    {
                        // A detail is matched on product, lot, depot and Volume converted to
                        // double against the line's Quantite. Unmatched details only have their
                        // own row updated.
                        var lineCorresp = mvtStock.MvtStockDetail.FindAll(mvt =>
                                                                            String.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase)
                                                                            && mvt.ParentMvtStockDetailId.Equals(corresp.Id)).FirstOrDefault(mvt =>
                                                                                                                                                            mvt.ProduitId.Equals(detail.ProduitId)
                                                                                                                                                            && mvt.LotId.IsEqual(detail.LotId)
                                                                                                                                                            && mvt.DepotId.IsEqual(detail.DepotId)
                                                                                                                                                            && mvt.Quantite == Convert.ToDouble(detail.Volume));
                        if (lineCorresp != null)
                        {
                            dicoDetailSortie.Add(detail.Id, lineCorresp.Id);
                        }
                    }
                }

                foreach (var detail in listeDetails)
                {
                    const string requeteFourniture = @"UPDATE GCGestCom.DegorgementLiqueurMCRDetail SET PMPADetail=@PMPADETAIL WHERE Id=@ID AND DomaineId = @DOMAINEID";
                    using (var command = session.CreateSqlCommand(requeteFourniture))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, detail.Id);
                        command.SetParam("PMPADETAIL", detail.PMPADetail);
                        command.ExecuteNonQuery();
                    }
                    if (!genericResult.IsSuccess) return genericResult;

                    Guid? mvtDetailSortieId;
                    if (dicoDetailSortie.TryGetValue(detail.Id, out mvtDetailSortieId))
                    {
                        // Unlike the fourniture case, the matched movement line receives the value
                        // in its PMPADetail column, not in PrixUnitaire.
                        const string requeteMvtStockDetail = @"UPDATE GCGestCom.MvtStockDetail SET PMPADetail=@PMPADETAIL WHERE Id=@ID AND DomaineId = @DOMAINEID";
                        using (var command = session.CreateSqlCommand(requeteMvtStockDetail))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtDetailSortieId.Value);
                            command.SetParam("PMPADETAIL", detail.PMPADetail);
                            command.ExecuteNonQuery();
                        }
                    }
                    if (!genericResult.IsSuccess) return genericResult;
                }

                if (genericResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return genericResult;
        }

        #endregion
        #region Référentiels
        
        #endregion

        #region Méthodes d'assistance à la création des objets métier à partir des régultas SQL réalisantde lectures dans les tables de la base de données

        /// <summary>
        /// Builds a dégorgement, its destination, BVD lies, retour doseuse and product from the
        /// reader's current row. It then consumes all following rows of the same dégorgement to
        /// collect the MCR details. The out parameter tells the caller whether the reader still
        /// stands on an unread row.
        /// </summary>
        internal static Degorgement CreerDegorgementDepuisDataReader(DataAccessReaderResult dataReader, out bool lecture,bool chargerCommentaireCinquantePremierCaractere)
        {
            var degor = new Degorgement
            {
                Id = dataReader.GetGuidValue("Id"),
                DepotId = dataReader.GetGuidValue("DepotId"),
                Dose = dataReader.GetValue<decimal>("Dose"),
                Dt = dataReader.GetValue<DateTime>("Dt"),
                DtSysteme = dataReader.GetValue<DateTime>("DtSysteme"),
                MvtComptaMatId = dataReader.GetNullableValue<Guid>("MvtComptaMatId"),
                MvtStockId = dataReader.GetGuidValue("MvtStockId"),
                NbBouteilles = dataReader.GetValue<int>("NbBouteilles"),
                NrPiece = dataReader.GetValue<int>("NrPiece"),
                VolumePerte = dataReader.GetValue<decimal>("VolumePerte"),
                SocieteId = dataReader.GetGuidValue("SocieteId"),
                EmplacementId = dataReader.GetNullableValue<Guid>("EmplacementId"),
                PMPAProduitUtilise = dataReader.GetNullableValue<Double>("PMPAProduitUtilise"),
                DegorgementBVDLies = CreerDegorgementBVDLiesDepuisDataReader(dataReader),
                DegorgementDestination = CreerDegorgementDestinationDepuisDataReader(dataReader),
                DegorgementRetourDoseuse = CreerDegorgementRetourDoseuseDepuisDataReader(dataReader),
                Produit = new StockProduit
                {
                    Id = dataReader.GetGuidValue("ProduitId"),
                    LotId = dataReader.GetNullableValue<Guid>("LotId"),
                    MillesimeId = dataReader.GetNullableValue<Guid>("MillesimeId"),
                    CondiId = dataReader.GetGuidValue("CondiProduitId"),
                    CuveeId = dataReader.GetNullableValue<Guid>("CuveeId"),
                    DetentionDroitId = dataReader.GetStringValue("DetentionDroitId"),
                    EtatFiscalId = dataReader.GetStringValue("EtatFiscalLogeId"),
                    UniteStockId = dataReader.GetStringValue("UniteStockId")
                }
            };

            // The Commentaire column exists only when the query added the comment join, so it is
            // read only under the same flag that built that query.
            if (chargerCommentaireCinquantePremierCaractere)
            {
                degor.Commentaire = dataReader.GetStringValue("Commentaire");
            }

            // Every dégorgement built here gets ERPApplicationEnum.GA as its entry application,
            // whatever is stored in the row.
            degor.AppliOrigineSaisie = ERPApplicationEnum.GA;

            // This call must stay last, because it moves the reader forward. Every other field
            // above must be read from the current row before the reader leaves it.
            degor.ListeDegorgementLiqueurMCRDetail.AddRange(CreerListeDegorgementLiqueurMCRDetailDepuisDataReader(dataReader, out lecture));

            return degor;
        }

        internal static DegorgementDestination CreerDegorgementDestinationDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // PrixRevient is read as a nullable double and boxed into Convert.ToDecimal's object
            // overload, which yields 0 for null. A null column therefore gives 0m, and 12.5 gives
            // 12.5m. DegorgementId comes from the main row's Id column.
            return new DegorgementDestination
            {
                NbBouteilles = dataReader.GetValue<int>("NbBouteillesDegorgees"),
                DepotId = dataReader.GetGuidValue("DestinationDepotId"),
                EmplacementId = dataReader.GetNullableValue<Guid>("DestinationEmplacementId"),
                DegorgementId = dataReader.GetGuidValue("Id"),
                PrixRevientArticleFabrique = Convert.ToDecimal(dataReader.GetNullableValue<double>("PrixRevient"), CultureInfo.CurrentCulture),
                Produit = new StockProduit
                {
                    Id = dataReader.GetGuidValue("DestinationProduitId"),
                    LotId = dataReader.GetNullableValue<Guid>("DestinationLotId"),
                    MillesimeId = dataReader.GetNullableValue<Guid>("DestinationMillesimeId"),
                    CondiId = dataReader.GetGuidValue("DestinationCondiId"),
                    CuveeId = dataReader.GetNullableValue<Guid>("DestinationCuveeId"),
                    DetentionDroitId = dataReader.GetStringValue("DestinationDetentionDroitId"),
                    EtatFiscalId = dataReader.GetStringValue("DestinationEtatFiscalLogeId"),
                    UniteStockId = dataReader.GetStringValue("DestinationUniteStockId")
                },
                ClientId = dataReader.GetNullableValue<Guid>("ClientId"),
                NomenclatureId = dataReader.GetNullableValue<Guid>("NomenclatureId")
            };
        }

        /// <summary>
        /// The BVD lies row comes from a left outer join, so a null or empty product Id means the
        /// dégorgement has none. In that case a default-constructed object is returned rather than
        /// null, so callers can always dereference DegorgementBVDLies.
        /// </summary>
        internal static DegorgementBVDLies CreerDegorgementBVDLiesDepuisDataReader(DataAccessReaderResult dataReader)
        {
            if (!dataReader.GetNullableValue<Guid>("BVDLiesProduitId").IsNullOrEmpty())
            {
                return new DegorgementBVDLies
                {
                    DegorgementId = dataReader.GetGuidValue("Id"),
                    DepotId = dataReader.GetGuidValue("BVDLiesDepotId"),
                    ProduitId = dataReader.GetGuidValue("BVDLiesProduitId"),
                    Volume = dataReader.GetValue<decimal>("BVDLiesVolume"),
                    ContenantId = dataReader.GetNullableValue<Guid>("BVDLiesContenantId")
                };
            }
            return new DegorgementBVDLies();
        }

        /// <summary>
        /// Same rule as for BVD lies: without a retour doseuse product Id, an empty
        /// DegorgementRetourDoseuse is returned instead of null.
        /// </summary>
        internal static DegorgementRetourDoseuse CreerDegorgementRetourDoseuseDepuisDataReader(DataAccessReaderResult dataReader)
        {
            if (!dataReader.GetNullableValue<Guid>("RetourDoseuseProduitId").IsNullOrEmpty())
            {
                return new DegorgementRetourDoseuse
                {
                    DegorgementId = dataReader.GetGuidValue("Id"),
                    DepotId = dataReader.GetGuidValue("RetourDoseuseDepotId"),
                    ProduitId = dataReader.GetGuidValue("RetourDoseuseProduitId"),
                    Volume = dataReader.GetValue<decimal>("RetourDoseuseVolume"),
                    ContenantId = dataReader.GetNullableValue<Guid>("RetourDoseuseContenantId")
                };
            }
            return new DegorgementRetourDoseuse();
        }

        /// <summary>
        /// Collects the MCR details from consecutive rows and leaves the reader on the first row of
        /// another dégorgement, or past the end. lecture is true when the reader still holds an
        /// unread row.
        /// </summary>
        internal static List<DegorgementLiqueurMCRDetail> CreerListeDegorgementLiqueurMCRDetailDepuisDataReader(DataAccessReaderResult dataReader, out bool lecture)
        {
            var result = new List<DegorgementLiqueurMCRDetail>();
            lecture = true;
            // A row whose detail Id IsNullOrEmpty reports as empty carries no MCR detail, as when
            // the left join found none. The reader is then simply advanced by one row.
            if (!dataReader.GetGuidValue("LiqueurMCRDetailId").IsNullOrEmpty())
            {
                var degorgementId = dataReader.GetGuidValue("LiqueurMCRDegorgementId");
                // The loop runs while rows remain and the main Id equals the dégorgement Id taken
                // from the first detail row. For example, with details A, B and C, it reads three
                // rows and stops when Read returns false or a row of another dégorgement appears.
                while (lecture && dataReader.GetGuidValue("Id").Equals(degorgementId))
                {
                    var detail = new DegorgementLiqueurMCRDetail
                    {
                        Id = dataReader.GetGuidValue("LiqueurMCRDetailId"),
                        DepotId = dataReader.GetGuidValue("LiqueurMCRDetailDepotId"),
                        LotId = dataReader.GetNullableValue<Guid>("LiqueurMCRDetailLotId"),
                        Volume = dataReader.GetValue<decimal>("Volume"),
                        ProduitId = dataReader.GetGuidValue("LiqueurMCRDetailProduitId"),
                        ContenantId = dataReader.GetNullableValue<Guid>("LiqueurMCRDetailContenantId"),
                        PMPADetail = dataReader.GetNullableValue<Double>("PMPADetail")
                    };
                    result.Add(detail);
                    // Each detail advances the reader itself. The result of Read becomes lecture,
                    // which both ends this loop and is returned to the caller's loop.
                    lecture = dataReader.Read();
                }
            }
            else
            {
                lecture = dataReader.Read();
            }
            return result;
        }

        #endregion 

        #endregion Opérations sur un « Degorgement »

        #region Opérations sur une liste de « Degorgement »

        #region Filtre basé sur une clé de données uniques, ou un critère de filtre 

        /// <summary>
        /// Fonction de chargement des degorgements selon une liste de filtres</summary>
        /// <param name="filtre">DegorgementFiltre</param>
        public static BusinessResult<List<Degorgement>> ChargerDegorgementsAvecFiltre(DegorgementFiltre filtre)
        {
            Requires.NotNull(filtre, "filtre");
            // The filter query first selects only the distinct Ids. The joins produce one row per
            // MCR detail, and DISTINCT collapses those rows to one Id per dégorgement.
            String requete = @"SELECT DISTINCT d.Id " +
                                _jointureSelect;
            String requeteEnd = @"WHERE d.DomaineId = @DOMAINEID";
            
            var result = new BusinessResult<List<Degorgement>>();

            var degorgsId = new List<Guid>();
            var degorsgements = new List<Degorgement>();

            // Both date bounds are inclusive and optional. With only DtDebut set, every
            // dégorgement from that date onward qualifies.
            if (filtre.DtDebut.HasValue)
            {
                requeteEnd += " AND (d.Dt >= @DTDEBUT) ";
            }
            if (filtre.DtFin.HasValue)
            {
                requeteEnd += " AND (d.Dt <= @DTFIN) ";
            }

            // When containers are given, the table parameter keeps dégorgements whose BVD lies,
            // retour doseuse or any MCR detail uses one of them. The join is added before the
            // WHERE clause.
            if (!filtre.Contenants.IsNullOrEmpty())
            {
                requete += @"INNER JOIN @CONTENANTS c ON  d.DomaineId = c.DomainId AND (bvd.ContenantId = c.Value OR rd.ContenantId = c.Value OR mcr.ContenantId= c.Value) ";
            }
            requete += requeteEnd;

            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (filtre.DtDebut.HasValue)
                    {
                        command.SetParam("DTDEBUT", filtre.DtDebut);
                    }
                    if (filtre.DtFin.HasValue)
                    {
                        command.SetParam("DTFIN", filtre.DtFin);
                    }

                    if (!filtre.Contenants.IsNullOrEmpty())
                    {
                        // The @CONTENANTS parameter is filled only under the same condition that
                        // added its join. The query text and its parameters therefore always
                        // agree.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.Contenants, "@CONTENANTS", command);
                    }
                    
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            degorgsId.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }
                
                // Each Id is then loaded in full through ChargerDegorgement with the comment
                // included, once per dégorgement, after the reader of the Id query has been
                // closed.
                foreach (Guid degorId in degorgsId)
                {
                    BusinessResult<Degorgement> resultParDegot = ChargerDegorgement(degorId, true);

                    // Every per-dégorgement result is merged. After the first failure, later
                    // dégorgements are still loaded but no longer added, and Value is never
                    // assigned, so a failed call returns no list.
                    result.Merge(resultParDegot);

                    if (result.IsSuccess)
                    {
                        degorsgements.Add(resultParDegot.Value);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = degorsgements;
                }
            }
            return result;
        }
        /// <summary>
        /// Reads every remaining row of the fourniture query into a list. With no rows it returns
        /// an empty list, never null.
        /// </summary>
        internal static List<DegorgementFourniture> CreerListeDegorgementFournitureDepuisDataReader(DataAccessReaderResult dataReader)
        {
            var result = new List<DegorgementFourniture>();
            while (dataReader.Read())
            {
                var degorgementFourniture = new DegorgementFourniture
                {
                    Id = dataReader.GetGuidValue("Id"),
                    DepotId = dataReader.GetGuidValue("DepotId"),
                    LotId = dataReader.GetNullableValue<Guid>("LotId"),
                    Quantite = dataReader.GetValue<double>("Quantite"),
                    ProduitId = dataReader.GetGuidValue("ProduitId"),
                    QuantiteDispo = dataReader.GetValue<double>("QuantiteDispo"),
                    FournisseurId = dataReader.GetNullableValue<Guid>("FournisseurId"),
                    UniteStockId = dataReader.GetStringValue("UniteStockId"),
                    Pmpa = dataReader.GetNullableValue<Double>("Pmpa")
                };
                result.Add(degorgementFourniture);
            }
            return result;
        }
        #endregion
        #region Référentiels

        /// <summary>
        /// Loads the whole BVD lies rate table, with no domain filter and no ordering, each row
        /// giving a rate and its start date.
        /// </summary>
        public static BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> ChargerListeTauxBVDLies()
        {

            var businessResult = new BusinessResult<List<DegorgementTauxBVDLiesReferentiel>>
            {
                Value = new List<DegorgementTauxBVDLiesReferentiel>()
            };

            using (var session = new GCDataAccessSession(businessResult, typeof(DegorgementDAL)))
            {
                const string requete = "SELECT Taux, DateDebut FROM GCGestCom.DegorgementBVDLiesTauxReferentiel ";
                using (var command = session.CreateSqlCommand(requete))
                {
                    DataAccessReaderResult reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each row is turned into one rate entry appended to the result list, so
                        // the list follows the order the database returns.
                        AlimenterTauxReferentielDepuisDataAccessReaderResult(reader, businessResult.Value);
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        private static void AlimenterTauxReferentielDepuisDataAccessReaderResult(DataAccessReaderResult reader, List<DegorgementTauxBVDLiesReferentiel> listDegorgementTauxBVDLiesReferentiel)
        {
            // Decimal.Zero is passed to GetValue as the fallback for the Taux column.
            listDegorgementTauxBVDLiesReferentiel.Add(new DegorgementTauxBVDLiesReferentiel
                {
                    DateDebut = reader.GetValue<DateTime>("DateDebut"),
                    Taux = reader.GetValue<decimal>("Taux", Decimal.Zero)
                });
        }
        #endregion
        #region Purge
        /// <summary>
        /// Each PurgerHistorique method deletes the rows of one table for a company's dégorgements
        /// dated on or before dtSuppression. The attached-table purges find their rows by joining
        /// to Degorgement. They must therefore run before PurgerHistoriqueDegorgement, or the join
        /// finds no parent and their rows stay.
        /// </summary>
        public static BusinessResult PurgerHistoriqueDegorgementFourniture(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                // The join to Degorgement supplies the company and date criteria, which exist only
                // on the main row, while DomaineId limits the deletion to the current domain.
                const string requete = @"DELETE dd FROM GCGestCom.DegorgementFourniture dd 
                                        INNER JOIN GCGestCom.Degorgement d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegorgementId 
                                        WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete)) 
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        public static BusinessResult PurgerHistoriqueDegorgementBvdLies(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE dd FROM GCGestCom.DegorgementBVDLies dd 
                                        INNER JOIN GCGestCom.Degorgement d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegorgementId 
                                        WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        public static BusinessResult PurgerHistoriqueDegorgementRetourDoseuse(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE dd FROM GCGestCom.DegorgementRetourDoseuse dd 
                                        INNER JOIN GCGestCom.Degorgement d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegorgementId 
                                        WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        public static BusinessResult PurgerHistoriqueDegorgementLiqueurMCR(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE dd FROM GCGestCom.DegorgementLiqueurMCRDetail dd 
                                            INNER JOIN GCGestCom.Degorgement d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegorgementId 
                                        WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        public static BusinessResult PurgerHistoriqueDegorgementDestination(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE dd FROM GCGestCom.DegorgementDestination dd 
                                            INNER JOIN GCGestCom.Degorgement d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegorgementId 
                                            WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        public static BusinessResult PurgerHistoriqueDegorgementCommentaire(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE pc FROM GCGestCom.DegorgementCommentaire pc 
                                            INNER JOIN GCGestCom.Degorgement p ON p.DomaineId = pc.DomaineId AND p.Id = pc.DegorgementId 
                                            WHERE pc.DomaineId = @DOMAINEID AND p.SocieteId = @SOCIETEID AND p.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes the main dégorgement rows matching the company and date limit, and returns the
        /// number of rows the DELETE reported in Value.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueDegorgement(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult<int>();

            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                const string requete = @"DELETE FROM GCGestCom.Degorgement WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // CommandResult carries the affected-row count of the DELETE, so a purge with
                    // nothing to remove returns 0.
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts the dégorgements a purge with the same date and company would delete, using the
        /// same parameters through RenseignerParametrePurge.
        /// </summary>
        public static BusinessResult<Int32> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var result = new BusinessResult<Int32>();
            const string requete = @"SELECT COUNT(1) FROM GCGestCom.Degorgement WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (var session = new GCDataAccessSession(result, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // GetValueOrDefault turns a missing scalar into 0, so Value is always a plain
                    // count.
                    result.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;

        }

        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
        #endregion

        #endregion Opérations de lecture
    }

}
