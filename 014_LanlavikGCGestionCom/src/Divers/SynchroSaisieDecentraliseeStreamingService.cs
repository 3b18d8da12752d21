/*
 * Moves decentralised-entry synchronisation data and attachments between a client, the database
 * and a remote web service. Exporter deserialises a SynchroSD from the incoming stream and lets
 * SynchroSaisieDecentraliseeDAL write .idc files to a folder. When no folder is given, it zips
 * them into a memory stream returned to the caller. Integrer reads every .idc file in a folder and
 * bulk-copies it into the table named after the file. The two attachment methods either wrap one
 * file in a PieceJointe and send it to the web service, or fetch attachments from it and write
 * them under a directory.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.IO;
using Lanlavik.Progiciel.Data;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.GestionCom.wsrvDossierCptaNet;
using Lanlavik.ServiceModel;
using System.Linq;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common.SynchroSD.Entities;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Service qui effectue la synchronisation de la saisie décentralisée sous forme de flux binaire
    /// </summary>
    public class SynchroSaisieDecentraliseeStreamingService : ServiceBase, ISynchroSaisieDecentraliseeStreamingService
    {

        #region Méthodes publiques

        /// <summary>
        /// Permet d'exporter sous la forme d'un stream les données de synchronisation de saisie décentralisée sous un fichier IO zip
        /// </summary>
        /// <param name="parametre">parametre d'entrée contenant les données de synchronisation de saisie décentralisée</param>
        /// <returns>Réponse contenant le résultat métier et le flux de données</returns>
        public SynchroSaisieDecentraliseEnvoiStreamResponse Exporter(SynchroSaisieDecentraliseEnvoiStreamParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");
            SynchroSaisieDecentraliseEnvoiStreamResponse response = null;
            // resp owns the stream until the end of the try; it is then handed to response and
            // nulled, so the finally block disposes it only when an exception stopped it from
            // being handed over.
            SynchroSaisieDecentraliseEnvoiStreamResponse resp = null;

            try
            {
                resp = new SynchroSaisieDecentraliseEnvoiStreamResponse();
                resp.Br = new BusinessResult();
                resp.Stream = new MemoryStream();
                // On ajoute un handler afin de pouvoir disposer le message violations envoyé au client (MTOM)
                if (OperationContext.Current != null)
                {
                    // The lambda captures the response variable, still null here, and sees the
                    // value assigned at the end of the try when the operation completes; without
                    // an operation context nothing here disposes it.
                    OperationContext.Current.OperationCompleted += (sender, args) =>
                        {
                            if (response != null)
                            {
                                response.Dispose();
                            }
                        };
                }

                // The whole input stream is read as one SynchroSD; malformed input throws, and the
                // finally block then disposes resp.
                SynchroSD synchroSD = (SynchroSD)new DataContractSerializer(typeof(SynchroSD)).ReadObject(parametre.InStream);
                string dossierSortie = parametre.DossierSortie;
                bool getStream = false;
                // An empty DossierSortie switches to stream mode: files go to a new temporary
                // folder that is zipped and then deleted. When a folder is given, files stay there
                // and the returned stream stays empty.
                if (string.IsNullOrEmpty(dossierSortie))
                {
                    getStream = true;
                    dossierSortie = DirectoryHelper.CreateUniqueTempDirectory();
                }
                
                // DAL violations are merged into Br without stopping, so zipping still runs on
                // whatever files were produced.
                resp.Br.Merge(SynchroSaisieDecentraliseeDAL.Exporter(synchroSD, dossierSortie));

                if (getStream)
                {
                    // On ajoute les fichiers IDC au stream
                    using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(resp.Stream, FileSetCompressionLevel.Fast))
                    {
                        // Only files matching *.idc at the folder's top level are added, each
                        // under its bare file name.
                        foreach (string file in Directory.GetFiles(dossierSortie, "*.idc"))
                        {
                            writer.AddFile(Path.GetFileName(file), file);
                        }

                        writer.Save();
                        // The temporary folder is deleted once Save has written the archive, still
                        // inside the writer's using block.
                        DirectoryHelper.Delete(dossierSortie, true);   
                    }

                    resp.Stream.Flush();
                    // Rewinding lets the caller read the archive from its start.
                    resp.Stream.Position = 0;
                }

                response = resp;
                resp = null;
            }
            finally
            {
                if (resp != null)
                {
                    resp.Dispose();
                }
            }

            return response;
        }

        /// <summary>
        /// Permet d'exporter sous la forme d'un stream les données de synchronisation de saisie décentralisée sous un fichier IO zip
        /// </summary>
        /// <param name="parametre">parametre d'entrée contenant les chemins d'accès des fichiers IDC</param>
        /// <returns>Réponse contenant le résultat métier</returns>
        public SynchroSaisieDecentraliseEnvoiStreamResponse Integrer(SynchroSaisieDecentraliseEnvoiStreamParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");
            SynchroSaisieDecentraliseEnvoiStreamResponse response = new SynchroSaisieDecentraliseEnvoiStreamResponse();
            response.Br = new BusinessResult();

            // Files are handled in the order Directory.GetFiles returns them; each gets its own
            // session, connection and Complete call.
            string[] fichiers = Directory.GetFiles(parametre.DossierSortie, "*.idc");

            for (int i = 0; i < fichiers.Count(); i++)
            {
                Lanlavik.Diagnostics.Trace.WriteLine("Intégration du fichier : " + fichiers[i], Lanlavik.Diagnostics.TraceLevel.Verbose);

                using (FileStream fsSource = new FileStream(fichiers[i],FileMode.Open))
                {
                    using (DataContainerReader dataContainerReader = new DataContainerReader(fsSource))
                    {
                        using (GCDataAccessSession session = new GCDataAccessSession(response.Br, typeof(SynchroSaisieDecentraliseeStreamingService)))
                        {
                            using (Connect connect = new Connect())
                            {
                                connect.Open();

                                // No external transaction is passed, so the bulk copy writes
                                // directly through the connection opened just above.
                                using (SqlBulkCopy sbc = new SqlBulkCopy(connect.CurrentConnection, SqlBulkCopyOptions.Default, null))
                                {
                                    // Example: C:\Sync\Client.idc is copied into table Client,
                                    // with each column mapped to the destination column of the
                                    // same name.
                                    Initialiser(dataContainerReader, sbc, DonnerNomTableDestination(fichiers[i]));
                                    sbc.WriteToServer(dataContainerReader);
                                }
                            }

                            // Br is shared across all files, so once any file records a violation,
                            // no later session is completed.
                            if (response.Br.IsSuccess)
                            {
                                session.Complete();
                            }

                        }
                    }
                }

                // The 10 ms pause follows files at i = 0, 5, 10 and so on, i.e. after the 1st, 6th
                // and 11th file.
                if ((i % 5) == 0)
                {
                    System.Threading.Thread.Sleep(10);
                }
            }

            return response;
        }

        /// <summary>
        /// Permet de sauver le fichier PDF sur le webservice
        /// </summary>
        /// <param name="parametre">Paramètres d'entrée contenant login et mot de passe du webservice, nom du dossier et flux du fichier</param>
        /// <returns>Structure contenant le résultat métier</returns>
        public SynchroWebServiceStreamResponse SauverPieceJointeServeurSynchroSD(SynchroWebServiceStreamParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");

            // Nom and Titre both take the file name, Utilisateur takes the folder name, and
            // DateDepot the local time.
            SynchroWebServiceStreamResponse response = new SynchroWebServiceStreamResponse
            {
                Br = new BusinessResult()
            };

            //Ajout piece jointe
            PieceJointe pjCptaWeb = new PieceJointe
            {
                Nom = parametre.NomFichier,
                Titre = parametre.NomFichier,
                DateDepot = DateTime.Now,
                Utilisateur = parametre.NomDossier,
                Extension = parametre.ExtensionFichier
            };

            using (MemoryStream msPieceJointe = new MemoryStream())
            {
                // The array length comes from TailleStream, not from the number of bytes actually
                // copied.
                Lanlavik.IO.StreamHelper.CopyStream(parametre.InStream, parametre.TailleStream, msPieceJointe);
                msPieceJointe.Seek(0, SeekOrigin.Begin);

                pjCptaWeb.Contenu = new byte[parametre.TailleStream];
                Lanlavik.IO.StreamHelper.CopyTo(msPieceJointe, pjCptaWeb.Contenu, 0, parametre.TailleStream);
            }

            // Nothing above adds a violation, so the request is sent whenever the copy did not
            // throw.
            if (response.Br.IsSuccess)
            {
                MAJDossierEtPjRequest requeteMAJDossierPJ = new MAJDossierEtPjRequest
                {
                    Body = new MAJDossierEtPjRequestBody { Login = parametre.NomUtilisateur, pwd = parametre.MotDePasse, Nom = parametre.NomDossier, FluxInterfaceDossier = null }
                };

                // Exactly one attachment is sent, with FluxInterfaceDossier left null.
                requeteMAJDossierPJ.Body.PiecesJointes = new PieceJointe[1];
                requeteMAJDossierPJ.Body.PiecesJointes[0] = pjCptaWeb;

                try
                {
                    // Any exception from the call becomes a web-service error in Br and is traced;
                    // it is not rethrown.
                    ServiceProviderHelper<wsrvDossierCptaNetSoap>.Instance.MAJDossierEtPj(requeteMAJDossierPJ);
                }
                catch (Exception ex)
                {
                    response.Br.AddError(BusinessErrorKindsGestionCom.SynchroSD.ErreurWebService, BusinessErrorResGestionCom.SynchroSD.ErreurWebService, ex.Message);
                    Lanlavik.Diagnostics.Trace.Write(ex, TraceLevel.Error);
                }
            }

            return response;
        }

        /// <summary>
        /// Permet de récupérer le fichier PDF sur le webservice
        /// </summary>
        /// <param name="parametre">Paramètres d'entrée contenant login et mot de passe du webservice, nom du dossier</param>
        /// <returns>Structure contenant le résultat métier</returns>
        public SynchroWebServiceStreamResponse ChargerPieceJointeServeurSynchroSD(SynchroWebServiceStreamParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");

            SynchroWebServiceStreamResponse response = new SynchroWebServiceStreamResponse();
            response.Br = new BusinessResult();

            ChargeMAJDossierEtPjRequest requeteChargerPJSave = new ChargeMAJDossierEtPjRequest
            {
                Body = new ChargeMAJDossierEtPjRequestBody { Login = parametre.NomUtilisateur, Nom = parametre.NomDossier, pwd = parametre.MotDePasse }
            };

            try
            {
                ChargeMAJDossierEtPjResponse reponseChargerPJSave = ServiceProviderHelper<wsrvDossierCptaNetSoap>.Instance.ChargeMAJDossierEtPj(requeteChargerPJSave);
                // A null reply yields success with an empty file list, and no directory is
                // created.
                if (reponseChargerPJSave != null)
                {
                    // The new temporary directory is written back into parametre, so the caller
                    // can find the files.
                    if (string.IsNullOrEmpty(parametre.CheminRepertoire))
                    {
                        parametre.CheminRepertoire = DirectoryHelper.CreateUniqueTempDirectory();
                    }

                    for (int i = 0; i < reponseChargerPJSave.Body.PiecesJointes.Count(); i++)
                    {
                        // Nom and Extension are concatenated with no dot added, e.g. 'facture' and
                        // '.pdf' give 'facture.pdf'; an existing file with that name is
                        // overwritten.
                        File.WriteAllBytes(DonnerCheminPieceJointe(parametre.CheminRepertoire, reponseChargerPJSave.Body.PiecesJointes[i].Nom + reponseChargerPJSave.Body.PiecesJointes[i].Extension), reponseChargerPJSave.Body.PiecesJointes[i].Contenu);
                        response.ListeFichiers.Add(reponseChargerPJSave.Body.PiecesJointes[i].Nom + reponseChargerPJSave.Body.PiecesJointes[i].Extension);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a name rejected by DonnerCheminPieceJointe, ends the
                // loop; files written before it stay on disk and remain listed in ListeFichiers.
                response.Br.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne, BusinessErrorResCommon.ErreursCommunes.ErreurServiceExterne, ex.Message);
            }

            return response;
        }

        #endregion

        #region Méthodes privées

        private static void Initialiser(DataContainerReader dataContainerReader, SqlBulkCopy sbc, string nomTable)
        {
            // BatchSize 0 sends every row in a single batch and BulkCopyTimeout 0 sets no time
            // limit. Mappings are cleared and rebuilt from the reader's column names, so source
            // and destination columns must share names.
            sbc.BatchSize = 0;
            sbc.BulkCopyTimeout = 0;
            sbc.DestinationTableName = nomTable;
            sbc.ColumnMappings.Clear();
            foreach (ColumnDescription col in dataContainerReader.ColumnDescriptions)
            {
                sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
            }
        }

        private static string DonnerCheminPieceJointe(string repertoire, string nomFichier)
        {
            // dossier ends in exactly one separator, so a sibling such as C:\Temp2 does not match
            // the prefix C:\Temp\. A name like ..\x.pdf resolves outside the directory and throws;
            // the comparison ignores case.
            string dossier = Path.GetFullPath(repertoire).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string chemin = Path.GetFullPath(repertoire + "\\" + nomFichier);
            if (!chemin.StartsWith(dossier, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Le fichier : " + nomFichier + " n'est pas dans le répertoire " + repertoire);
            }

            return chemin;
        }

        private static string DonnerNomTableDestination(string cheminFichier)
        {
            // The file must still exist when the table name is taken; otherwise ArgumentException
            // is thrown and the caller's loop stops.
            if (File.Exists(cheminFichier))
            {
                string nomTable = Path.GetFileNameWithoutExtension(cheminFichier);
                Lanlavik.Diagnostics.Trace.WriteLine("Nom de la table : " + nomTable, Lanlavik.Diagnostics.TraceLevel.Verbose);
            
                return nomTable;
            }

            throw new ArgumentException("Le fichier : " + cheminFichier + " n'existe pas");
        }

        #endregion
    }
}
