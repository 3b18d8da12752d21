/*
 * Builds the advanced-filter field catalogues for the client and supplier lookups, and filters
 * in-memory lists of clients and suppliers against two kinds of permanent filter. Each field
 * builder returns a fresh list of FilterField entries made by
 * FiltreAvanceeRules.CreerChampFiltrage, each pairing a column constant with a property path and a
 * group label taken from InfosAChargerClientFournisseurListeEnum. The client catalogue puts a
 * client-only block between the shared tiers block and the free-zone block, and the supplier
 * catalogue leaves that block out. The ClientFournisseurLookupFilter overloads walk the input once
 * and build a new list eagerly, handing the identification-number test to helpers that may add the
 * item themselves. The TravauxClientFournisseurFiltre overloads instead chain deferred LINQ and
 * iterator steps that run only when the caller enumerates the result. The class is static and
 * holds no state between calls.
 */
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de règles pour les clients et fournisseurs
    /// </summary>
    public static class ClientFournisseurListeRules
    {
        #region Filtre

        #region Création des champs de filtrage

        /// <summary>
        /// Fonction permettant de créer les champs de filtrage<br/>
        /// Utilisée pour le lookup client uniquement, certaines colonnes contenues dans cette classe ne sont pas
        /// utilisables pour lookup classique, seulement pour lookup avancée.
        /// </summary>
        /// <returns>Retourne la liste des champs de filtrage</returns>
        public static List<FilterField> CreerFilterFieldsClient()
        {
            // A new list is built on every call, so a caller can change the returned list without
            // affecting later calls. The order follows the AddRange calls: shared tiers fields
            // first, then client-only fields, then free zones.
            List<FilterField> filterFieldsResult = new List<FilterField>();
            // This block is shared with CreerFilterFieldsFournisseur, so a field added there shows
            // up in both the client and the supplier catalogue.
            filterFieldsResult.AddRange(CreerFilterFieldsTiersInternal());
            // Only the client catalogue includes this block. A field added in
            // CreerFilterFieldsClientInternal stays invisible to the supplier lookup.
            filterFieldsResult.AddRange(CreerFilterFieldsClientInternal());
            // The free-zone fields come last. They are the only entries whose final
            // CreerChampFiltrage argument is true.
            filterFieldsResult.AddRange(CreerFilterFieldsTiersZonesLibresInternal());
            // The result always holds all three blocks. Nothing is filtered or deduplicated, so a
            // column constant repeated across blocks would appear twice.
            return filterFieldsResult;
        }

        /// <summary>
        /// Fonction permettant de créer les champs de filtrage<br/>
        /// Utilisée pour le lookup fournisseur uniquement, certaines colonnes contenues dans cette classe ne sont pas
        /// utilisables pour lookup classique, seulement pour lookup avancée.
        /// </summary>
        /// <returns>Retourne la liste des champs de filtrage</returns>
        public static List<FilterField> CreerFilterFieldsFournisseur()
        {
            // Same composition as the client catalogue but without
            // CreerFilterFieldsClientInternal. The result is the shared tiers fields followed by
            // the free zones.
            List<FilterField> filterFieldsResult = new List<FilterField>();
            filterFieldsResult.AddRange(CreerFilterFieldsTiersInternal());
            filterFieldsResult.AddRange(CreerFilterFieldsTiersZonesLibresInternal());
            // A fresh list on each call, as with the client catalogue.
            return filterFieldsResult;
        }

        /// <summary>
        /// Fonction permettant de créer les champs de filtrage pour les tiers
        /// </summary>
        /// <returns>Retourne la liste des champs de filtrage des tiers</returns>
        private static List<FilterField> CreerFilterFieldsTiersInternal()
        {
            // Every entry follows the same argument pattern: a column constant from
            // TiersCst.NomColonnesLookupTiers, then null, then the property path on the list item,
            // then its FieldType, then a group label, then null and false. A dotted path such as
            // "InfosEntreprise.Siret" reaches into a sub-object of the item. In this block each
            // dotted path is grouped under the enum member named like its first segment. Undotted
            // paths use Base, except BlocNotes, which has its own group. Ids are mostly typed
            // UINT64, but "InfosFacturation.PaysTaxationId" and
            // "InfosTransport.TypeFacturationPortId" are typed STRING.
            return new List<FilterField> {
                // Champs du tiers
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCode, null, "Code", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNom, null, "Nom", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonnePrenom, null, "Prenom", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCodePostal, null, "CodePostal", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCommune, null, "Commune", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixe, null, "Tel1", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFamille, null, "FamilleTiersId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneType, null, "TypeTiers", FieldType.LOOKUP, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEmail, null, "Email", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTitre, null, "TitreId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeJuridique, null, "InfosEntreprise.CategorieJuridique", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNomCommercial, null, "InfosEntreprise.NomCommercial", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonnePays, null, "Pays", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneAdresse, null, "Adresse", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneComplement, null, "Complement", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDepartement, null, "Departement", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneIdentification, null, "NrIdentification", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobile, null, "Coordonnees.TelMobile", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Coordonnees), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFax, null, "Coordonnees.Fax", FieldType.STRING, EnumHelper.GetResourceString (InfosAChargerClientFournisseurListeEnum.Coordonnees), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneSiteWeb, null, "Coordonnees.SiteInternet", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Coordonnees), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFacturation, null, "InfosFacturation.TypeFacturation", FieldType.LOOKUP, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonnePaysTaxation, null, "InfosFacturation.PaysTaxationId", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneSituationTVA, null, "InfosFacturation.SituationTVA", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRemisePied, null, "InfosFacturation.RemisePied", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRemiseLigne, null, "InfosFacturation.RemiseLigne", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDelaiReglement, null, "InfosFacturation.DelaiReglement", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneModeReglement, null, "InfosFacturation.ModeReglement", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDepot, null, "InfosFacturation.DepotId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiret, null, "InfosEntreprise.Siret", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiren, null, "InfosEntreprise.Siren", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNumeroTVA, null, "InfosEntreprise.NrTva", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCompteComptable, null, "InfosComptables.CompteComptable", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosComptables), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseur, null, "InfosComptables.CompteCentralisateur", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosComptables), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBL, null, "Regroupements.TypeRegroupementBL", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Regroupements), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRegroupementCM, null, "Regroupements.TypeRegroupementCM", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Regroupements), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNomLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Nom", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonnePrenomLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Prenom", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTitreLivraisonDefaut, null, "CoordonneesLivraisonDefaut.TitreId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonnePaysLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Pays", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneAdresseLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Adresse", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCodePostalLivraisonDefaut, null, "CoordonneesLivraisonDefaut.CodePostal", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCommuneLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Commune", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixeLivraisonDefaut, null, "CoordonneesLivraisonDefaut.TelFixe", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobileLivraisonDefaut, null, "CoordonneesLivraisonDefaut.TelMobile", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFaxLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Fax", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEmailLivraisonDefaut, null, "CoordonneesLivraisonDefaut.Email", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraisonDefaut), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTransporteurDefaut, null, "InfosTransport.TransporteurId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneModeFacturationPortDefaut, null, "InfosTransport.TypeFacturationPortId", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDateCreation, null, "InfosGRC.CreationDate", FieldType.DATETIME, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneJoursLivraison, null, "InfosTransport.JoursSemaine", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEmballageDefaut, null, "InfosTransport.EmballageDefautId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneConsignesPreparation, null, "InfosTransport.ConsignesPreparation", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRemarquesLivraison, null, "InfosTransport.RemarquesLivraison", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosTransport), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDateDernierDocument, null, "InfosGRC.DtDernierDocument", FieldType.DATETIME, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNumeroDerniereFacture, null, "InfosGRC.NrDernierDocument", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneAccepteContactsCommerciaux, null, "InfosGRC.AccepteContactsCommerciaux", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneMoyenContactPreferentiel, null, "InfosGRC.MoyenContactPreferentiel", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneBlocNotes, null, "BlocNotes", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.BlocNotes), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeFacturePapier, null, "Documents.FormeFacturePapier", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeFactureEmail, null, "Documents.FormeFactureEmail", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBcPapier, null, "Documents.FormeBcPapier", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBcEmail, null, "Documents.FormeBcEmail", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBlPapier, null, "Documents.FormeBlPapier", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBlEmail, null, "Documents.FormeBlEmail", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBc, null, "Documents.NbExemplaireBc", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBl, null, "Documents.NbExemplaireBl", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireFacture, null, "Documents.NbExemplaireFacture", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneLangueEdition, null, "Documents.LangueEdition", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseDeclarant, null, "InfosAccises.NrAcciseDeclarant", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosAccises), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseEntrepot, null, "InfosAccises.NrAcciseEntrepot", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosAccises), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNrCVIEVV, null, "InfosAccises.NrCVIEVV", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosAccises), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneStatutMvtProduitSoumisAccises, null, "InfosAccises.StatutMvtProduitSoumisAccises", FieldType.LOOKUP, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosAccises), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEstDebitantBoissons, null, "InfosAccises.EstDebitantBoissons", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosAccises), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneBicDefaut, null, "CoordonneesBancaires.BicDefaut", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesBancaires), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneIbanDefaut, null, "CoordonneesBancaires.IbanDefaut", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.CoordonneesBancaires), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneVisible, null, "NonVisibleDansLesListes", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneInutilisable, null, "Inutilisable", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Base), null, false)
            };
        }

        /// <summary>
        /// Fonction permettant de créer les champs de filtrage pour les clients
        /// </summary>
        /// <returns>Retourne la liste des champs de filtrage des clients</returns>
        private static List<FilterField> CreerFilterFieldsClientInternal()
        {
            // Client-only fields, built with the same argument pattern and the same false final
            // flag as the tiers block. They cover tariff category, credit limit, representative,
            // EDI identifiers and label settings, plus extra document forms and copy counts that
            // the shared block does not carry.
            return new List<FilterField> {
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCategorieTarifaire, null, "InfosFacturation.CategorieTarifaire", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEncoursAutorise, null, "InfosFacturation.EncoursAutorise", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRepresentant, null, "InfosFacturation.RepresentantId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneTaux, null, "InfosFacturation.Taux", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEnvoyerMailDocTPV, null, "InfosGRC.EnvoyerMailDocTPV", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneParrain, null, "InfosFacturation.Parrain", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneComiteEntreprise, null, "InfosFacturation.ComiteEntreprise", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosFacturation), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCapitalSocial, null, "InfosEntreprise.CapitalSocial", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneVilleRCS, null, "InfosEntreprise.VilleRCS", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEntreprise), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneProfilCommercial, null, "InfosGRC.ProfilCommercialId", FieldType.UINT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosGRC), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseurPrimeur, null, "InfosComptables.CompteCentralisateurPrimeur", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosComptables), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBR, null, "Regroupements.TypeRegroupementRS", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Regroupements), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBrPapier, null, "Documents.FormeBrPapier", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeBrEmail, null, "Documents.FormeBrEmail", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisPapier, null, "Documents.FormeDevisPapier", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisEmail, null, "Documents.FormeDevisEmail", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBr, null, "Documents.NbExemplaireBr", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireDevis, null, "Documents.NbExemplaireDevis", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneEstSoumisDSAExo, null, "InfosAccises.EstSoumisDSAExo", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNrUT, null, "InfosAccises.NrUT", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneGLNFacturation, null, "InfosEDI.GLNFacturation", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneGLNLivraison, null, "InfosEDI.GLNLivraison", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneGLNCommande, null, "InfosEDI.GLNCommande", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquetteColis, null, "InfosEDI.FormeEtiquetteColis", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquettePalette, null, "InfosEDI.FormeEtiquettePalette", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquetteColis, null, "InfosEDI.NbExemplairesEtiquetteColis", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquettePalette, null, "InfosEDI.NbExemplairesEtiquettePalette", FieldType.INT64, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDematFactures, null, "InfosEDI.DematerialisationFactures", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.InfosEDI), null, false),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneDocumentCompatibleEDI, null, "Documents.EstDocCompatibleEDI", FieldType.BOOL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.Documents), null, false)
            };
        }

        /// <summary>
        /// Fonction permettant de créer les champs de filtrage pour les zones libres
        /// </summary>
        /// <returns>Retourne la liste des champs des zones libres</returns>
        private static List<FilterField> CreerFilterFieldsTiersZonesLibresInternal()
        {
            // Eighteen free-zone fields: six ZlListe, six ZlAlpha, four ZlNum typed DECIMAL and
            // two ZlDate typed DATETIME. All are grouped under ZonesLibres and passed true as the
            // final argument. Adding a seventh list or alpha zone means adding a matching entry
            // here and a column constant in TiersCst.
            return new List<FilterField> {
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe1, null, "ZonesLibres.ZlListe1", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe2, null, "ZonesLibres.ZlListe2", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe3, null, "ZonesLibres.ZlListe3", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe4, null, "ZonesLibres.ZlListe4", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe5, null, "ZonesLibres.ZlListe5", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlListe6, null, "ZonesLibres.ZlListe6", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha1, null, "ZonesLibres.ZlAlpha1", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha2, null, "ZonesLibres.ZlAlpha2", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha3, null, "ZonesLibres.ZlAlpha3", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha4, null, "ZonesLibres.ZlAlpha4", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha5, null, "ZonesLibres.ZlAlpha5", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha6, null, "ZonesLibres.ZlAlpha6", FieldType.STRING, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlNum1, null, "ZonesLibres.ZlNum1", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlNum2, null, "ZonesLibres.ZlNum2", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlNum3, null, "ZonesLibres.ZlNum3", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlNum4, null, "ZonesLibres.ZlNum4", FieldType.DECIMAL, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlDate1, null, "ZonesLibres.ZlDate1", FieldType.DATETIME, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true),
                FiltreAvanceeRules.CreerChampFiltrage(TiersCst.NomColonnesLookupTiers.NomColonneZlDate2, null, "ZonesLibres.ZlDate2", FieldType.DATETIME, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.ZonesLibres), null, true)
            };
        }

        #endregion

        #region Enregistrement des types qui peuvent être utilisés dans les filtres

        /// <summary>
        /// Permet d'enregistrer les types standards utilisés dans les filtres propres<br/>
        /// Sert à pouvoir sérialiser le type dans les filtres personnalisés (Pour toutes les nouvelles méthodes de sérialisation)
        /// </summary>
        public static void EnregistrerTypePourFilterField()
        {
            // Enregistrement de la dénomination car cette colonne est présente dans la liste avancée, fix du défect 42110
            // Hors cette méthode est appelée pour les lookups de l'application, le type TypeDenomination n'est donc pas enregistré
            Filter.RegisterKnownType(typeof(TypeDenomination));

            // Autres identifications de types nécessaires aux filtres
            Filter.RegisterKnownType(typeof(TiersCst.TypeFacturationEnum));
            // This call registers the third of the three types. TypeFacturationEnum and
            // StatutMvtProduitSoumisAccisesEnum correspond by name to the two LOOKUP paths
            // "InfosFacturation.TypeFacturation" and "InfosAccises.StatutMvtProduitSoumisAccises"
            // declared in the tiers block. Each call to this method registers the same three types
            // again through Filter.RegisterKnownType.
            Filter.RegisterKnownType(typeof(StatutMvtProduitSoumisAccisesEnum));
        }

        #endregion

        #region Filtrage des listes de clients et fournisseurs

        /// <summary>
        /// Funtion de filtrage de la liste des clients à afficher
        /// </summary>
        /// <param name="clientListesAFiltrer"> Liste contenant toutes les clients.</param>
        /// <param name="filtre"> Filtre de recherche contenu dans le lookup Client / Fournisseur.</param>
        /// <returns>Retourne la liste des clients filtrés.</returns>
        public static List<ClientListe> FiltrerClientListesAvecFiltresPermanants(IEnumerable<ClientListe> clientListesAFiltrer, ClientFournisseurLookupFilter filtre)
        {
            // Both arguments are checked up front, so a null list or filter throws before any
            // work. Items are not checked: a null ClientListe inside the sequence would fail when
            // its Code is read.
            Requires.NotNull(clientListesAFiltrer, "clientListesAFiltrer");
            Requires.NotNull(filtre, "filtre");
            // The input is not modified. Matches are copied into this new list in input order, so
            // the result can be empty but is never null.
            List<ClientListe> clientListesFiltres = new List<ClientListe>();
#pragma warning disable CA1062 // Validate arguments of public methods
#pragma warning disable S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
            // Each criterion is a nested gate, and the client is kept only if it passes them all.
            // A filter value that is null, empty or whitespace (per IsNullOrEmptyWithTrim) lets
            // every client through that gate. For the code gate, a set filter requires a non-blank
            // client code that contains the filter text case-insensitively. For example, filter
            // "DU" keeps code "ADUPONT".
            foreach (ClientListe clientListe in clientListesAFiltrer)
#pragma warning restore S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
#pragma warning restore CA1062 // Validate arguments of public methods
            {
                // Filtre sur le code
                if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Code) || (!StringHelperGc.IsNullOrEmptyWithTrim(clientListe.Code) && clientListe.Code.ContainsIgnoreCase(filtre.Code)))
                {
                    // Filtre sur le nom
                    if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Nom) == false)
                    {
                        // Si le client n'a pas de nom alors on ne l'affiche pas
                        if (StringHelperGc.IsNullOrEmptyWithTrim(clientListe.Nom))
                        {
                            // Once a name filter is set, a client with a blank name can never
                            // match, so it is skipped before either name mode is tried.
                            continue;
                        }
                        // In Contient mode the name must contain the filter text anywhere,
                        // ignoring case.
                        if (filtre.ModeFiltreNom == ModeFiltreEnum.Contient)
                        {
                            // The name does not contain the filter text, so the client is skipped.
                            if (!clientListe.Nom.ContainsIgnoreCase(filtre.Nom))
                            {
                                // Leaving here jumps to the next client without reaching the
                                // postcode, commune, department or identification gates.
                                continue;
                            }
                        }
                        else
                        {
                            // si l'option est : mode filtre nom commence par -> cela permet de charger moins de lignes donc plus rapide
                            if (filtre.ModeFiltreNom == ModeFiltreEnum.CommenceParEtFiltreExact && !clientListe.Nom.StartsWith(filtre.Nom, StringComparison.OrdinalIgnoreCase))
                            {
                                // In CommenceParEtFiltreExact mode the name must start with the
                                // filter text under an ordinal case-insensitive comparison. For
                                // example, "Dup" keeps "DUPONT" but drops "LEDUPONT". Any
                                // ModeFiltreNom value other than these two applies no name test,
                                // so the client passes this gate even with a name filter set.
                                continue;
                            }
                        }
                    }
                    // Filtre sur le code postal
                    if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.CodePostal) || (!StringHelperGc.IsNullOrEmptyWithTrim(clientListe.CodePostal) && clientListe.CodePostal.ContainsIgnoreCase(filtre.CodePostal)))
                    {
                        // Filtre sur la commune
                        if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Commune) || (!StringHelperGc.IsNullOrEmptyWithTrim(clientListe.Commune) && clientListe.Commune.ContainsIgnoreCase(filtre.Commune)))
                        {
                            // Filtre sur le departement à partir du code postal
                            // si filtre dept non null ET (code postal null OU la longeur du code postal est <> 5 OU le dept saisi ne ce trouve pas dans les 2 premiers caractere du code postal) alors on masque cette ligne
                            if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Departement) || (!StringHelperGc.IsNullOrEmptyWithTrim(clientListe.CodePostal) && clientListe.CodePostal.Length == 5
                                && clientListe.CodePostal.Substring(0, 2).Contains(filtre.Departement)))
                            {
                                // Getting here means the department gate passed. A set department
                                // needs a five-character postcode whose first two characters
                                // contain the filter text, using case-sensitive string Contains.
                                // For example, department "75" with postcode "75012" passes,
                                // postcode "7501" fails on length, and a lone "5" also passes for
                                // "75012" because "75" contains "5". The helper returns false only
                                // when no identification filter is set. A true result means the
                                // helper already added the client or rejected it, and that is why
                                // the client is added here only on false, never twice.
                                if (!FiltrerClientNrIdentification(filtre, clientListe, clientListesFiltres))
                                {
                                    // Reached when no identification filter is set: every other
                                    // gate has passed, so the client is kept.
                                    clientListesFiltres.Add(clientListe);
                                }
                            }
                        }
                    }
                }
            }

            // The result keeps the relative order of the input sequence.
            return clientListesFiltres;
        }

        /// <summary>
        /// Fonction de filtrage par le numéro d'identification du client
        /// </summary>
        /// <param name="filtre">Critéres de filtrage</param>
        /// <param name="clientListe">Client</param>
        /// <param name="clientListesFiltres">Liste filtrées des clients</param>
        private static bool FiltrerClientNrIdentification(ClientFournisseurLookupFilter filtre, ClientListe clientListe, List<ClientListe> clientListesFiltres)
        {
            //// Filtre sur le NrIdentification
            //// Si la valeur présente dans le clientLoookupFilter n'est pas null
            if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.NrIdentification) == false)
            {
                //// Si le client possède au moins une identification SIRen TVA ou Siret alors je fais les tests
                if (!(StringHelperGc.IsNullOrEmptyWithTrim(clientListe.NrIdentification) && ((clientListe.InfosEntreprise == null) ||
                    ((StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.NrTva) && StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.Siret)
                    && StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.Siren))))))
                {
                    //// Traitement pour les applis hors France là où il n'y a pas de nr identification 2 clés
                    //// l'identification est la même que dans la table c_tierDefNrIdentification
                    if (!filtre.EstAppliFrance && StringHelperGc.IsNullOrEmptyWithTrim(clientListe.NrIdentification) == false &&
                        clientListe.NrIdentification.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // Reached only when the filter has a non-blank NrIdentification and the
                        // client has at least one non-blank value among NrIdentification, NrTva,
                        // Siret and Siren. The branches are tried in order, and the first prefix
                        // match adds the client. This first branch runs only outside France and
                        // compares NrIdentification as a case-insensitive prefix. In France mode,
                        // NrIdentification is never compared.
                        return AjouterClientListeDansClientListeFiltres(clientListesFiltres, clientListe);
                    }
                    else if ((clientListe.InfosEntreprise != null) && (StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.NrTva) == false) &&
                        clientListe.InfosEntreprise.NrTva.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // NrTva is compared whatever EstAppliFrance says. The filter text is used
                        // as given and is not trimmed. So "FR12" matches "FR12345", but " FR12"
                        // with a leading space matches nothing.
                        return AjouterClientListeDansClientListeFiltres(clientListesFiltres, clientListe);
                    }
                    else if (filtre.EstAppliFrance && (clientListe.InfosEntreprise != null) && (StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.Siret) == false) &&
                        clientListe.InfosEntreprise.Siret.Replace(" ", string.Empty).StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // Siret is tried only in France mode. Spaces are stripped from the stored
                        // Siret but not from the filter. For example, Siret "123 456 789 00012"
                        // becomes "12345678900012" and matches filter "123456", while a filter
                        // typed as "123 456" would not match.
                        return AjouterClientListeDansClientListeFiltres(clientListesFiltres, clientListe);
                    }
                    else if (!(clientListe.InfosEntreprise == null) &&
                        StringHelperGc.IsNullOrEmptyWithTrim(clientListe.InfosEntreprise.Siren) == false && clientListe.InfosEntreprise.Siren.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // Siren is compared whatever EstAppliFrance says and without removing
                        // spaces. A Siren stored as "123 456 789" therefore does not match filter
                        // "123456".
                        return AjouterClientListeDansClientListeFiltres(clientListesFiltres, clientListe);
                    }
                    // The client has identifiers but none of them starts with the filter text.
                    // Returning true tells the caller the client is handled, which here means it
                    // is excluded.
                    return true;
                }
                else
                {
                    // A client with no identifier at all can never match a set identification
                    // filter. It is excluded, and true stops the caller from adding it.
                    return true;
                }
            }
            // No identification filter is set, so false hands the decision back to the caller,
            // which then adds the client.
            return false;
        }

        /// <summary>
        /// Fonction permettant d'ajouter le client dans liste clientListesFiltres
        /// </summary>
        /// <param name="clientListesFiltres">Liste filtrées des clients</param>
        /// <param name="clientListe">Client</param>
        private static bool AjouterClientListeDansClientListeFiltres(List<ClientListe> clientListesFiltres, ClientListe clientListe)
        {
            // The client is added here rather than by the caller. The matching branches return
            // this method's result directly.
            clientListesFiltres.Add(clientListe);
            // Always true, which lets each matching branch add the client and report it as handled
            // in a single return expression.
            return true;
        }

        /// <summary>
        /// Fonction de filtrage de la liste des fournisseurs à afficher
        /// </summary>
        /// <param name="fournisseurListesAFiltrer"> Liste contenant toutes les fournisseurs.</param>
        /// <param name="filtre"> Filtre de recherche contenu dans le lookup Client / Fournisseur.</param>
        /// <returns>Retourne la liste des fournisseurs filtrés.</returns>
        public static List<FournisseurListe> FiltrerFournisseurListesAvecFiltresPermanants(IEnumerable<FournisseurListe> fournisseurListesAFiltrer, ClientFournisseurLookupFilter filtre)
        {
            // The same up-front checks as the client overload: null arguments throw immediately,
            // but null items inside the sequence are not checked.
            Requires.NotNull(fournisseurListesAFiltrer, "fournisseurListesAFiltrer");
            Requires.NotNull(filtre, "filtre");
            // A new result list in input order. It can be empty but is never null.
            List<FournisseurListe> fournisseurListesFiltres = new List<FournisseurListe>();

#pragma warning disable CA1062 // Validate arguments of public methods
#pragma warning disable S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
            // The same gate sequence as the client overload, except the name gate. Here a set name
            // filter always means a case-insensitive substring test, and ModeFiltreNom is never
            // consulted.
            foreach (FournisseurListe fournisseurListe in fournisseurListesAFiltrer)
#pragma warning restore CA1062 // Validate arguments of public methods
#pragma warning restore S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
            {
                // Code gate: a blank filter passes. Otherwise the supplier code must be non-blank
                // and contain the filter text, ignoring case.
                if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Code) || (!StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.Code) && fournisseurListe.Code.ContainsIgnoreCase(filtre.Code)))
                {
                    // Name gate: a blank filter passes. Otherwise a supplier with a blank name is
                    // dropped, and a non-blank name must contain the filter text, ignoring case.
                    if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Nom) || (!StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.Nom) && fournisseurListe.Nom.ContainsIgnoreCase(filtre.Nom)))
                    {
                        // Postcode gate: a case-insensitive substring test on the supplier
                        // postcode. A set filter drops suppliers with a blank postcode.
                        if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.CodePostal) || (!StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.CodePostal) && fournisseurListe.CodePostal.ContainsIgnoreCase(filtre.CodePostal)))
                        {
                            // Commune gate, with the same substring rule as the postcode gate.
                            if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Commune) || (!StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.Commune) && fournisseurListe.Commune.ContainsIgnoreCase(filtre.Commune)))
                            {
                                // Filtre sur le departement à partir du code postal
                                // si filtre dept non null ET (code postal null OU la longeur du code postal est <> 5 OU le dept saisi ne ce trouve pas dans les 2 premiers caractere du code postal) alors on masque cette ligne
                                if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.Departement) || (!StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.CodePostal) && fournisseurListe.CodePostal.Length == 5
                                    && fournisseurListe.CodePostal.Substring(0, 2).Contains(filtre.Departement)))
                                {
                                    // The department rule matches the client overload: a
                                    // five-character postcode whose first two characters contain
                                    // the filter text. The helper's return value has the same
                                    // contract: false means no identification filter and the
                                    // supplier is added here, while true means it was already
                                    // added or rejected.
                                    if (!FiltrerFournisseurNrIdentification(filtre, fournisseurListe, fournisseurListesFiltres))
                                    {
                                        // Every gate has passed and no identification filter is
                                        // set, so the supplier is kept.
                                        fournisseurListesFiltres.Add(fournisseurListe);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Matches are returned in input order.
            return fournisseurListesFiltres;
        }

        /// <summary>
        /// Fonction permettant de filtrer les fournisseurs par le nrIdentification
        /// </summary>
        /// <param name="filtre">Critéres de filtrage</param>
        /// <param name="fournisseurListe">Fournisseur</param>
        /// <param name="fournisseurListesFiltres">Liste filtrées des fournisseurs</param>
        private static bool FiltrerFournisseurNrIdentification(ClientFournisseurLookupFilter filtre, FournisseurListe fournisseurListe, List<FournisseurListe> fournisseurListesFiltres)
        {
            //// Filtre sur le NrIdentification
            //// Si la valeur présente dans le clientLoookupFilter n'est pas null
            if (StringHelperGc.IsNullOrEmptyWithTrim(filtre.NrIdentification) == false)
            {
                //// Si le fournisseur possède au moins une identification SIRen TVA ou Siret alors je fais les tests
                if (!(StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.NrIdentification) && ((fournisseurListe.InfosEntreprise == null) ||
                    ((StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.NrTva) && StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.Siret)
                    && StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.Siren))))))
                {
                    //// Traitement pour les applis hors France là où il n'y a pas de nr identification 2 clés
                    //// l'identification est la même que dans la table c_tierDefNrIdentification
                    if (!filtre.EstAppliFrance && StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.NrIdentification) == false &&
                        fournisseurListe.NrIdentification.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // Reached only with a non-blank identification filter and a supplier
                        // holding at least one non-blank identifier. Outside France,
                        // NrIdentification is compared first as a case-insensitive prefix.
                        return AjouterFournisseurListeDansFournisseurListeFiltres(fournisseurListesFiltres, fournisseurListe);
                    }
                    else if ((fournisseurListe.InfosEntreprise != null) && (StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.NrTva) == false) &&
                        fournisseurListe.InfosEntreprise.NrTva.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // NrTva is compared whatever EstAppliFrance says. The filter text is not
                        // trimmed.
                        return AjouterFournisseurListeDansFournisseurListeFiltres(fournisseurListesFiltres, fournisseurListe);
                    }
                    else if ((fournisseurListe.InfosEntreprise != null) && (StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.Siret) == false) &&
                        fournisseurListe.InfosEntreprise.Siret.Replace(" ", string.Empty).StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // In this supplier version, Siret is compared whatever EstAppliFrance
                        // says, with spaces stripped from the stored Siret only. For example, "123
                        // 456 789 00012" matches filter "123456789".
                        return AjouterFournisseurListeDansFournisseurListeFiltres(fournisseurListesFiltres, fournisseurListe);
                    }
                    else if (filtre.EstAppliFrance && (fournisseurListe.InfosEntreprise != null) &&
                        StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.InfosEntreprise.Siren) == false && fournisseurListe.InfosEntreprise.Siren.StartsWith(filtre.NrIdentification, StringComparison.OrdinalIgnoreCase))
                    {
                        // In this supplier version, Siren is compared only in France mode, without
                        // removing spaces.
                        return AjouterFournisseurListeDansFournisseurListeFiltres(fournisseurListesFiltres, fournisseurListe);
                    }
                    // No identifier starts with the filter text. True tells the caller not to add
                    // the supplier.
                    return true;
                }
                else
                {
                    // A supplier with no identifier at all is excluded whenever an identification
                    // filter is set.
                    return true;
                }
            }
            // No identification filter is set, so the caller decides and adds the supplier.
            return false;
        }

        /// <summary>
        /// Fonction permettant d'ajouter le fournisseur dans liste fournisseurListesFiltres
        /// </summary>
        /// <param name="fournisseurListesFiltres">Liste filtrées des fournisseurs</param>
        /// <param name="fournisseurListe">Fournisseur</param>
        private static bool AjouterFournisseurListeDansFournisseurListeFiltres(List<FournisseurListe> fournisseurListesFiltres, FournisseurListe fournisseurListe)
        {
            // The supplier is added here, so the caller must not add it again when this path
            // reports true.
            fournisseurListesFiltres.Add(fournisseurListe);
            // Always true, so each matching branch can add the supplier and report it as handled
            // in one return.
            return true;
        }

        /// <summary>
        /// Méthode de la filtration des clients liste
        /// </summary>
        /// <param name="listeClient"></param>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static IEnumerable<ClientListe> FiltrerClientListesAvecFiltresPermanents(IEnumerable<ClientListe> listeClient, TravauxClientFournisseurFiltre filtre)
        {
            // Only the filter is checked. listeClient is not checked here, and a null list
            // surfaces later, either from Join or when the deferred postcode step is enumerated.
            Requires.NotNull(filtre, "filtre");
            // Without a FiltreStandard, the input sequence is returned as is, with no filtering
            // and no copy.
            if (filtre.FiltreStandard != null)
            {
                // string.IsNullOrEmpty lets a whitespace-only value through. For example, " "
                // splits into one blank entry, which the postcode step skips, so no client is
                // kept.
                if (!string.IsNullOrEmpty(filtre.FiltreStandard.PrefixesCodePostal))
                {
                    // The split happens now, at call time, while the postcode test itself is
                    // deferred. For example, "75;92" becomes ["75","92"], and only clients whose
                    // postcode starts with one of those entries survive.
                    listeClient = FiltrerClientListeParCodePostal(listeClient, filtre.FiltreStandard.PrefixesCodePostal.Split(new char[] { ';' }));
                }
                // The country step is applied after the postcode step, so a client must pass both.
                if (!filtre.FiltreStandard.ListePays.IsNullOrEmpty())
                {
                    // Join is an inner join on Pays using default string equality, so "FR" and
                    // "fr" do not match. It keeps the outer order and yields one result per
                    // matching pair, so a country listed twice in ListePays yields each matching
                    // client twice. ListePays is read when the result is enumerated, not at this
                    // call.
                    listeClient = listeClient.Join(filtre.FiltreStandard.ListePays, f => f.Pays,
                        s => s, (f, s) => f);
                }
            }
            // The returned sequence is deferred. Each enumeration reruns the postcode and country
            // steps over listeClient, so changes made to the source in between are reflected.
            return listeClient;
        }

        /// <summary>
        /// Méthode de la filtration des clients liste par codePostal
        /// </summary>
        /// <param name="listeClient"></param>
        /// <param name="listePrefixes"></param>
        /// <returns></returns>
        private static IEnumerable<ClientListe> FiltrerClientListeParCodePostal(IEnumerable<ClientListe> listeClient, string[] listePrefixes)
        {
#pragma warning disable S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
#pragma warning disable CA1062 // Validate arguments of public methods
            // Being an iterator, nothing here runs until the caller enumerates, and a null
            // listeClient throws only at that point.
            foreach (ClientListe clientListe in listeClient)
            {
                // A client with a null or empty postcode is never yielded once any prefix list is
                // applied, even if every prefix is blank.
                if (!string.IsNullOrEmpty(clientListe.CodePostal))
                {
                    // Prefixes are tried in the order they were written in PrefixesCodePostal.
                    foreach (string codePostal in listePrefixes)
                    {
                        // This skips entries left by ";;" or by a trailing ';', and blank entries
                        // such as " ". So "75; " keeps only clients whose postcode starts with
                        // "75".
                        if (!string.IsNullOrWhiteSpace(codePostal))
                        {
                            // Surrounding spaces are trimmed from the prefix only. The client
                            // postcode is compared as stored.
                            string prefix = codePostal.Trim();
                            // The comparison uses the current culture and ignores case, so a
                            // letter prefix such as "2a" matches a postcode stored as "2A...".
                            if (clientListe.CodePostal.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The client is yielded as soon as one prefix matches.
                                yield return clientListe;
                                // Stopping after the first match keeps each client to a single
                                // yield, even when several prefixes match. For example, "75;750"
                                // against postcode "75012" yields once.
                                break;
                            }
                        }
                    }
                }
            }
#pragma warning restore CA1062 // Validate arguments of public methods
#pragma warning restore S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
        }


        /// <summary>
        /// Méthode de la filtration des fournisseurs liste
        /// </summary>
        /// <param name="listeFournisseur"></param>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static IEnumerable<FournisseurListe> FiltrerFournisseurListesAvecFiltresPermanents(IEnumerable<FournisseurListe> listeFournisseur, TravauxClientFournisseurFiltre filtre)
        {
            // Only the filter is checked. A null listeFournisseur surfaces later, from Join or
            // when the deferred postcode step is enumerated.
            Requires.NotNull(filtre, "filtre");
            // Without a FiltreStandard, the input sequence is returned unchanged.
            if (filtre.FiltreStandard != null)
            {
                // Prefixes are separated by ';'. Empty and blank entries are ignored.
                if (!string.IsNullOrEmpty(filtre.FiltreStandard.PrefixesCodePostal))
                {
                    // The split runs at call time, and the postcode test runs later during
                    // enumeration. A whitespace-only PrefixesCodePostal passes the IsNullOrEmpty
                    // check and then keeps no supplier.
                    listeFournisseur = FiltrerFournisseurListeParCodePostal(listeFournisseur, filtre.FiltreStandard.PrefixesCodePostal.Split(new char[] { ';' }));
                }
                // The country step follows the postcode step, so a supplier must pass both.
                if (!filtre.FiltreStandard.ListePays.IsNullOrEmpty())
                {
                    // An inner join on Pays using default string equality. It keeps the outer
                    // order, and a country repeated in ListePays yields each matching supplier
                    // once per repetition.
                    listeFournisseur = listeFournisseur.Join(filtre.FiltreStandard.ListePays, f => f.Pays,
                        s => s, (f, s) => f);
                }
            }
            // The result is deferred, so each enumeration reruns both steps over the current
            // content of listeFournisseur and ListePays.
            return listeFournisseur;
        }

        /// <summary>
        /// Méthode de la filtration des fournisseurs liste par codePostal
        /// </summary>
        /// <param name="listeFournisseur"></param>
        /// <param name="listePrefixes"></param>
        /// <returns></returns>
        private static IEnumerable<FournisseurListe> FiltrerFournisseurListeParCodePostal(IEnumerable<FournisseurListe> listeFournisseur, string[] listePrefixes)
        {
#pragma warning disable S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
#pragma warning disable CA1062 // Validate arguments of public methods
            // Nothing runs until the result is enumerated, and a null listeFournisseur throws only
            // then.
            foreach (FournisseurListe fournisseurListe in listeFournisseur)
            {
                // Suppliers with a null or empty postcode are never yielded by this step.
                if (!string.IsNullOrEmpty(fournisseurListe.CodePostal))
                {
                    // Prefixes are tried in the order they appear in the split string.
                    foreach (string codePostal in listePrefixes)
                    {
                        // Entries that are null, empty or blank are skipped.
                        if (!string.IsNullOrWhiteSpace(codePostal))
                        {
                            // Only the prefix is trimmed. The supplier postcode is compared as
                            // stored.
                            string prefix = codePostal.Trim();
                            // A current-culture, case-insensitive prefix test. For example, prefix
                            // "92" keeps "92100" and drops "19200".
                            if (fournisseurListe.CodePostal.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The supplier is yielded at its first matching prefix.
                                yield return fournisseurListe;
                                // Breaking out keeps each supplier to a single yield even when
                                // several prefixes match the same postcode.
                                break;
                            }
                        }
                    }
                }
            }
#pragma warning restore S134 // Control flow statements "if", "switch", "for", "foreach", "while", "do" and "try" should not be nested too deeply
#pragma warning restore CA1062 // Validate arguments of public methods
        }
        #endregion

        #endregion
    }
}
