/*
 * Reads and writes the per-company EDI parameter rows of GCGestCom.ParamEDISociete. Every query
 * and statement is limited to the domain returned by GCService.RenvoyerDomaine. Each method opens
 * its own GCDataAccessSession tied to a BusinessResult, runs a single SQL command, and then calls
 * Complete on the session only if that result still reports success. The insert and the update
 * share one helper that fills their parameters, so both statements must keep the same placeholder
 * names. The CIP counter method sends an increment and a read-back in one batched command.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using GC.GestionCom.Entities;
using GC.Common.Entities;
using Lanlavik.GC.Common.DAL;
using GC.Common.Rules;
using GC.GestionCom.Rules;
using GC.Common.Contracts;
using Lanlavik.GC.Common;
using CFGIP.General.Services;
using CFGIP.General.Entities;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    /// <summary>
    /// Classe d'accès à la base de données qui gère les paramètres EDI au niveau des sociétés
    /// </summary>
    public static class ParamEDISocieteDAL
    {
        /// <summary>
        /// Charge les paramètres EDI d'une société.
        /// </summary>
        /// <param name="societeId">Id de société à charger</param>
        /// <returns>Résultat contenant les paramètres EDI de la société</returns>
        internal static BusinessResult<ParamEDISociete> ChargerEDISociete(Guid societeId)
        {
            // Filters on both company and domain. Only the first row read is used, so if several
            // rows match, the later ones are ignored. If no row matches, t_Br.Value is never
            // assigned.
            string t_Request = " SELECT Id, CaracExtension, PrefixPays, Cnuf, NSeq, Cip, Gln, EnTest FROM GCGestCom.ParamEDISociete WHERE SocieteId = @SOCIETEID " +
                " AND DomaineId = @DOMAINEID ";

            BusinessResult<ParamEDISociete> t_Br = new BusinessResult<ParamEDISociete>();

            // The session is built with t_Br, the same result whose IsSuccess is checked below to
            // decide whether the session is completed.
            using (GCDataAccessSession t_Session = new GCDataAccessSession(t_Br, typeof(ParamEDISocieteDAL)))
            {
                using (DataAccessCommand t_Command = t_Session.CreateSqlCommand(t_Request))
                {
                    // The ParameterName constants must match the @SOCIETEID and @DOMAINEID
                    // placeholders in the query text, or the command runs with unbound parameters.
                    t_Command.SetParam(ParametresSQLTiers.ParamEDISociete.SocieteId.ParameterName, societeId);
                    t_Command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult t_Result = t_Command.ExecuteReader())
                    {
                        // An if rather than a loop: at most one row becomes the returned
                        // ParamEDISociete.
                        if (t_Result.Read())
                        {
                            t_Br.Value = new ParamEDISociete();
                            t_Br.Value.Id = LectureEtConversionDonnees.LitDataReader<Guid>(t_Result, "Id", Guid.Empty);
                            t_Br.Value.CaracExtension = LectureEtConversionDonnees.LitDataReaderString(t_Result, "CaracExtension", string.Empty);
                            t_Br.Value.PrefixePays = LectureEtConversionDonnees.LitDataReaderString(t_Result, "PrefixPays", string.Empty);
                            t_Br.Value.CNUF = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Cnuf", string.Empty);
                            t_Br.Value.NSeq = LectureEtConversionDonnees.LitDataReaderString(t_Result, "NSeq", string.Empty);
                            t_Br.Value.CIP = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Cip", string.Empty);
                            t_Br.Value.GLN = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Gln", string.Empty);
                            // The third argument is the fallback value. Unlike the empty-string
                            // fallbacks above, EnTest falls back to true, so an unreadable value
                            // leaves the company in test mode.
                            t_Br.Value.EnTest = LectureEtConversionDonnees.LitDataReader<bool>(t_Result, "EnTest", true);
                            // SocieteId is not selected by this query. It is copied from the
                            // argument, which the WHERE clause guarantees equals the stored value.
                            t_Br.Value.SocieteId = societeId;
                        }
                    }
                }

                // Complete is reached only when nothing has marked t_Br as failed during the read.
                if (t_Br.IsSuccess)
                {
                    t_Session.Complete();
                }
            }

            return t_Br;
        }

        /// <summary>
        /// Charge une liste de paramètre EDI de sociétés
        /// </summary>
        /// <param name="br">Résultat</param>        
        /// <returns>Liste des paramètres EDI des sociétés</returns>
        internal static List<ParamEDISociete> ChargerListeEDISociete(BusinessResult br)
        {
            // There is no company filter, so this returns every row for the current domain. The
            // list is empty when the domain has none.
            string t_Request = " SELECT Id, CaracExtension, PrefixPays, Cnuf, NSeq, Cip, Gln, EnTest, SocieteId FROM GCGestCom.ParamEDISociete WHERE DomaineId = @DOMAINEID ";
            List<ParamEDISociete> t_List = new List<ParamEDISociete>();

            // Errors are reported through the caller's br rather than a new result. The caller
            // must check br, because the returned list may be empty or partial when br has failed.
            using (GCDataAccessSession t_Session = new GCDataAccessSession(br, typeof(ParamEDISocieteDAL)))
            {
                using (DataAccessCommand t_Command = t_Session.CreateSqlCommand(t_Request))
                {
                    t_Command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult t_Result = t_Command.ExecuteReader())
                    {
                        ParamEDISociete t_ParamLu = null;
                        while (t_Result.Read())
                        {
                            // A new instance is created on each row so that every list entry is a
                            // separate object.
                            t_ParamLu = new ParamEDISociete();
                            t_ParamLu.Id = LectureEtConversionDonnees.LitDataReader<Guid>(t_Result, "Id", Guid.Empty);
                            t_ParamLu.CaracExtension = LectureEtConversionDonnees.LitDataReaderString(t_Result, "CaracExtension", string.Empty);
                            t_ParamLu.PrefixePays = LectureEtConversionDonnees.LitDataReaderString(t_Result, "PrefixPays", string.Empty);
                            t_ParamLu.CNUF = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Cnuf", string.Empty);
                            t_ParamLu.NSeq = LectureEtConversionDonnees.LitDataReaderString(t_Result, "NSeq", string.Empty);
                            t_ParamLu.CIP = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Cip", string.Empty);
                            // Here SocieteId is read from the row, because this query spans all
                            // companies of the domain.
                            t_ParamLu.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(t_Result, "SocieteId", Guid.Empty);
                            t_ParamLu.GLN = LectureEtConversionDonnees.LitDataReaderString(t_Result, "Gln", string.Empty);
                            t_ParamLu.EnTest = LectureEtConversionDonnees.LitDataReader<bool>(t_Result, "EnTest", true);
                            t_List.Add(t_ParamLu);
                        }

                    }
                }

                if (br.IsSuccess)
                {
                    t_Session.Complete();
                }
            }
           return t_List;
        }

        /// <summary>
        /// Crée les paramètres EDI d'une société
        /// </summary>
        /// <param name="paramEDI">Param à créer</param>
        /// <returns>Résultat de la création</returns>        
        internal static BusinessResult AjouterParamEDISociete(ParamEDISociete paramEDI)
        {
            BusinessResult t_Br = new BusinessResult();

            using (GCDataAccessSession t_Session = new GCDataAccessSession(t_Br, typeof(ParamEDISocieteDAL)))
            {
                // Id comes from the caller's entity, so the caller must supply a new unique Guid.
                // The statement does not generate one.
                string t_Request = " INSERT INTO GCGestCom.ParamEDISociete (Id, SocieteId, CaracExtension, PrefixPays, Cnuf, NSeq, Cip, Gln, EnTest, DomaineId) " +
                                    " VALUES (@Id, @SocieteId, @CaracExtension, @PrefixPays, @Cnuf, @NSeq, @Cip, @Gln, @EnTest, @DomaineId) ";

                using (DataAccessCommand t_Command = t_Session.CreateSqlCommand(t_Request))
                {
                    AlimenterParametresRequeteAjoutModif(t_Command, paramEDI);
                    using (DataAccessNonQueryResult result = t_Command.ExecuteNonQuery())
                    {
                        // On failure the method leaves through the using blocks without calling
                        // Complete on the session.
                        if (!t_Br.IsSuccess)
                        {
                            return t_Br;
                        }
                    }
                }

                if (t_Br.IsSuccess)
                {
                    t_Session.Complete();
                }
            }

            return t_Br;
        }

        /// <summary>
        /// Modifie les paramètres EDI d'une société
        /// </summary>
        /// <param name="paramEDI">Param à modifier</param>
        /// <returns>Résultat, à true si au moins une ligne a été modifiée</returns>
        internal static BusinessResult<bool> ModifierParamEDISociete(ParamEDISociete paramEDI)
        {
            BusinessResult<bool> t_Br = new BusinessResult<bool>();

            using (GCDataAccessSession t_Session = new GCDataAccessSession(t_Br, typeof(ParamEDISocieteDAL)))
            {
                // Matches on Id and domain only. SocieteId is overwritten too, so passing another
                // company's Id here reassigns that row.
                string t_Request = " UPDATE GCGestCom.ParamEDISociete " +
                " SET SocieteId = @SocieteId, CaracExtension = @CaracExtension, PrefixPays = @PrefixPays, " +
                " Cnuf = @Cnuf, NSeq = @NSeq, Cip = @Cip, Gln = @Gln, EnTest = @EnTest " +
                " WHERE DomaineId = @DomaineId AND  Id = @Id";

                using (DataAccessCommand t_Command = t_Session.CreateSqlCommand(t_Request))
                {
                    AlimenterParametresRequeteAjoutModif(t_Command, paramEDI);

                    using (DataAccessNonQueryResult t_Result = t_Command.ExecuteNonQuery())
                    {
                        // For example, an Id that matches no row affects 0 rows, which sets Value
                        // to false even though IsSuccess may still be true.
                        t_Br.Value = t_Result.CommandResult > 0;
                    }


                }

                if (t_Br.IsSuccess)
                {
                    t_Session.Complete();
                }
            }


            return t_Br;
        }

        /// <summary>
        /// Alimente les paramètres de la requéte d'ajout de paramétres EDI ( création ou modification)
        /// </summary>
        /// <param name="command">La commande</param>
        /// <param name="paramEDI">Le paramètre EDI</param>
        private static void AlimenterParametresRequeteAjoutModif(DataAccessCommand command, ParamEDISociete paramEDI)
        {
            // DomaineId always comes from the service, never from paramEDI, so callers cannot
            // write into another domain. The insert and the update each use all ten of these
            // parameters.
            command.SetParam("DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("Id", paramEDI.Id);
            command.SetParam("SocieteId", paramEDI.SocieteId);
            command.SetParam("CaracExtension", paramEDI.CaracExtension);
            command.SetParam("PrefixPays", paramEDI.PrefixePays);
            command.SetParam("Cnuf", paramEDI.CNUF);
            command.SetParam("NSeq", paramEDI.NSeq);
            command.SetParam("Cip", paramEDI.CIP);
            command.SetParam("Gln", paramEDI.GLN);
            command.SetParam("EnTest", paramEDI.EnTest);
        }

        /// <summary>
        /// Incrémente le compteur CIP à chaque appel.
        /// </summary>
        /// <param name="societeId">Societe Id de la société</param>
        /// <param name="br">Business result</param>
        /// <returns>Valeur du compteur CIP incrémenté</returns>
        internal static string IncrementerEtRenvoyerCompteurCIP(Guid societeId, BusinessResult br)
        {
            // Returned unchanged, as an empty string, when no row matches the company and domain.
            string t_CIP = string.Empty;

            using (GCDataAccessSession t_Session = new GCDataAccessSession(br, typeof(ParamEDISocieteDAL)))
            {
                // The UPDATE produces no result set, so the reader's first rows come from the
                // SELECT that follows. For example, a stored Cip of 41 becomes 42, and 42 is read
                // back. When no row matches, nothing is incremented and nothing is read.
                string t_Request = "UPDATE GCGestCom.ParamEDISociete SET Cip = (Cip + 1) " +
                                    "WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID; " +
                                    " SELECT Cip FROM GCGestCom.ParamEDISociete WHERE DomaineId = @DOMAINEID AND SocieteId= @SOCIETEID ";


                using (DataAccessCommand t_Command = t_Session.CreateSqlCommand(t_Request))
                {
                    // Each placeholder appears twice in the batch, and one SetParam binds both
                    // occurrences.
                    t_Command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    t_Command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult t_Result = t_Command.ExecuteReader())
                    {
                        if (t_Result.Read())
                        {
                            // Only the first row is read. If several rows matched the company and
                            // domain, every one of them was incremented but just one value is
                            // returned.
                            t_CIP = LectureEtConversionDonnees.LitDataReader<string>(t_Result, "Cip", string.Empty);
                        }
                    }
                }

                // Completion depends on the caller's br. If br had already failed before this
                // call, the session is not completed.
                if (br.IsSuccess)
                {
                    t_Session.Complete();
                }
            }

            // The value is returned whatever the state of br, so callers must check br before
            // using it.
            return t_CIP;
        }
    }
}
