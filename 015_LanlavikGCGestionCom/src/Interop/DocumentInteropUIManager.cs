/*
 * Carries calls both ways between a native host and the .NET commercial-management layer. Calls
 * from the host reach CallFromNativeWorld as a command string with serialized arguments. Each
 * branch deserializes the arguments, calls a service, rules class or dialog, and writes back a
 * string in e.Result, a BusinessResult in e.BusinessResult, or both. The public instance methods
 * go the other way: they serialize .NET data and send it to the host through ExecuteToNativeWorld
 * under one of the command constants. After saves and deletions the code first invalidates
 * DocumentUIService cache entries and then raises CurrentDocumentChangedEventArgs notifications.
 * The static _typeDocument field carries the document type from the container-list command to the
 * lookup's Initialize handler.
 */
#region using

using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.Data.ObjectRef;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Tools.IP.GC;
using System.Collections;

#endregion

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class DocumentInteropUIManager : InteropServiceBase, IDocumentInteropUIManager, IDocumentFacturXDataProvider
    {
        #region ATTRIBUTS

        /// <summary>
        /// Command names shared with the host. Incoming names are compared with e.Command in
        /// CallFromNativeWorld, and outgoing names are passed to ExecuteToNativeWorld. Matching
        /// uses the string value, not the constant's name, so CommandOuvrirListeContenants is
        /// matched by the text it holds.
        /// </summary>
        private const string ClassNameInterop = "TDocumentInteropUIManager";
        //méthode d'interop
        private const string CommandSupprimerDocumentTransfert = "CommandSupprimerDocumentTransfert";
        private const string CommandSauverTransfertDocument = "CommandSauverTransfertDocument";
        private const string CommandOuvrirSaisieGratuite = "OuvrirSaisieGratuite";
        private const string CommandMAJAffichageCaisseTpv = "MAJAffichageCaisseTpv";
        private const string CommandOuvrirOptimisationFraisPort = "CommandOuvrirOptimisationFraisPort";
        private const string CommandOuvrirExpeditionDocumentDepuisDocument = "CommandOuvrirExpeditionDocumentDepuisDocument";
        private const string CommandOuvrirExpeditionColisageDepuisDocument = "CommandOuvrirExpeditionColisageDepuisDocument";
        private const string CommandOuvrirExpeditionPalettisationDepuisDocument = "CommandOuvrirExpeditionPalettisationDepuisDocument";
        private const string CommandOuvrirExpeditionDepuisTravaux = "CommandOuvrirExpeditionDepuisTravaux";
        private const string CommandColiserDocument = "CommandColiserDocument";
        private const string CommandSauverDocument = "CommandSauverDocument";
        private const string CommandSupprimerDocument = "CommandSupprimerDocument";
        private const string CommandMajFraisPortDocument = "CommandMajFraisPortDocument";
        private const string CommandMajRemiseDocument = "CommandMajRemiseDocument";
        private const string CommandEnvoyerAvisExpeditionParMail = "CommandEnvoyerAvisExpeditionParMail";
        private const string CommandImprimerPdfAvisExpedition = "CommandImprimerPdfAvisExpedition";
        private const string CommandOuvrirListeZL = "CommandOuvrirListeZL";
        private const string CommandInitialiserPreEnregistrement = "CommandInitialiserPreEnregistrement";
        private const string CommandOuvrirListeContenants = "CommandOuvrirListeContenant";
        private const string CommandOuvrirGrandLivre = "CommandOuvrirGrandLivre";
        private const string CommandGenererFichierFacturXXml = "CommandGenererFichierFacturXXml";
        private const string CommandGenererFichierFacturXXmlChorusPro = "CommandGenererFichierFacturXXmlChorusPro";
        private const string CommandOuvrirModaleEnvoiChorusPro = "CommandOuvrirModaleEnvoiChorusPro";
        private const string ComandControlerSeuilClientExportTVAUE = "ComandControlerSeuilClientExportTVAUE";
        private const string ComandMessageSeuilClientExportTVAUEImportSD = "ComandMessageSeuilClientExportTVAUEImportSD";
        private const string CommandOuvrirSalonExportEtPays = "CommandOuvrirSalonExportEtPays";
        /// <summary>
        /// Lookup helper for the container-contents dialog. Each OuvrirListeContenant command
        /// creates a new one and replaces the previous one, and the helper is only used within that
        /// command.
        /// </summary>
        private LookupHelper _listeContenusLookupHelper;
        #endregion ATTRIBUTS

        #region MEHODES PROTECTED

        #region Appels venant du GC (MEHODES PUBLIC)

        /// <summary>
        /// Méthode à ne pas utiliser depuis .Net
        /// </summary>
        [Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils (si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
        public DocumentInteropUIManager() : base() { }

        /// <summary>
        ///     APPELS PROVENANT DE DELPHI
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            #region Validation du paramètre d'entrée

            // Every branch reads e.Command, so a null e is rejected before dispatch. Only the
            // first matching branch runs, and an unknown command leaves e untouched. Save, delete,
            // transfer and initialisation commands are matched case-sensitively (Ordinal); all the
            // others ignore case.
            Requires.NotNull(e, "e");

            #endregion

            #region Appels venant du GC

            #region Initialiser PréEnregistrement
            // No result goes back to the host here. The branch only exercises the serializers and
            // asks both services to prepare pre-registration. Each Guid identifier is set
            // explicitly to Guid.Empty, so every id of the DocumentInterop is populated before the
            // round trip below.
            if (e.Command.Equals(CommandInitialiserPreEnregistrement, StringComparison.Ordinal))
            {
                //Initialisations pour activer les meta-données...
                DocumentInterop docInterop = new DocumentInterop();
                docInterop.Id = Guid.Empty;
                docInterop.MvtComptaMatId = Guid.Empty;
                docInterop.MvtStockId = Guid.Empty;
                docInterop.SocieteDestinationId = Guid.Empty;
                docInterop.SocieteId = Guid.Empty;
                docInterop.TiersId = Guid.Empty;
                docInterop.TransporteurId = Guid.Empty;
                docInterop.VendeurId = Guid.Empty;
                docInterop.TiersLivreId = Guid.Empty;

                // Serialize-then-deserialize round trips for the interop types used by the save
                // and packing commands. The resulting objects are discarded: the deserialized
                // docInterop and the DemandeColisageInterop are never read afterwards.
                InteropHelper.DeserialiseString(InteropHelper.SerializerObjet(docInterop), out docInterop);
                SerializeHelper.Deserialize<DemandeColisageInterop>(SerializeHelper.Serialize(new DemandeColisageInterop()));
                SerializeHelper.Serialize(new ColisageInteropCollectionContainer());

                // The document service is called first, then the expedition service; neither
                // result is checked.
                ServiceProviderHelper<IDocumentService>.Instance.InitialiserPreEnregistrement();
                ServiceProviderHelper<IExpeditionService>.Instance.InitialiserPreEnregistrementDocument();
            }
            #endregion
            #region Sauver un document

            else if (e.Command.Equals(CommandSauverDocument, StringComparison.Ordinal))
            {
                DocumentInterop documentInterop;
                
                // e.Arguments holds the serialized DocumentInterop sent by the host. It is
                // converted to a Document entity, and the save flags are read from the interop
                // object.
                InteropHelper.DeserialiseString(e.Arguments, out documentInterop);
                BusinessResult results;

                Document document = DocumentTransformation.DocumentInteropVersDocument(documentInterop);

                // The save flags are forwarded from the interop object. The physical-save argument
                // is the negation of PasEnregistrementPhysique, so a host value of true passes
                // false. The final false is fixed for every call from the host.
                ServiceProviderHelper<IDocumentService>.Instance.Sauver(document, documentInterop.EnTransfertTotal, documentInterop.EnDuplication, documentInterop.EnCreationAvoirDepuisFacture
                                                                        , !documentInterop.PasEnregistrementPhysique, documentInterop.PasRegenerationComptaMat, documentInterop.PasRegenerationStocks,
                                                                        documentInterop.ConserverTitreMvt, documentInterop.SupprimerColisage, false, out results);

                if (results.IsSuccess)
                {
                    // On success the cached UI copy of the document is invalidated first, so
                    // listeners notified just after read the saved state rather than the cached
                    // one.
                    this.InstanceFor<DocumentUIService>().InvaliderElement(document.Id);
                    
                    #region Mise à jour du doc en cours côté GC.

                    // The change notification is raised only when the document was physically
                    // written. A non-physical pass only invalidates the cache.
                    if (!documentInterop.PasEnregistrementPhysique)
                    {
                        this.InstanceFor<UINotifier<CurrentDocumentChangedEventArgs>>().Notify(new CurrentDocumentChangedEventArgs { DocumentId = document.Id });
                    }
                    #endregion
                }
                // The failure message is chosen in this order: the first global violation; if
                // there are none, the first violation of the first entity; then the first
                // violation of that entity's first property; otherwise a fixed internal-error
                // text. Example: no global violations, the entity has none, and its first property
                // has "X", so Result is "X".
                if (!results.IsSuccess)
                {
                    if (results.Violations.Count == 0)
                    {
                        if (results.EntitiesRef[0].Violations.Count != 0)
                        {
                            e.Result = results.EntitiesRef[0].Violations[0].Message;
                        }
                        else if (results.EntitiesRef[0].PropertiesRef.Count != 0
                            && results.EntitiesRef[0].PropertiesRef[0].Violations.Count != 0)
                        {
                            e.Result = results.EntitiesRef[0].PropertiesRef[0].Violations[0].Message;
                        }
                        else
                        {
                            //Erreur interne inconnue
                            e.Result = "Erreur interne inconnue";
                        }
                    }
                    else
                    {
                        e.Result = results.Violations[0].Message;
                    }
                    // A violation with an empty message still produces the fixed internal-error
                    // text. A failure therefore never returns the empty string that the success
                    // path sends.
                    if (string.IsNullOrEmpty(e.Result))
                    {
                        //Erreur interne inconnue
                        e.Result = "Erreur interne inconnue";
                    }
                }
                else
                {
                    // An empty string is the success answer for this command.
                    e.Result = "";
                }
            }
            #endregion
            #region Ouvrir expedition depuis document
                
            else if (string.Equals(e.Command, CommandOuvrirExpeditionDocumentDepuisDocument, StringComparison.OrdinalIgnoreCase))
            {
                // The argument is a serialized nullable Guid. A null container, a null marker or
                // an empty Guid makes the command do nothing, and e.BusinessResult stays unset.
                GuidNullableContainer guidNullableContainer = SerializeHelper.Deserialize<GuidNullableContainer>(e.Arguments);
                if (guidNullableContainer != null && !guidNullableContainer.EstNull)
                {
                    if (!GuidHelper.IsNullOrEmpty(guidNullableContainer.GetGuid.Value))
                    {
                        BusinessResult result;
                        // Opens the shipping window on this document in full shipping mode. result
                        // is null when the window could be opened, and holds a
                        // FenetreExpeditionOuverte error when a shipping form is already showing.
                        OuvrirExpeditionDepuisDocument(guidNullableContainer.GetGuid.Value, ExpeditionCst.ModeOuvertureFenetreExpeditionEnum.ExpeditionDocument, out result);
                        e.BusinessResult = result;
                    }
                }
            }
            #endregion
            #region Ouvrir saisie colisage depuis document
            else if (string.Equals(e.Command, CommandOuvrirExpeditionColisageDepuisDocument, StringComparison.OrdinalIgnoreCase))
            {
                GuidNullableContainer guidNullableContainer = SerializeHelper.Deserialize<GuidNullableContainer>(e.Arguments);
                if (guidNullableContainer != null && !guidNullableContainer.EstNull)
                {
                    if (!GuidHelper.IsNullOrEmpty(guidNullableContainer.GetGuid.Value))
                    {
                        BusinessResult result;
                        // Same path as the previous command, but the window opens directly in
                        // package-entry mode for the document.
                        OuvrirExpeditionDepuisDocument(guidNullableContainer.GetGuid.Value, ExpeditionCst.ModeOuvertureFenetreExpeditionEnum.SaisieColisageDocument, out result);
                        e.BusinessResult = result;
                    }
                }
            }
            #endregion
            #region Ouvrir saisie paletisation depuis document
            else if (string.Equals(e.Command, CommandOuvrirExpeditionPalettisationDepuisDocument, StringComparison.OrdinalIgnoreCase))
            {
                GuidNullableContainer guidNullableContainer = SerializeHelper.Deserialize<GuidNullableContainer>(e.Arguments);
                if (guidNullableContainer != null && !guidNullableContainer.EstNull)
                {
                    if (!GuidHelper.IsNullOrEmpty(guidNullableContainer.GetGuid.Value))
                    {
                        BusinessResult result;
                        // Same path again, opening in palletisation mode.
                        OuvrirExpeditionDepuisDocument(guidNullableContainer.GetGuid.Value, ExpeditionCst.ModeOuvertureFenetreExpeditionEnum.PalettisationDocument, out result);
                        e.BusinessResult = result;
                    }
                }
            }
            #endregion
            #region MAJAffichageCaisseTpv

            else if (string.Equals(e.Command, CommandMAJAffichageCaisseTpv, StringComparison.OrdinalIgnoreCase))
            {
                // Takes no arguments and sets nothing on e; it only reloads one right for the till
                // window.
                MAJAffichageCaisseTpv();
            }
            #endregion
            #region CommandOuvrirOptimisationFraisPort

            else if (string.Equals(e.Command, CommandOuvrirOptimisationFraisPort, StringComparison.OrdinalIgnoreCase))
            {
                // Result is the serialized shipping-cost calculation when the user confirms, and
                // an empty string otherwise.
                e.Result = OuvrirOptimisationFraisPort(e.Arguments);
            }
            #endregion
            #region Ouvrir saisie expedition depuis Travaux
            else if (string.Equals(e.Command, CommandOuvrirExpeditionDepuisTravaux, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult result;
                // Arguments are a serialized collection of nullable Guids. The out result follows
                // the same rule as the document variants: null when the window is opened, a
                // violation when one is already showing.
                OuvrirExpeditionDepuisTravaux(e.Arguments, out result);
                e.BusinessResult = result;
            }
            #endregion
            #region supprimer document

            else if (e.Command.Equals(CommandSupprimerDocument, StringComparison.Ordinal)
                || e.Command.Equals(CommandSupprimerDocumentTransfert, StringComparison.Ordinal))
            {
                BusinessResult brSupprimerDocument;

                // Both delete commands share this branch; the bool is true only for the transfer
                // variant. e.Arguments must be a Guid string, and new Guid throws on any other
                // format before the service is called.
                ServiceProviderHelper<IDocumentService>.Instance.Supprimer(new Guid(e.Arguments), e.Command.Equals(CommandSupprimerDocumentTransfert, StringComparison.Ordinal), out brSupprimerDocument);
                if (brSupprimerDocument.IsSuccess)
                {
                    // As in the save branch, the cache is invalidated before the notification.
                    // Here the notification is raised on every success, with no physical-save
                    // check.
                    this.InstanceFor<DocumentUIService>().InvaliderElement(new Guid(e.Arguments));

                    #region Mise à jour du doc en cours côté GC.

                        this.InstanceFor<UINotifier<CurrentDocumentChangedEventArgs>>().Notify(new CurrentDocumentChangedEventArgs { DocumentId = new Guid(e.Arguments) });

                    #endregion
                }
                // Violations are checked separately from IsSuccess, so the first violation message
                // is returned whenever one exists. With no violations, Result is the empty string.
                if (brSupprimerDocument.HasViolations())
                {
                    e.Result = brSupprimerDocument.Violations[0].Message;
                    if (string.IsNullOrEmpty(e.Result))
                    {
                        //Erreur interne inconnue
                        e.Result = "Erreur interne inconnue";
                    }
                }
                else
                {
                    e.Result = "";
                }
            }
            #endregion
            #region SauverTransfertDocument

            else if (e.Command.Equals(CommandSauverTransfertDocument, StringComparison.Ordinal))
            {
                DocumentEnregTransfertInterop docEnregTransfertInterop;
                // Nothing is written to e when the deserialized object is null or when its
                // conversion gives null.
                InteropHelper.DeserialiseString(e.Arguments, out docEnregTransfertInterop);
                if (docEnregTransfertInterop != null)
                {
                    DocumentEnregTransfert docEnregTransfert = DocumentTransformation.DocumentEnregTransfertInteropEnDocumentEnregTransfert(docEnregTransfertInterop);
                    //on passe par le service générique d'enregistrement des transferts comme n'importe quel cas
                    BusinessResult results = new BusinessResult();
                    if (docEnregTransfert != null)
                    {
                        // The service result is merged into a new BusinessResult, so the checks
                        // below always work on a non-null object.
                        results.Merge(ServiceProviderHelper<IDocumentService>.Instance.SauverTransfert(docEnregTransfert));
                        
                        // On success, the ids in IdDocumentsASupprimer are invalidated in one
                        // batch, and then one change notification is raised per id.
                        if (results.IsSuccess)
                        {
                            //mise à jour des caches locaux

                            this.InstanceFor<DocumentUIService>().InvaliderListeElements(docEnregTransfert.IdDocumentsASupprimer);
                            foreach (Guid vIdDocASupprimer in docEnregTransfert.IdDocumentsASupprimer)
                            {
                                this.InstanceFor<UINotifier<CurrentDocumentChangedEventArgs>>().Notify(new CurrentDocumentChangedEventArgs { DocumentId = vIdDocASupprimer });
                            }
                        }
                        // A failure without violations leaves Result unset. With no global
                        // violations, the message is taken from the first entity or its first property.
                        if (!results.IsSuccess && results.HasViolations())
                        {
                            if (results.Violations.Count == 0)
                            {
                                if (results.EntitiesRef[0].Violations.Count != 0)
                                {
                                    e.Result = results.EntitiesRef[0].Violations[0].Message;
                                }
                                else if (results.EntitiesRef[0].PropertiesRef.Count != 0
                                    && results.EntitiesRef[0].PropertiesRef[0].Violations.Count != 0)
                                {
                                    e.Result = results.EntitiesRef[0].PropertiesRef[0].Violations[0].Message;
                                }
                            }
                            else
                            {
                                e.Result = results.Violations[0].Message;
                            }
                            // This covers both an empty message and the case where neither the
                            // entity nor its first property had a violation. In that case Result
                            // is still unset here, so it receives the fixed text.
                            if (string.IsNullOrEmpty(e.Result))
                            {
                                //Erreur interne inconnue
                                e.Result = "Erreur interne inconnue";
                            }
                        }
                    }

                }
            }
            #endregion
            #region OuvrirSaisieGratuite
            else if(string.Equals(e.Command, CommandOuvrirSaisieGratuite, StringComparison.OrdinalIgnoreCase)) 
            {
                // The form is modal; the call blocks until it closes and returns nothing to the
                // host.
                Lanlavik.GC.GestionCom.Documents.SaisieGratuiteForm frm = new Lanlavik.GC.GestionCom.Documents.SaisieGratuiteForm();
                frm.ShowDialog();
            }
            #endregion
            #region ColiserDocument
            else if (string.Equals(e.Command, CommandColiserDocument, StringComparison.OrdinalIgnoreCase))
            {
                // The arguments carry a document and two flags. Nothing is returned when the
                // request or its document is null.
                DemandeColisageInterop ligneColiserInterop = Lanlavik.Runtime.InteropServices.Serialization.SerializeHelper.Deserialize<DemandeColisageInterop>(e.Arguments);

                if (ligneColiserInterop != null && ligneColiserInterop.Document != null)
                {
                    // Comportements quasi identiques entre l’enregistrement d’un colis et le colisage ou le dé colisage d’un document déjà suggéré.
                    var docChargementOpt = DocumentChargementEnum.UserCreation |
                                               DocumentChargementEnum.EnteteLignes;
                    // The document is rebuilt from the interop data with its header and lines,
                    // plus its list and packing-shipment details, before being packed.
                    var docDetChargementOpt = DocumentDetailChargementEnum.Liste |
                                                  DocumentDetailChargementEnum.ListeColisageExpedition;

                    BusinessResult lstBr;
                    // The chain runs: interop document, then DocumentBase, then ColiserDocument
                    // (the expedition service), then the packing interop container. The serialized
                    // container goes to e.Result and the service's BusinessResult to
                    // e.BusinessResult.
                    ColisageInteropCollectionContainer listeColiseeInteropRetour = ColisageTransformation.ColisageEnColisageInterop(ColiserDocument(DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(ligneColiserInterop.Document, docChargementOpt, docDetChargementOpt),ligneColiserInterop.ConserverColisageManuel, ligneColiserInterop.EnregistrerColisage, out lstBr));
                    e.Result = SerializeHelper.Serialize(listeColiseeInteropRetour);
                    e.BusinessResult = lstBr;
                }
            }
            #endregion
            #region CommandImprimerPdfAvisExpedition

            else if (string.Equals(e.Command, CommandImprimerPdfAvisExpedition, StringComparison.OrdinalIgnoreCase))
            {
                // Prints the shipping-notice PDF for one shipment and exactly one document, to the
                // full path given by the host. The third argument is an empty list, and the last
                // two arguments are fixed to null and false.
                AvisExpeditionPdfInterop avisExpeditionPdfInterop = Lanlavik.Runtime.InteropServices.Serialization.SerializeHelper.Deserialize<AvisExpeditionPdfInterop>(e.Arguments);
                ImpressionAvisExpedition impressionAvisExpedition = new ImpressionAvisExpedition();
                BusinessResult impressionAvisExpeditionResult;
                List<Guid> listeDocumentId = new List<Guid>();
                listeDocumentId.Add(avisExpeditionPdfInterop.DocumentId.GetGuid.Value);
                impressionAvisExpedition.Imprimer(avisExpeditionPdfInterop.ExpeditionId.GetGuid.Value, listeDocumentId, new List<Guid>(), avisExpeditionPdfInterop.CheminCompletFichierPdf, null, false, out impressionAvisExpeditionResult);
                e.BusinessResult = impressionAvisExpeditionResult;
            }
            #endregion

            #region OuvrirListeContenant

            else if (string.Equals(e.Command, CommandOuvrirListeContenants, StringComparison.OrdinalIgnoreCase))
            {
                // A new helper is created for each call and set to multi-selection on the
                // container-contents lookup kind.
                _listeContenusLookupHelper = LookupHelper.CreateHelper();
                _listeContenusLookupHelper.KindId = "id=GC.Cuverie.ListeContenusModale;assembly=GC.Cuverie.UI";
                _listeContenusLookupHelper.IsMultiSelection = true;
                // Stored in the static field read by LookupContenusParams_Initialize. It must be
                // set before ShowDialog raises Initialize, or the filter would use the previous
                // call's type.
                _typeDocument = e.Arguments;
                
                // Attaches the filter initializer to this helper's lookup events, so the filters
                // are applied when the dialog initializes.
                UILookupModuleBase<ListeContenusLookupModule, ContenuListe, ContenuListeView, Guid, ContenuListeLookupFilterUI, ContenuListeLookupFilterUIView>.LookupEvents[_listeContenusLookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI>>(this.LookupContenusParams_Initialize);

                // Clears any earlier selection, so the keys read after the dialog are only those
                // chosen this time.
                if (_listeContenusLookupHelper.SelectedKeys != null)
                {
                    _listeContenusLookupHelper.SelectedKeys.Clear();
                }
                
                DialogResult dialogResult = _listeContenusLookupHelper.ShowDialog();
                // Selected keys are read whatever the dialog returned, so a selection made before
                // cancelling is still processed.
                IList selectedKeys = (IList)_listeContenusLookupHelper.SelectedKeys;
                if (selectedKeys.Count > 0)
                {
                    BusinessResult result = new BusinessResult();
                    var listeCodeContenant = new List<string>();
                    //récupérer les listecontenus
                    foreach (Guid key in selectedKeys)
                    {
                        // Each selected content is loaded, then its container, and the container's
                        // non-empty code is collected. result is overwritten by every call, so the
                        // e.BusinessResult set below holds the outcome of the last lookup made.
                        var element = this.InstanceFor<ListeContenusUIService>().DonnerElement(key, out result);

                        if (result.IsSuccess)
                        {
                            //contenant
                            if (element != null)
                            {
                                if (element.ContenantId != null)
                                {
                                    var contenu = this.InstanceFor<ListeContenantsUIService>().DonnerElement(element.ContenantId.Value, out result);
                                    if (result.IsSuccess)
                                    {
                                        if (contenu != null)
                                        {
                                            if (!string.IsNullOrEmpty(contenu.Code))
                                            {
                                                listeCodeContenant.Add(contenu.Code);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    e.BusinessResult = result;
                    if (listeCodeContenant.Count > 0)
                    {
                        // Codes are joined with ';'. For example, two containers "C1" and "C2"
                        // give "C1;C2". If no code is found, Result stays unset.
                        e.Result = String.Join(";", listeCodeContenant.ToArray());
                    }
                }
                // Confirming with nothing selected returns "OK". A dialog not confirmed with an
                // empty selection leaves e.Result unset.
                if(dialogResult == DialogResult.OK && selectedKeys.Count == 0)
                {
                    e.Result = "OK";
                }
            }
            #endregion
            #region Ouvrir grand livre

            else if (string.Compare(e.Command, CommandOuvrirGrandLivre, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The BusinessResult comes from the accounting rules, which open the general
                // ledger on the account text passed in e.Arguments.
                e.BusinessResult = ComptaUIRules.OuvrirGrandLivreSurCompte(e.Arguments, Context);
                return;
            }

            #endregion

            #region Générer FacturX

            else if (string.Equals(e.Command, CommandGenererFichierFacturXXml, StringComparison.OrdinalIgnoreCase))
            {
                // The typed result is merged into a plain BusinessResult for e.BusinessResult. Its
                // Value, the temp-file path, becomes e.Result, whether or not generation
                // succeeded.
                var res = GenererFichierFacturXXml(e.Arguments);
                var bResult = new BusinessResult();
                bResult.Merge(res);
                e.BusinessResult = bResult;
                e.Result = res.Value;
            }

            #endregion
            #region Générer FacturX pour chorus PRO

            else if (string.Equals(e.Command, CommandGenererFichierFacturXXmlChorusPro, StringComparison.OrdinalIgnoreCase))
            {
                // Same pattern as the plain FacturX command, using the Chorus Pro variant and its
                // richer request.
                var res = GenererFichierFacturXXmlChorusPro(e.Arguments);
                var bResult = new BusinessResult();
                bResult.Merge(res);
                e.BusinessResult = bResult;
                e.Result = res.Value;
            }

            #endregion
            #region Ouvrir modale envoi chorus pro

            else if (string.Equals(e.Command, CommandOuvrirModaleEnvoiChorusPro, StringComparison.OrdinalIgnoreCase))
            {
                // The handler sets e.BusinessResult itself and returns no string.
                AppelerModaleEnvoiChorusPro(e);
            }

            #endregion
            #region Contrôles vente UE

            else if (string.Equals(e.Command, ComandControlerSeuilClientExportTVAUE, StringComparison.OrdinalIgnoreCase))
            {
                // The handler writes a yes/no code to e.Result and the result to e.BusinessResult.
                ControlerSeuilClientExportTVAUE(e);
            }

            #endregion
            #region Contrôles vente UE

            else if (string.Equals(e.Command, ComandMessageSeuilClientExportTVAUEImportSD, StringComparison.OrdinalIgnoreCase))
            {
                // The handler may leave e untouched; see
                // DeterminerMessageSeuilClientExportTVAUEImportSD.
                DeterminerMessageSeuilClientExportTVAUEImportSD(e);
            }

            #endregion

            #region Pour salon export

            else if (string.Equals(e.Command, CommandOuvrirSalonExportEtPays, StringComparison.OrdinalIgnoreCase))
            {
                // Result is the country id after the dialog: the chosen one on OK, the incoming
                // one otherwise.
                var retour = OuvrirSalonExportEtPays(e);
                e.BusinessResult = retour;
                e.Result = retour.Value;
            }

            #endregion
            #endregion Appels venant du GC
        }

        /// <summary>
        /// Filter initializer for the container-contents lookup. It switches off bottle lots,
        /// disgorged lots and barrel stacks, switches on container groups, excludes contents with
        /// descendants, and dates the filter to the current time. The document type comes from the
        /// static _typeDocument.
        /// </summary>
        private void LookupContenusParams_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;
            e.Params.ContenuFiltre.Date = DateTime.Now;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;

            // Flag test: OR-ing the type into DocumentsAchat leaves it unchanged only when every
            // bit of the type already belongs to DocumentsAchat, so a zero value passes as well.
            // For those types the full fillings are switched off; any type with a bit outside
            // DocumentsAchat switches off the empty ones instead.
            if ((EnumHelper.GetValueOfEnum<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(_typeDocument)
                | DocumentCst.DocumentsAchat) == DocumentCst.DocumentsAchat)
            {
                e.Params.ContenuFiltre.TypeRemplissagePlein = false;
                e.Params.ContenuFiltre.TypeRemplissagePleinVPD = false;
            }
            else
            {
                e.Params.ContenuFiltre.TypeRemplissageVide = false;
                e.Params.ContenuFiltre.TypeRemplissageVideVPD = false;
            }

            // Container groups are switched on in both the normal and VPD variants, and both group
            // filters are set to containers.
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.Contenants;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;
            e.Params.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.Contenants;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            e.Params.ContenuFiltre.ContenusAyantUneDescendance = false;
        }

        #region OuvrirOptimisationFraisPort
        /// <summary>
        /// Rebuilds the document with tiers, header, lines, comment lines, line descriptions and
        /// delivery address. It then shows the shipping-cost optimisation dialog with OK and Cancel
        /// buttons and reads its output from param.
        /// </summary>
        private static string OuvrirOptimisationFraisPort(string argument)
        {
            DocumentBaseInterop docBaseInterop = SerializeHelper.Deserialize<DocumentBaseInterop>(argument);
            Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum docChangementEnum = DocumentChargementEnum.UserCreation
                                                                                      | DocumentChargementEnum.Tiers
                                                                                      | DocumentChargementEnum.EnteteLignes;

            Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum docDetailChargement =
                Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.ListeLigne
                | Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.LigneCommentaire
                | Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.LigneDescriptifLigne
                | Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.AdresseLivraison;

            DocumentBase document = DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(docBaseInterop, docChangementEnum, docDetailChargement);

            ParamOptimisationFraisPort param = new ParamOptimisationFraisPort();
            param.DocumentEntrant = document;

            SaisieOptimisationFraisPortFormProxy proxy = new SaisieOptimisationFraisPortFormProxy();
            DialogResult ret = proxy.ShowDialog(param, DialogHostButton.OkCancel);

            // Only a confirmed dialog with a computed result is serialized back. Cancel or a null
            // RetourCalcul gives an empty string.
            if (ret == DialogResult.OK && param.RetourCalcul != null)
            {
                return InteropHelper.SerializerObjet(param.RetourCalcul);
            }

            return "";
        }
        #endregion OuvrirOptimisationFraisPort

        #region méthodes communes

        /// <summary>
        /// Static and without arguments, so the dispatcher calls it directly and it needs no
        /// instance state.
        /// </summary>
        public static void MAJAffichageCaisseTpv()
        {
            //Méthode appelée en retour de l'activation d'une caisse
            //Nécessaire par ex, pour masquer le menu lognet en caisse tpv
            GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
        }

        /// <summary>
        /// SOAP-serializes obj into memory and returns it as text. The stream is rewound to
        /// position 0 after writing; otherwise ReadToEnd would start at the end and return an empty
        /// string.
        /// </summary>
        private static string SerializerObjet(object obj)
        {
            string resultat;
            using (var ms = new MemoryStream())
            {
                SoapFormater.Serialize(obj, ms);
                ms.Position = 0;
                using (var sr = new StreamReader(ms))
                    resultat = sr.ReadToEnd();
            }
            return resultat;
        }
        #endregion

        #region Expedition

        #region Ouvrir ZL

        /// <summary>
        /// Méthode permettant d'ouvrir la fenêtre de saisie des zones logistiques 
        /// </summary>
        /// <param name="codeZL">Paramètre optionnel. Peut contenir le code de la ZL à afficher par défaut</param>
        /// <returns>Retourne le code de la ZL sélectionnée.</returns>
        public string OuvrirListeZL(string codeZL)
        {
            // Synchronous call into the host. The returned string is whatever the host answers,
            // which the summary describes as the chosen zone code.
            return ExecuteToNativeWorld(CommandOuvrirListeZL, codeZL);
        }
        #endregion

        #region MAJ frais de port
        /// <summary>
        /// Maps each shipping-cost entry to its interop form: the id becomes a string, and the port
        /// type is converted with EnumHelper.GetDataValue. The whole collection goes to the host in
        /// one call; one change notification per document can follow.
        /// </summary>
        public void MajFraisPortDocument(List<DocumentFraisPort> listeFraisPort, bool notifierSaisieExpedition, out BusinessResult br)
        {
            // A null list throws; an empty list still sends an empty collection to the host.
            Requires.NotNull(listeFraisPort, "listeFraisPort");

            DocumentFraisPortInteropCollectionContainer collectionContainerFraisPort = new DocumentFraisPortInteropCollectionContainer();
            DocumentFraisPortInterop documentFraisPortInterop = null;

            foreach (DocumentFraisPort item in listeFraisPort)
            {
                documentFraisPortInterop = new DocumentFraisPortInterop();
                documentFraisPortInterop.DocumentId = item.DocumentId.ToString();
                documentFraisPortInterop.PortHT = item.PortHT;
                documentFraisPortInterop.PortTTC = item.PortTTC;
                documentFraisPortInterop.TypePort = EnumHelper.GetDataValue(item.TypePort);
                documentFraisPortInterop.CodeTransporteur = item.CodeTransporteur;
                collectionContainerFraisPort.Items.Add(documentFraisPortInterop);
            }

            // The payload is built with the SOAP-based SerializerObjet above, not with
            // SerializeHelper.
            ExecuteToNativeWorld(CommandMajFraisPortDocument, SerializerObjet(collectionContainerFraisPort), out br);

            // The notifications do not depend on br, so they are raised even if the host call
            // reported violations.
            if (notifierSaisieExpedition)
            {
                foreach (var item in listeFraisPort)
                {
                    this.InstanceFor<UINotifier<CurrentDocumentChangedEventArgs>>().Notify(new CurrentDocumentChangedEventArgs { DocumentId = item.DocumentId });
                }
            }

        }

        /// <summary>
        /// A null argument throws. An empty sequence skips the host call and returns a new
        /// BusinessResult, so br is always assigned.
        /// </summary>
        public void MajRemiseDocument(IEnumerable<DocumentRepartitionRemise> listeRepartitionRemises, out BusinessResult br)
        {
            Requires.NotNull(listeRepartitionRemises, "listeRepartitionRemises");

            DocumentRepartitionRemiseInteropCollectionContainer collectionRemise = new DocumentRepartitionRemiseInteropCollectionContainer();
            DocumentRepartitionRemiseInterop interopRemise = null;
            if (!EnumerableHelper.IsNullOrEmpty(listeRepartitionRemises))
            {
                foreach (var item in listeRepartitionRemises)
                {

                    interopRemise = new DocumentRepartitionRemiseInterop
                    {
                        DocumentId = item.DocumentId.ToString(),
                        RemiseHT = Convert.ToDouble(item.RemiseHT),
                        RemiseTTC = Convert.ToDouble(item.RemiseTTC)
                    };
                    collectionRemise.Items.Add(interopRemise);
                }
                ExecuteToNativeWorld(CommandMajRemiseDocument, SerializerObjet(collectionRemise), out br);
            }
            else
                br = new BusinessResult();
        }

        #endregion

        #region Colisage/Expedition

        /// <summary>
        /// br is null when the gate passes, including when the argument holds no ids and nothing
        /// opens. When a shipping form is already showing, br carries a FenetreExpeditionOuverte
        /// error.
        /// </summary>
        public static void OuvrirExpeditionDepuisTravaux(String argument, out BusinessResult br)
        {
            if (!VerifierSaisieExpeditionNonOuverte)
            {
                br = null;

                GuidNullableCollectionContainer guidNullableCollectionContainer = SerializeHelper.Deserialize<GuidNullableCollectionContainer>(argument);
                if (guidNullableCollectionContainer != null && guidNullableCollectionContainer.Items.Count > 0)
                {
                    List<Guid> listDocId = new List<Guid>();

                    foreach (GuidNullableContainer item in guidNullableCollectionContainer.Items)
                    {
                        // Each entry's Guid is read through GetGuid.Value; the order of the ids
                        // follows the container.
                        listDocId.Add(item.GetGuid.Value);
                    }

                    // The shipping window opens without blocking, on all the collected document
                    // ids.
                    UIFormProxy<SaisieExpeditionFormProxy>.Instance.Show(listDocId);
                }
            }
            else
            {
                br = new BusinessResult();
                br.Violations.Add(BusinessErrorKindsGestionCom.Expedition.FenetreExpeditionOuverte,
                                  BusinessViolationLevel.Error,
                                  BusinessErrorResGestionCom.Expedition.FenetreExpeditionOuverte);
           }
        }
            
        /// <summary>
        /// True when a shipping form instance exists and UIManager reports it as showing. Both
        /// opening methods open a new window only when this is false.
        /// </summary>
        public static bool VerifierSaisieExpeditionNonOuverte
        {
            get
            {
                return UIFormProxy<SaisieExpeditionFormProxy>.Instance.HasInstance() &&
                                UIManager.Instance.IsShowing(UIFormProxy<SaisieExpeditionFormProxy>.Instance.GetInstance() as SaisieExpeditionForm);
            }
        }

        /// <summary>
        /// Same gate as OuvrirExpeditionDepuisTravaux. An empty documentId opens nothing and leaves
        /// br null.
        /// </summary>
        public static void OuvrirExpeditionDepuisDocument(Guid documentId, ExpeditionCst.ModeOuvertureFenetreExpeditionEnum modeOuverture, out BusinessResult br)
        {
            if (!VerifierSaisieExpeditionNonOuverte)
            {
                br = null;

                if (!GuidHelper.IsNullOrEmpty(documentId))
                {
                    ExpeditionCst.ArgumentsOuvertureFenetreExpedition args = new ExpeditionCst.ArgumentsOuvertureFenetreExpedition();

                    //On a besoin de deux choses : l'id du document, et le mode d'ouverture par rapport au document
                    //Cela permet de savoir ce que l'on désire ouvrir : la saisie d'une expédition, ou directement le colisage, ou la palettisation.
                    args.DocumentId = documentId;
                    args.ModeOuvertureExpedition = modeOuverture;

                    //L'ouverture d'une expédition depuis UN document se fera toujours en mode position libérée (pas d'expédition passée en argument)
                    UIFormProxy<SaisieExpeditionFormProxy>.Instance.Show(args);
                }
            }
            else
            {
                br = new BusinessResult();
                br.Violations.Add(BusinessErrorKindsGestionCom.Expedition.FenetreExpeditionOuverte,
                                  BusinessViolationLevel.Error,
                                  BusinessErrorResGestionCom.Expedition.FenetreExpeditionOuverte);
            }
        }

        /// <summary>
        /// Passes the three arguments unchanged to the expedition service and returns its packing
        /// list and BusinessResult.
        /// </summary>
        public static List<Colisage> ColiserDocument(DocumentBase unDocument, bool conserverColisageManuel, bool enregistrerColisage, out BusinessResult br)
        {
            return ServiceProviderHelper<IExpeditionService>.Instance.ColiserUnDocument(unDocument, conserverColisageManuel, enregistrerColisage, out br);
        }

        #endregion

        #region Envoi Mail Expedition
        /// <summary>
        /// infoRetour always gets a non-null Value, so callers can read its lists even after a
        /// failure. The lists are filled only when the host call succeeds and its reply is not
        /// empty.
        /// </summary>
        public void EnvoyerAvisExpeditionParMail(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult<AvisExpeditionMailRetour> infoRetour)
        {
            Requires.NotNull(listeDocumentId, "listeDocumentId");

            infoRetour = new BusinessResult<AvisExpeditionMailRetour>();
            infoRetour.Value = new AvisExpeditionMailRetour();

            //Construction entite interop pour le passage en parametre
            AvisExpeditionMailInterop avisExpeditionMailInterop = new AvisExpeditionMailInterop();
            avisExpeditionMailInterop.ExpeditionId = new Lanlavik.GC.Common.GuidNullableContainer();
            avisExpeditionMailInterop.ListeDocumentId = new Lanlavik.GC.Common.GuidNullableCollectionContainer();
            // The shipment id and each document id are wrapped in nullable-Guid containers, the
            // form in which the host exchanges identifiers.
            avisExpeditionMailInterop.ExpeditionId.SetGuid(expeditionId);

            foreach (Guid documentId in listeDocumentId)
            {
                GuidNullableContainer documentIdInterop = new GuidNullableContainer();
                documentIdInterop.SetGuid(documentId);
                avisExpeditionMailInterop.ListeDocumentId.Items.Add(documentIdInterop);
            }

            BusinessResult br;
            string parametreInterop = ExecuteToNativeWorld(CommandEnvoyerAvisExpeditionParMail, SerializeHelper.Serialize(avisExpeditionMailInterop), out br);
            infoRetour.Merge(br);

            if (infoRetour.IsSuccess && !string.IsNullOrEmpty(parametreInterop))
            {
                // The host's reply lists the documents sent, the anomaly texts and an overall
                // validity flag; each is copied into the .NET result.
                AvisExpeditionMailRetourInterop avisExpeditionMailRetourInterop = SerializeHelper.Deserialize<AvisExpeditionMailRetourInterop>(parametreInterop);

                foreach (GuidNullableContainer id in avisExpeditionMailRetourInterop.ListeDocumentIdEnvoye.Items)
                {
                    infoRetour.Value.ListeDocumentIdEnvoye.Add(id.GetGuid.Value);
                }
                foreach (StringContainer2 anomalie in avisExpeditionMailRetourInterop.ListeAnomalies.Items)
                {
                    infoRetour.Value.ListeAnomalies.Add(anomalie.Valeur);
                }
                infoRetour.Value.EstEnvoiMailValide = avisExpeditionMailRetourInterop.EstEnvoiMailValide;
            }
        }
        #endregion

        #endregion

        #region GestionCom

        /// <summary>
        /// Loads the client, header and lines, builds the FacturX document with
        /// DocumentFacturXRules, and writes it to a new temp file. Path.GetTempFileName creates an
        /// empty file, and that path is returned even when the rules fail; the file then stays
        /// empty.
        /// </summary>
        private BusinessResult<string> GenererFichierFacturXXml(string arguments)
        {
            // appel sur document enregistré en base
            var result = new BusinessResult<string>();
            var documentEntite = SerializeHelper.Deserialize<DocumentBaseInterop>(arguments);
            var document = DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(documentEntite, DocumentChargementEnum.Client | DocumentChargementEnum.EnteteLignes | DocumentChargementEnum.Lignes, DocumentDetailChargementEnum.Aucun);
            var chemin  = Path.GetTempFileName();
             var factureXResult = new DocumentFacturXRules(this).CreerDocumentFacturX(document);
            result.Merge(factureXResult);
            if (result.IsSuccess)
            {
                FacturXWriter.CreateFile(chemin, factureXResult.Value);
            }
            result.Value = chemin;
            return result;
        }

        private BusinessResult<string> GenererFichierFacturXXmlChorusPro(string arguments)
        {
            // appel sur document enregistré en base
            var result = new BusinessResult<string>();
            var entite = SerializeHelper.Deserialize<GenererFichierFacturXXmlChorusProEntite>(arguments);
            var document = DocumentBaseTransformation.DocumentBaseInteropVersDocumentBase(entite.Document, DocumentChargementEnum.Client | DocumentChargementEnum.EnteteLignes | DocumentChargementEnum.Lignes, DocumentDetailChargementEnum.Aucun);
            var chemin = Path.GetTempFileName();
            // Same flow, passing the buyer reference and order number from the request to the
            // Chorus Pro variant of the rules.
            var factureXResult = new DocumentFacturXRules(this).CreerDocumentFacturXPourEnvoiChorusPro(document, entite.ReferenceAcheteur, entite.NumeroCommande);
            result.Merge(factureXResult);
            if (result.IsSuccess)
            {
                FacturXWriter.CreateFile(chemin, factureXResult.Value);
            }
            result.Value = chemin;
            return result;
        }

        /// <summary>
        /// Permet d'ouvrir la modale d'envoi chorus pro
        /// </summary>
        /// <param name="e"></param>
        private static void AppelerModaleEnvoiChorusPro(CallBackEventArgs e)
        {
            // With a null request nothing is set on e. Otherwise the result of building the
            // parameters goes to e.BusinessResult, and the modal opens, with no buttons, only if
            // that succeeded.
            var entrant = SerializeHelper.Deserialize<DocumentModaleEnvoiChorusProEntite>(e.Arguments);
            if (entrant != null)
            {
                var result = new BusinessResult();

                var envoiChorusProParamRes = ChorusProTransformation.DonnerEnvoiChorusProParam(entrant);
                result.Merge(envoiChorusProParamRes);

                e.BusinessResult = result;

                if (result.IsSuccess)
                {
                    UIFormProxy<SaisieEnvoiChorusProFormProxy>.Instance.ShowDialog(envoiChorusProParamRes.Value, DialogHostButton.None);
                }
            }
        }

        /// <summary>
        /// Result is the yes code when the export control returns true and the no code otherwise. A
        /// null request keeps the default false, so it also gets the no code.
        /// </summary>
        private static void ControlerSeuilClientExportTVAUE(CallBackEventArgs e)
        {
            DocumentPourSeuilExportTVAUE entrant = SerializeHelper.Deserialize<DocumentPourSeuilExportTVAUE>(e.Arguments);
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            if (entrant != null)
            {
                var rulesParam = DonnerDocumentPourSeuilExportTVAUE(entrant);
                resultat.Value = new ControlerEtAvertirExportTVAUE().Execute(rulesParam);
            }

            e.Result = resultat.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            e.BusinessResult = resultat;
        }

        /// <summary>
        /// Copies the interop fields into the rules parameter. Ids arrive as strings and are set
        /// only when they parse as Guids, so an unparseable DocumentId or SocieteId keeps its
        /// default value. PaysTx is copied directly as PaysTaxationId.
        /// </summary>
        public static Lanlavik.GC.GestionCom.Documents.DocumentPourSeuilExportTVAUE DonnerDocumentPourSeuilExportTVAUE(DocumentPourSeuilExportTVAUE paramInterop)
        {
            Requires.NotNull(paramInterop, "paramInterop");
            Lanlavik.GC.GestionCom.Documents.DocumentPourSeuilExportTVAUE rulesParam = new Lanlavik.GC.GestionCom.Documents.DocumentPourSeuilExportTVAUE { Date = paramInterop.Date, EstIntegrationDepuisDistant = paramInterop.EstIntegrationDepuisDistant, EstSiteCentral = paramInterop.EstSiteCentral, MontantHt = paramInterop.MontantHt, MontantTtc = paramInterop.MontantTtc, PaysTaxationId = paramInterop.PaysTx, TypeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(paramInterop.TypDoc), EstVenteDirecte = paramInterop.EstVenteDirecte };
            Guid guidResult;
            if (Guid.TryParse(paramInterop.DocumentId, out guidResult))
            {
                rulesParam.DocumentId = guidResult;
            }

            if (Guid.TryParse(paramInterop.SocieteId, out guidResult))
            {
                rulesParam.EntrepriseId = guidResult;
            }

            // The empty-string check adds nothing that TryParse would not reject anyway; both lead
            // to TransporteurId staying unset.
            if (!string.IsNullOrEmpty(paramInterop.TransporteurId) && Guid.TryParse(paramInterop.TransporteurId, out guidResult))
            {
                rulesParam.TransporteurId = guidResult;
            }
            return rulesParam;
        }

        /// <summary>
        /// Retourne le bon message selon le type de site (central ,distant)
        /// </summary>
        /// <param name="e"></param>
        private static void DeterminerMessageSeuilClientExportTVAUEImportSD(CallBackEventArgs e)
        {
            DocumentPourSeuilExportTVAUE entrant = SerializeHelper.Deserialize<DocumentPourSeuilExportTVAUE>(e.Arguments);

            BusinessResult<string> resultat = new BusinessResult<string> { Value = string.Empty };

            if (entrant != null)
            {
                var rulesParam = DonnerDocumentPourSeuilExportTVAUE(entrant);
              // The central-site flag of the current dossier context is passed to the service with
              // the parameters.
              var depassementSeuilResult=    ServiceProviderHelper<IDocumentExportTVAUEService>.Instance.ChargerDepassementSeuilExportUE(rulesParam, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral);
              resultat.Merge(depassementSeuilResult);

            if (!resultat.IsSuccess)
            {
                return;
            }

            // aucun client dépasse
            if (!depassementSeuilResult.Value.Any())
            {
                return;
            }
                resultat.Value = DocumentExportTVAUERules.DonnerMessageDepassementSiteDistant();
            }

            e.Result = resultat.Value;
            e.BusinessResult = resultat;
        }

        /// <summary>
        /// Value starts as the incoming country id, so Cancel returns it unchanged; OK returns the
        /// id set on the dialog entity.
        /// </summary>
        private static BusinessResult<string> OuvrirSalonExportEtPays(CallBackEventArgs e)
        {
            var retour = new BusinessResult<string> {Value = e.Arguments};
            var entrant = new SalonExportUI {PaysId = e.Arguments};
            if (UIFormProxy<SaisieSalonExportFormProxy>.Instance.ShowDialog(entrant, DialogHostButton.OkCancel) == DialogResult.OK)
            {
                retour.Value = entrant.PaysId;
            }
            return retour;
        }

        /// <summary>
        /// Static, so it is shared by all instances. The lookup filter sees the value stored by the
        /// last OuvrirListeContenant call.
        /// </summary>
        private static String _typeDocument = "";

        #endregion

        #endregion

        #region Host

        /// <summary>
        /// Looks the billing company up by id through its UI service and returns that service's
        /// result as is.
        /// </summary>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturanteParId(Guid id)
        {
            return this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(id);
        }

        /// <summary>
        /// Only Item1 of the loaded tuple is returned, and only on success. On failure Value stays
        /// at its default while the violations are merged in.
        /// </summary>
        public BusinessResult<ClientSaisie> DonnerClientParId(Guid id)
        {
            //on passe par un service générique
            BusinessResult<ClientSaisie> retour = new BusinessResult<ClientSaisie>();

            var resultat = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(
                id, 
                InfosAChargerClientEnum.Lignes);
            retour.Merge(resultat);

            if(retour.IsSuccess)
                retour.Value = resultat.Value.Item1;

            return retour;
        }

        /// <summary>
        /// Code of the current currency. Value is set only when the lookup succeeds; otherwise only
        /// the violations are returned.
        /// </summary>
        public BusinessResult<string> DonnerCodeDevise()
        {
            var retour = new BusinessResult<string>();

            Devise devise = this.InstanceFor<DeviseUIService>().DonnerDeviseCourante(out BusinessResult resultat);
            retour.Merge(resultat);

            if (retour.IsSuccess)
                retour.Value = devise.Code;

            return retour;
        }
        #endregion

        #endregion
    }
}
