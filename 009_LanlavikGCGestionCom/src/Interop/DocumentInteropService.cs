/*
 * Connects the managed document layer to a native document manager that exchanges serialized
 * strings. Most public methods build an interop object from their arguments and serialize it. They
 * send it with a command name through ExecuteToNativeWorld, then deserialize the returned string
 * into managed document types, returning null or an empty list when nothing comes back.
 * CallFromNativeWorld handles the opposite direction: it matches an incoming command name without
 * regard to case and runs managed services, such as journaling, integrity records, editions and
 * PDF merging. The edition flow crosses the boundary twice: a native DonnerEdition callback may
 * call GenererEdition back into native code before the resulting PDF is signed and printed.
 * Failures travel as BusinessResult objects, and the first violation message is copied into the
 * callback result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.Globalization;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.GC.GestionCom.TPV;
using System.Printing;
using Lanlavik.Windows.Data;
using IW = Lanlavik.CFGIP.General;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Tools.Reflection;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UIRules;
using System.Linq;
using Lanlavik.Properties;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Tools;
using ActionCommerciale = Lanlavik.GC.GestionCom.GRC.ActionCommerciale;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class DocumentInteropService : InteropServiceBase, IDocumentInteropService
    {
        private const string ClassNameInterop = "TDocumentInteropManager";
        /// <summary>
        /// Command names exchanged with the native manager. The string value, not the constant's
        /// name, is what crosses the boundary, so each value must stay identical to the name the
        /// native side sends or expects.
        /// </summary>
        private const string CommandChargerDocument = "CommandChargerDocument";
        private const string CommandCalculerDocument = "CommandCalculerDocument";
        private const string CommandSauverDocument = "CommandSauverDocument";
        private const string CommandSauverDocumentPreCalcule = "CommandSauverDocumentPreCalcule";
        private const string CommandSupprimerDocument = "CommandSupprimerDocument";
        private const string CommandIsRemisePiedParametree = "CommandIsRemisePiedParametree";
        private const string CommandIsCompteursSaisieTicketParametresSite = "CommandIsCompteursSaisieTicketParametresSite";
        private const string CommandIsCompteursSaisieTicketParametresSocieteSiteDate = "CommandIsCompteursSaisieTicketParametresSocieteSiteDate";
        private const string CommandIsSituationTVAVenteDirecteParametree = "CommandIsSituationTVAVenteDirecteParametree";
        private const string CommandVerifNbFichesMDIOuvertesAvantGrosTraitement = "CommandVerifNbFichesMDIOuvertesAvantGrosTraitement";
        private const string CommandInitialiserSaisieTicket = "CommandInitialiserSaisieTicket";
        private const string CommandFinaliserSaisieTicket = "CommandFinaliserSaisieTicket";
        /// <summary>
        /// The value here has no Command prefix, unlike its constant name. Only the value is sent,
        /// so the constant can be renamed but the string itself must stay as it is.
        /// </summary>
        private const string CommandChargerDocumentSuivantFiltre = "ChargerDocumentSuivantFiltre";
        private const string CommandGenererAvoirAnnulation = "CommandGenererAvoirAnnulation";
        private const string CommandChargerListeDocumentDetailInformation = "CommandChargerListeDocumentDetailInformation";
        private const string CommandChargerSelectionExpedition = "CommandChargerSelectionExpedition";
        private const string CommandOuvrirListeDocumentParNrDoc2 = "CommandOuvrirListeDocumentParNrDoc2";
        private const string CommandOuvrirListeDocumentParId = "CommandOuvrirListeDocumentParId";
        private const string CommandChargerParametreGenerauxDocument = "CommandChargerParametreGenerauxDocument";
        private const string CommandChargerListeDocumentBase = "CommandChargerListeDocumentBase";
        private const string CommandChargerListeInfosTitreMvt = "CommandChargerListeInfosTitreMvt";
        /// <summary>
        /// Incoming command: the native side sends it with a serialized nullable Guid to ask this
        /// process to drop one cached document.
        /// </summary>
        private const string CommandInvaliderCache = "CommandInvaliderCache";
        private const string CommandSupprimerColisageParDocument = "CommandSupprimerColisageParDocument";
        private const string CommandMajInformationsExpedition = "CommandMajInformationsExpedition";
        private const string CommandMajTiersLivreDocument = "CommandMajTiersLivreDocument";
        private const string CommandChargerListeZoneLibreListe = "CommandChargerListeZoneLibreListe";
        private const string CommandChargerListeZoneLibreListeDocument = "CommandChargerListeZoneLibreListeDocument";
        private const string CommandChargerListeTypePort = "CommandChargerListeTypePort";
        private const string CommandEstDocumentAvecTVA = "CommandEstDocumentAvecTVA";
        private const string CommandChargerAdrLivCFGIPDocument = "CommandChargerAdrLivCFGIPDocument";
        private const string CommandChargerAdrFacCFGIPDocument = "CommandChargerAdrFacCFGIPDocument";
        private const string CommandLancerComptabilisation = "CommandLancerComptabilisation";
        private const string CommandJournaliserSupressionDocument = "CommandJournaliserSupressionDocument";
        private const string CommandMoulinerJournalSuppressionDocuments = "CommandMoulinerJournalSuppressionDocuments";
        private const string CommandGenererEmpreinteDocument = "CommandGenererEmpreinteDocument";
        private const string CommandRetournerListeDocumentSecuriser = "CommandRetournerListeDocumentSecuriser";
        private const string CommandDonnerNombreDocumentsSecuriser = "CommandDonnerNombreDocumentsSecuriser";
        private const string CommandChargerListeDocumentParActionCommerciale = "CommandChargerListeDocumentParActionCommerciale";
        private const string CommandDonnerEdition = "CommandDonnerEdition";
        private const string CommandApposerLogoFacturX = "CommandApposerLogoFacturX";
        /// <summary>
        /// The value differs from the constant name ("Genere" rather than "Generer").
        /// GenererEdition sends this exact string, so it must match the native handler's name.
        /// </summary>
        private const string CommandGenererEdition = "CommandGenereEdition";
        private const string CommandSauverEdition = "CommandSauverEdition";
        private const string CommandMergePDF = "CommandMergePDF";
        private const string CommandExisteEditionDefinitive = "CommandExisteEditionDefinitive";
        /// <summary>
        /// The value begins with "Commande" rather than "Command". ExisteCompteurDocument sends it
        /// verbatim, so the string must not be aligned with the others unless the native side
        /// changes too.
        /// </summary>
        private const string CommandExisteCompteurDoc = "CommandeExisteCompteurDoc";
        private const string CommandInitialiserImportConnect = "CommandInitialiserImportConnect";
        private const string CommandFinaliserImportConnect = "CommandFinaliserImportConnect";
        private const string CommandSauverDocumentConnect = "CommandSauverDocumentConnect";
        private const string CommandSauverTreatmentReport = "CommandSauverTreatmentReport";
        /// <summary>
        /// Sent by ImprimerDocumentTPV, the one sending method that uses a lower-case cmd prefix
        /// for its constant; only the string value matters to the receiver.
        /// </summary>
        private const string cmdImprimerDocumentTPV = "CommandImprimerDocumentTPV";
        private const string CommandDonnerNomImprimanteFactureTPV = "CommandDonnerNomImprimanteFactureTPV";
        private const string CommandDonnerNomImprimanteTicketTPV = "CommandDonnerNomImprimanteTicketTPV";
        private const string CommandExisteDocumentsAComptabiliserTPV = "CommandExisteDocumentsAComptabiliserTPV";
        private const string CommandDonnerListeDocumentTaxe = "CommandDonnerListeDocumentTaxe";
        private const string CommandDonnerListeDocumentTVA = "CommandDonnerListeDocumentTVA";
        private const string CommandDonnerListeReglementEcheance = "CommandDonnerListeReglementEcheance";
        private const string CommandDonnerDateDocumentComptabiliserLaPlusLointaine = "CommandDonnerDateDocumentComptabiliserLaPlusLointaine";
        private const string CommandIndiquerDocumentChorusProEnvoye = "CommandIndiquerDocumentChorusProEnvoye";
        private const string CommandIndiquerDocumentChorusProRecu = "CommandIndiquerDocumentChorusProRecu";

        #region CTOR
        /// <summary>
        /// REMARQUE :<br/>
        /// En théorie, cette méthode ne doit pas être appelée depuis .Net !!<br/>
        /// Cette méthode doit etre appelée depuis le monde natif (par réflexion) !!
        /// </summary>
        [Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils (si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
        public DocumentInteropService()
            : base()
        {
        }
        #endregion CTOR

        #region SURCHARGES

        /// <summary>
        /// Handles a call coming from the native side. e.Command is compared with each known
        /// constant, ignoring case, and only the first matching branch runs. An unknown command
        /// falls through and leaves e unchanged. Arguments arrive as one serialized string in
        /// e.Arguments. On failure, most branches copy the first violation message into e.Result
        /// and the full BusinessResult into e.BusinessResult. On success, e.Result is set only
        /// where a value must go back: an edition path, a merged PDF path, a yes/no code or a
        /// printer name.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            if (String.Equals(e.Command, CommandInvaliderCache, StringComparison.OrdinalIgnoreCase))
            {
                // An empty argument string is ignored entirely, so a cache invalidation request
                // without an id is a silent no-op rather than an error.
                if (!String.IsNullOrEmpty(e.Arguments))
                {
                    GuidNullableContainer documentIdToInvalidate = SerializeHelper.Deserialize<GuidNullableContainer>(e.Arguments);
                    // All three checks must pass before the id is used: the container must
                    // deserialize, must not be flagged as null, and must hold a Guid that
                    // GuidHelper does not treat as null or empty.
                    if (documentIdToInvalidate != null && !documentIdToInvalidate.EstNull && !GuidHelper.IsNullOrEmpty(documentIdToInvalidate.GetGuid.Value))
                    {
                        // Passes the id to the DocumentUIService instance registered under its
                        // default description, so only that one cached element is invalidated.
                        this.InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).InvaliderElement(documentIdToInvalidate.GetGuid.Value);
                    }
                }
            }
            else if (String.Equals(e.Command, CommandSupprimerColisageParDocument, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult br;
                // e.Arguments is parsed directly with the Guid constructor, so the native side
                // must send a well-formed Guid string; any other text makes the constructor throw
                // before the service is called.
                ServiceProviderHelper<IExpeditionService>.Instance.SupprimerColisageParDocument(new Guid(e.Arguments), out br);
                if (!br.IsSuccess)
                {
                    // Only the first violation's message is returned as text. This branch does not
                    // fill e.BusinessResult, so the native side sees just the message.
                    e.Result = br.Violations[0].Message;
                    return;
                }
            }
            else if (String.Equals(CommandJournaliserSupressionDocument, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                //Deserialize d'un DocumentSupprimeListeInterop
                DocumentSupprimeListe documentSupprime = DocumentTransformation.DocumentSupprimeListeInteropEnDocumentSupprimeListe(SerializeHelper.Deserialize<DocumentSupprimeListeInterop>(e.Arguments), InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);
                //Sauvegarde du document supprimé en base
                BusinessResult br = ServiceProviderHelper<IDocumentService>.Instance.SauverDocumentSupprime(documentSupprime, InfosDossierUIContext.DefaultContext.SiteId);
                //La sauvegarde ne s'est pas bien passée, on renvoi une erreur au native
                if (!br.IsSuccess)
                {
                    // Returning the first message and the whole result lets the native side show a
                    // readable error and still inspect every violation.
                    e.Result = br.Violations[0].Message;
                    e.BusinessResult = br;
                    return;
                }
            }
            else if (String.Equals(CommandMoulinerJournalSuppressionDocuments, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // Starts as an empty successful result, so an empty incoming collection skips the
                // save and still reports success to the native side.
                BusinessResult br = new BusinessResult();

                //Deserialize d'un DocumentSupprimeListeInterop de la collection
                DocumentSupprimeListeInteropCollectionContainer listeContainerDocumentSupprimeInterop = SerializeHelper.Deserialize<DocumentSupprimeListeInteropCollectionContainer>(e.Arguments);
                // Each interop entry is converted with the entry company of the current folder
                // context, so every deleted document is recorded under that same company.
                List<DocumentSupprimeListe> listeDocumentsSupprimes = new List<DocumentSupprimeListe>();
                foreach (DocumentSupprimeListeInterop itemDocSupprimeInterop in listeContainerDocumentSupprimeInterop.Items)
                {
                    // The conversion runs once per interop item, in received order, and the
                    // resulting list keeps that order for the batch save.
                    listeDocumentsSupprimes.Add(DocumentTransformation.DocumentSupprimeListeInteropEnDocumentSupprimeListe(itemDocSupprimeInterop, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId));
                }

                if (!listeDocumentsSupprimes.IsNullOrEmpty())
                {
                    // The site id passed to the batch save comes from the site list. It is the
                    // site whose Code equals the SiteCode of the first deleted document; the site
                    // codes of the other entries are not consulted.
                    var brListeSite = this.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerListe();
                    // Fallback site used when the list call fails, returns nothing or has no
                    // matching code; its Id is then passed to the save as it stands.
                    Site site = new Site();
                    if (brListeSite.IsSuccess && !brListeSite.Value.IsNullOrEmpty() && !listeDocumentsSupprimes.IsNullOrEmpty())
                    {
                        // string.Equals without a comparison argument is ordinal and
                        // case-sensitive, so a code differing only in case does not match and the
                        // fallback site is kept.
                        site = brListeSite.Value.FirstOrDefault(x => string.Equals(x.Code, listeDocumentsSupprimes.First().SiteCode)) ?? site;
                    }
                    //Sauvegarde en base de la liste de document
                    br = ServiceProviderHelper<IDocumentService>.Instance.SauverListeDocumentSupprime(listeDocumentsSupprimes, site.Id);
                }

                //La sauvegarde ne s'est pas bien passée, on renvoi une erreur au native
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                    e.BusinessResult = br;
                    return;
                }
            }
            else if (String.Equals(CommandGenererEmpreinteDocument, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(e.Arguments))
                {
                    // The integrity fingerprint arrives as an interop object.
                    // ConvertirControleIntegriteDocumentInterop maps it to the managed model,
                    // parsing its id strings into Guids, before the integrity service saves it.
                    ControleIntegriteDocumentInterop controleIntegriteDocumentInterop = SerializeHelper.Deserialize<ControleIntegriteDocumentInterop>(e.Arguments);
                    BusinessResult br = ServiceProviderHelper<IControleIntegriteService>.Instance.SauverControleIntegriteDocument(ConvertirControleIntegriteDocumentInterop(controleIntegriteDocumentInterop));
                    if (!br.IsSuccess)
                    {
                        e.Result = br.Violations[0].Message;
                        e.BusinessResult = br;
                        return;
                    }
                }
            }
            else if (String.Equals(CommandDonnerEdition, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // Delegates to DonnerEdition, which may call back into the native side to generate
                // the PDF before signing and optionally printing it.
                DocumentGestionEditionInterop documentGestionEditionInterop = SerializeHelper.Deserialize<DocumentGestionEditionInterop>(e.Arguments);
                BusinessResult<string> br = DonnerEdition(documentGestionEditionInterop);
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                }
                else
                {
                    // On success the native side receives the final file path, which may differ
                    // from the requested one when a watermark was applied.
                    e.Result = br.Value;
                }
                // The BusinessResult is returned in both cases, so the native side can read
                // violations even when the path is also sent.
                e.BusinessResult = br;
                return;
            }
            else if (String.Equals(CommandApposerLogoFacturX, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                DocumentGestionEditionInterop documentGestionEditionInterop = SerializeHelper.Deserialize<DocumentGestionEditionInterop>(e.Arguments);
                // Stamps the logo onto the PDF at the given path in place. No result or error is
                // reported back through e for this command.
                PDFHelper.ApposerLogoFacturX(documentGestionEditionInterop.CheminFichier);
                return;
            }
            else if (String.Equals(CommandSauverEdition, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                DocumentGestionEditionInterop documentSauverEditionInterop = SerializeHelper.Deserialize<DocumentGestionEditionInterop>(e.Arguments);
                // Only DocumentId and CheminFichier of the deserialized object are used. A missing
                // file makes SauverEdition succeed without storing anything.
                BusinessResult br = SauverEdition(documentSauverEditionInterop.DocumentId, documentSauverEditionInterop.CheminFichier);
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                }
                e.BusinessResult = br;
                return;
            }
            else if (String.Equals(CommandMergePDF, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // The argument is a serialized list of file paths; the merged PDF is written to a
                // new temporary path that comes back in e.Result.
                BusinessResult<string> br = MergePDF(e.Arguments);
                e.BusinessResult = br;
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                }
                else
                {
                    e.Result = br.Value;
                }
                e.BusinessResult = br;
                return;
            }
            else if (String.Equals(CommandExisteEditionDefinitive, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // The argument must be a bare Guid string. The boolean answer is encoded for the
                // native side as the shared yes/no codes rather than as true/false text.
                BusinessResult<bool> br = ExisteEditionDefinitive(new Guid(e.Arguments));
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                }
                else
                {
                    // Encodes the boolean as the shared yes/no codes because e.Result carries only
                    // a string.
                    e.Result = br.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                }
                e.BusinessResult = br;
                return;
            }
            else if (String.Equals(CommandSauverTreatmentReport, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // Unpacks the journal entry fields and forwards them. The treatment type travels
                // as an integer and is mapped back to the enum inside SauverTreatmentReport.
                TreatmentReportInterop treatmentReportInterop = SerializeHelper.Deserialize<TreatmentReportInterop>(e.Arguments);
                BusinessResult br = SauverTreatmentReport(treatmentReportInterop.Title, treatmentReportInterop.Comment, treatmentReportInterop.CodeSite, treatmentReportInterop.TreatmentTypeId);
                if (!br.IsSuccess)
                {
                    e.Result = br.Violations[0].Message;
                }
                e.BusinessResult = br;
                return;
            }
            else if (String.Equals(CommandDonnerNomImprimanteTicketTPV, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // Answers with the configured ticket printer name only if it is set and installed
                // on this machine. Otherwise it answers with an empty string, which the native
                // side receives as "no usable printer".
                string nomImprimante = ParametersGC.Default.ImprimanteTPV.NomImprimanteTicket;
                if (!string.IsNullOrEmpty(nomImprimante) && VerifierDisponibiliteImprimanteParNom(nomImprimante))
                {
                    e.Result = nomImprimante;
                    return;
                }
                else
                {
                    e.Result = String.Empty;
                    return;
                }
            }
            else if (String.Equals(CommandDonnerNomImprimanteFactureTPV, e.Command, StringComparison.OrdinalIgnoreCase))
            {
                // Same rule as the ticket printer, applied to the invoice printer setting: a
                // configured but uninstalled printer yields an empty string.
                string nomImprimante = ParametersGC.Default.ImprimanteTPV.NomImprimanteFacture;
                if (!string.IsNullOrEmpty(nomImprimante) && VerifierDisponibiliteImprimanteParNom(nomImprimante))
                {
                    e.Result = nomImprimante;
                    return;
                }
                else
                {
                    e.Result = String.Empty;
                    return;
                }
            }
        }
        #endregion SURCHARGES

        /// <summary>
        /// Vérifie la présence d'une imprimante spécifique installée sur le système
        /// </summary>
        /// <param name="nomImprimante">Nom de l'imprimante à rechercher</param>
        /// <returns>Renvoi vrai si l'imprimante existe, sinon renvoi faux</returns>
        private static bool VerifierDisponibiliteImprimanteParNom(string nomImprimante)
        {
            // Copies PrinterSettings.InstalledPrinters, a non-generic collection of installed
            // printer names, into a List so that Exists with a predicate can be used.
            List<string> listeImprimante = new List<string>();

            foreach (string imprimanteLocale in PrinterSettings.InstalledPrinters)
            {
                listeImprimante.Add(imprimanteLocale);
            }

            // The name match ignores case: a setting of "Ticket01" finds an installed printer
            // named "TICKET01". A blank name never matches because callers check it beforehand.
            if (listeImprimante.Exists(imp => string.Equals(nomImprimante, imp, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        #region MÉTHODES PUBLIQUES

        /// <summary>
        /// Vérifie s'il existe des lignes de demande d'achat non regroupées dans le document commande dont la livraison est facturée sur une période donnée
        /// </summary>
        /// <param name="dtFin">Date de fin de la livraison facturée</param>
        /// <param name="societeCode">Code de la société</param>
        /// <param name="gestionErreurs">Renvoi le code d'erreur</param>
        /// <returns>Retourne faux s'il existe des lignes de demandes d'achats facturées non utilisées dans un document commande, sinon retourne vrai</returns>
        public bool VerifierLivraisonFactureeSurPeriode(DateTime dtFin, string societeCode, out BusinessResult gestionErreurs)
        {

            // gestionErreurs is always a new, empty BusinessResult. The overload of
            // ExecuteToNativeWorld used here takes no result, so native-side errors are not
            // reported through this parameter.
            gestionErreurs = new BusinessResult();
            ParamVerifierLivraisonFactureeSurPeriode paramVerifierLivraisonFactureeSurPeriode = new ParamVerifierLivraisonFactureeSurPeriode();
            paramVerifierLivraisonFactureeSurPeriode.DtFin = dtFin;
            paramVerifierLivraisonFactureeSurPeriode.SocieteCode = societeCode;
            // Uses a literal command name rather than a constant. The parameter object is
            // serialized with InteropHelper.SerializerObjet, not the private SOAP helper below.
            string resultat = ExecuteToNativeWorld("VerifierLivraisonFactureeSurPeriode", InteropHelper.SerializerObjet(paramVerifierLivraisonFactureeSurPeriode));
            // The answer is true only if the reply equals CommonCst.CODE_OUI exactly, using the
            // ordinal, case-sensitive == comparison; any other reply, empty or null included,
            // gives false.
            return (resultat == CommonCst.CODE_OUI);
        }

        /// <summary>
        /// Renvoi le document sérialisé sur le client si le calcul s'est bien passé, sinon renvoi le document d'entrée non modifié
        /// </summary>
        /// <param name="document">Document à calculer</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Retourne le document sérialisé sur le client si le calcul s'est bien passé sinon renoi document d'entrée non modifié</returns>
        public Document CalculerDocument(Document document, out BusinessResult br)
        {
            // Converts the managed document to its interop shape. The native side computes the
            // document and replies with the calculated interop document serialized as a string.
            DocumentInterop documentInterop = DocumentTransformation.DocumentVersDocumentInterop(document);

            string resultat = ExecuteToNativeWorld(CommandCalculerDocument, InteropHelper.SerializerObjet(documentInterop), out br);

            // When the reply is empty or does not deserialize, the method returns null, not the
            // input document, so callers must handle a null result.
            if (!String.IsNullOrEmpty(resultat))
            {
                DocumentInterop documentCalculé;
                InteropHelper.DeserialiseString<DocumentInterop>(resultat, out documentCalculé);
                if (documentCalculé != null)
                {
                    Document docCalc = DocumentTransformation.DocumentInteropVersDocument(documentCalculé);
                    if (document != null)
                    {
                        // Reapplies ActionCommercialePeriodeId from the caller's document, so the
                        // returned document keeps the caller's period whatever the native reply
                        // holds. It is skipped when the input document is null.
                        docCalc.ActionCommercialePeriodeId = document.ActionCommercialePeriodeId;
                    }

                    return docCalc;
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Ecrit en base les informations relatives au document fourni en argument
        /// </summary>
        /// <param name="document">Document à sauvegarder</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Renvoi le document sauvegardé si l'opération s'est bien passé, sinon renvoi null</returns>
        public Document SauverDocument(Document document, out BusinessResult br)
        {
            // Same round trip as CalculerDocument, but with the save command and without
            // reapplying the action commerciale period. The returned document is whatever the
            // native side sends back after saving.
            DocumentInterop documentInterop = DocumentTransformation.DocumentVersDocumentInterop(document);
            string resultat = ExecuteToNativeWorld(CommandSauverDocument, InteropHelper.SerializerObjet(documentInterop), out br);
            if (!String.IsNullOrEmpty(resultat))
            {
                DocumentInterop documentSauve;
                InteropHelper.DeserialiseString<DocumentInterop>(resultat, out documentSauve);
                if (documentSauve != null)
                {
                    return DocumentTransformation.DocumentInteropVersDocument(documentSauve);
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Ecrit en base les informations relatives au document fourni en argument et recalcule avant de sauver.
        /// </summary>
        /// <param name="document">Document à sauvegarder</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Renvoi le document sauvegardé si l'opération s'est bien passé, sinon renvoi null</returns>
        public Document SauverDocumentPreCalcule(Document document, out BusinessResult br)
        {
            DocumentInterop documentInterop = DocumentTransformation.DocumentVersDocumentInterop(document);
            // Differs from SauverDocument only in the command sent. Conversions and null handling
            // are identical, so a change to one of the two usually belongs in both.
            string resultat = ExecuteToNativeWorld(CommandSauverDocumentPreCalcule, InteropHelper.SerializerObjet(documentInterop), out br);
            if (!String.IsNullOrEmpty(resultat))
            {
                DocumentInterop documentSauve;
                InteropHelper.DeserialiseString<DocumentInterop>(resultat, out documentSauve);
                if (documentSauve != null)
                {
                    return DocumentTransformation.DocumentInteropVersDocument(documentSauve);
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Permet de supprimer un document dont l'ID est passé en argument
        /// </summary>
        /// <param name="documentId">Id du document à supprimer</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        public void SupprimerDocument(Guid documentId, out BusinessResult br)
        {
            // The id is sent in Guid.ToString() default format (32 hex digits with hyphens). The
            // reply string is discarded and only br reports the outcome.
            ExecuteToNativeWorld(CommandSupprimerDocument, documentId.ToString(), out br);
        }

        /// <summary>
        /// Permet de générer l'avoir d'anulation pour un document
        /// </summary>
        /// <param name="documentId">Document à partir duquel générer l'avoir</param>
        /// <param name="codeSite">Le code site</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Renvoi le document généré (avoir), null sinon</returns>
        public DocumentResultatGenerationAvoirInterop GenererAvoirAnnulationDocument(Guid documentId, string codeSite, out BusinessResult br)
        {
            // The balance-link flag is read when the call is made, so the native side generates
            // the credit note according to the connection state at that moment.
            DocumentParamGenerationAvoirInterop documentParam = new DocumentParamGenerationAvoirInterop()
            {
                DocumentId = documentId.ToString(),
                CodeSite = codeSite,
                EstEditionBalanceTPV = LienBalanceHelper.EstLienBalanceConnecteeActif()
            };
            // This parameter object goes through SerializeHelper, unlike the documents, which go
            // through InteropHelper.SerializerObjet; each command's native reader expects one
            // particular format.
            string resultat = ExecuteToNativeWorld(CommandGenererAvoirAnnulation, SerializeHelper.Serialize(documentParam), out br);
            if (!String.IsNullOrEmpty(resultat))
            {
                DocumentResultatGenerationAvoirInterop documentGenere;
                InteropHelper.DeserialiseString<DocumentResultatGenerationAvoirInterop>(resultat, out documentGenere);
                // The deserialized generation result is returned as is, without conversion to a
                // managed type. An empty reply gives null.
                return documentGenere;
            }
            else return null;
        }

        /// <summary>
        /// Permet de charger un document
        /// </summary>
        /// <param name="documentId">Id du document à charger</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Renvoi le document demandé si la méthode réussi, null sinon</returns>
        public Document ChargerDocument(Guid documentId, out BusinessResult br)
        {
            DocumentInterop documentInterop;

            // Sends only the id. The reply is the full interop document, or an empty string when
            // nothing is found, in which case null is returned.
            string resultat = ExecuteToNativeWorld(CommandChargerDocument, documentId.ToString(), out br);
            if (!String.IsNullOrEmpty(resultat))
            {
                InteropHelper.DeserialiseString<DocumentInterop>(resultat, out documentInterop);

                if (documentInterop != null)
                {
                    Document doc = DocumentTransformation.DocumentInteropVersDocument(documentInterop);

                    //Traitement spécifique pour les documents issus des Actions Commerciales
                    //PerfBug : Finalement, informations chargées uniquement pour les documents possédants une action commerciale
                    if (doc.NumeroActionCommerciale.HasValue)
                    {
                        // Runs only when the document carries an action commerciale number;
                        // loading the action is a second service call, so other documents skip it.
                        BusinessResult<ActionCommerciale> brActionCommerciale = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerActionCommercialeParNr(doc.NumeroActionCommerciale.Value);
                        // Merging into br means a failure while loading the action marks the whole
                        // load as failed, even though the converted document is still returned.
                        br.Merge(brActionCommerciale);
                        if (br.IsSuccess && brActionCommerciale.Value != null && !brActionCommerciale.Value.ListePeriodesGRC.IsNullOrEmpty())
                        {
                            // The first period in the action's GRC period list becomes the
                            // document's period. An action without periods leaves the id as the
                            // conversion set it.
                            doc.ActionCommercialePeriodeId = brActionCommerciale.Value.ListePeriodesGRC.First().Id;
                        }
                    }

                    return doc;
                }
            }
            return null;
        }

        /// <summary>
        /// Permet d'imprimer un document TPV en envoyant une demande d'impression vers OLECOM
        /// </summary>
        /// <param name="documentId">Id du document à imprimer</param>
        /// <param name="estEnvoiMailActif">Envoi mail actif</param>
        /// <param name="reedition">Vrai si réédition</param>
        public void ImprimerDocumentTPV(Guid documentId, bool estEnvoiMailActif, bool reedition)
        {
            // Builds the print request. NbExemplaireMinimun is 1 when mail sending is active and 0
            // otherwise: a call with estEnvoiMailActif = true asks for at least one copy.
            ParamImpressionTPVInterop paramImpressionTPV = new ParamImpressionTPVInterop()
            {
                DocumentId = documentId.ToString(),
                EstLienBalanceActif = LienBalanceHelper.EstLienBalanceConnecteeActif(),
                EstReedition = reedition,
                NbExemplaireMinimun = (estEnvoiMailActif) ? 1 : 0
            };
            // Fire-and-forget: no BusinessResult is collected, so print failures are not reported
            // back to the caller.
            ExecuteToNativeWorld(cmdImprimerDocumentTPV, SerializeHelper.Serialize(paramImpressionTPV));
        }

        /// <summary>
        /// Permet d'ouvrir en direct le tiroir de caisse via Olecom selon le dispositif utilisé
        /// </summary>
        public void OuvrirTiroirCaisse()
        {
            // Legacy mode applies when the setting equals CODE_OUI, ignoring case. The native side
            // then opens the drawer, and the printer lookup below is skipped entirely.
            if (!string.IsNullOrEmpty(ParametersGC.Default.ImprimanteTPV.AncienModeOuvertureTiroirCaisse) && ParametersGC.Default.ImprimanteTPV.AncienModeOuvertureTiroirCaisse.Equals(CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                ExecuteToNativeWorld("CommandOuvrirTiroirCaisse", "");
            }
            else
            {
                // TPVRules chooses the output printer from the ticket printer setting and the full
                // name of the default print queue on the local print server.
                string nomImprimanteSortie = TPVRules.DonnerNomImprimanteCompatibleOuvertureTiroirCaisse(ParametersGC.Default.ImprimanteTPV.NomImprimanteTicket, LocalPrintServer.GetDefaultPrintQueue().FullName);
                // Raw bytes are sent only to a printer that is configured and installed; in all
                // other cases nothing happens and no error is raised.
                if (!string.IsNullOrEmpty(nomImprimanteSortie) && VerifierDisponibiliteImprimanteParNom(nomImprimanteSortie))
                {
                    //Ordre d'ouverture du tiroir caisse, contenu dans la pseudo-séquence binaire. Il s'agit d'une séquence propre à l'imprimante utilisée dans l'implementation du POS.
                    byte[] sequenceOuverureTiroirCaisse = new byte[] { (byte)27, (byte)112, (byte)48, (byte)0x37, (byte)0x79 };

                    // pBytes starts at IntPtr.Zero so the finally block frees only memory that was
                    // really allocated; if AllocCoTaskMem throws, nothing is freed.
                    IntPtr pBytes = IntPtr.Zero;
                    try
                    {
                        // Alloue la mémoire non managée.
                        pBytes = Marshal.AllocCoTaskMem(sequenceOuverureTiroirCaisse.Length);
                        // Copie la séquence d'ouverture du tiroir caisse dans la mémoire non managée.
                        Marshal.Copy(sequenceOuverureTiroirCaisse, 0, pBytes, sequenceOuverureTiroirCaisse.Length);
                        //Envoi de la séquence vers l'imprimante de sortie pour ouverture du tiroir
                        RawPrinterHelper.SendBytesToPrinter(nomImprimanteSortie, string.Empty, pBytes, sequenceOuverureTiroirCaisse.Length);
                    }
                    finally
                    {
                        // Libère la mémoire.
                        if (pBytes != IntPtr.Zero)
                        {
                            // AllocCoTaskMem memory must be released with FreeCoTaskMem, whether
                            // or not SendBytesToPrinter succeeds.
                            Marshal.FreeCoTaskMem(pBytes);
                        }
                    }
                }
                //Si l'imprimante de sortie pour l'ouverture du tiroir caisse n'est pas disponible, ne rien faire.
            }
        }

        /// <summary>
        /// Permet d'indiquer que des documents TPV peuvent être comptabilisés
        /// </summary>
        /// <param name="siteId">Id du site pour lequel les tickets peuvent être comptabilisés</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        public void ComptabiliserTicket(Guid siteId, out BusinessResult br)
        {
            // The site id travels inside a GuidContainer rather than as a bare string, so the
            // native side reads it from a serialized object.
            var guidContainer = new GuidContainer();
            guidContainer.GuidId = siteId;
            ExecuteToNativeWorld("CommandComptabiliserTicket", InteropHelper.SerializerObjet(guidContainer), out br);
        }

        /// <summary>
        /// Vérifier qu'un remise en pied a été parametrée sur la société.
        /// </summary>
        /// <param name="codeSocie">Code société</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Retourne true si une remise en pied a été parametrée sur la société, false sinon.</returns>
        public bool EstRemisePiedParametree(string codeSocie, out BusinessResult br)
        {
            // The company code is sent raw. Only a reply equal to CODE_OUI, compared ordinally and
            // case-sensitively, yields true; an error or empty reply yields false, and br shows
            // why.
            string resultat = ExecuteToNativeWorld(CommandIsRemisePiedParametree, codeSocie, out br);

            bool remisePied = resultat == CommonCst.CODE_OUI;
            return remisePied;
        }

        /// <summary>
        /// Asks without any argument, so the answer depends only on the native side's current
        /// folder and parameters.
        /// </summary>
        public bool EstSituationTvaVenteDirecteParametree(out BusinessResult br)
        {
            string resultat = ExecuteToNativeWorld(CommandIsSituationTVAVenteDirecteParametree, "", out br);

            bool situationTvaVenteDirecte = resultat == CommonCst.CODE_OUI;
            return situationTvaVenteDirecte;
        }

        /// <summary>
        /// Company, site and till opening date travel together in one parameter object. The result
        /// is true only when the reply equals CODE_OUI.
        /// </summary>
        public bool EstCompteursSaisieTicketParametresSocieteSiteDate(string codeSocie, string codeSite, DateTime dateOuvertureCaisse, out BusinessResult br)
        {
            ParamIsCompteursSaisieTicketParametresSocieteDate p = new ParamIsCompteursSaisieTicketParametresSocieteDate();
            p.DtCaisse = dateOuvertureCaisse;
            p.SocieteCode = codeSocie;
            p.SiteCode = codeSite;
            string resultat = ExecuteToNativeWorld(CommandIsCompteursSaisieTicketParametresSocieteSiteDate, InteropHelper.SerializerObjet(p), out br);

            bool compteurTicketParametreSocieteSiteDate = resultat == CommonCst.CODE_OUI;
            return compteurTicketParametreSocieteSiteDate;
        }

        /// <summary>
        /// The site code is sent raw as the argument string, and only a CODE_OUI reply yields true.
        /// </summary>
        public bool EstCompteursSaisieTicketParametresSite(string codeSite, out BusinessResult br)
        {
            string resultat = ExecuteToNativeWorld(CommandIsCompteursSaisieTicketParametresSite, codeSite, out br);

            bool compteurTicketParametreSite = resultat == CommonCst.CODE_OUI;
            return compteurTicketParametreSite;
        }

        /// <summary>
        /// Asks the native side about its open MDI forms before a long process. No BusinessResult
        /// is collected, so any reply other than CODE_OUI counts as false.
        /// </summary>
        public bool VerifNbFichesMDIOuvertesAvantGrosTraitement()
        {
            string resultat = ExecuteToNativeWorld(CommandVerifNbFichesMDIOuvertesAvantGrosTraitement, "");

            bool FichesOuvertesMDIGrosTraitement = resultat == CommonCst.CODE_OUI;
            return FichesOuvertesMDIGrosTraitement;
        }

        /// <summary>
        /// Sends the command with an empty argument and ignores both the reply and any error.
        /// </summary>
        public void InitialiserSaisieTicket()
        {
            ExecuteToNativeWorld(CommandInitialiserSaisieTicket, "");
        }

        /// <summary>
        /// Counterpart of InitialiserSaisieTicket, also sent with an empty argument and without
        /// error reporting.
        /// </summary>
        public void FinaliserSaisieTicket()
        {
            ExecuteToNativeWorld(CommandFinaliserSaisieTicket, "");
        }

        /// <summary>
        /// Permet de charger la liste des documents d'après le filtre fourni en argument
        /// Des infos spécifiquement suivant le filtre.
        /// </summary>
        /// <param name="filtre">Le filtre de document</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>La liste des documents correspondant au filtre fourni en argument</returns>
        public List<DocumentListe> ChargerListeDocument(DocumentFiltre filtre, out BusinessResult br)
        {
            //Permet de se prémunir d'un null (utilisé côte natif donc pas de valeurs par défaut possibles)
            if (!filtre.ExclureDocumentNotifie.HasValue)
            {
                // Changes the caller's filter object itself: a filter with no value for
                // ExclureDocumentNotifie leaves this method holding false.
                filtre.ExclureDocumentNotifie = false;
            }

            // The filter is serialized with the SOAP formatter into a string directly, not through
            // SerializeHelper.
            string serialisationFiltre = Lanlavik.Runtime.InteropServices.Serialization.SoapFormater.Serialize(filtre);
            string resultat = ExecuteToNativeWorld(CommandChargerDocumentSuivantFiltre, serialisationFiltre, out br);
            if (br.IsSuccess && !StringHelper.IsNullOrEmpty(resultat))
            {
                // Deserializes only when the call succeeded and the reply is not empty. Otherwise
                // a new empty list is returned, never null.
                return SerializeHelper.Deserialize<DocumentCollectionContainer>(resultat).Items;
            }
            return new List<DocumentListe>();
        }

        /// <summary>
        /// Packs the ids into a GuidCollectionContainer, serializes it with the private SOAP
        /// helper, and converts each returned interop item to DocumentDetailInformation.
        /// </summary>
        public List<DocumentDetailInformation> ChargerListeDocumentDetailInformation(List<Guid> listeId, out BusinessResult br)
        {
            List<DocumentDetailInformation> resultat = new List<DocumentDetailInformation>();

            GuidCollectionContainer liste = new GuidCollectionContainer();
            foreach (Guid item in listeId)
            {
                ListHelper.AddGuid(liste.Items, item);
            }

            string resultatRecupInformations = ExecuteToNativeWorld(CommandChargerListeDocumentDetailInformation, SerializerObjet(liste), out br);

            // The reply is read only when br reports success. On failure the list is returned
            // empty, with br holding the reason.
            if (br.IsSuccess)
            {
                foreach (DocumentDetailInformationInterop doc in SerializeHelper.Deserialize<DocumentDetailInformationInteropCollectionContainer>(resultatRecupInformations).Items)
                {
                    DocumentDetailInformation documentInfo = DocumentBaseTransformation.DocumentDetailInformationInteropVersDocumentDetailInformation(doc);
                    resultat.Add(documentInfo);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Serializes with the SOAP formatter into a memory stream and reads it back as text. The
        /// Position reset is needed: without it the reader would start at the end of the written
        /// data and return an empty string.
        /// </summary>
        private static string SerializerObjet(object obj)
        {
            string serialisationFiltre;

            using (MemoryStream ms = new MemoryStream())
            {
                SoapFormater.Serialize(obj, ms);
                ms.Position = 0;
                // The StreamReader detects the encoding from any byte-order mark and otherwise
                // reads UTF-8, which matches the UTF-8 bytes used when deserializing in
                // ChargerListeInfosTitreMvtInterop.
                using (StreamReader sr = new StreamReader(ms))
                {
                    serialisationFiltre = sr.ReadToEnd();
                }
            }
            return serialisationFiltre;
        }

        /// <summary>
        /// Returns the Guids of the documents matching an expedition selection. An empty reply
        /// gives an empty list.
        /// </summary>
        public List<Guid> ChargerSelectionExpedition(SelectionExpeditionInterop selection, out BusinessResult br)
        {
            List<Guid> listeGuid = new List<Guid>();

            string serialisationFiltre = SerializeHelper.Serialize(selection);
            string resultat = ExecuteToNativeWorld(CommandChargerSelectionExpedition, serialisationFiltre, out br);
            if (!string.IsNullOrEmpty(resultat))
            {
                foreach (var item in SerializeHelper.Deserialize<GuidNullableCollectionContainer>(resultat).Items)
                {
                    // GetGuid.Value is read for every item, so each entry in the reply must carry
                    // a Guid; a null entry makes the Nullable Value throw.
                    listeGuid.Add(item.GetGuid.Value);
                }

            }
            return listeGuid;
        }

        /// <summary>
        /// The reply is a positional string list: item 0 is the thematique returned, item 1 holds
        /// ';'-separated document type codes, and items 2 and 3 are the booked and not-booked
        /// flags. Missing items leave the defaults: null thematique, type Aucun, and flags copied
        /// from the filter.
        /// </summary>
        public string OuvrirListeDocumentParNrDoc2(DocFiltreListeInterop filtreDoc, out DocumentCst.TypeDocumentEnum typeDocSelectionne, out bool comptabilises, out bool nonComptabilises, out BusinessResult br)
        {
            string serialisationFiltre = SerializeHelper.Serialize(filtreDoc);
            string thematique = null;
            string resultat = ExecuteToNativeWorld(CommandOuvrirListeDocumentParNrDoc2, serialisationFiltre, out br);

            // The out parameters are assigned before the reply is inspected, so they hold defined
            // values even when the reply is empty.
            typeDocSelectionne = DocumentCst.TypeDocumentEnum.Aucun;
            comptabilises = filtreDoc.Comptabilises;
            nonComptabilises = filtreDoc.NonComptabilises;

            if (!string.IsNullOrEmpty(resultat))
            {
                StringCollectionContainer2 container = SerializeHelper.Deserialize<StringCollectionContainer2>(resultat);

                if (container.Items.Count > 0)
                {
                    thematique = container.Items[0].Valeur;
                }
                if (container.Items.Count > 1)
                {
                    // Splits item 1 on ';', so a value such as "A;B" yields two codes, each parsed
                    // separately into the enum.
                    List<string> typeDocs = StringHelperGc.ConvertToList(container.Items[1].Valeur, ";");
                    if (typeDocs != null && typeDocs.Count > 0)
                    {
                        DocumentCst.TypeDocumentEnum typeDocument = default(DocumentCst.TypeDocumentEnum);

                        foreach (string typeDoc in typeDocs)
                        {
                            // Codes that do not parse are skipped. Each parsed type is combined
                            // with a bitwise OR, so several types build up a single flag value.
                            if (typeDoc.Parse(ref typeDocument))
                            {
                                typeDocSelectionne |= typeDocument;
                            }
                        }
                    }

                    // When real types were added, the result still contains Aucun's bits because
                    // the value started as Aucun. The XOR below clears those bits so that only the
                    // types received remain.
                    if (typeDocSelectionne != DocumentCst.TypeDocumentEnum.Aucun
                         && (typeDocSelectionne & DocumentCst.TypeDocumentEnum.Aucun) == DocumentCst.TypeDocumentEnum.Aucun)
                    {
                        typeDocSelectionne ^= DocumentCst.TypeDocumentEnum.Aucun;
                    }
                }

                if (container.Items.Count > 2)
                {
                    // The flag is true only when the text equals CODE_OUI exactly (ordinal,
                    // case-sensitive); any other text turns the filter's value to false.
                    comptabilises = CommonCst.CODE_OUI.Equals(container.Items[2].Valeur);
                }
                if (container.Items.Count > 3)
                {
                    nonComptabilises = CommonCst.CODE_OUI.Equals(container.Items[3].Valeur);
                }
            }

            return thematique;
        }

        /// <summary>
        /// Same reply format as ChargerSelectionExpedition, but the reply is read only on success.
        /// Every entry must carry a Guid, since GetGuid.Value is read directly.
        /// </summary>
        public List<Guid> OuvrirListeDocumentParId(DocFiltreListeInterop filtreDoc, out BusinessResult br)
        {
            List<Guid> listeDocumentId = new List<Guid>();
            string serialisationFiltre = SerializeHelper.Serialize(filtreDoc);
            string resultat = ExecuteToNativeWorld(CommandOuvrirListeDocumentParId, serialisationFiltre, out br);

            if (br.IsSuccess && !StringHelper.IsNullOrEmpty(resultat))
            {
                foreach (var item in SerializeHelper.Deserialize<GuidNullableCollectionContainer>(resultat).Items)
                {
                    listeDocumentId.Add(item.GetGuid.Value);
                }
            }
            return listeDocumentId;
        }

        /// <summary>
        /// br is always a new successful result. The native call is made without an error out
        /// parameter, so failures on that side are never reported here.
        /// </summary>
        public List<ParamDocument> ChargerParametreGeneralDocument(out BusinessResult br)
        {
            br = new BusinessResult();
            List<ParamDocument> docParam = new List<ParamDocument>();

            string documentParamSerialized = ExecuteToNativeWorld(CommandChargerParametreGenerauxDocument, "");
            // The reply is deserialized without an emptiness check, so it must always contain a
            // valid container for the loop below.
            DocumentParamInteropCollectionContainer containerDocumentParamInterop = SerializeHelper.Deserialize<DocumentParamInteropCollectionContainer>(documentParamSerialized);

            ParamDocument containerDocumentParam = null;

            foreach (DocumentParamInterop itemDocumentParam in containerDocumentParamInterop.Items)
            {
                containerDocumentParam = new ParamDocument();

                // The Guid fields arrive as strings. Each is parsed only when not empty, so an
                // empty string leaves the ParamDocument property at its initial value instead of
                // throwing.
                if (!string.IsNullOrEmpty(itemDocumentParam.SocieteId))
                    containerDocumentParam.SocieteId = new Guid(itemDocumentParam.SocieteId);
                if (!string.IsNullOrEmpty(itemDocumentParam.ArticlePortId))
                    containerDocumentParam.ArticlePortId = new Guid(itemDocumentParam.ArticlePortId);
                containerDocumentParam.ZlibreAlpha = itemDocumentParam.ZLibreAlpha;
                containerDocumentParam.ZListeAlpha = itemDocumentParam.ZListeAlpha;
                containerDocumentParam.ZLibreListe1LigneDoc = itemDocumentParam.ZLibreListe1LigneDoc;
                containerDocumentParam.ZLibreListe2LigneDoc = itemDocumentParam.ZLibreListe2LigneDoc;
                if (!string.IsNullOrEmpty(itemDocumentParam.ArticleRemiseId))
                    containerDocumentParam.ArticleRemiseId = new Guid(itemDocumentParam.ArticleRemiseId);

                docParam.Add(containerDocumentParam);
            }

            return docParam;
        }

        /// <summary>
        /// Méthode permettant de charger une liste de documents aux informations en entête et détail chargées au minimum possible
        /// </summary>
        /// <param name="listeId">Liste des ID document que l'on souhaite charger</param>
        /// <param name="infosEnTeteACharger">Permet de spécifier les informations en entête qui seront renseignées dans les documents résultants</param>
        /// <param name="infosDetailACharger">Permet de spécifier les informations en détail qui seront renseignées dans les documents résultants</param>
        /// <param name="br">BusinessResult résultant</param>
        /// <returns>Liste de DocumentBase</returns>
        public List<DocumentBase> ChargerListeDocumentBase(List<Guid> listeId, DocumentChargementEnum infosEnTeteACharger, DocumentDetailChargementEnum infosDetailACharger, out BusinessResult br)
        {
            // Builds a load request holding the ids plus the header and detail parts to fill. The
            // native side loads only those parts, and the same selections are used again when
            // converting the reply.
            List<DocumentBase> listeDocumentBase = new List<DocumentBase>();

            DocumentListeACharger documentListeACharger = new DocumentListeACharger();
            documentListeACharger.ListeDocumentChargementEnum = new DocumentInfosAChargeCollectionContainer();
            documentListeACharger.ListeDocumentDetailChargementEnum = new DocumentDetailInfosAChargeCollectionContainer();
            documentListeACharger.ListeDocumentId = new GuidNullableCollectionContainer();

            foreach (Guid id in listeId)
            {
                documentListeACharger.ListeDocumentId.Items.Add(new GuidNullableContainer() { GuidString = id.ToString() });
            }

            // The managed header selection is converted into interop enum values, added one by one
            // to the request's collection so the native side can read each requested part.
            foreach (DocumentChargementInteropEnum item in DocumentBaseTransformation.DocumentChargementEnumVersDocumentChargementInteropEnum(infosEnTeteACharger))
            {
                documentListeACharger.ListeDocumentChargementEnum.Items.Add(item);
            }

            // The detail selection is converted the same way into its own collection, separate
            // from the header one.
            foreach (DocumentDetailChargementInteropEnum item in DocumentBaseTransformation.DocumentDetailChargementEnumVersDocumentDetailChargementInteropEnum(infosDetailACharger))
            {
                documentListeACharger.ListeDocumentDetailChargementEnum.Items.Add(item);
            }

            string serialisationDocumentListeACharger = SerializerObjet(documentListeACharger);

            string resultat = ExecuteToNativeWorld(CommandChargerListeDocumentBase, serialisationDocumentListeACharger, out br);

            if (br.IsSuccess && !string.IsNullOrEmpty(resultat))
            {
                DocumentBaseInteropCollectionContainer container = SerializeHelper.Deserialize<DocumentBaseInteropCollectionContainer>(resultat);

                DocumentBase recupDocBase;
                foreach (DocumentBaseInterop item in container.Items)
                {
                    // The conversion receives the same selections as the request, so it fills only
                    // the fields the native side was asked to load.
                    recupDocBase = DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(item, infosEnTeteACharger, infosDetailACharger);
                    listeDocumentBase.Add(recupDocBase);
                }
            }

            return listeDocumentBase;
        }

        /// <summary>
        /// Charger information de titremvt depuis Ole Com
        /// </summary>
        public List<InfosTitreMvtInterop> ChargerListeInfosTitreMvtInterop(List<Guid> listeId, out BusinessResult br)
        {
            // Unlike the other list loaders, the returned items stay in their interop type and are
            // added to the list unchanged.
            List<InfosTitreMvtInterop> resultat = new List<InfosTitreMvtInterop>();

            GuidCollectionContainer liste = new GuidCollectionContainer();
            foreach (Guid item in listeId)
            {
                ListHelper.AddGuid(liste.Items, item);
            }

            string resultatRecupInformations = ExecuteToNativeWorld(CommandChargerListeInfosTitreMvt, SerializerObjet(liste), out br);

            // The reply is read only when br reports success; on failure the list is returned
            // empty.
            if (br.IsSuccess)
            {
                InfosTitreMvtInteropCollectionContainer listeInformationsListeInterop;
                // The reply string is turned back into UTF-8 bytes for the SOAP formatter,
                // mirroring how SerializerObjet reads its output.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(resultatRecupInformations)))
                {
                    SoapFormater.Deserialize(ms, out listeInformationsListeInterop);
                }
                foreach (InfosTitreMvtInterop item in listeInformationsListeInterop.Items)
                {
                    resultat.Add(item);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Met à jour lees informations d'expedition.
        /// </summary>
        /// <param name="listeInformations">Liste des documents et de leurs informations d'expédition à mettre à jour.</param>
        /// <param name="br">Résultat de l'opération</param>
        public void MiseAJourInformationsExpedition(List<DocumentInformationExpedition> listeInformations, out BusinessResult br)
        {
            // Each expedition record is copied field by field into its interop shape, so a new
            // field on DocumentInformationExpedition reaches the native side only if it is also
            // added here.
            DocumentInformationExpeditionInteropCollectionContainer listeContainer = new DocumentInformationExpeditionInteropCollectionContainer();

            DocumentInformationExpeditionInterop expeditionInterop = null;
            foreach (DocumentInformationExpedition item in listeInformations)
            {
                expeditionInterop = new DocumentInformationExpeditionInterop();
                expeditionInterop.DocumentId = item.DocumentId;
                expeditionInterop.DtExpedition = item.DtExpedition;
                expeditionInterop.NbColis = item.NbColis;
                expeditionInterop.NrExpedition = item.NrExpedition;
                expeditionInterop.EditionExped = item.EditionExped;
                expeditionInterop.MultiExpedition = item.MultiExpedition;
                expeditionInterop.ConsignesPreparation = item.ConsignesPreparation;
                expeditionInterop.RemarquesLivraison = item.RemarquesLivraison;
                expeditionInterop.EstSupprime = item.EstSupprime;
                listeContainer.Items.Add(expeditionInterop);
            }

            // Sends the whole batch in one call. The reply string is discarded and only br reports
            // the outcome.
            ExecuteToNativeWorld(CommandMajInformationsExpedition, SerializerObjet(listeContainer), out br);
        }

        /// <summary>
        /// Met à jour le tiers livré des documents
        /// </summary>
        /// <param name="listeDocumentId">Liste contenant les Guid des document</param>
        /// <param name="TiersLivreId">Guid du nouveau tiers livré</param>
        /// <param name="br">Kit de retour des erreurs</param>
        /// <returns>Liste contenant les documents ayant été mis à jour</returns>
        public List<Guid> MajTiersLivreDocument(List<Guid> listeDocumentId, Guid TiersLivreId, out BusinessResult br)
        {
            // listeRetour starts with every requested id and loses the ids the native side reports
            // as failed. For example, sending A, B, C with B in error returns A and C.
            List<Guid> listeRetour = new List<Guid>();

            DocumentChangementTiersLivreInterop listeDocuments = new DocumentChangementTiersLivreInterop();
            foreach (Guid guid in listeDocumentId)
            {
                ListHelper.AddGuid(listeDocuments.ListeDocument.Items, guid);
                listeRetour.Add(guid);
            }
            // One delivered-to third party applies to every document in the request.
            listeDocuments.TiersLivreId = TiersLivreId;

            DocumentChangementTiersLivreRetourInterop RetourServeur;
            // The reply is deserialized directly from the call's result. If the reply does not
            // deserialize, RetourServeur stays null and every requested id is returned as updated.
            InteropHelper.DeserialiseString(ExecuteToNativeWorld(CommandMajTiersLivreDocument, SerializerObjet(listeDocuments), out br), out RetourServeur);

            if (RetourServeur != null && RetourServeur.ListeDocumentErreur.Items.Count > 0)
            {
                foreach (GuidContainer erreur in RetourServeur.ListeDocumentErreur.Items)
                {
                    // List.Remove drops only the first matching entry, so an id passed twice and
                    // reported once in error still appears once in the result.
                    listeRetour.Remove(erreur.GuidId);
                }
            }

            return listeRetour;
        }

        /// <summary>
        /// Charger la liste des zones libres (Détail) des documents sous forme de dictionnaire (valeur, libellé) en fonction du type.
        /// </summary>
        /// <param name="numeroZoneLibreListe">Le type des zones libres de type « Liste » (1 ou 2).</param>
        /// <param name="br">Paramètre de sortie dans lequel on retourne le résultat du traitement.</param>
        /// <returns>La collection des zones libre liste (valeur, libellé).</returns>
        public List<ZoneLibreListeLigne> ChargerListeZoneLibreListe(int numeroZoneLibreListe, out BusinessResult br)
        {
            // Returns null, not an empty list, when the reply is empty or the call fails. The
            // number is sent as invariant text, so 2 becomes "2" whatever the current culture.
            List<ZoneLibreListeLigne> resultat = null;
            string listeString = ExecuteToNativeWorld(
                        CommandChargerListeZoneLibreListe,
                        numeroZoneLibreListe.ToString(CultureInfo.InvariantCulture), out br);

            if (!string.IsNullOrEmpty(listeString) && br.IsSuccess)
            {
                DictionnaireCollectionContainer collection = SerializeHelper.Deserialize<DictionnaireCollectionContainer>(listeString);

                resultat = new List<ZoneLibreListeLigne>();
                foreach (var item in collection.Items)
                {
                    // Each dictionary key becomes the line code and each value becomes its label.
                    resultat.Add(new ZoneLibreListeLigne() { Code = item.Cle, Libelle = item.Valeur });
                }
            }
            return resultat;
        }

        /// <summary>
        /// Charger la liste des zones libres (Entête) des documents sous forme de dictionnaire (valeur, libellé).
        /// </summary>
        /// <param name="br">Paramètre de sortie dans lequel on retourne le résultat du traitement.</param>
        /// <returns>La collection des zones libre liste (valeur, libellé).</returns>
        public List<ZoneLibreListeLigne> ChargerListeZoneLibreListeDocument(out BusinessResult br)
        {
            // Sends a null argument, cast to string to pick the string overload. Like the detail
            // version, it returns null when there is no successful reply.
            List<ZoneLibreListeLigne> resultat = null;
            string listeString = ExecuteToNativeWorld(
                        CommandChargerListeZoneLibreListeDocument, (string)null, out br);

            if (!string.IsNullOrEmpty(listeString) && br.IsSuccess)
            {
                DictionnaireCollectionContainer collection = SerializeHelper.Deserialize<DictionnaireCollectionContainer>(listeString);

                resultat = new List<ZoneLibreListeLigne>();
                foreach (var item in collection.Items)
                {
                    resultat.Add(new ZoneLibreListeLigne() { Code = item.Cle, Libelle = item.Valeur });
                }
            }
            return resultat;
        }

        /// <summary>
        /// Same dictionary reply as the free-zone lists, mapped to port types. It also returns null
        /// rather than an empty list when the call fails.
        /// </summary>
        public List<TypePort> ChargerListeTypePort(out BusinessResult br)
        {
            List<TypePort> resultat = null;
            string listeString = ExecuteToNativeWorld(
                        CommandChargerListeTypePort, (string)null, out br);

            if (!string.IsNullOrEmpty(listeString) && br.IsSuccess)
            {
                DictionnaireCollectionContainer collection = SerializeHelper.Deserialize<DictionnaireCollectionContainer>(listeString);

                resultat = new List<TypePort>();
                foreach (var item in collection.Items)
                {
                    resultat.Add(new TypePort() { Code = item.Cle, Libelle = item.Valeur });
                }
            }
            return resultat;
        }

        /// <summary>
        /// Permet de savoir si un document donné possède des lignes taxées avec la TVA
        /// </summary>
        /// <param name="documentId">Id du document à vérifier</param>
        /// <returns>Renvoi vrai si des lignes de documents sont taxées avec la TVA</returns>
        public bool EstDocumentAvecTVA(Guid documentId)
        {
            // No error is collected; an empty or failed reply counts as "no VAT".
            string resultat = ExecuteToNativeWorld(CommandEstDocumentAvecTVA, documentId.ToString());
            return (resultat == CommonCst.CODE_OUI);
        }

        /// <summary>
        /// Methode d'extraction d'une adresse en provenance de OLECOM
        /// </summary>
        /// <param name="adresseInterop">Adresse Olecom</param>
        /// <param name="adresseACompleter">Adresse GC de destination</param>
        private static void RenseignerAdresseDocument(DocumentAdresseCFGIPInterop adresseInterop, IW::Tiers.Adresse adresseACompleter)
        {
            // Copies fields whose names differ between the two shapes: Adresse goes to
            // LibelleAdresse, CodePostalDistrib and CommuneDistrib go to the BureauDistrib fields,
            // and CodePays goes to Pays.
            adresseACompleter.LibelleAdresse = adresseInterop.Adresse;
            adresseACompleter.Complement = adresseInterop.Complement;
            adresseACompleter.CodePostal = adresseInterop.CodePostal;
            adresseACompleter.Commune = adresseInterop.Commune;
            adresseACompleter.BoitePostale = adresseInterop.BoitePostale;
            adresseACompleter.CodePostalBureauDistrib = adresseInterop.CodePostalDistrib;
            adresseACompleter.CommuneBureauDistrib = adresseInterop.CommuneDistrib;
            adresseACompleter.Cedex = adresseInterop.Cedex;
            adresseACompleter.Pays = adresseInterop.CodePays;
            adresseACompleter.Province = adresseInterop.Province;
        }

        /// <summary>
        /// Chargement des information en leur d'une adresse de facturation.
        /// </summary>
        /// <param name="documentId">Document de facturation.</param>
        /// <returns>Renvoi de l'adresse</returns>
        public BusinessResult<IW::Tiers.Adresse> ChargerAdresseFacturationDocument(Guid documentId)
        {
            // Value stays unset when the call fails, the reply is empty or it does not
            // deserialize. Callers must check Value and not only IsSuccess.
            BusinessResult<IW::Tiers.Adresse> retour = new BusinessResult<IW::Tiers.Adresse>();

            BusinessResult brC;
            string resultat = ExecuteToNativeWorld(CommandChargerAdrFacCFGIPDocument, documentId.ToString(), out brC);
            retour.Merge(brC);

            if (retour.IsSuccess && !string.IsNullOrEmpty(resultat))
            {
                DocumentAdresseCFGIPInterop adresseRetour = SerializeHelper.Deserialize<DocumentAdresseCFGIPInterop>(resultat);

                if (adresseRetour != null)
                {
                    retour.Value = new IW::Tiers.Adresse();
                    RenseignerAdresseDocument(adresseRetour, retour.Value); 
                }
            }

            return retour;
        }

        /// <summary>
        /// Chargement des information en leur d'une adresse de livraison.
        /// </summary>
        /// <param name="documentId">Document de facturation.</param>
        /// <returns>Renvoi de l'adresse</returns>
        public BusinessResult<IW::Tiers.Adresse> ChargerAdresseLivraisonDocument(Guid documentId)
        {
            // Same flow as the billing address, with the delivery command. A successful result can
            // still have no Value.
            BusinessResult<IW::Tiers.Adresse> retour = new BusinessResult<IW::Tiers.Adresse>();

            BusinessResult brC;
            string resultat = ExecuteToNativeWorld(CommandChargerAdrLivCFGIPDocument, documentId.ToString(), out brC);
            retour.Merge(brC);

            if (retour.IsSuccess && !string.IsNullOrEmpty(resultat))
            {
                DocumentAdresseCFGIPInterop adresseRetour = SerializeHelper.Deserialize<DocumentAdresseCFGIPInterop>(resultat);

                if (adresseRetour != null)
                {
                    retour.Value = new IW::Tiers.Adresse();
                    RenseignerAdresseDocument(adresseRetour, retour.Value);  
                }
            }

            return retour;
        }

        public BusinessResult<bool> LancerComptabilisationDocument()
        {
            BusinessResult br;
            BusinessResult<bool> retour = new BusinessResult<bool>();

            // The command's reply is compared with CODE_OUI as it arrives. br is merged only
            // afterwards, so a failed call gives Value false plus the merged violations.
            retour.Value = (ExecuteToNativeWorld(CommandLancerComptabilisation, (string)null, out br) == CommonCst.CODE_OUI);
            retour.Merge(br);

            return retour;
        }

        /// <summary>
        /// Charger la liste des documents securisés de SQL en version Basic
        /// </summary>
        /// <param name="ids">les guids à charger</param>
        /// <returns>La liste des documents securisés</returns>
        public List<ControleIntegriteDocument> ChargerListeDocumentSecurise(IEnumerable<Guid> ids)
        {
            // Ids are sent as their string forms in a string container. The reply is deserialized
            // without an emptiness check, so the native side must always answer with a container.
            StringCollectionContainer2 listeGuidString = InteropHelper.IEnumerableStringToStringCollectionContainer2(ids.Select(a => a.ToString()));
            string serialisationListeId = SerializeHelper.Serialize(listeGuidString);
            string resultat = ExecuteToNativeWorld(CommandRetournerListeDocumentSecuriser, serialisationListeId);
            ControleIntegriteDocumentInteropCollectionContainer controleIntegriteDocumentInteropCollectionContainer = SerializeHelper.Deserialize<ControleIntegriteDocumentInteropCollectionContainer>(resultat);

            var result = new List<ControleIntegriteDocument>();

            foreach (var item in controleIntegriteDocumentInteropCollectionContainer.Items)
            {
                // Each returned record is mapped through
                // ConvertirControleIntegriteDocumentInterop, so documents unknown to the native
                // side come back holding only their marker number.
                result.Add(ConvertirControleIntegriteDocumentInterop(item));
            }
            return result;
        }

        /// <summary>
        /// A record whose NrDocument is the "inexistant" marker keeps only that number. Any other
        /// record has every id string parsed with the Guid constructor, which throws on an empty or
        /// malformed value, and copies each VAT line.
        /// </summary>
        private static ControleIntegriteDocument ConvertirControleIntegriteDocumentInterop(ControleIntegriteDocumentInterop controleIntegriteDocumentInterop)
        {
            ControleIntegriteDocument result = new ControleIntegriteDocument();
            // Compared with != (ordinal, case-sensitive), unlike the OrdinalIgnoreCase comparison
            // with the same marker in ChargerListeControleIntegriteDocumentInterop.
            if (controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.NrDocument != GestionComCst.ControleIntegrite.DocumentInteropInexistant)
            {
                result.ControleIntegriteDocumentInformation = new ControleIntegriteDocumentInformation()
                {
                     DocumentId = new Guid(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.DocumentId),
                     DtDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.DtDocument,
                     DtEditionDefinitive = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.DtEditionDefinitive,
                     EntrepriseFacturanteId = new Guid(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.EntrepriseFacturanteId),
                     MontantTTC = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.MontantTTC,
                     NrDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.NrDocument,
                     SiteFacturationId = new Guid(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.SiteFacturationId),
                     TiersId = new Guid(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TiersId),
                     TypeDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TypeDocument,
                     SiteActionId = new Guid(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.SiteActionId)
                };

                // The VAT lines are copied in received order. The interop line's SiteId becomes
                // the managed SiteActionId.
                foreach (ControleIntegriteDocumentLigneTVAInterop controleIntegriteLigneInterop in controleIntegriteDocumentInterop.ControleIntegriteDocumentLigneTVA.Items)
                {
                    result.ControleIntegriteDocumentLigneTVA.Add(new ControleIntegriteDocumentLigneTVA()
                    {
                        DocumentId = new Guid(controleIntegriteLigneInterop.DocumentId),
                        SiteActionId = new Guid(controleIntegriteLigneInterop.SiteId),
                        EntrepriseFacturanteId = new Guid(controleIntegriteLigneInterop.EntrepriseFacturanteId),
                        MtTVA = controleIntegriteLigneInterop.MtTVA,
                        NrDocument = controleIntegriteLigneInterop.NrDocument,
                        TauxTVA = controleIntegriteLigneInterop.TauxTVA,
                        TypeDocument = controleIntegriteLigneInterop.TypeDocument
                    }); 
                }
            }
            else
            {
                result.ControleIntegriteDocumentInformation = new ControleIntegriteDocumentInformation()
                {
                    NrDocument = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.NrDocument
                };
            }
            return result;
        }

        /// <summary>
        /// Donne le nombre de documents sécurisés
        /// </summary>
        /// <returns>Nombre de documents sécurisés</returns>
        public int DonnerNombreDocumentsSecuriser()
        {
            string resultat = ExecuteToNativeWorld(CommandDonnerNombreDocumentsSecuriser, string.Empty);
            // Converts with the current culture. A null reply gives 0, while any non-numeric text
            // makes Convert.ToInt32 throw a FormatException.
            return Convert.ToInt32(resultat, CultureInfo.CurrentCulture);
        }

        public List<Guid> ChargerListeDocumentParActionCommerciale(List<int> nrActionsCommerciales)
        {
            // Sends the action numbers as an integer container. Null Guids in the reply are
            // filtered out instead of throwing, unlike the other Guid list loaders.
            string resultat = ExecuteToNativeWorld(CommandChargerListeDocumentParActionCommerciale, SerializeHelper.Serialize(InteropHelper.IEnumerableIntToIntegerCollectionContainer(nrActionsCommerciales)));
            return SerializeHelper.Deserialize<GuidNullableCollectionContainer>(resultat).Items.Where(g => !g.EstNull).Select(g => g.GetGuid.Value).ToList();
        }

        /// <summary>
        /// Donner le chemin de l'édition des document selectionnés
        /// </summary>
        /// <param name="documentDonnerEditionInterop">Document dont l'edition est demandé</param>
        public BusinessResult<string> DonnerEdition(DocumentGestionEditionInterop documentDonnerEditionInterop)
        {
            // Produces the PDF path for one document. The file is either reloaded from the stored
            // edition or generated by the native side, then optionally watermarked, signed for the
            // billing company and printed. Value holds the final path.
            Requires.NotNull(documentDonnerEditionInterop, "documentDonnerEditionInterop");
            BusinessResult<string> result = new BusinessResult<string>();
            string fileName = documentDonnerEditionInterop.NomFichier;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                // A blank name is replaced by Path.GetRandomFileName plus the PDF extension. The
                // random name already has its own extension, so the result looks like
                // "ab12cd34.x1y.pdf".
                fileName = Path.GetRandomFileName() + CommonCst.ExtensionFichier.FichierPDF;                
            }
            // The folder is concatenated without a separator, so Repertoire must end with one:
            // "C:\\Temp\\" plus "f.pdf" works, while "C:\\Temp" gives "C:\\Tempf.pdf".
            string cheminFichier =  documentDonnerEditionInterop.Repertoire + fileName;
            if (documentDonnerEditionInterop.EditionChorusPro)
            {
                var brEditionDef = ServiceProviderHelper<IDocumentEditionStreamingService>.Instance.ExisteEditionDefinitive(documentDonnerEditionInterop.DocumentId);
                result.Merge(brEditionDef);
                // A failed check for an existing definitive edition stops here, before any file is
                // produced.
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (brEditionDef.Value)
                {
                    //Une édition définitive existe déjà : pour les envois Chorus Pro, on ignore le paramètre ReeditionSysteme pour bloquer les modifications d'un document envoyé !
                    documentDonnerEditionInterop.Reedition = true;
                }
            }

            // Reedition reloads the stored edition and merges its result. The generation path
            // returns nothing, so only the later steps can report failures there.
            if (documentDonnerEditionInterop.Reedition)
            {
                result.Merge(this.RechargerEdition(documentDonnerEditionInterop, cheminFichier));
            }
            else
            {
                this.GenererEdition(documentDonnerEditionInterop.DocumentId, cheminFichier, documentDonnerEditionInterop.EditionChorusPro, documentDonnerEditionInterop.ReferenceAcheteurChorusPro, documentDonnerEditionInterop.NumeroCommandeChorusPro);
            }

            if (!result.IsSuccess)
            {
                return result;
            }

            if (documentDonnerEditionInterop.ApposerFiligrane)
            {
                // The watermark is a duplicate mention at 45 degrees. ApposerFiligrane returns a
                // new path, which replaces cheminFichier, so signing, printing and the returned
                // Value all use the watermarked file.
                var appositionFiligraneParams = new AppositionFiligraneParams() { FileName = cheminFichier, Text = GestionComCst.MentionFiligrane.Duplicata, Angle = 45 };
                cheminFichier = PDFHelper.ApposerFiligrane(appositionFiligraneParams);
            }

            // The billing company is looked up by the society code. The PDF is signed only if that
            // lookup and all earlier steps succeeded and a company was found.
            var resultEF = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerEntrepriseFacturantePourCode(documentDonnerEditionInterop.SocieteCode);
            result.Merge(resultEF);
            if (result.IsSuccess && resultEF.Value != null)
            {
                result.Merge(SignatureNumeriqueHelper.SignerPDF(resultEF.Value.Id, cheminFichier, this.Context));
            }

            // Printing is the last step and is skipped after any earlier failure. It uses the
            // chosen printer, or the printer PrinterHelper picks when none is given.
            if (result.IsSuccess && documentDonnerEditionInterop.ImprimerEdition)
            {
                result.Merge(PrinterHelper.PrintPDF(cheminFichier, documentDonnerEditionInterop.ImprimanteSpecifique));
            }

            // Value is set even when the result has failed, so callers such as CallFromNativeWorld
            // must check IsSuccess before trusting the path.
            result.Value = cheminFichier;
            return result;
        }

        /// <summary>
        /// Fetches the stored edition for the document. A non-empty stream is written to filename.
        /// An empty one leads, on a central site, to possible regeneration and a journal entry; on
        /// other sites it is reported as an error.
        /// </summary>
        private BusinessResult RechargerEdition(DocumentGestionEditionInterop documentDonnerEditionInterop, string filename)
        {
            BusinessResult result = new BusinessResult();

            var serviceEdition = ServiceProviderHelper<IDocumentEditionStreamingService>.Instance;
            var param = new DocumentEditionParameter()
            {
                DocumentId = documentDonnerEditionInterop.DocumentId,
            };
            // The using block disposes the streaming response, releasing its stream once the copy
            // is done or skipped.
            using (var response = serviceEdition.ChargerEdition(param))
            {
                result.Merge(response.Br);
                if (response.Br.IsSuccess)
                {
                    if (response.Length > 0)
                    {
                        // File.Create replaces any existing file at that path, so a reloaded
                        // edition overwrites an earlier copy.
                        using (var fileStream = File.Create(filename))
                        {
                            response.Stream.CopyTo(fileStream);
                        }
                    }
                    else
                    {
                        if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                        {
                            // Only the French application regenerates the missing edition; other
                            // applications on a central site journal the event without producing a
                            // file.
                            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                            {
                                this.GenererEdition(documentDonnerEditionInterop.DocumentId, filename, documentDonnerEditionInterop.EditionChorusPro, documentDonnerEditionInterop.ReferenceAcheteurChorusPro, documentDonnerEditionInterop.NumeroCommandeChorusPro);
                            }
                            // On journalise la réimpression pour suivi, par exemple si c'est demandé par un client.
                            var contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
                            
                            //Recherche du site pour renseigner le bon code site dans le journal
                            var resultSite = this.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(InfosDossierUIContext.DefaultContext.SiteId);
                            // A failed site lookup skips the integrity check and the journal entry
                            // but keeps the error in the result.
                            result.Merge(resultSite);
                            if (result.IsSuccess)
                            {
                                if (resultSite.Value != null)
                                    contexteJournal.CodeSite = resultSite.Value.Code;

                                //Charge le controle integrité
                                var brIntegrite = VerifierIntegritePourDocument(documentDonnerEditionInterop.DocumentId);
                                result.Merge(brIntegrite);

                                string titre = ApplicationResources.Instance.GetString("Common.Journal.EditionNonTrouvee");
                                // A true Value means integrity could not be confirmed. The user is
                                // then told, and the journal title gets the non-conformity text
                                // appended.
                                if (brIntegrite.Value)
                                {
                                    //Edition non trouvée car la signature électronique ne correspond plus au document (intégrité remise en cause).
                                    DialogBox.ShowInformation("GestionCom.Documents.Erreur.Document.EditionNonTrouvee");
                                    titre = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", titre, ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ControleIntegrite.IntegriteNonConforme));
                                }

                                // The journal entry is created as a control-integrity event, with
                                // the title built above.
                                var treatmentReport = JournalRules.CreerEvenementJournal(contexteJournal, titre, CommonCst.GCTreatmentTypeEnum.ControleIntegrite, true);
                                result.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, true));
                            }
                        }
                        else
                        {
                            // On a site that is not central, an empty stored edition is reported
                            // as deleted data with a remote-site message; nothing is generated or
                            // journaled.
                            result.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeSupprimee, BusinessErrorResGestionCom.DocumentEdition.SiteDistantEditionNonTrouvee);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when integrity is not confirmed. The value starts true and becomes false
        /// only if the header passes its check, then turns back to true at the first VAT line that
        /// fails. A missing integrity record leaves it true.
        /// </summary>
        private static BusinessResult<bool> VerifierIntegritePourDocument(Guid documentId)
        {
            var result = new BusinessResult<bool>();
            result.Value = true;

            var brDoc = ServiceProviderHelper<IControleIntegriteService>.Instance.ChargerControleIntegritePourDocument(documentId);
            result.Merge(brDoc);
            if (result.IsSuccess && brDoc.Value != null)
            {
                var controleIntegriteDocument = brDoc.Value;

                //Conversion en InteropWS
                var brComplement = ChargerListeControleIntegriteDocumentInterop(new List<ControleIntegriteDocument>() { controleIntegriteDocument });
                result.Merge(brComplement);

                //Affectation du sel statique pour le document
                controleIntegriteDocument.ControleIntegriteDocumentInformation.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentInformation;

                controleIntegriteDocument.ControleIntegriteDocumentInformation.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocument.ControleIntegriteDocumentInformation.NrDocument);
                if (result.IsSuccess && ControleIntegriteRules.ControlerIntegriteElement(controleIntegriteDocument.ControleIntegriteDocumentInformation))
                {
                    // The header passed, so the result is "conforming" unless one VAT line fails
                    // below.
                    result.Value = false;
                    foreach (ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigne in controleIntegriteDocument.ControleIntegriteDocumentLigneTVA)
                    {
                        //Affectation du sel statique pour la ligne TVA
                        controleIntegriteDocumentLigne.SelStatique = GestionComCst.ControleIntegrite.SelStatiqueDocumentLigneTVA;

                        // Each line gets its own salts, the variable one derived from the line's
                        // NrDocument, before it is checked. The loop stops at the first failure.
                        controleIntegriteDocumentLigne.SelVariable = ControleIntegriteHelper.GenererSelVariable(controleIntegriteDocumentLigne.NrDocument);
                        if (!ControleIntegriteRules.ControlerIntegriteElement(controleIntegriteDocumentLigne))
                        {
                            result.Value = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Demande au monde natif de générer l'édition d'un document
        /// </summary>
        /// <param name="documentId">Document dont l'edition est demandé</param>
        /// <param name="filename">chemin où générer l'edition</param>
        /// <param name="editionChorusPro">Indique si l'édition du document doit être spécifique pour les flux chorus pro</param>
        /// <param name="referenceAcheteurChorusPro">Contient la valeur pour la balise "{CPRO_cpp:ReferenceAcheteur}" de l'édition générée si editionChorusPro = TRUE. Pour le reste les valeurs sont recalculées lors de la génération de l'édition à partir du document.</param>
        /// <param name="numeroCommandeChorusPro">Contient la valeur pour la balise "{CPRO_cpp:NumeroCommande}" de l'édition générée si editionChorusPro = TRUE. Pour le reste les valeurs sont recalculées lors de la génération de l'édition à partir du document.</param>
        public void GenererEdition(Guid documentId, string filename, bool editionChorusPro, string referenceAcheteurChorusPro, string numeroCommandeChorusPro)
        {
            // Asks the native side to write the document's PDF at filename. The balance-link flag
            // is read at call time, and the Chorus Pro reference values are passed unchanged.
            DocumentGestionEditionInterop documentGestionEditionInterop = new DocumentGestionEditionInterop()
            {
                DocumentId = documentId,
                CheminFichier = filename,
                EstEditionBalanceTPV = LienBalanceHelper.EstLienBalanceConnecteeActif(),
                EditionChorusPro = editionChorusPro,
                ReferenceAcheteurChorusPro = referenceAcheteurChorusPro,
                NumeroCommandeChorusPro = numeroCommandeChorusPro
            };
            string serialisationDocumentGestionEditionInterop = InteropHelper.SerializerObjet(documentGestionEditionInterop);
            // No status comes back through this method. Callers such as DonnerEdition then use the
            // file at filename, relying on the native side having written it.
            ExecuteToNativeWorld(CommandGenererEdition, serialisationDocumentGestionEditionInterop);
        }

        /// <summary>
        /// Sauver l'édition d'un document
        /// </summary>
        /// <param name="documentId">Guid du document à sauver</param>
        /// <param name="filename">Chemin du fichier PDF</param>
        private static BusinessResult SauverEdition(Guid documentId, string filename)
        {
            // A missing file gives a successful result with nothing stored, so success does not
            // prove that an edition was saved.
            BusinessResult result = new BusinessResult();
            if (File.Exists(filename))
            {
                // The whole PDF is read into memory and tagged with the current folder's site and
                // entry company.
                DocumentEdition documentEdition = new DocumentEdition()
                {
                    DocumentId = documentId,
                    Image = File.ReadAllBytes(filename),
                    SiteId = InfosDossierUIContext.DefaultContext.SiteId,
                    SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId
                };

                using (MemoryStream ms = new MemoryStream())
                {
                    // The parameter points at the memory stream; the helper writes the edition
                    // into it before the service reads it.
                    DocumentEditionParameter documentEditionParameter = new DocumentEditionParameter()
                    {
                        InStream = ms
                    };

                    //Ecriture du document dans le stream
                    DocumentEditionStreamingHelper.EcrireParametreSauver(documentEdition, ms);
                    //Réinit de la stream pour l'envoi
                    ms.Position = 0;
                    //Sauvegarde de l'édition en base
                    result.Merge(ServiceProviderHelper<IDocumentEditionStreamingService>.Instance.SauverEdition(documentEditionParameter).Br);
                }
            }
            return result;
        }

        /// <summary>
        /// Charge la liste des éléments du contrôle d'intégrité dans le format Interop
        /// </summary>
        /// <param name="listeControleIntegriteDocument">La liste des éléments du contrôle d'intégrité pour les documents</param>
        /// <returns>BusinessResult dans lequel est renseignée le Document Interop. BusinessResult.Value équivaut à null si Br.IsSuccess est faux</returns>
        public static BusinessResult ChargerListeControleIntegriteDocumentInterop(List<ControleIntegriteDocument> listeControleIntegriteDocument)
        {
            // Reconciles records with the native side's view. Ids are fetched through the proxy in
            // pages of 10000, matched by DocumentId, and every matched input is updated in place.
            // The BusinessResult carries only errors.
            Requires.NotNull(listeControleIntegriteDocument, "listeControleIntegriteDocument");

            BusinessResult result = new BusinessResult();

            List<ControleIntegriteDocument> listeControleIntegriteDocumentBase = new List<ControleIntegriteDocument>(listeControleIntegriteDocument.Count);

            IEnumerable<Guid> ids = listeControleIntegriteDocument.Select(x => x.ControleIntegriteDocumentInformation.DocumentId);
            foreach (var item in ListHelper.Paginate(ids, 10000))
            {
                listeControleIntegriteDocumentBase.AddRange(DocumentInteropServiceProxy.Instance.ChargerListeDocumentSecurise(item));
            }
            // Keyed by DocumentId; when an id appears twice in the input, the last item wins.
            var dicoInterops = new Dictionary<Guid, ControleIntegriteDocument>();
            foreach (ControleIntegriteDocument item in listeControleIntegriteDocument)
            {
                dicoInterops[item.ControleIntegriteDocumentInformation.DocumentId] = item;
            }

            foreach (ControleIntegriteDocument controleIntegriteDocumentBase in listeControleIntegriteDocumentBase)
            {
                ControleIntegriteDocument controleIntegriteDocumentInterop;
                // Records the native side marks as inexistant, compared ignoring case, and records
                // with no matching input are skipped.
                if (!string.Equals(controleIntegriteDocumentBase.ControleIntegriteDocumentInformation.NrDocument, GestionComCst.ControleIntegrite.DocumentInteropInexistant, StringComparison.OrdinalIgnoreCase)
                    && dicoInterops.TryGetValue(controleIntegriteDocumentBase.ControleIntegriteDocumentInformation.DocumentId, out controleIntegriteDocumentInterop))
                {
                    // When the third parties differ, the input's TiersId is kept only if the two
                    // are linked by a merge of third parties. The native copy then takes that id
                    // so the merge below does not see a difference.
                    if (!GuidHelper.IsEqual(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TiersId, controleIntegriteDocumentBase.ControleIntegriteDocumentInformation.TiersId))
                    {
                        var brTiersFusion = ServiceProviderHelper<ITiersService>.Instance.ExisteRelationTiersFusion(controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TiersId, controleIntegriteDocumentBase.ControleIntegriteDocumentInformation.TiersId);
                        result.Merge(brTiersFusion);
                        if (!result.IsSuccess)
                        {
                            // The first failing merge-relation query stops the whole loop, leaving
                            // later records unreconciled and the error in the result.
                            break;
                        }

                        if (brTiersFusion.Value)
                        {
                            controleIntegriteDocumentBase.ControleIntegriteDocumentInformation.TiersId = controleIntegriteDocumentInterop.ControleIntegriteDocumentInformation.TiersId;
                        }
                    }

                    // Passes the input record first and the native record second to the merge
                    // rule.
                    ControleIntegriteRules.FusionControleIntegriteDocumentInterop(controleIntegriteDocumentInterop, controleIntegriteDocumentBase);
                }
            }

            return result;
        }

        /// <summary>
        /// Fusionne des pdfs pour obtenir un seul fichier
        /// </summary>
        /// <param name="argument">chemins des fichiers</param>
        /// <returns>Chemin du fichier PDF résultant</returns>
        public static BusinessResult<string> MergePDF(string argument)
        {
            BusinessResult<string> result = new BusinessResult<string>();
            // GetTempFileName creates an empty file at its path. The merge writes to that path
            // plus the PDF extension, so tmp1A2B.tmp gives tmp1A2B.tmp.pdf.
            string tempfilename = Path.GetTempFileName() + CommonCst.ExtensionFichier.FichierPDF;
            StringCollectionContainer2 listeFichiers = SerializeHelper.Deserialize<StringCollectionContainer2>(argument);
            List<string> files = new List<string>();
            // The paths keep their serialized order, which is the order passed to
            // PDFHelper.MergePDF.
            foreach (StringContainer2 item in listeFichiers.Items)
            {
                files.Add(item.Valeur);
            }
            result.Merge(PDFHelper.MergePDF(files, tempfilename));
            // The temporary path is returned even when the merge failed; the caller decides from
            // IsSuccess.
            result.Value = tempfilename;
            return result;
        }

        /// <summary>
        /// Vérifie l'existence d'une édition définitive
        /// </summary>
        /// <param name="documentId">Guid du document</param>
        /// <returns>true si édition définitive, false sinon</returns>
        static BusinessResult<bool> ExisteEditionDefinitive(Guid documentId)
        {
            // Asks the edition streaming service directly; nothing goes through the native side.
            return ServiceProviderHelper<IDocumentEditionStreamingService>.Instance.ExisteEditionDefinitive(documentId);
        }

        /// <summary>
        /// Tester l'existence d'un compteur de document.
        /// </summary>
        /// <param name="socie">Code de la société.</param>
        /// <param name="site">Code du site.</param>
        /// <param name="typeDocument">Type de document dont l'existence du compteur est testée</param>
        /// <param name="dtDoc">Date du document.</param>
        /// <returns>Résultat du test d'existence.</returns>
        public BusinessResult<bool> ExisteCompteurDocument(string socie, string site, DocumentCst.TypeDocumentEnum typeDocument, DateTime dtDoc)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            BusinessResult br;
            // The document type is sent as its data value, not its enum name, inside a parameter
            // object with company, site and date.
            ParamCtrlCptDocumentEntite param = new ParamCtrlCptDocumentEntite()
            {
                Socie = socie,
                Site = site,
                TypDoc = typeDocument.GetDataValue(),
                DtDoc = dtDoc
            };
            string resultatString = ExecuteToNativeWorld(CommandExisteCompteurDoc, InteropHelper.SerializerObjet(param), out br);

            result.Merge(br);
            // Compared with CODE_OUI ignoring case, unlike most other yes/no replies in this
            // class, which use ==.
            result.Value = string.Equals(resultatString, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);

            return result;
        }

        /// <summary>
        /// Introduire le workflow dans OLECOM.
        /// </summary>
        public void InitialiserImportConnect()
        {
            // Sends an empty argument and collects no error, so a failure to enter the workflow
            // goes unreported.
            ExecuteToNativeWorld(CommandInitialiserImportConnect, "");
        }

        /// <summary>
        /// Sortir du workflow.
        /// </summary>
        public void FinaliserImportConnect()
        {
            // Same fire-and-forget pattern as InitialiserImportConnect, with the closing command.
            ExecuteToNativeWorld(CommandFinaliserImportConnect, "");
        }

        /// <summary>
        /// Permet de sauvgarder un document connect.
        /// </summary>
        /// <param name="document">Document à sauvegarder</param>
        /// <param name="br">Résultat de la méthode, pour récuperer les différents messages d'erreur remontés par l'interop OLECOM</param>
        /// <returns>Renvoi le document sauvegardé si l'opération s'est bien passé, sinon renvoi null</returns>
        public Document SauverDocumentConnect(Document document, out BusinessResult br)
        {
            DocumentInterop documentInterop = DocumentTransformation.DocumentVersDocumentInterop(document);

            // Ne conserver que la partie date d'un document connect pour ne pas écraser l'heure paramétrée dans le dossier avec 00:00:00 !
            documentInterop.Dt = documentInterop.Dt.Date;

            // The remaining round trip matches SauverDocument, using the connect-specific command.
            string resultat = ExecuteToNativeWorld(CommandSauverDocumentConnect, InteropHelper.SerializerObjet(documentInterop), out br);
            if (!String.IsNullOrEmpty(resultat))
            {
                DocumentInterop documentSauve;
                InteropHelper.DeserialiseString<DocumentInterop>(resultat, out documentSauve);
                if (documentSauve != null)
                {
                    return DocumentTransformation.DocumentInteropVersDocument(documentSauve);
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Writes a journal entry for a native caller. It starts from the current folder and client
        /// context and fills in the site from codeSite only when the context has no site id.
        /// </summary>
        public BusinessResult SauverTreatmentReport(string titre, string commentaire, string codeSite, int treatmentTypeId)
        {
            BusinessResult retour = new BusinessResult();

            ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
            if (GuidHelper.IsNullOrEmpty(contexteJournal.SiteId) && !string.IsNullOrWhiteSpace(codeSite))
            {
                //Affectation approximative de l'identifiant sur le code site fourni, nécessaire pour la journalisation
                contexteJournal.CodeSite = codeSite;
                var retourSiteTrouve = this.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerSiteParCode(codeSite);
                retour.Merge(retourSiteTrouve);
                if (retour.IsSuccess && retourSiteTrouve.Value != null)
                {
                    contexteJournal.SiteId = retourSiteTrouve.Value.Id;
                }
            }

            if (retour.IsSuccess)
            {
                CommonCst.GCTreatmentTypeEnum gCTreatmentTypeEnum = default(CommonCst.GCTreatmentTypeEnum);
                // The integer is mapped to the treatment type enum; if it does not parse, the enum
                // keeps its default value and the entry is still written.
                Data.EnumHelper.Parse<CommonCst.GCTreatmentTypeEnum>(treatmentTypeId, ref gCTreatmentTypeEnum);

                // Only reached when the site lookup, if any, succeeded; a failed lookup means no
                // journal entry.
                TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(contexteJournal, titre, commentaire, gCTreatmentTypeEnum, true);
                retour.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, true));
            }
            return retour;
        }

        /// <summary>
        /// Permet de savoir si des documents de type TPV en attente de comptabilisation existent pour le site courant
        /// </summary>
        /// <param name="siteId">Site pour lequel vérifier s'il existe des documents TPV en attente de comptabilisation</param>
        /// <returns>Renvoi vrai si il existe des TPV en attente de comptabilisation pour le site fourni en argument</returns>
        public bool ExisteDocumentsAComptabiliserTPV(Guid siteId)
        {
            var guidContainer = new GuidContainer();
            guidContainer.GuidId = siteId;
            // Wraps the site id in a GuidContainer, as ComptabiliserTicket does. Only a CODE_OUI
            // reply yields true.
            string resultat = ExecuteToNativeWorld(CommandExisteDocumentsAComptabiliserTPV, InteropHelper.SerializerObjet(guidContainer));

            bool existeDocumentTPV = (resultat == CommonCst.CODE_OUI);
            return existeDocumentTPV;
        }


        /// <summary>
        /// Donner les documents qui ne sont plus en pré-tickets
        /// </summary>
        /// <param name="listeDocumentId">Liste des documents à controler</param>
        /// <returns>Liste des documents définitifs</returns>
        public BusinessResult<List<Guid>> DonnerDocumentsDefinitifs(List<Guid> listeDocumentId)
        {
            var result = new BusinessResult<List<Guid>>();

            BusinessResult br;
            // Uses a literal command name. The ids go through InteropHelper's Guid list
            // serializer, and the reply is read back with its matching deserializer.
            string resultat = ExecuteToNativeWorld("CommandDonnerDocumentsDefinitifs", InteropHelper.SerializeListeGuid(listeDocumentId), out br);
            result.Merge(br);

            if (result.IsSuccess)
            {
                // Value stays unset when the call fails, so callers must check IsSuccess before
                // reading the list.
                result.Value = InteropHelper.DeserializeListeGuid(resultat);
            }

            return result;
        }

        /// <summary>
        /// Donner la liste des montants pour les taxes
        /// </summary>
        /// <param name="documentId">Id du document à controler</param>
        /// <param name="codesTaxe">Codes de la taxe à contrôler</param>
        /// <returns>Liste contenant les montants</returns>
        public List<DocumentTaxe> DonnerListeDocumentTaxe(Guid documentId, List<string> codesTaxe)
        {
            // The tax codes must not be null; each code becomes one string entry in the parameter
            // sent with the document id.
            Requires.NotNull(codesTaxe, "codesTaxe");

            ParamDocumentTaxeInterop param = new ParamDocumentTaxeInterop();
            param.DocumentId = documentId;
            foreach (string codeTaxe in codesTaxe)
            {
                param.codesTaxe.Items.Add(new StringContainer2() { Valeur = codeTaxe });
            }

            List<DocumentTaxe> result = new List<DocumentTaxe>();

            string resultat = ExecuteToNativeWorld(CommandDonnerListeDocumentTaxe, SerializeHelper.Serialize(param));
            // An empty reply gives an empty list. Otherwise the taxes are converted in bulk by
            // DocumentTaxeTransformation.
            if (!string.IsNullOrEmpty(resultat))
            {
                var listeTaxeInterop = SerializeHelper.Deserialize<DocumentTaxeInteropCollectionContainer>(resultat);
                result.AddRange(DocumentTaxeTransformation.ListeDocumentTaxeInteropVersListeDocumentTaxe(listeTaxeInterop));
            }
            return result;
        }

        /// <summary>
        /// Donner la liste des montants pour les TVA
        /// </summary>
        /// <param name="documentId">Id du document à controler</param>
        /// <returns>Liste contenant les montants</returns>
        public List<DocumentTVA> DonnerListeDocumentTVA(Guid documentId)
        {
            List<DocumentTVA> result = new List<DocumentTVA>();

            // Sends the bare document id. Like the tax list, it gives an empty list when the reply
            // is empty.
            string resultat = ExecuteToNativeWorld(CommandDonnerListeDocumentTVA, documentId.ToString());
            if (!string.IsNullOrEmpty(resultat))
            {
                var listeTVAInterop = SerializeHelper.Deserialize<DocumentTVAInteropCollectionContainer>(resultat);
                result.AddRange(DocumentTVATransformation.ListeDocumentTVAInteropVersListeDocumentTVA(listeTVAInterop));
            }
            return result;
        }

        /// <summary>
        /// Donner la liste des montants pour les reglement echeances
        /// </summary>
        /// <param name="documentId">Id du document à controler</param>
        /// <returns>Liste contenant les montants</returns>
        public List<ReglementEcheance> DonnerListeReglementEcheance(Guid documentId)
        {
            List<ReglementEcheance> result = new List<ReglementEcheance>();

            string resultat = ExecuteToNativeWorld(CommandDonnerListeReglementEcheance, documentId.ToString());
            if (!string.IsNullOrEmpty(resultat))
            {
                var listeReglementEcheanceInterop = SerializeHelper.Deserialize<ReglementEcheanceInteropCollectionContainer>(resultat);
                foreach (ReglementEcheanceInterop reglementEcheanceInterop in listeReglementEcheanceInterop.Items)
                {
                    // Only the amount and due date of each schedule line are kept.
                    ReglementEcheance ReglementEcheanceBase = new ReglementEcheance() { Montant = reglementEcheanceInterop.Montant, DateEcheance = reglementEcheanceInterop.DateEcheance };
                    result.Add(ReglementEcheanceBase);
                }
            }
            return result;
        }

        public DateTime? DonnerDateDocumentComptabiliserLaPlusLointaine()
        {
            string resultat = ExecuteToNativeWorld(CommandDonnerDateDocumentComptabiliserLaPlusLointaine, string.Empty);

            DateTime datePlusAncienne;
            // TryParse uses the current culture, so the native date text must match it; an empty,
            // null or unreadable reply gives null instead of throwing.
            if (DateTime.TryParse(resultat, out datePlusAncienne))
            {
                return datePlusAncienne;
            }
            return null;
        }

        public void IndiquerDocumentChorusProEnvoye(Guid documentId)
        {
            // Sends only the document id and ignores the reply; no error reaches the caller.
            ExecuteToNativeWorld(CommandIndiquerDocumentChorusProEnvoye, documentId.ToString());
        }

        public void IndiquerDocumentChorusProRecu(Guid documentId)
        {
            // Counterpart of the sent marker, also fire-and-forget with only the id sent.
            ExecuteToNativeWorld(CommandIndiquerDocumentChorusProRecu, documentId.ToString());
        }

        #endregion MÉTHODES PUBLIQUES
    }
}
