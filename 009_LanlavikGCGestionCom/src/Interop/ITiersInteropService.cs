/*
 * Declares a broad contract over tiers records such as Client, Fournisseur, Collaborateur,
 * TransporteurExpedition, Representant, Vendeur, Depot and BureauDouane. Results come back in
 * three shapes: a generic BusinessResult wrapping the data, a plain value with an out
 * BusinessResult, or void with no outcome in the signature. Save members take a Guid, while delete
 * members take a string code, so saving and deleting the same record use different identifiers.
 */
using System;
using System.Collections.Generic;

using IW.Common.Message;
using IW.Common.Model;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ITiersInteropService
    {
        #region Méthodes

        BusinessResult<IEnumerable<GRC.SujetGRC>> ChargerListeSujetGRC();
            
        /// <summary>
        /// Shares its exact signature with the next member, and only the member name tells them
        /// apart, so swapping the two at a call site still compiles.
        /// </summary>
        List<Tiers.FicheInformation.FicheInfoClientStatCAHT> ChargerStatClientCAParPeriode(string code, string codeSociete, out BusinessResult gestionErreurs);
        List<Tiers.FicheInformation.FicheInfoClientStatCAHT> ChargerStatClientCAParExo(string code, string codeSociete, out BusinessResult gestionErreurs);

        Tiers.FicheInformation.FicheInfoClientFacturesImpayees ChargerFicheInfoFacturesImpayees(string code, out BusinessResult gestionErreurs);

        TiersDoc ChargerFournParGuid(Guid tiersId, out BusinessResult gestionErreurs);

        List<Collaborateur> ChargerListeCollaborateur(out BusinessResult br);

        TransporteurExpedition ChargerTransporteurExpeditionParCode(string code, out BusinessResult br);
        /// <summary>
        /// The TransporteurChargementEnum argument is passed alongside the Guid list and its
        /// meaning is left to the implementation. The result is a plain list rather than a lookup
        /// keyed by Guid, so callers must match entries to ids themselves.
        /// </summary>
        List<TransporteurExpedition> ChargerListeTransporteurExpeditionParGuid(List<Guid> listeId, TiersCst.TransporteurChargementEnum infosACharger, out BusinessResult br);
        List<TransporteurExpedition> ChargerListeTransporteurExpedition(out BusinessResult br);
        /// <summary>
        /// This member and the next two share one signature: each takes a Guid list and returns a
        /// list of TransporteurExpedition along with the out BusinessResult.
        /// </summary>
        List<TransporteurExpedition> RenseignerRefAdminListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br);
        List<TransporteurExpedition> RenseignerAdresseListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br);
        List<TransporteurExpedition> RenseignerFraisPortListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br);

        List<ZoneGeographique> DonnerListeZoneGeographique(out BusinessResult br);

        /// <summary>
        /// Returns a bool together with an out BusinessResult, so a false value alone does not
        /// carry the outcome reported in br.
        /// </summary>
        bool ExisterUnRepresentant(out BusinessResult br);

        List<ClientBase> ChargerListeClientBase(List<Guid> listeClientId, ClientChargementEnum infosEnTeteACharger, out BusinessResult br);
        List<Fournisseur> ChargerListeFournisseur(out BusinessResult br);

        void SauverFamilleTiers(Guid familleTiersId);
        void SupprimerFamilleTiers(string codeFamilleTiers);

        bool ExisteTravailPourCollaborateurApresDate(string codeCollaborateur);
        bool ExisteRDVPourCollaborateurApresDate(string codeCollaborateur);
        /// <summary>
        /// Authorisation checks like this one return BusinessResult&lt;bool&gt; and are separate
        /// from the matching Supprimer...ParCode members; nothing in the signatures makes a delete
        /// depend on a prior check.
        /// </summary>
        BusinessResult<bool> EstSuppressionCollaborateurAutorise(string codeCollaborateur);

        void SauverParamGenTiers();
        void SauverCollaborateur(Guid collaborateurId);
        void SupprimerCollaborateurParCode(string codeCollaborateur);
        void SauverVendeur(Guid vendeurId);
        void SupprimerVendeurParCode(string codeVendeur);
        void ImprimerListeTransporteurs();
        void SauverTransporteur(Guid transporteurId);
        void SupprimerTransporteurParCode(string codeTransporteur);
        BusinessResult<bool> EstSuppressionTransporteurAutorise(string codeTransporteur);
        void SauverRepresentantFiscal(Guid representantFiscalId);
        void SupprimerRepresentantFiscalParCode(string codeRepresentantFiscal);
        BusinessResult<bool> EstSuppressionRepresentantFiscalAutorise(string codeRepresentantFiscal);
        void SauverClient(Guid clientId);   
        /// <summary>
        /// paramNouvelleEntreprise defaults to null, so callers that pass only the Guid still
        /// compile.
        /// </summary>
        void SauverEntreprise(Guid entrepriseId, ParamNouvelleEntrepriseFacturante paramNouvelleEntreprise = null);
        void SupprimerClientParCode(string codeClient);
        BusinessResult<bool> EstSuppressionClientAutorise(string codeClient);
        /// <summary>
        /// This member takes one GLN string while the next takes a list of client Guids; both
        /// return a string rather than a bool.
        /// </summary>
        string PeutRendreClientInutilisable(string GLNFacturation);
        string PeutRendreClientsInutilisable(List<Guid> clientsId);

        BusinessResult<IEnumerable<MoyenContact>> ChargerListeMoyenContact();
        void SauverRepresentant(Guid representantId);
        void SupprimerRepresentantParCode(string codeRepresentant);
        BusinessResult<bool> EstSuppressionRepresentantAutorisee(string codeRepresentant);

        void LancerMiseAJourDocumentsAssociesRepresentant(string codeRepresentant);
        void LancerMiseAJourBaseEtTauxCommission(string codeRepresentant);

        BusinessResult<bool> EstSuppressionVendeurAutorisee(string codeVendeur);

        void SauverBureauDouane(Guid bureauDouaneId);
        void SupprimerBureauDouaneParCode(string codeBureauDouane);

        void SauverFournisseur(Guid fournisseurId);
        BusinessResult<bool> EstSuppressionFournisseurAutorise(string codeFournisseur);
        void SupprimerFournisseurParCode(string codeFournisseur);
        /// <summary>
        /// Takes a list of tiers Guids plus a TypeTiersEnum, whereas the next member takes a single
        /// SynchronisationTiersInterop object.
        /// </summary>
        void SynchroniserParadoxSuiteMajGroupeeTiers(List<Guid> listeTiersId, TypeTiersEnum typeTiers);
        void SynchroniserParadoxTiers(SynchronisationTiersInterop tiersInterop);

        void CreerMoyenContactPreferentiel();

        void SauverDepot(Guid depotId);
        BusinessResult<bool> EstSuppressionDepotAutorise(string codeDepot);
        void SupprimerDepotParCode(string codeDepot);

        /// <summary>
        /// These four members take IEnumerable&lt;string&gt; codes, so any sequence can be passed,
        /// and they return nothing to the caller.
        /// </summary>
        void OuvrirMaillingEtiquetteListeClient(IEnumerable<string> codes);
        void OuvrirMaillingEtiquetteListeFournisseur(IEnumerable<string> codes);
        void ImprimerVersListeClient(IEnumerable<string> codes);
        void ImprimerVersListeFournisseur(IEnumerable<string> codes);

        /// <summary>
        /// Returns a string-to-string Dictionary directly, with no BusinessResult.
        /// </summary>
        Dictionary<string, string> DonnerListePaysDelphi();
        List<GRC.EvenementGRCListe> ChargerListeRelationClientTravail(string codeTiers);
        void ModifierRelationGRC(Guid relationGRCId);

        void MajCommunes(List<MajCommuneInterop> communes);

        #endregion
    }
}
