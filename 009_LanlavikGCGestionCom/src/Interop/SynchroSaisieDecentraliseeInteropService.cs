/*
 * Serves the decentralised entry synchronisation between the native application and the .NET
 * services, in both directions. Native callbacks are dispatched by command name, and the base
 * handler runs first. "Envoyer" exports through the streaming service, and "Integrer" imports from
 * a folder. Two commands save integrity-control lines through the journal service, and one saves
 * treatment reports. Two more upload or list attachment files on the synchronisation server. Each
 * branch turns the service response into e.BusinessResult, and most also set e.Result to "O" or
 * "N". In the other direction, the two ChargerListe methods serialize filter lists, send them to
 * the native side and return the deserialized items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.Common.Interop;
using Lanlavik.IO;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class SynchroSaisieDecentraliseeInteropService : InteropServiceBase, ISynchroSaisieDecentraliseeInteropService
    {
        #region Constantes

        private const string _classNameInterop = "TSynchroSaisieDecentraliseeInteropManager";
        private const string CommandSecuriserLigneSyncli = "CommandSecuriserLigneSyncli";
        private const string CommandSecuriserLigneSyncEn = "CommandSecuriserLigneSyncEn";
        private const string CommandChargerListeSyncEnSecuriser = "CommandChargerListeSyncEnSecuriser";
        private const string CommandChargerListeSyncLiSecuriser = "CommandChargerListeSyncLiSecuriser";
        private const string CommandSynchroniserTreatmentReport = "CommandSynchroniserTreatmentReport";
        private const string CommandSauverPieceJointeServeurSynchroSD = "CommandSauverPieceJointeServeurSynchroSD";
        private const string CommandChargerPieceJointeServeurSynchroSD = "CommandChargerPieceJointeServeurSynchroSD";

        #endregion

        #region Méthodes protégées

        protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
            // The base handler runs before any command here is tested, so its handling of the same
            // event comes first.
            base.CallFromNativeWorld(sender, e);

            if (string.Equals(e.Command, "Envoyer", StringComparison.OrdinalIgnoreCase))
            {
                // The raw serialized arguments are traced before deserialization, so they stay
                // visible even if parsing then throws.
                Trace.WriteLine(e.Arguments, TraceLevel.Information);
                SynchroSDInterop paramEntree = SerializeHelper.Deserialize<SynchroSDInterop>(e.Arguments);

                using (MemoryStream param = new MemoryStream())
                {
                    // The converted SynchroSD is written with DataContractSerializer into a memory
                    // stream that becomes the request body of the export call.
                    DataContractSerializer serializer = new DataContractSerializer(typeof(SynchroSD));
                    serializer.WriteObject(param, ConvertirSynchroSDInteropEnSynchroSaisieDecentraliseEnvoiStreamParameters(paramEntree));
                    // Rewinds the stream after writing; without this the service would start
                    // reading at the end and receive no data.
                    param.Position = 0;
                    var par = new SynchroSaisieDecentraliseEnvoiStreamParameters();
                    par.DossierSortie = PathUtils.GetPhysicalPath(paramEntree.DossierSortie);
                    // In a WebRIA configuration the server gets no output folder. The exported
                    // files come back in response.Stream instead and are written locally below.
                    if (ServiceProvider.DefaultClientConfigurationType == ConfigurationType.WebRIA)
                        par.DossierSortie = String.Empty;

                    par.InStream = param;
                    SynchroSaisieDecentraliseEnvoiStreamResponse response = ServiceProviderHelper<ISynchroSaisieDecentraliseeStreamingService>.Instance.Exporter(par);

                    // A new result absorbs the service's result, so only that outcome is reported
                    // back to the native caller.
                    e.BusinessResult = new BusinessResult();
                    e.BusinessResult.Merge(response.Br);

                    if (e.BusinessResult.IsSuccess)
                    {
                        if (ServiceProvider.DefaultClientConfigurationType == ConfigurationType.WebRIA)
                        {
                            if (response.Stream != null)
                            {
                                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(response.Stream))
                                {
                                    foreach (string file in reader.Files)
                                    {
                                        // Path.Combine returns the entry name on its own when it
                                        // is absolute. EstDansDossier then decides whether the
                                        // resolved path stays under the output folder, and entries
                                        // that fall outside it are not written.
                                        string cheminFichier = Path.Combine(paramEntree.DossierSortie, file);
                                        if (EstDansDossier(paramEntree.DossierSortie, cheminFichier))
                                            reader.GetFile(file, cheminFichier);
                                    }
                                }
                            }
                        }
                        // "O" marks success in every configuration; only WebRIA also unpacks the
                        // returned files.
                        e.Result = "O";
                    }
                    else
                        e.Result = "N";
                }
            }
            // Cas pour intégrer
            else if (string.Equals(e.Command, "Integrer", StringComparison.OrdinalIgnoreCase))
            {
                var par = new SynchroSaisieDecentraliseEnvoiStreamParameters();
                // For integration the arguments are a plain folder path, not a serialized object.
                par.DossierSortie = PathUtils.GetPhysicalPath(e.Arguments);
                SynchroSaisieDecentraliseEnvoiStreamResponse response = ServiceProviderHelper<ISynchroSaisieDecentraliseeStreamingService>.Instance.Integrer(par);

                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(response.Br);

                if (response.Br.IsSuccess)
                {
                    e.Result = "O";
                }
                else
                    e.Result = "N";

            }
            else if (string.Equals(e.Command, CommandSecuriserLigneSyncli, StringComparison.OrdinalIgnoreCase))
            {
                // The line is converted with a fresh Guid and saved through the journal service.
                // Only e.BusinessResult is set; e.Result is left untouched for this command.
                ControleIntegriteSyncLiInterop paramEntree = SerializeHelper.Deserialize<ControleIntegriteSyncLiInterop>(e.Arguments);

                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(ServiceProviderHelper<IJournalService>.Instance.SauverControleIntegriteSyncLi(ConvertirControleIntegriteSyncLiInteropEnControleIntegriteSyncLi(paramEntree)));
            }
            else if (string.Equals(e.Command, CommandSecuriserLigneSyncEn, StringComparison.OrdinalIgnoreCase))
            {
                // Same flow as the line command, for header entries, and again e.Result is not
                // set.
                ControleIntegriteSyncEnInterop paramEntree = SerializeHelper.Deserialize<ControleIntegriteSyncEnInterop>(e.Arguments);

                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(ServiceProviderHelper<IJournalService>.Instance.SauverControleIntegriteSyncEn(ConvertirControleIntegriteSyncEnInteropEnControleIntegriteSyncEn(paramEntree)));
            }
            else if (string.Equals(e.Command, CommandSynchroniserTreatmentReport, StringComparison.OrdinalIgnoreCase))
            {
                // Each interop report is rebuilt field by field, and all reports are then saved in
                // one call.
                TreatmentReportInteropCollectionContainer paramEntree = SerializeHelper.Deserialize<TreatmentReportInteropCollectionContainer>(e.Arguments);

                List<Lanlavik.Progiciel.Data.Treatment.TreatmentReport> listeTreatmentReport = new List<Lanlavik.Progiciel.Data.Treatment.TreatmentReport>();

                foreach (TreatmentReportInterop trInterop in paramEntree.Items)
                {
                    Lanlavik.Progiciel.Data.Treatment.TreatmentReport tr = new Lanlavik.Progiciel.Data.Treatment.TreatmentReport();
                    if (trInterop.Comment != null)
                        tr.Comment = NettoyerStringRetourLigneConversionSD(trInterop.Comment).ToArray();
                    else
                        tr.Comment = string.Empty.ToArray();
                    // An empty computer name is stored as null, not as an empty string.
                    if (!string.IsNullOrEmpty(trInterop.ComputerName))
                        tr.ComputerName = trInterop.ComputerName;
                    else
                        tr.ComputerName = null;
                    tr.DomainId = trInterop.DomainId;
                    // A date flagged EstNull maps to a null end date.
                    if (!trInterop.EndDate.EstNull)
                        tr.EndDate = trInterop.EndDate.DateValeur;
                    else
                        tr.EndDate = null;
                    // A non-empty FunctionalId must be in GUID text form, or the Guid constructor
                    // throws; an empty one becomes null.
                    if (!string.IsNullOrEmpty(trInterop.FunctionalId))
                        tr.FunctionalId = new Guid(trInterop.FunctionalId);
                    else
                        tr.FunctionalId = null;
                    if (trInterop.Grouping != null)
                        tr.Grouping = trInterop.Grouping;
                    else
                        tr.Grouping = string.Empty;
                    // Id is parsed with no empty check, so every report must carry a GUID string
                    // here.
                    tr.Id = new Guid(trInterop.Id);
                    tr.StartDate = trInterop.StartDate;
                    if (trInterop.Title != null)
                        tr.Title = trInterop.Title;
                    else
                        tr.Title = string.Empty;
                    // The numeric state is cast directly to the enum, so values are assumed to
                    // match its members one for one.
                    tr.TreatmentState = (Lanlavik.Progiciel.Data.Treatment.TreatmentState)trInterop.TreatmentState;
                    tr.TreatmentType = new Lanlavik.Progiciel.Data.Treatment.TreatmentType();
                    // Convert.ToInt16 throws when the type id falls outside the Int16 range.
                    tr.TreatmentType.Id = Convert.ToInt16(trInterop.TreatmentTypeId);
                    if (trInterop.UserCode != null)
                        tr.UserCode = trInterop.UserCode;
                    else
                        tr.UserCode = null;
                    // The information collection is always created, so reports without information
                    // get an empty collection rather than null.
                    tr.TreatmentReportInformations = new System.Collections.ObjectModel.Collection<Lanlavik.Progiciel.Data.Treatment.TreatmentReportInformation>();
                    if (trInterop.TreatmentReportInformation != null)
                    {
                        foreach (TreatmentReportInformationInterop treatmentReportInformationInterop in trInterop.TreatmentReportInformation.Items)
                        {
                            tr.TreatmentReportInformations.Add(new Lanlavik.Progiciel.Data.Treatment.TreatmentReportInformation
                            {
                                Id = treatmentReportInformationInterop.Id,
                                Comment = NettoyerStringRetourLigneConversionSD(treatmentReportInformationInterop.Comment)
                            });
                        }
                    }

                    listeTreatmentReport.Add(tr);
                }
                // All rebuilt reports go into a single Save call; an empty container saves an
                // empty list.
                var par = new Lanlavik.Progiciel.Treatment.TreatmentReportParameters { TreatmentReports = listeTreatmentReport };
                StreamResponse response = ServiceProviderHelper<Lanlavik.Progiciel.Treatment.ITreatmentReportService>.Instance.Save(par);

                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(response.Br);
            }
            else if (string.Equals(e.Command, CommandSauverPieceJointeServeurSynchroSD, StringComparison.OrdinalIgnoreCase))
            {
                SynchroWebServiceParametersInterop sauverPjInterop = SerializeHelper.Deserialize<SynchroWebServiceParametersInterop>(e.Arguments);
                SynchroWebServiceStreamParameters parametres = new SynchroWebServiceStreamParameters() { NomUtilisateur = sauverPjInterop.NomUtilisateur, MotDePasse = sauverPjInterop.MotDePasse, NomDossier = sauverPjInterop.NomDossier, NomFichier = sauverPjInterop.NomFichier, ExtensionFichier = sauverPjInterop.ExtensionFichier, CheminRepertoire = sauverPjInterop.CheminRepertoire };
                // When the folder or the file does not exist, no branch runs, and e.BusinessResult
                // and e.Result stay as the base handler left them.
                if (Directory.Exists(parametres.CheminRepertoire))
                {
                    // The parts are joined without adding separators. The folder must end with one
                    // and the extension must include its dot, for example "C:\pj\" + "facture" +
                    // ".pdf" gives "C:\pj\facture.pdf".
                    string fullPathFichier = parametres.CheminRepertoire + parametres.NomFichier + parametres.ExtensionFichier;
                    if (File.Exists(fullPathFichier))
                    {
                        // The file stays open until the service call returns, because the request
                        // streams its content; TailleStream passes the length alongside.
                        using (FileStream param = File.OpenRead(fullPathFichier))
                        {
                            parametres.InStream = param;
                            parametres.TailleStream = param.Length;
                            SynchroWebServiceStreamResponse response = ServiceProviderHelper<ISynchroSaisieDecentraliseeStreamingService>.Instance.SauverPieceJointeServeurSynchroSD(parametres);
                            e.BusinessResult = new BusinessResult();
                            e.BusinessResult.Merge(response.Br);

                            if (response.Br.IsSuccess)
                            {
                                e.Result = "O";
                            }
                            else
                                e.Result = "N";
                        }
                    }
                }
            }
            else if (string.Equals(e.Command, CommandChargerPieceJointeServeurSynchroSD, StringComparison.OrdinalIgnoreCase))
            {
                SynchroWebServiceParametersInterop chargerPjInterop = SerializeHelper.Deserialize<SynchroWebServiceParametersInterop>(e.Arguments);
                // The loading request sends no file name or extension, only the account, folder
                // name and directory path.
                SynchroWebServiceStreamParameters parametres = new SynchroWebServiceStreamParameters() { NomUtilisateur = chargerPjInterop.NomUtilisateur, MotDePasse = chargerPjInterop.MotDePasse, NomDossier = chargerPjInterop.NomDossier, CheminRepertoire = chargerPjInterop.CheminRepertoire };
                SynchroWebServiceStreamResponse response = ServiceProviderHelper<ISynchroSaisieDecentraliseeStreamingService>.Instance.ChargerPieceJointeServeurSynchroSD(parametres);
                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(response.Br);

                // On failure e.Result is left unset and only the merged business result reports
                // the error.
                if (response.Br.IsSuccess)
                {
                    SynchroWebServiceResponseInterop reponseInterop = new SynchroWebServiceResponseInterop();
                    reponseInterop.ListeFichiers = new StringCollectionContainer2();
                    // Each returned file name is wrapped in a StringContainer2 so the list can be
                    // serialized back to the native side.
                    for (int indiceFichierDansCollection = 0; indiceFichierDansCollection < response.ListeFichiers.Count; indiceFichierDansCollection++)
                    {
                        StringContainer2 nomFichier = new StringContainer2();
                        nomFichier.Valeur = response.ListeFichiers[indiceFichierDansCollection];
                        reponseInterop.ListeFichiers.Items.Add(nomFichier);
                    }
                    e.Result = SerializeHelper.Serialize(reponseInterop);
                }
            }
        }

        #endregion Méthodes protégées
        /// <summary>
        /// Converts the filters, sends them serialized with the line-loading command and returns
        /// the items of the deserialized reply.
        /// </summary>
        public List<ControleIntegriteSyncLiInterop> ChargerListeSyncLiSecuriser(List<ControleIntegriteSyncLi> criteresFiltre)
        {
            FiltreControleIntegriteSyncLiInteropCollectionContainer filtresControleIntegriteSyncLi = ConvertirListeControleIntegriteSyncLiEnFiltreControleIntegriteSyncLiInteropCollectionContainer(criteresFiltre);

            return SerializeHelper.Deserialize<ControleIntegriteSyncLiInteropCollectionContainer>(ExecuteToNativeWorld(CommandChargerListeSyncLiSecuriser, SerializeHelper.Serialize(filtresControleIntegriteSyncLi))).Items;
        }

        /// <summary>
        /// Same round trip as the line version, using the header filter container and command.
        /// </summary>
        public List<ControleIntegriteSyncEnInterop> ChargerListeSyncEnSecuriser(List<ControleIntegriteSyncEn> criteresFiltre)
        {
            FiltreControleIntegriteSyncEnInteropCollectionContainer filtresControleIntegriteSyncEn = ConvertirListeControleIntegriteSyncEnEnFiltreControleIntegriteSyncEnInteropCollectionContainer(criteresFiltre);
            return SerializeHelper.Deserialize<ControleIntegriteSyncEnInteropCollectionContainer>(ExecuteToNativeWorld(CommandChargerListeSyncEnSecuriser, SerializeHelper.Serialize(filtresControleIntegriteSyncEn))).Items;
        }

        private static ControleIntegriteSyncLi ConvertirControleIntegriteSyncLiInteropEnControleIntegriteSyncLi(ControleIntegriteSyncLiInterop entiteInterop)
        {
            // The interop Id is stored in DateId, and each conversion gets a new Guid, so saving
            // the same line twice creates two distinct records.
            return new ControleIntegriteSyncLi()
            {
                DateId = entiteInterop.Id,
                Docen = entiteInterop.Docen,
                Guid = Guid.NewGuid(),
                Nr = entiteInterop.Nr,
                Site = entiteInterop.Site,
                Socie = entiteInterop.Socie,
                TypDoc = entiteInterop.TypDoc,
                TypeDonnee = entiteInterop.TypeDonnee,
                TypeLigne = entiteInterop.TypeLigne
            };
        }

        private static ControleIntegriteSyncEn ConvertirControleIntegriteSyncEnInteropEnControleIntegriteSyncEn(ControleIntegriteSyncEnInterop entiteInterop)
        {
            // The header entity keeps fewer fields than the line entity: DateId, a new Guid, Rmq,
            // Site and TypeLigne.
            return new ControleIntegriteSyncEn()
            {
                DateId = entiteInterop.Id,
                Guid = Guid.NewGuid(),
                Rmq = entiteInterop.Rmq,
                Site = entiteInterop.Site,
                TypeLigne = entiteInterop.TypeLigne
            };
        }

        private static SynchroSD ConvertirSynchroSDInteropEnSynchroSaisieDecentraliseEnvoiStreamParameters(SynchroSDInterop paramEntree)
        {
            var param = new SynchroSD();
            // Each code list is flattened from its container items to their Valeur strings and
            // appended to the matching list of the request.
            param.CodesClientARecup.AddRange(paramEntree.CodesClient.Items.Select(item => item.Valeur));
            param.CodesCollaborateurARecup.AddRange(paramEntree.CodesCollaborateur.Items.Select(item => item.Valeur));
            param.CodesFournisseursARecup.AddRange(paramEntree.CodesFournisseur.Items.Select(item => item.Valeur));
            param.CodesRepresentantARecup.AddRange(paramEntree.CodesRepresentant.Items.Select(item => item.Valeur));
            param.CodesTransporteursARecup.AddRange(paramEntree.CodesTransporteur.Items.Select(item => item.Valeur));
            param.CodesVendeurARecup.AddRange(paramEntree.CodesVendeur.Items.Select(item => item.Valeur));

            // Every id is traced before it is parsed, so when a value is not a valid GUID and the
            // constructor throws, the trace shows that value last.
            foreach (var item in paramEntree.IdsProduit.Items)
            {
                Trace.WriteLine("Parse du Guid produit :" + item.Valeur, TraceLevel.Information);
                param.IdsProduit.Add(new Guid(item.Valeur));
            }
            foreach (var item in paramEntree.IdsDocument.Items)
            {
                Trace.WriteLine("Parse du Guid document :" + item.Valeur, TraceLevel.Information);
                param.IdsDocument.Add(new Guid(item.Valeur));
            }
            foreach (var item in paramEntree.IdsActTiers.Items)
            {
                Trace.WriteLine("Parse du Guid acttiers :" + item.Valeur, TraceLevel.Information);
                // Ids received as IdsActTiers are sent to the service as IdsRelation.
                param.IdsRelation.Add(new Guid(item.Valeur));
            }
            param.EnvoyerPDF = paramEntree.EnvoyerPDF;
            Trace.WriteLine("Parse du Guid du site :" + paramEntree.IdSiteDistant, TraceLevel.Information);
            // The remote site id is parsed with no empty check, so the export needs a GUID string
            // here.
            param.SiteId = new Guid(paramEntree.IdSiteDistant);
            return param;
        }

        private static FiltreControleIntegriteSyncLiInteropCollectionContainer ConvertirListeControleIntegriteSyncLiEnFiltreControleIntegriteSyncLiInteropCollectionContainer(List<ControleIntegriteSyncLi> criteresFiltre)
        {
            // Only DateId (as Id), Nr, Site and TypeLigne go into the line filter; an empty
            // criteria list gives an empty container.
            FiltreControleIntegriteSyncLiInteropCollectionContainer filtresControleIntegriteSyncLi = new FiltreControleIntegriteSyncLiInteropCollectionContainer();
            foreach (var item in criteresFiltre)
            {
                FiltreControleIntegriteSyncLiInterop itemInterop = new FiltreControleIntegriteSyncLiInterop
                {
                    Id = item.DateId,
                    Nr = item.Nr,
                    Site = item.Site,
                    TypeLigne = item.TypeLigne
                };
                filtresControleIntegriteSyncLi.Items.Add(itemInterop);
            }
            return filtresControleIntegriteSyncLi;
        }

        private static FiltreControleIntegriteSyncEnInteropCollectionContainer ConvertirListeControleIntegriteSyncEnEnFiltreControleIntegriteSyncEnInteropCollectionContainer(List<ControleIntegriteSyncEn> criteresFiltre)
        {
            // The header filter carries DateId (as Id), Site and TypeLigne only.
            FiltreControleIntegriteSyncEnInteropCollectionContainer filtresControleIntegriteSyncEn = new FiltreControleIntegriteSyncEnInteropCollectionContainer();
            foreach (var item in criteresFiltre)
            {
                FiltreControleIntegriteSyncEnInterop itemInterop = new FiltreControleIntegriteSyncEnInterop
                {
                    Id = item.DateId,
                    Site = item.Site,
                    TypeLigne = item.TypeLigne
                };
                filtresControleIntegriteSyncEn.Items.Add(itemInterop);
            }
            return filtresControleIntegriteSyncEn;
        }

        private static bool EstDansDossier(string dossierBase, string chemin)
        {
            // An empty base folder is resolved as the current directory.
            string baseComplet = Path.GetFullPath(string.IsNullOrEmpty(dossierBase) ? "." : dossierBase);
            // The trailing separator stops a sibling folder from matching the prefix: with base
            // "C:\out\", the path "C:\outer\x" is rejected while "C:\out\x" passes.
            if (!baseComplet.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                baseComplet += Path.DirectorySeparatorChar;
            string cheminComplet = Path.GetFullPath(chemin);
            // Both paths are fully resolved before the case-insensitive prefix test, so ".."
            // segments are removed before comparing.
            return cheminComplet.StartsWith(baseComplet, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de nettoyer une chaine pour la conversion.
        /// </summary>
        /// <param name="chaineANettoyer">Chaine à nettoyer</param>
        /// <returns>Chaine nettoyée</returns>
        public static string NettoyerStringRetourLigneConversionSD(string chaineANettoyer)
        {
            // CRLF is first reduced to LF so existing pairs are not doubled, then every LF becomes
            // CRLF: "a\r\nb\nc" gives "a\nb\nc" and then "a\r\nb\r\nc". A lone CR is left
            // unchanged.
            return chaineANettoyer.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
