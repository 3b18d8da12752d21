/*
 * Persists and removes the mappings that tie a connector to internal products, tiers, payment
 * modes, sales units, countries and VAT codes, all scoped by domain and connector. Each method
 * opens its own GCDataAccessSession bound to a BusinessResult, runs parameterised SQL and calls
 * Complete only when that result still reports success. Save methods use an UPDATE followed by an
 * INSERT when no row matched. Product mappings span a main table plus Prestashop- and
 * Karnott-specific tables, which the product save and delete methods drive in a fixed order
 * through private helpers. RenseignerParamConnecteurBase is the shared step that supplies the
 * domain and connector parameters every query filters on.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {
        /// <summary>
        /// Deletes every synchronisation-state row for the connector in the current domain and
        /// returns the result that the session reports errors into.
        /// </summary>
        public static BusinessResult SupprimerConnecteurEtatSynchro(Guid connecteurId)
        {
            var resultExec = new BusinessResult();

            // The session receives resultExec, so failures during the block show up through
            // resultExec.IsSuccess rather than needing a local check after each call.
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                var requeteExec = $"DELETE FROM GCGestCom.EtatSynchroConnecteur WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                // The GCDataAccessSessionDelete is built over the same command with schema, table
                // and connector id; being declared second, it is disposed before the command when
                // the block ends, after ExecuteNonQuery has run.
                using (var commandeExec = gcdataAccessSession.CreateSqlCommand(requeteExec))
                using (new GCDataAccessSessionDelete(gcdataAccessSession, commandeExec, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.EtatSynchroConnecteur, connecteurId))
                {
                    // Supplies @DOMAINEID and @CONNECTEURID, which the query uses but this method
                    // never sets itself; without this call the statement would have unbound
                    // parameters.
                    RenseignerParamConnecteurBase(commandeExec, connecteurId);
                    commandeExec.ExecuteNonQuery();
                }

                // Complete is reached only on success; on failure the session is disposed without
                // it.
                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Deletes all tiers mappings of the connector in the current domain; zero matching rows is
        /// not an error and still completes the session.
        /// </summary>
        public static BusinessResult SupprimerCorrespondanceTiersConnecteur(Guid connecteurId)
        {
            var resultExec = new BusinessResult();

            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                var requeteExec = $@" DELETE FROM GCGestCom.CorrespondanceTiersConnecteur WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                using (var commandeExec = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(commandeExec, connecteurId);
                    commandeExec.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Removes a product's mappings in three steps: the Prestashop table, then the Karnott
        /// table, then the main mapping table, each step stopping the method as soon as the merged
        /// result fails.
        /// </summary>
        public static BusinessResult SupprimerCorrespondanceProduitConnecteur(Guid produitId, Guid? connecteurId)
        {
            var resultExec = new BusinessResult();

            // The two private helpers each open their own session while this outer session is
            // still open.
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                resultExec.Merge(SupprimerCorrespondanceProduitPrestashop(produitId, connecteurId));
                if (!resultExec.IsSuccess)
                {
                    // Returning here leaves the using block without Complete, so the main mapping
                    // delete never runs once a helper has failed.
                    return resultExec;
                }

                resultExec.Merge(SupprimerCorrespondanceProduitKarnott(produitId, connecteurId));
                if (!resultExec.IsSuccess)
                {
                    return resultExec;
                }

                var requeteExec = $@"DELETE
                                                                FROM GCGestCom.CorrespondanceProduitConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ProduitId = @ID";

                // With a null connecteurId the connector filter is left out and every mapping of
                // the product in the domain is deleted, whatever the connector; with a value, only
                // that connector's row goes.
                if (connecteurId.HasValue)
                {
                    requeteExec += $" AND ConnecteurId = @CONNECTEURID";
                }

                using (var commandeExec = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    // Called even when connecteurId is null, so the domain parameter is always
                    // set; the connector parameter is only referenced by the SQL when the filter
                    // was appended.
                    RenseignerParamConnecteurBase(commandeExec, connecteurId);

                    commandeExec.SetParam("ID", produitId);

                    commandeExec.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }
            return resultExec;
        }

        /// <summary>
        /// Deletes the product's Karnott mapping rows, narrowed to one connector only when
        /// connecteurId has a value; it is called by both the public delete method and nothing else
        /// in this file.
        /// </summary>
        private static BusinessResult SupprimerCorrespondanceProduitKarnott(Guid produitId, Guid? connecteurId)
        {
            var resultExec = new BusinessResult();

            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                var requeteExec = $@"DELETE
                                                                FROM GCGestCom.CorrespondanceProduitKarnottConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ProduitId = @ID";

                // Same optional filter rule as the main delete: a null connector widens the delete
                // to every connector of the product in the domain.
                if (connecteurId.HasValue)
                {
                    requeteExec += $" AND ConnecteurId = @CONNECTEURID";
                }

                using (var commandeExec = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(commandeExec, connecteurId);

                    commandeExec.SetParam("ID", produitId);

                    commandeExec.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }
            return resultExec;
        }

        /// <summary>
        /// Deletes the product's Prestashop mapping rows; used by the public delete method and by
        /// the product save when neither Prestashop code is set.
        /// </summary>
        private static BusinessResult SupprimerCorrespondanceProduitPrestashop(Guid produitId, Guid? connecteurId)
        {
            var resultExec = new BusinessResult();

            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                var requeteExec = $@"DELETE
                                                                FROM GCGestCom.CorrespondanceProduitPrestashopConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ProduitId = @ID";

                // Null connecteurId removes the connector condition, so all Prestashop mappings of
                // the product in the domain are deleted.
                if (connecteurId.HasValue)
                {
                    requeteExec += $" AND ConnecteurId = @CONNECTEURID";
                }

                using (var commandeExec = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(commandeExec, connecteurId);

                    commandeExec.SetParam("ID", produitId);

                    commandeExec.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }
            return resultExec;
        }

        /// <summary>
        /// Saves one product-to-connector mapping: the main row is written first, then the
        /// Prestashop row is saved or deleted, then the Karnott row is saved when a Karnott
        /// equipment model is given; any failure stops the chain before Complete.
        /// </summary>
        public static BusinessResult SauverCorrespondanceProduitConnecteurs(CorrespondanceProduitConnecteur correspondanceProduit)
        {
            // A null mapping is rejected before any session is opened.
            Lanlavik.Requires.NotNull(correspondanceProduit, nameof(correspondanceProduit));

            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // Upsert keyed on DomaineId, ConnecteurId and ProduitId: the UPDATE only changes
                // CodeArticleExterne, and the INSERT runs only when @@ROWCOUNT shows the UPDATE
                // touched no row.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceProduitConnecteur
                                SET CodeArticleExterne = @CODEARTICLEEXTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND ProduitId = @PRODUITID
                                    IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondanceProduitConnecteur(ProduitId, ConnecteurId, CodeArticleExterne, DomaineId)
                                    VALUES(@PRODUITID, @CONNECTEURID, @CODEARTICLEEXTERNE, @DOMAINEID)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    // Supplies the domain and connector parameters from the mapping's
                    // ConnecteurId; the product id and external code are bound just after.
                    RenseignerParamConnecteurBase(cmd, correspondanceProduit.ConnecteurId);

                    cmd.SetParam("PRODUITID", correspondanceProduit.ProduitId);
                    cmd.SetParam("CODEARTICLEEXTERNE", correspondanceProduit.CodeArticleExterne);
                    cmd.ExecuteNonQuery();
                }

                // Stops before touching the provider-specific tables if the main upsert failed, so
                // those tables are never written for a mapping whose main row was not saved.
                if (!resultExec.IsSuccess)
                {
                    return resultExec;
                }

                // Either Prestashop code being non-null is enough to keep a Prestashop row; for
                // example a declension code of null with an image code set still saves the row,
                // storing null for the declension.
                if (correspondanceProduit.CodeDeclinaisonArticleExterne != null ||
                    correspondanceProduit.CodeImageExterne != null)
                {
                    resultExec.Merge(SauverCorrespondanceProduitPrestashop(correspondanceProduit));
                }
                else
                {
                    // When both Prestashop codes are null, any existing Prestashop row for this
                    // product and connector is removed rather than left with stale values.
                    resultExec.Merge(
                        SupprimerCorrespondanceProduitPrestashop(correspondanceProduit.ProduitId,
                            correspondanceProduit.ConnecteurId));
                }
                
                if (!resultExec.IsSuccess)
                {
                    return resultExec;
                }

                // Zero means no Karnott model: the Karnott table is then left as it is, neither
                // written nor deleted, unlike the Prestashop branch.
                if (correspondanceProduit.EquipementModeleIdKarnott != 0)
                {
                    resultExec.Merge(SauverCorrespondanceProduitKarnott(correspondanceProduit));
                }

                // Reached after a failed Karnott save too, so this check keeps Complete from being
                // called in that case.
                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Upserts the Karnott mapping of a product for one connector, setting equipment model,
        /// size and billing type on the same key as the main mapping.
        /// </summary>
        private static BusinessResult SauverCorrespondanceProduitKarnott(CorrespondanceProduitConnecteur correspondanceProduit)
        {
            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // All three Karnott columns are overwritten on UPDATE; the INSERT fills the same
                // columns plus the key when no row matched.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceProduitKarnottConnecteur
                                SET EquipementModeleId = @EquipementModeleId,
                                    Taille = @Taille,
                                    TypeFacturationKarnottId = @TypeFacturationKarnottId
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND ProduitId = @PRODUITID
                                    IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT GCGestCom.CorrespondanceProduitKarnottConnecteur(DomaineId, ProduitId, ConnecteurId, EquipementModeleId, Taille, TypeFacturationKarnottId)
                                    VALUES(@DOMAINEID, @PRODUITID, @CONNECTEURID, @EquipementModeleId, @Taille, @TypeFacturationKarnottId)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondanceProduit.ConnecteurId);

                    cmd.SetParam("PRODUITID", correspondanceProduit.ProduitId);
                    cmd.SetParam("EquipementModeleId", correspondanceProduit.EquipementModeleIdKarnott);
                    cmd.SetParam("Taille", correspondanceProduit.TailleKarnott);
                    // The billing type enum is converted through EnumHelper.GetDataValue before
                    // binding, so the column receives that stored value rather than the raw enum.
                    cmd.SetParam("TypeFacturationKarnottId",
                        EnumHelper.GetDataValue<TypeFacturationKarnottEnum>(
                            correspondanceProduit.TypeFacturationKarnott));
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Upserts the Prestashop mapping of a product for one connector, only called from the
        /// product save when at least one Prestashop code is non-null.
        /// </summary>
        private static BusinessResult SauverCorrespondanceProduitPrestashop(CorrespondanceProduitConnecteur correspondanceProduit)
        {
            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // Both codes are overwritten on UPDATE, so a null code passed in replaces a
                // previously stored value.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceProduitPrestashopConnecteur
                                SET CodeDeclinaisonExterne = @CodeDeclinaisonExterne,
                                    CodeImageExterne = @CodeImageExterne
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND ProduitId = @PRODUITID
                                    IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondanceProduitPrestashopConnecteur(ProduitId, ConnecteurId, DomaineId, CodeDeclinaisonExterne, CodeImageExterne)
                                    VALUES(@PRODUITID, @CONNECTEURID, @DOMAINEID, @CodeDeclinaisonExterne, @CodeImageExterne)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondanceProduit.ConnecteurId);

                    cmd.SetParam("PRODUITID", correspondanceProduit.ProduitId);
                    cmd.SetParam("CodeDeclinaisonExterne", correspondanceProduit.CodeDeclinaisonArticleExterne);
                    cmd.SetParam("CodeImageExterne", correspondanceProduit.CodeImageExterne);
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }



        /// <summary>
        /// Upserts a payment-mode mapping keyed on DomaineId, ConnecteurId and the mapping Id;
        /// rejects a null argument first.
        /// </summary>
        public static BusinessResult SauverCorrespondanceModeReglementConnecteur(CorrespondanceModeReglementConnecteur correspondanceModeReglementConnecteur)
        {
            Lanlavik.Requires.NotNull(correspondanceModeReglementConnecteur, nameof(correspondanceModeReglementConnecteur));

            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // Only ModeReglement changes on UPDATE; LibelleModeReglementExterne is written
                // only by the INSERT, so an existing row keeps its first external label.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceModeReglementConnecteur
                                SET ModeReglement = @CODEMODEREGLEMENTINTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondanceModeReglementConnecteur(Id, ConnecteurId, ModeReglement, LibelleModeReglementExterne, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @CODEMODEREGLEMENTINTERNE, @LIBELLEMODEREGLEMENTEXTERNE, @DOMAINEID)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondanceModeReglementConnecteur.ConnecteurId);

                    cmd.SetParam("ID", correspondanceModeReglementConnecteur.Id);
                    // CodeGC becomes the internal payment mode and LibelleExterne the external
                    // label used by the INSERT branch.
                    cmd.SetParam("CODEMODEREGLEMENTINTERNE", correspondanceModeReglementConnecteur.CodeGC);
                    cmd.SetParam("LIBELLEMODEREGLEMENTEXTERNE", correspondanceModeReglementConnecteur.LibelleExterne);
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }
            return resultExec;
        }

        /// <summary>
        /// Upserts a sales-unit mapping keyed on DomaineId, ConnecteurId and Id; a null argument is
        /// rejected before any database work.
        /// </summary>
        public static BusinessResult SauverCorrespondanceUniteVenteConnecteur(CorrespondanceUniteVenteConnecteur correspondanceUniteVenteConnecteur)
        {
            Lanlavik.Requires.NotNull(correspondanceUniteVenteConnecteur, nameof(correspondanceUniteVenteConnecteur));

            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // The UPDATE only changes CodeUniteVente; the external code and label are set on
                // INSERT and are left unchanged for an existing row.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceUniteVenteConnecteur
                                SET CodeUniteVente = @CODEUNITEVENTEINTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondanceUniteVenteConnecteur(Id, ConnecteurId, CodeUniteVente, CodeUniteVenteExterne, LibelleUniteVenteExterne, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @CODEUNITEVENTEINTERNE, @CODEUNITEVENTEEXTERNE, @LIBELLEUNITEVENTEEXTERNE, @DOMAINEID)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondanceUniteVenteConnecteur.ConnecteurId);

                    cmd.SetParam("ID", correspondanceUniteVenteConnecteur.Id);
                    cmd.SetParam("CODEUNITEVENTEINTERNE", correspondanceUniteVenteConnecteur.CodeGC);
                    cmd.SetParam("CODEUNITEVENTEEXTERNE", correspondanceUniteVenteConnecteur.IdentifiantExterne);
                    cmd.SetParam("LIBELLEUNITEVENTEEXTERNE", correspondanceUniteVenteConnecteur.LibelleExterne);
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Upserts a country mapping keyed on DomaineId, ConnecteurId and Id; the internal code is
        /// stored in CountryId.
        /// </summary>
        public static BusinessResult SauverCorrespondancePaysConnecteur(CorrespondancePaysConnecteur correspondancePaysConnecteur)
        {
            Lanlavik.Requires.NotNull(correspondancePaysConnecteur, nameof(correspondancePaysConnecteur));

            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // UPDATE refreshes the external label and CountryId but not CodePaysExterne, which
                // only the INSERT writes.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondancePaysConnecteur
                                SET LibellePaysExterne = @LIBELLEPAYSEXTERNE, CountryId = @COUNTRYID
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondancePaysConnecteur(Id, ConnecteurId, CountryId, CodePaysExterne, LibellePaysExterne, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @COUNTRYID, @CODEPAYSEXTERNE, @LIBELLEPAYSEXTERNE, @DOMAINEID)
                                END ";
                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondancePaysConnecteur.ConnecteurId);

                    cmd.SetParam("ID", correspondancePaysConnecteur.Id);
                    cmd.SetParam("CODEPAYSEXTERNE", correspondancePaysConnecteur.IdentifiantExterne);
                    // CodeGC is bound to COUNTRYID, so the internal value kept in the mapping's
                    // CodeGC is what lands in the CountryId column.
                    cmd.SetParam("COUNTRYID", correspondancePaysConnecteur.CodeGC);
                    cmd.SetParam("LIBELLEPAYSEXTERNE", correspondancePaysConnecteur.LibelleExterne);
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Upserts a VAT mapping keyed on DomaineId, ConnecteurId and Id, rejecting a null argument
        /// first.
        /// </summary>
        public static BusinessResult SauverCorrespondanceTVAConnecteur(CorrespondanceTVAConnecteur correspondanceTVAConnecteur)
        {
            Lanlavik.Requires.NotNull(correspondanceTVAConnecteur, nameof(correspondanceTVAConnecteur));

            BusinessResult resultExec = new BusinessResult();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExec, typeof(ConnecteurDAL)))
            {
                // UPDATE changes the external label and internal CodeTVA; CodeTVAExterne is only
                // written when the row is inserted.
                string requeteExec = $@"UPDATE GCGestCom.CorrespondanceTVAConnecteur
                                SET LibelleTVAExterne = @LIBELLETVAEXTERNE, CodeTVA = @CODETVAINTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @CONNECTEURID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.CorrespondanceTVAConnecteur(Id, ConnecteurId, CodeTVA, CodeTVAExterne, LibelleTVAExterne, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @CODETVAINTERNE, @CODETVAEXTERNE, @LIBELLETVAEXTERNE, @DOMAINEID)
                                END ";

                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, correspondanceTVAConnecteur.ConnecteurId);

                    cmd.SetParam("ID", correspondanceTVAConnecteur.Id);
                    cmd.SetParam("CODETVAINTERNE", correspondanceTVAConnecteur.CodeGC);
                    cmd.SetParam("CODETVAEXTERNE", correspondanceTVAConnecteur.IdentifiantExterne);
                    cmd.SetParam("LIBELLETVAEXTERNE", correspondanceTVAConnecteur.LibelleExterne);
                    cmd.ExecuteNonQuery();
                }

                if (resultExec.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExec;
        }

        /// <summary>
        /// Loads all VAT mappings of a connector in the current domain into a list, mapping CodeTVA
        /// to CodeGC and the external columns to IdentifiantExterne and LibelleExterne.
        /// </summary>
        public static BusinessResult<List<CorrespondanceTVAConnecteur>> ChargerListeCorrespondancesTVAParConnecteur(Guid connecteurId)
        {
            var resultExe = new BusinessResult<List<CorrespondanceTVAConnecteur>>();
            // Value is set to an empty list before querying, so a connector with no VAT mappings
            // returns an empty list rather than null.
            resultExe.Value = new List<CorrespondanceTVAConnecteur>();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExe, typeof(ConnecteurDAL)))
            {
                string requeteExec = $@"SELECT Id, CodeTVA, ConnecteurId, CodeTVAExterne, LibelleTVAExterne
                                   FROM GCGestCom.CorrespondanceTVAConnecteur
                                   WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // One mapping object is added per row read, in whatever order the query
                        // returns them, since there is no ORDER BY.
                        while (reader.Read())
                        {
                            resultExe.Value.Add(
                                new CorrespondanceTVAConnecteur()
                                {
                                    Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                                    CodeGC = DataReaderHelper.GetStringValue(reader, "CodeTVA"),
                                    ConnecteurId = DataReaderHelper.GetValue<Guid>(reader, "ConnecteurId"),
                                    IdentifiantExterne = DataReaderHelper.GetStringValue(reader, "CodeTVAExterne"),
                                    LibelleExterne = DataReaderHelper.GetStringValue(reader, "LibelleTVAExterne")
                                });
                        }
                    }
                }

                // A read-only query still goes through Complete on success, following the same
                // session pattern as the writes.
                if (resultExe.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExe;
        }

        /// <summary>
        /// Loads all payment-mode mappings of a connector; ModeReglement fills CodeGC and the
        /// external label fills LibelleExterne, and IdentifiantExterne is not read because the
        /// query selects no external code.
        /// </summary>
        public static BusinessResult<List<CorrespondanceModeReglementConnecteur>> ChargerListeCorrespondancesModeReglementParConnecteur(Guid connecteurId)
        {
            var resultExe = new BusinessResult<List<CorrespondanceModeReglementConnecteur>>();
            // Starts from an empty list so the result is non-null when no rows match.
            resultExe.Value = new List<CorrespondanceModeReglementConnecteur>();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExe, typeof(ConnecteurDAL)))
            {
                string requeteExec = $@"SELECT Id, ModeReglement, ConnecteurId, LibelleModeReglementExterne
                                   FROM GCGestCom.CorrespondanceModeReglementConnecteur
                                   WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            resultExe.Value.Add(
                                new CorrespondanceModeReglementConnecteur()
                                {
                                    Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                                    CodeGC = DataReaderHelper.GetStringValue(reader, "ModeReglement"),
                                    ConnecteurId = DataReaderHelper.GetValue<Guid>(reader, "ConnecteurId"),
                                    LibelleExterne = DataReaderHelper.GetStringValue(reader, "LibelleModeReglementExterne")
                                });
                        }
                    }
                }

                if (resultExe.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExe;
        }

        /// <summary>
        /// Loads all country mappings of a connector; CountryId is read as a string into CodeGC,
        /// matching how the save method binds CodeGC to that column.
        /// </summary>
        public static BusinessResult<List<CorrespondancePaysConnecteur>> ChargerListeCorrespondancesPaysParConnecteur(Guid connecteurId)
        {
            var resultExe = new BusinessResult<List<CorrespondancePaysConnecteur>>();
            // Starts from an empty list, which is what callers receive when the connector has no
            // country mappings.
            resultExe.Value = new List<CorrespondancePaysConnecteur>();
            using (var gcdataAccessSession = new GCDataAccessSession(resultExe, typeof(ConnecteurDAL)))
            {
                string requeteExec = $@"SELECT Id, CountryId, ConnecteurId, CodePaysExterne, LibellePaysExterne
                                   FROM GCGestCom.CorrespondancePaysConnecteur
                                   WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID";

                using (var cmd = gcdataAccessSession.CreateSqlCommand(requeteExec))
                {
                    RenseignerParamConnecteurBase(cmd, connecteurId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Each row becomes one mapping carrying Id, CodeGC, ConnecteurId,
                        // IdentifiantExterne and LibelleExterne from the selected columns.
                        while (reader.Read())
                        {
                            resultExe.Value.Add(
                                new CorrespondancePaysConnecteur()
                                {
                                    Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                                    CodeGC = DataReaderHelper.GetStringValue(reader, "CountryId"),
                                    ConnecteurId = DataReaderHelper.GetValue<Guid>(reader, "ConnecteurId"),
                                    IdentifiantExterne = DataReaderHelper.GetStringValue(reader, "CodePaysExterne"),
                                    LibelleExterne = DataReaderHelper.GetStringValue(reader, "LibellePaysExterne")
                                });
                        }
                    }
                }

                // Complete is called only when the read finished with a successful result.
                if (resultExe.IsSuccess)
                {
                    gcdataAccessSession.Complete();
                }
            }

            return resultExe;
        }
    }
}
