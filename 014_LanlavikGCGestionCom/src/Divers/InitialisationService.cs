/*
 * Sets up, compares and maintains GestionCom SQL databases. InitialiserBase fills in paths (a
 * TABLES.TXT file and the script folder returned by InitialisationDossierRules, plus two localized
 * resource DLLs beside the current directory) and then hands the whole job to an
 * InitialisationBase subclass chosen from the software type. The public test entry point drops and
 * recreates an empty database in three passes, inserts one domain row, then runs the same path
 * through the private overload. The comparison methods run a script in the first database and call
 * a stored procedure that compares it with the second, turning each row into semicolon-separated
 * text. The remaining methods restore a backup into a companion database, rewrite domain codes by
 * script and add SQL role memberships.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.Rules;
using Lanlavik.CFGIP.General.Rules;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common.Divers.Rules;
using Lanlavik.GC.Common.Initialisation.Rules;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Progiciel.Data;
using Lanlavik.Runtime.Reflection;
using Lanlavik.ServiceModel;
using System.IO;
using System.Linq;
using Lanlavik.GC.Common.Utilitaire.Rules;
using Lanlavik.Gamma.Entities;
using Lanlavik.Globalization;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Service d'initialisation
    /// </summary>
    public class InitialisationService : ServiceBase, IInitialisationService
    {
        #region interface IInitialisationService

        /// <summary>
        /// Méthode d'initialisation
        /// </summary>
        /// <param name="initialisationInformation">Paramètres de l'initialisation</param>
        /// <returns>Resulat métier de l'execution</returns>
        public BusinessResult<Guid?> InitialiserBase(InitialisationInformation initialisationInformation)
        {
            // br is returned with no violation when initialisationInformation is null, so a null
            // argument does nothing at all.
            BusinessResult<Guid?> br = new BusinessResult<Guid?>();

            if (initialisationInformation != null)
            {
                if (string.IsNullOrEmpty(initialisationInformation.NomBDD))
                {
                    // An empty database name falls back to the one GCService.RenvoyerDataBase
                    // returns; the caller's object is changed in place.
                    initialisationInformation.NomBDD = GCService.RenvoyerDataBase();
                }

                // Every later path derives from this folder; an empty result stops here with an
                // error violation and no initialisation is attempted.
                string cheminFichierXml = InitialisationDossierRules.CheminFichiersXml();

                if (string.IsNullOrEmpty(cheminFichierXml))
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Initialisation.DossierXMLNonTrouvee, BusinessViolationLevel.Error, "Chemin non trouvé");
                }
                else
                {
                    initialisationInformation.CheminFichierAImporter = cheminFichierXml + "\\TABLES.TXT";
                    // The two DLL paths are appended to the list already held by
                    // initialisationInformation; entries already present are kept, not cleared.
                    RenseignerRessourceXMLAImporter(initialisationInformation.CheminsDLLRessource);
                    initialisationInformation.CheminScriptSQL = cheminFichierXml;
                    // The chosen initialiser's result replaces br entirely rather than being
                    // merged into it.
                    br = InstancierServiceSelonTypeLogiciel(initialisationInformation.LogicielType).InitialiserBase(initialisationInformation);
                }
            }
            return br;
        }

        /// <summary>
        /// Méthode d'initialisation pour les tests unitaires (pb d'observer)
        /// </summary>
        /// <param name="initialisationInformation">Paramètres de l'initialisation</param>
        /// <returns>Resulat métier de l'execution</returns>
        private static BusinessResult InitialiserBasePourTU(InitialisationInformation initialisationInformation)
        {
            // Same sequence as InitialiserBase, except that NomBDD is never defaulted and the
            // initialiser's InitialiserBasePourTU variant is called, returning a non-generic
            // result.
            BusinessResult br = new BusinessResult();

            if (initialisationInformation != null)
            {
                string cheminFichierXml = InitialisationDossierRules.CheminFichiersXml();

                if (string.IsNullOrEmpty(cheminFichierXml))
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Initialisation.DossierXMLNonTrouvee, BusinessViolationLevel.Error, "Chemin non trouvé");
                }
                else
                {
                    initialisationInformation.CheminFichierAImporter = cheminFichierXml + "\\TABLES.TXT";
                    RenseignerRessourceXMLAImporter(initialisationInformation.CheminsDLLRessource);
                    initialisationInformation.CheminScriptSQL = cheminFichierXml;
                    br = InstancierServiceSelonTypeLogiciel(initialisationInformation.LogicielType).InitialiserBasePourTU(initialisationInformation);
                }
            }
            return br;
        }

        /// <summary>
        /// Méthode d'initialisation pour les tests unitaires
        /// </summary>
        /// <param name="nomBDD">nom de la base</param>
        /// <param name="cheminBDD">chemin de la base</param>
        /// <returns>Resulat métier de l'execution</returns>
        public BusinessResult InitialiserBasePourTU(string nomBDD, string cheminBDD)
        {
            // Builds a test database from scratch: drop it if present, create three schema sets,
            // seed one domain row, then run the ERP_VIN initialisation.
            BusinessResult br = new BusinessResult();

            SqlHelper sqlHelper = new SqlHelper();
            CreationBase cBase = new CreationBase();

            // Any existing database with this name is deleted before creation, so its contents are
            // lost.
            if (sqlHelper.ExistBase(nomBDD))
            {
                sqlHelper.DeleteBase(nomBDD);
            }


            BusinessResult brCreationBase;
            // The name is wrapped in '#' on both sides, e.g. TEST becomes #TEST#. The COMMUN pass
            // runs first; CO and then GC run only if every earlier pass succeeded.
            cBase.CreationBaseSQLSansDonnees("#" + nomBDD + "#", "COMMUN", string.Empty, cheminBDD, false, out brCreationBase);
            // Merging keeps each pass's violations in br, so the early returns below carry the
            // failing pass's messages to the caller.
            br.Merge(brCreationBase);

            if (!br.IsSuccess)
            {
                return br;
            }

            cBase.CreationBaseSQLSansDonnees("#" + nomBDD + "#", "CO", string.Empty, cheminBDD, false, out brCreationBase);
            br.Merge(brCreationBase);

            if (!br.IsSuccess)
            {
                return br;
            }

            cBase.CreationBaseSQLSansDonnees("#" + nomBDD + "#", "GC", string.Empty, cheminBDD, false, out brCreationBase);
            br.Merge(brCreationBase);

            if (!br.IsSuccess)
            {
                return br;
            }

            // The domain row is written in its own session, and Complete is called only while br
            // is still successful.
            using (Connect connect = new Connect(nomBDD))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(connect, br, typeof(InitialisationService)))
                {
                    string strSql = "INSERT INTO CFGIP.Domaine values(8993, 'Domaine INDIV Local Viti', null, 1)";
                    using (DataAccessCommand cmde = session.CreateSqlCommand(strSql))
                    {
                        cmde.ExecuteNonQuery();
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // NomBDD is set explicitly because the private overload does not default it; ERP_VIN
            // selects InitialisationIsaVigne.
            InitialisationInformation initialisationInformation = new InitialisationInformation(){NomBDD = nomBDD, LogicielType = LogicielGC.ERP_VIN};
            br.Merge(InitialiserBasePourTU(initialisationInformation));

            return br;
        }

        /// <summary>
        /// Méthode de comparaison de base de données
        /// </summary>
        /// <param name="nomBDD1">nom de la bdd1</param>
        /// <param name="nomBDD2">nom de la bdd2</param>
        /// <param name="listeSchemas">liste des schemas à comparer</param>
        /// <returns>Chaine de caractères retournée</returns>
        public BusinessResult<string> ComparerBaseSchema(string nomBDD1, string nomBDD2, List<string> listeSchemas)
        {
            // listeSchemas must not be null; an empty list yields an empty string with no
            // violation.
            Requires.NotNull(listeSchemas, "listeSchemas");

            BusinessResult<string> br = new BusinessResult<string>();
            br.Value = string.Empty;
            SqlHelper sqlHelper = new SqlHelper();
            StringBuilder sb = new StringBuilder();
            try
            {
                foreach (string schema in listeSchemas)
                {
                    Version versionBase1 = sqlHelper.GetSchemaVersion(nomBDD1, schema);
                    Version versionBase2 = sqlHelper.GetSchemaVersion(nomBDD2, schema);
                    if (VersionHelper.CompareTo(versionBase1, versionBase2, 3) != 0)
                    {
                        sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Le numéro du schéma {0} est différent entre les 2 bases ({1}!={2})", schema, versionBase1, versionBase2));
                    }
                }

                // An empty Value means every listed schema matched; a SqlHelperException leaves
                // Value empty too but adds an error, so callers must check IsSuccess.
                br.Value = sb.ToString();
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, e.Message);
            }
            
           
            return br;
        }

        /// <summary>
        /// Méthode de comparaison de base de données
        /// </summary>
        /// <param name="nomBDD1">nom de la bdd1</param>
        /// <param name="nomBDD2">nom de la bdd2</param>
        /// <param name="scriptFile">contenu du fichier embarqué</param>
        /// <returns>Chaine de caractères retournee</returns>
        public BusinessResult<string> ComparerBaseStructure(string nomBDD1, string nomBDD2, string scriptFile)
        {
            BusinessResult<string> br = new BusinessResult<string>();
            br.Value = string.Empty;

            try
            {
                SqlHelper sqlHelper = new SqlHelper();
                // The script text runs in nomBDD1 first; if it throws SqlHelperException, the
                // procedure is never called and br carries the error with an empty Value.
                sqlHelper.ExecuteScriptStream(scriptFile, nomBDD1);      
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, e.Message);
            }

            if (br.IsSuccess)
            {
                using (Connect connect = new Connect(nomBDD1))
                {
                    using (GCDataAccessSession session = new GCDataAccessSession(connect, br, typeof(InitialisationService)))
                    {
                        // The procedure is executed in nomBDD1 and receives both database names as
                        // parameters.
                        using (DataAccessCommand cmde = session.CreateStoredProcCommand("IW.PSCompareBdD"))
                        {
                            StringBuilder sb = new StringBuilder();
                            cmde.Parameters.Add(SqlParameterHelper.GetParameter("@eDatabaseName1", nomBDD1));
                            cmde.Parameters.Add(SqlParameterHelper.GetParameter("@eDatabaseName2", nomBDD2));

                            using (DataAccessReaderResult drr = cmde.ExecuteReader())
                            {
                                while (drr.Read())
                                {
                                    StringBuilder line = new StringBuilder();
                                    for (int i = 0; i < drr.FieldCount; i++)
                                    {
                                        // Every field, the last included, is followed by ';', so
                                        // each line ends with a trailing separator.
                                        line.Append(drr[i] + ";");
                                    }

                                    // The header is written just before the first row, so when the
                                    // procedure returns no rows Value stays empty instead of
                                    // holding a header alone.
                                    if (sb.Length == 0)
                                    {
                                        sb.AppendLine("Id;Controle;Type objet;Nature;Détails");
                                    }

                                    sb.AppendLine(line.ToString());
                                }
                            }

                            br.Value = sb.ToString();
                        }

                        // The session is completed only while br is successful.
                        if (br.IsSuccess)
                        {
                            session.Complete();
                        }

                       
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode de comparaison de base de données
        /// </summary>
        /// <param name="nomBDD1">nom de la bdd1</param>
        /// <param name="nomBDD2">nom de la bdd2</param>
        /// <param name="listeTable">chaine formatée de la liste des tables key1*2|key3*2@key1*1|key3*3</param>
        /// <param name="scriptFile">contenu du fichier embarqué</param>
        /// <returns>Chaine de caractères retournee</returns>
        public BusinessResult<string> ComparerBaseDonnees(string nomBDD1, string nomBDD2, string listeTable, string scriptFile)
        {
            BusinessResult<string> br = new BusinessResult<string>();
            br.Value = string.Empty;

            try
            {
                SqlHelper sqlHelper = new SqlHelper();
                sqlHelper.ExecuteScriptStream(scriptFile, nomBDD1);
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, e.Message);
            }

            if (br.IsSuccess)
            {
                using (Connect connect = new Connect(nomBDD1))
                {
                    using (GCDataAccessSession session = new GCDataAccessSession(connect, br, typeof(InitialisationService)))
                    {
                        using (DataAccessCommand cmde = session.CreateStoredProcCommand("IW.PSCompareData"))
                        {
                            cmde.TimeOut = 120; //Sinon timeout car traite beaucoup de tables
                            StringBuilder sb = new StringBuilder();
                            cmde.Parameters.Add(SqlParameterHelper.GetParameter("@eDatabaseName1", nomBDD1));
                            cmde.Parameters.Add(SqlParameterHelper.GetParameter("@eDatabaseName2", nomBDD2));
                            // listeTable is passed through unchanged; this method neither parses
                            // nor validates it.
                            cmde.Parameters.Add(SqlParameterHelper.GetParameter("@eListeTable", listeTable));
                            using (DataAccessReaderResult drr = cmde.ExecuteReader())
                            {
                                while (drr.Read())
                                {
                                    StringBuilder line = new StringBuilder();
                                    for (int i = 0; i < drr.FieldCount; i++)
                                    {
                                        line.Append(drr[i] + ";");
                                    }

                                    if (sb.Length == 0)
                                    {
                                        // Same lazy header logic as ComparerBaseStructure, with
                                        // one column per value the procedure returns for a
                                        // differing row.
                                        sb.AppendLine("UniquementDansBase;Schema;Table;IdentifiantLigne");
                                    }

                                    sb.AppendLine(line.ToString());
                                }
                            }

                            br.Value = sb.ToString();
                        }

                        if (br.IsSuccess)
                        {
                            session.Complete();
                        }

                       
                    }
                }
            }

            return br;
        }

        #endregion

        #region méthodes privées

        /// <summary>
        /// ERP, ERP_VERSION_BASE and any value not listed all get InitialisationIsaFact; the
        /// ERP_VIN and ERP_CV variants share InitialisationIsaVigne.
        /// </summary>
        private static InitialisationBase InstancierServiceSelonTypeLogiciel(LogicielGC typeLogiciel)
        {
            InitialisationBase service;

            switch (typeLogiciel)
            {
                case LogicielGC.ERP:
                case LogicielGC.ERP_VERSION_BASE:
                    service = new InitialisationIsaFact();
                    break;
                case LogicielGC.ERP_VIN:
                case LogicielGC.ERP_CV:
                case LogicielGC.ERP_CV_VERSION_BASE:
                case LogicielGC.ERP_CV_VERSION_BASE_SANS_EXTRAIT:
                    service = new InitialisationIsaVigne();
                    break;
                case LogicielGC.ETA_V5:
                    service = new InitialisationIsaETA();
                    break;
                case LogicielGC.TPV_AUTONOME:
                     service = new InitialisationTPVAutonome();
                    break;
                case LogicielGC.CUVE:
                    service = new InitialisationCuve();
                    break;
                default:
                    service = new InitialisationIsaFact();
                    break;
            }

            return service;
        }

        private static String CheminService()
        {
            // Resource DLL paths are built from the process's current directory, so they depend on
            // the directory the process is running in at call time.
            return Environment.CurrentDirectory;
        }

        /// <summary>
        ///  Met à jour les utilisateurs en leur donnant les droits sur le schéma concerné.
        /// </summary>
        /// <param name="br">les violations et messages</param>
        public void MiseAJourUtilisateursSQL(out BusinessResult br)
        {
            br = new BusinessResult();
            try
            {
                // Each statement is a separate execution against the GCService database; an
                // exception ends the sequence, and the statements after the failing one are not
                // run.
                new SqlHelper().ExecuteScriptStream("EXEC sp_addrolemember 'GCUTI', 'COS'", GCService.RenvoyerDataBase());
                new SqlHelper().ExecuteScriptStream("EXEC sp_addrolemember 'GCUTI', 'COT'", GCService.RenvoyerDataBase());
                new SqlHelper().ExecuteScriptStream("EXEC sp_addrolemember 'role_CFGIP', 'GCS'", GCService.RenvoyerDataBase());
                new SqlHelper().ExecuteScriptStream("EXEC sp_addrolemember 'role_CFGIP', 'GCT'", GCService.RenvoyerDataBase());
            }
            catch (SqlException ex)
            {
                // SqlException is interpreted into br by GcSqlExceptionHandler, while
                // SqlHelperException becomes a generic SQL error carrying its message.
                GcSqlExceptionHandler.Analyze(typeof(InitialisationService), ex, br);
            }
            catch (SqlHelperException e)
            {
                br.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.Autre, e.Message);
            }
        }

        #endregion

        /// <summary>
        /// Permet d'actualiser les données de références livrées
        /// </summary>
        /// <param name="businessResult">Resultat métier</param>
        public void ActualiserDonneesDeReference(out BusinessResult businessResult)
        {
            // A fresh list ensures only the two resource DLLs are passed to the static refresh.
            List<string> listeDllRessourceAImporter = new List<string>();
            RenseignerRessourceXMLAImporter(listeDllRessourceAImporter);
           
            InitialisationBase.ActualiserDonneesDeReference(listeDllRessourceAImporter, out businessResult);
        }

        /// <summary>
        /// Remplit la liste des DLL de ressources à importer
        /// </summary>
        /// <param name="listeDLL">Collection des DLL de ressources</param>
        private static void RenseignerRessourceXMLAImporter(List<string> listeDLL)
        {
            // Paths are joined with a backslash, e.g. C:\App gives C:\App\IW.Res.Localized.dll and
            // C:\App\GC.Res.Localized.dll.
            listeDLL.Add(CheminService() + "\\IW.Res.Localized.dll");
            listeDLL.Add(CheminService() + "\\GC.Res.Localized.dll");
        }

        /// <summary>
        /// Méthode de changement de domaine
        /// </summary>
        /// <param name="ancienDomaine">ancien code domaine</param>
        /// <param name="nouveauDomaine">nouveau code domaine</param>
        /// <param name="cheminPathData">Chemin des dossiers</param>
        /// <param name="codeDossier">Code du dossier</param>
        public static void ChangerDomaine(int ancienDomaine, int nouveauDomaine, string cheminPathData, string codeDossier)
        {
            SqlHelper sqlHelper = new SqlHelper();
            Dictionary<string, string> dicoTranscodificationScript = new Dictionary<string, string>();
            // The dictionary maps the script's tokens to the codes as invariant-culture text, e.g.
            // 1200 becomes '1200' with no group separator.
            dicoTranscodificationScript.Add("@DomaineActuel", ancienDomaine.ToString(System.Globalization.CultureInfo.InvariantCulture));
            dicoTranscodificationScript.Add("@DomaineSouhaite", nouveauDomaine.ToString(System.Globalization.CultureInfo.InvariantCulture));

            string labelDataSet = ApplicationRules.DonnerDataSetLabel(cheminPathData, codeDossier);

            // The script is read from an embedded resource of GC.Res.Unlocalized.Service.dll and
            // run against the database labelled from the data path and folder code.
            sqlHelper.ExecuteScriptStream(RessourceHelper.GetContentOfScriptFile("GC.Res.Unlocalized.Service.dll", "GC.Res.Unlocalized.Service.ChangeDomaine.sql"), labelDataSet, dicoTranscodificationScript, 1000);
        }

        /// <summary>
        /// Méthode pour remonter le valdico
        /// </summary>
        /// <param name="cheminApplication">Chemin de l'application</param>
        /// <param name="cheminPathData">Chemin des dossiers</param>
        /// <param name="codeDossier">Code du dossier</param>
        public static void RemonterValdico(string cheminApplication, string cheminPathData, string codeDossier)
        {
            SqlHelper sqlHelper = new SqlHelper();

            string cheminBakValdico = ApplicationRules.DonnerCheminBakValdico(cheminApplication, codeDossier);
            string labelDataSet = ApplicationRules.DonnerDataSetLabelValdico(cheminPathData, codeDossier);
            // The target file name is the value DonneNomPhysique returns for the full folder path,
            // with '_VALDICO' appended, placed in the server's database directory.
            string baseValdico = Path.Combine(sqlHelper.DatabaseDirectoryPath, RoutineBDDRules.DonneNomPhysique(ApplicationRules.DonnerCheminCompletDossier(cheminPathData, codeDossier)) + "_VALDICO");
            sqlHelper.RestoreBase(cheminBakValdico, labelDataSet, baseValdico, sqlHelper.DatabaseDirectoryPath);
        }

        /// <summary>
        /// Methode de changement de domaine et de remontée de valdico a appeler à l'initialisation de la base
        /// </summary>
        /// <param name="ancienDomaine">ancien code domaine</param>
        /// <param name="nouveauDomaine">nouveau code domaine</param>
        /// <param name="cheminApplication">Chemin de l'application</param>
        /// <param name="cheminPathData">Chemin des dossiers</param>
        /// <param name="codeDossier">Code du dossier</param>
        public void FinaliserInitialisationBDD(int ancienDomaine, int nouveauDomaine, string cheminApplication, string cheminPathData, string codeDossier)
        {
            // The restore runs first; if it throws, ChangerDomaine is never reached.
            RemonterValdico(cheminApplication, cheminPathData, codeDossier);
            ChangerDomaine(ancienDomaine, nouveauDomaine, cheminPathData, codeDossier);
        }

        /// <summary>
        /// Contrôle que le bak de valdico est au bon endroit pour le dossier du lecteur de fichiers
        /// </summary>
        /// <param name="cheminApplication">Chemin de l'application</param>
        /// <param name="codeDossier">Code du dossier</param>
        /// <returns>Resultat métier</returns>
        public BusinessResult ControlerPresenseValdico(string cheminApplication, string codeDossier)
        {
            SqlHelper sqlHelper = new SqlHelper();
            string cheminBakValdico = ApplicationRules.DonnerCheminBakValdico(cheminApplication, codeDossier);
            BusinessResult br = new BusinessResult();

            // A missing backup yields one error carrying its path; otherwise br has no violation.
            // Nothing is restored either way.
            if (!sqlHelper.ExistFile(cheminBakValdico))
            {
                br.AddError(BusinessErrorKindsCommon.ErreurInfoNouveauDossier.FichierRefInitIntrouvable, BusinessErrorResCommon.ErreurInfoNouveauDossier.FichierRefInitIntrouvable, cheminBakValdico);
            }

            return br;
        }
    }
}
