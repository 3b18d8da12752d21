/*
 * Reads and writes the blends (cuvées) of the current domain, and the product setting that selects
 * a blend notion, using GCDataAccessSession commands over the GCGestCom tables. Every method opens
 * a session bound to the caller's BusinessResult and runs its SQL with the domain taken from
 * GCService.RenvoyerDomaine(). It calls Complete() only when that result still reports success.
 * ChargerNotionCuveeParam builds on ChargerListeNotionCuvee. Sauver drives the private Supprimer,
 * Modifier and Ajouter in that fixed order, and each helper opens its own session with the same
 * BusinessResult.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;

    /// <summary>
    /// Acces aux donnees pour les cuvees
    /// </summary>
    public static class CuveeDAL
    {
        #region Methodes

        /// <summary>
        /// Charger la liste des cuvees, filtree par domaine.
        /// </summary>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        /// <returns>La liste des cuvees</returns>
        public static List<Cuvee> ChargerListeCuvee(BusinessResult gestionErreurs)
        {
            // The list is created before the session opens, so a domain with no blends gives an
            // empty list rather than null.
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            List<Cuvee> oListeCuvee = new List<Cuvee>();
            Cuvee oCuvee;

            // The session is tied to gestionErreurs and is disposed without Complete() unless that
            // result reports success at the end of the block.
            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                // Rows come back sorted by Code, then by Libelle, so blends sharing a code are
                // ordered by their label.
                using (DataAccessCommand oCom = oGCSession.CreateSqlCommand(" SELECT Id, Libelle, Code " +
                                                                            " FROM GCGestCom.Cuvee " +
                                                                            " WHERE DomaineId = @DOMAINEID" + 
                                                                            " ORDER BY Code, Libelle"))
                {
                    // Only blends of the current domain are listed, and the domain value comes
                    // from GCService rather than from a parameter.
                    oCom.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dr = oCom.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Lecture des variables
                            oCuvee = new Cuvee();
                            // Guid.Empty and empty strings are the fallback values passed for Id,
                            // Libelle and Code.
                            oCuvee.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "Id", Guid.Empty);
                            oCuvee.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dr, "Libelle", "");
                            oCuvee.Code = LectureEtConversionDonnees.LitDataReader<string>(dr, "Code", "");
                            // Ajout de la cuvee a la liste des cuvees
                            oListeCuvee.Add(oCuvee);
                        }
                    }
                }

                // Complete() is reached only when no error was recorded during the read; otherwise
                // the session is disposed without it.
                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
            return oListeCuvee;
        }

        /// <summary>
        /// Charger la liste des notions de cuvees, filtree par domaine.
        /// </summary>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        /// <returns>La liste des notions de cuvees</returns>
        public static List<NotionCuvee> ChargerListeNotionCuvee(BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            NotionCuvee oNotionCuvee;
            List<NotionCuvee> oListeNotionCuvee = new List<NotionCuvee>();

            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                // The label is translated in SQL by Commun.RenvoyerLibelle from the notion's
                // ResourceId and the client's country and language, while LibNotionCuveePerso
                // comes from the domain's ParamProduit row.
                using (DataAccessCommand oCom = oGCSession.CreateSqlCommand(" SELECT PP.NotionCuveeId, PP.LibNotionCuveePerso," +
                                                                            " Commun.RenvoyerLibelle(NC.ResourceId,@PaysId,@LangueId) as Libelle, NC.Id" +
                                                                            " FROM GCGestCom.ParamProduit PP, GCGestCom.NotionCuvee NC" +
                                                                            " WHERE PP.DomaineId = @DOMAINEID"))
                {
                    // These three calls bind @DOMAINEID, @PaysId and @LangueId, all taken from
                    // GCService, so the result depends on the current domain and the client's
                    // locale.
                    oCom.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    oCom.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    oCom.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult dr = oCom.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Lecture des variables
                            oNotionCuvee = new NotionCuvee();
                            // Id is read as a string with "" as fallback, and the check below
                            // compares it as text.
                            oNotionCuvee.Id = LectureEtConversionDonnees.LitDataReader<string>(dr, "Id", "");
                            // The ParamProduit label replaces the translated one only when it is
                            // non-empty and the notion Id equals the Autre code, compared
                            // ordinally (case-sensitive). Example: an Autre row with perso label
                            // "X" gets Libelle "X". The same row with an empty perso label, or
                            // another Id with "X", gets the translated Libelle.
                            if (!string.IsNullOrEmpty(LectureEtConversionDonnees.LitDataReader<string>(dr, "LibNotionCuveePerso", "")) && oNotionCuvee.Id.Equals(StockCst.NotionCuveeCode.Autre.GetDataValue(), StringComparison.Ordinal))
                            {
                                oNotionCuvee.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dr, "LibNotionCuveePerso", "");
                            }
                            else
                            {
                                oNotionCuvee.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dr, "Libelle", "");
                            }
                            // Ajout de la notion de cuvee a la liste des notions de cuvees
                            oListeNotionCuvee.Add(oNotionCuvee);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
            return oListeNotionCuvee;
        }

        /// <summary>
        /// Charger la notion de cuvee parametree
        /// </summary>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        /// <returns>notion de cuvee parametree</returns>
        public static NotionCuvee ChargerNotionCuveeParam(BusinessResult gestionErreurs)
        {
            // The full notion list is loaded first, in its own session. The parameter query runs
            // only if that load recorded no error; otherwise null is returned.
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            NotionCuvee oNotionCuvee = null;

            List<NotionCuvee> oListeNotionCuvee = ChargerListeNotionCuvee(gestionErreurs);

            if (gestionErreurs.IsSuccess)
            {
                using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
                {
                    using (DataAccessCommand oCom = oGCSession.CreateSqlCommand(" SELECT PP.NotionCuveeId " +
                                                                                " FROM GCGestCom.ParamProduit PP " +
                                                                                " WHERE PP.DomaineId = @DOMAINEID "))
                    {
                        oCom.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                         using (DataAccessReaderResult dr = oCom.ExecuteReader())
                        {
                            // Only the first row is read, so any further ParamProduit rows for the
                            // domain are ignored, and with no row the result stays null.
                            if (dr.Read())
                            {
                                // With the null fallback, a missing NotionCuveeId matches no
                                // entry, because list Ids fall back to "" rather than null, so the
                                // method returns null.
                                string sIdEncours = LectureEtConversionDonnees.LitDataReader<string>(dr, "NotionCuveeId", null);
                                // Matching ignores case here, unlike the ordinal Autre check used
                                // when the list is built. Example: a stored "abc" finds a list
                                // entry with Id "ABC". Find returns the first match, or null when
                                // none matches.
                                oNotionCuvee = oListeNotionCuvee.Find(n => string.Equals(n.Id, sIdEncours, StringComparison.OrdinalIgnoreCase));
                            }
                        }
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        oGCSession.Complete();
                    }
                }
            }
            return oNotionCuvee;
        }

        /// <summary>
        /// Procedure de Sauvegarde + controle + ajout + suppression
        /// </summary>
        /// <param name="cuveeModifiee">Liste cuvee modifiee</param>
        /// <param name="cuveeAjoutee">Liste cuvee ajoutee</param>
        /// <param name="cuveeSupprimee">Liste cuvee supprimee</param>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        public static void Sauver(IList<Cuvee> cuveeModifiee, IList<Cuvee> cuveeAjoutee, IList<Cuvee> cuveeSupprimee, BusinessResult gestionErreurs)
        {
            // All four arguments are checked before any session is opened.
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            Requires.NotNull(cuveeModifiee, "cuveeModifiee");
            Requires.NotNull(cuveeSupprimee, "cuveeSupprimee");
            Requires.NotNull(cuveeAjoutee, "cuveeAjoutee");

            // The outer session wraps the three helpers, which each open their own session with
            // the same gestionErreurs. The outer Complete() is called only if the whole sequence
            // left that result successful.
            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                // Controle la suppression
                if (cuveeSupprimee.Count > 0)
                {
                    // Deletions run first, and an empty list skips the call entirely.
                    Supprimer(cuveeSupprimee, gestionErreurs);
                }

                // Controle de la modification
                if (cuveeModifiee.Count > 0 && !gestionErreurs.HasViolations())
                {
                    // Updates run only when the deletions left no violation in gestionErreurs.
                    // Example: if deleting one of two blends records a violation, neither the
                    // updates nor the inserts are attempted.
                    Modifier(cuveeModifiee, gestionErreurs);
                }

                // Controle la insertion
                if (cuveeAjoutee.Count > 0 && !gestionErreurs.HasViolations())
                {
                    // Inserts come last and are likewise skipped once any violation has been
                    // recorded, including one raised by the updates.
                    Ajouter(cuveeAjoutee, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
        }

        /// <summary>
        /// Procedure de modification d'un cuvee
        /// </summary>
        /// <param name="cuveeModifiee">Liste cuvee modifiee</param>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        private static void Modifier(IList<Cuvee> cuveeModifiee, BusinessResult gestionErreurs)
        {
            // One UPDATE is sent per blend, each scoped by both DomaineId and Id, so a blend Id
            // belonging to another domain changes no row.
            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                foreach (Cuvee oCuvee in cuveeModifiee)
                {
                    string sRequete;
                    sRequete = " UPDATE GCGestCom.Cuvee SET Libelle = @LIBELLE , Code = @CODE" +
                               " WHERE DomaineId = @DOMAINEID AND Id = @CUVEEID ";

                    using (DataAccessCommand oComUpdate = oGCSession.CreateSqlCommand(sRequete))
                    {
                        oComUpdate.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        oComUpdate.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, oCuvee.Id);
                        oComUpdate.SetParam(ParametresSQLStock.Cuvees.Libelle.ParameterName, oCuvee.Libelle);
                        oComUpdate.SetParam(ParametresSQLStock.Cuvees.Code.ParameterName, oCuvee.Code);
                        // The return of ExecuteNonQuery is not read, so this method does not
                        // itself report a blend whose Id matches no row in the domain.
                        oComUpdate.ExecuteNonQuery();
                    }
                }

                // Whether this nested session completes depends on the shared gestionErreurs,
                // which may already hold results from earlier steps of Sauver.
                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
        }

        /// <summary>
        /// Procedure d'ajout des cuvee
        /// </summary>
        /// <param name="cuveeAjoutee">Liste cuvee ajoute</param>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        private static void Ajouter(IList<Cuvee> cuveeAjoutee, BusinessResult gestionErreurs)
        {
            // The Id is taken as supplied on each Cuvee, since this method does not generate one.
            // The domain is always the current one from GCService.
            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                foreach (Cuvee oCuvee in cuveeAjoutee)
                {
                    using (DataAccessCommand oComInsert = oGCSession.CreateSqlCommand(" INSERT INTO GCGestCom.Cuvee(" +
                                                                                                "Id, " +
                                                                                                "DomaineId, " +
                                                                                                "Libelle, " +
                                                                                                "Code)" +
                                                                                       " VALUES (" +
                                                                                                "@CUVEEID," +
                                                                                                "@DOMAINEID," +
                                                                                                "@LIBELLE," +
                                                                                                "@CODE)"))
                    {
                        // Each blend gets its own INSERT command, executed in list order within
                        // this session.
                        oComInsert.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, oCuvee.Id);
                        oComInsert.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        oComInsert.SetParam(ParametresSQLStock.Cuvees.Libelle.ParameterName, oCuvee.Libelle);
                        oComInsert.SetParam(ParametresSQLStock.Cuvees.Code.ParameterName, oCuvee.Code);
                        oComInsert.ExecuteNonQuery();
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
        }

        /// <summary>
        /// Procedure de suppression des cuvee
        /// </summary>
        /// <param name="cuveeSupprimee">Liste cuvee supprimee</param>
        /// <param name="gestionErreurs">MsgErreur, peut pas etre null</param>
        private static void Supprimer(IList<Cuvee> cuveeSupprimee, BusinessResult gestionErreurs)
        {
            // Deletes are scoped by DomaineId as well as Id, so only blends of the current domain
            // can be removed.
            using (GCDataAccessSession oGCSession = new GCDataAccessSession(gestionErreurs, typeof(CuveeDAL)))
            {
                foreach (Cuvee oCuvee in cuveeSupprimee)
                {
                    // A blend without an Id is skipped. The DELETE itself matches only on Id, so
                    // the Code plays no part.
                    if (oCuvee.Id != Guid.Empty)
                    {
                        using (DataAccessCommand oComDelete = oGCSession.CreateSqlCommand(" DELETE FROM GCGestCom.Cuvee" +
                                                                                          " WHERE DomaineId = @DOMAINEID" +
                                                                                          " AND Id = @CUVEEID"))
                        {
                            oComDelete.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            oComDelete.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, oCuvee.Id);
                            oComDelete.ExecuteNonQuery();
                        }
                    }
                }

                // As in the other helpers, the nested session is completed only when the shared
                // result reports success after the loop.
                if (gestionErreurs.IsSuccess)
                {
                    oGCSession.Complete();
                }
            }
        }

        #endregion
    }
}
