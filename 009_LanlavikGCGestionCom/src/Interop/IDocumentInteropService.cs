/*
 * Declares document operations: loading, calculating, saving, deleting, listing and printing, plus
 * hooks for cash-register tickets, Chorus Pro status and accounting. Error reporting varies by
 * member. Many methods set an out BusinessResult and some return BusinessResult<T>. Others, such
 * as the printing, cash-drawer and initialise/finalise calls, have no error channel at all.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Mise;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IDocumentInteropService
    {
        Document ChargerDocument(Guid documentId, out BusinessResult br);
        /// <summary>
        /// Takes a Document and returns a Document; the signature lets the result be a different
        /// instance from the argument, so callers should continue with the returned one, as with
        /// both save methods.
        /// </summary>
        Document CalculerDocument(Document document, out BusinessResult br);
        Document SauverDocument(Document document, out BusinessResult br);
        Document SauverDocumentPreCalcule(Document document, out BusinessResult br);
        void SupprimerDocument(Guid documentId, out BusinessResult br);
        /// <summary>
        /// Takes a document id and a site code, and returns a
        /// DocumentResultatGenerationAvoirInterop with errors through the out parameter.
        /// </summary>
        DocumentResultatGenerationAvoirInterop GenererAvoirAnnulationDocument(Guid documentId, string codeSite, out BusinessResult br);
        /// <summary>
        /// This call and the cash-drawer call below return void with no BusinessResult, so nothing
        /// in their signatures reports a failure.
        /// </summary>
        void ImprimerDocumentTPV(Guid documentId, bool estEnvoiMailActif, bool reedition);
        void OuvrirTiroirCaisse();
        void ComptabiliserTicket(Guid siteId, out BusinessResult br);
        bool EstRemisePiedParametree(string codeSocie, out BusinessResult br);
        bool EstCompteursSaisieTicketParametresSite(string codeSite, out BusinessResult br);
        bool EstCompteursSaisieTicketParametresSocieteSiteDate(string codeSocie, string codeSite, DateTime dateOuvertureCaisse, out BusinessResult br);
        bool EstSituationTvaVenteDirecteParametree(out BusinessResult br);
        bool VerifNbFichesMDIOuvertesAvantGrosTraitement();
        /// <summary>
        /// Paired by name with FinaliserSaisieTicket; the interface itself does not enforce that
        /// they are called in order, so any required pairing falls to the caller.
        /// </summary>
        void InitialiserSaisieTicket();
        void FinaliserSaisieTicket();
        List<DocumentListe> ChargerListeDocument(DocumentFiltre filtre, out BusinessResult br);
        /// <summary>
        /// Two enum arguments set what header and detail information is loaded for every id in the
        /// list.
        /// </summary>
        List<DocumentBase> ChargerListeDocumentBase(List<Guid> listeId, DocumentChargementEnum infosEnTeteACharger, DocumentDetailChargementEnum infosDetailACharger, out BusinessResult br);
        List<DocumentDetailInformation> ChargerListeDocumentDetailInformation(List<Guid> listeId, out BusinessResult br);
        List<Guid> ChargerSelectionExpedition(SelectionExpeditionInterop selection, out BusinessResult br);
        /// <summary>
        /// Returns a string; the selected document type and two bool flags come back through out
        /// parameters alongside the BusinessResult.
        /// </summary>
        string OuvrirListeDocumentParNrDoc2(DocFiltreListeInterop filtreDoc, out DocumentCst.TypeDocumentEnum typeDocSelectionne, out bool comptabilises, out bool nonComptabilises, out BusinessResult br);
        List<Guid> OuvrirListeDocumentParId(DocFiltreListeInterop filtreDoc, out BusinessResult br);
        List<ParamDocument> ChargerParametreGeneralDocument(out BusinessResult br);
        List<InfosTitreMvtInterop> ChargerListeInfosTitreMvtInterop(List<Guid> listeId, out BusinessResult br);
        void MiseAJourInformationsExpedition(List<DocumentInformationExpedition> listeInformations, out BusinessResult br);
        List<Guid> MajTiersLivreDocument(List<Guid> listeDocumentId, Guid TiersLivreId, out BusinessResult br);
        List<ZoneLibreListeLigne> ChargerListeZoneLibreListe(int numeroZoneLibreListe, out BusinessResult br);
        List<TypePort> ChargerListeTypePort(out BusinessResult br);
        List<ZoneLibreListeLigne> ChargerListeZoneLibreListeDocument(out BusinessResult br);
        bool EstDocumentAvecTVA(Guid documentId);
        BusinessResult<Adresse> ChargerAdresseFacturationDocument(Guid documentId);
        BusinessResult<Adresse> ChargerAdresseLivraisonDocument(Guid documentId);
        /// <summary>
        /// Takes no arguments; the bool answer and any errors travel together in the returned
        /// BusinessResult&lt;bool&gt;.
        /// </summary>
        BusinessResult<bool> LancerComptabilisationDocument();
        List<ControleIntegriteDocument> ChargerListeDocumentSecurise(IEnumerable<Guid> ids);
        int DonnerNombreDocumentsSecuriser();
        List<Guid> ChargerListeDocumentParActionCommerciale(List<int> nrActionsCommerciales);
        /// <summary>
        /// The answer depends on company code, site code, document type and date, and comes back
        /// inside a BusinessResult&lt;bool&gt;.
        /// </summary>
        BusinessResult<bool> ExisteCompteurDocument(string socie, string site, DocumentCst.TypeDocumentEnum typeDocument, DateTime dtDoc);

        /// <summary>
        /// Paired by name with FinaliserImportConnect, with SauverDocumentConnect as the matching
        /// save; as with the ticket pair, the interface enforces no call order.
        /// </summary>
        void InitialiserImportConnect();
        void FinaliserImportConnect();
        Document SauverDocumentConnect(Document document, out BusinessResult br);
        bool ExisteDocumentsAComptabiliserTPV(Guid siteId);
        BusinessResult<List<Guid>> DonnerDocumentsDefinitifs(List<Guid> listeDocumentId);
        BusinessResult<string> DonnerEdition(DocumentGestionEditionInterop documentDonnerEditionInterop);
        /// <summary>
        /// Takes a target filename and three Chorus Pro values, returns void and has no error
        /// channel.
        /// </summary>
        void GenererEdition(Guid documentId, string filename, bool editionChorusPro, string referenceAcheteurChorusPro, string numeroCommandeChorusPro);
        List<DocumentTaxe> DonnerListeDocumentTaxe(Guid documentId, List<string> codesTaxe);
        List<DocumentTVA> DonnerListeDocumentTVA(Guid documentId);
        List<ReglementEcheance> DonnerListeReglementEcheance(Guid documentId);
        /// <summary>
        /// Returns DateTime?, so null is the only way for this call to signal that it has no date
        /// to give.
        /// </summary>
        DateTime? DonnerDateDocumentComptabiliserLaPlusLointaine();

        void IndiquerDocumentChorusProEnvoye(Guid documentId);
        void IndiquerDocumentChorusProRecu(Guid documentId);
    }
}
