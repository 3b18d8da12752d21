/*
 * Builds the catalogue of columns that the customer and supplier lookup grid can show and filter
 * on. The catalogue is keyed by column name, and each entry pairs three things: the load flag of
 * the data part the column reads, an advanced-filter field, and a grid column description. A
 * shared base set is built first. The customer and supplier builders copy it, the customer builder
 * adds its own columns, and both then append the user-defined free zones without replacing keys
 * already present. Other helpers read this catalogue to pick the default visible columns and to OR
 * together the load flags of the fields used in an advanced filter; separate helpers derive
 * replication tables from a work filter and map legacy column names to current ones. Every call
 * rebuilds the dictionaries and the objects in them, so nothing is cached between calls.
 */
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using DynamicColumnDescription = Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn.DynamicColumnDescription;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Règles pour <see cref="ClientFournisseurListeUI"/>.
    /// </summary>
    public static class ClientFournisseurListeUIRules
    {
        /// <summary>
        /// Donne les infos des colonnes des champs que le lookup peut afficher.
        /// </summary>
        /// <returns>Les infos des colonnes des champs que le lookup peut afficher.</returns>
        private static Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> DonnerInfosColonnesChampsTiersGCLookup()
        {
            // Assurer l'enregistrement des types pour FilterField
            ClientFournisseurListeRules.EnregistrerTypePourFilterField();
            // Holds the columns common to customers and suppliers. In each tuple, Item1 is the
            // data part to load, Item2 is the filter field (or null), and Item3 is the grid
            // column. Entries are written with the indexer, so if two constants ever share a key,
            // the later entry silently replaces the earlier one. The type registration call above
            // runs before any DonnerInfosColonneChamp call here creates a filter field.
            var infosColonnesChampsTiers = new Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();
            // Code is bound directly on the list row with no extra part to load (Aucune) and is 70
            // wide. Each label is fetched from ApplicationResources by key on every call to this
            // method, so labels are resolved at build time and are not stored anywhere.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCode] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneCode, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCode"),
                "Code", FieldType.String, DynamicDataTypeEnum.String, 70);
            // Nom is 175 wide, the same width as Email and the widest in the base set. The
            // customer and supplier builders copy these widths as they are.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNom] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneNom, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNom"),
                "Nom", FieldType.String, DynamicDataTypeEnum.String, 175);
            // Prenom reads the row's "Prenom" property and loads no extra part.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonnePrenom] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonnePrenom, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonnePrenom"),
                "Prenom", FieldType.String, DynamicDataTypeEnum.String, 150);
            // CodePostal is 70 wide, the same as Code. The delivery postal code further down uses
            // the same width.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCodePostal] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneCodePostal, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCodePostal"),
                "CodePostal", FieldType.String, DynamicDataTypeEnum.String, 70);
            // Commune is one of the nine base columns that DonnerListeColonnesVisibles picks by
            // key. It must therefore stay unconditional, or that method's indexer lookup would
            // throw.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCommune] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneCommune, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCommune"),
                "Commune", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The filter field is typed String while the column is displayed as Phone. The filter
            // type and the display type are passed separately, and they need not match.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixe] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixe, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTelephoneFixe"),
                "Tel1", FieldType.String, DynamicDataTypeEnum.Phone, 125);
            // Family is filtered as a Key and displayed through a lookup. The same kind string
            // goes to the filter field (lookupKind) and to the column's Kind (kindId) through
            // DonnerInfosColonneChamp.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFamille] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneFamille, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFamille"),
                "FamilleTiersId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.FamilleTiers");
            // Type uses an Enumeration filter type with a lookup display. The kind given here is
            // passed to both the filter field and the column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneType] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneType, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneType"),
                "TypeTiers", FieldType.Enumeration, DynamicDataTypeEnum.Lookup, 100, "CFGIP.General.TypeDenomination");
            // isComboField only reaches the filter field. CreerColonneDynamique never receives it,
            // so it has no effect on how the grid column is built.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEmail"),
                "Email", FieldType.String, DynamicDataTypeEnum.String, 175, isComboField: true);
            // Titre is one of the narrowest columns in the base set at 50 wide, and its filter
            // field is typed as a Key.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTitre] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneTitre, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTitre"),
                "TitreId", FieldType.Key, DynamicDataTypeEnum.Lookup, 50, "GC.GestionCom.TitreGC");
            // This is the first base entry that needs the Entreprise part, because its binding
            // path sits under InfosEntreprise. When a user filters on it,
            // DonnerInfosAChargerPourFiltreAvances adds Entreprise to the parts to load.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeJuridique] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneFormeJuridique, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeJuridique"),
                "InfosEntreprise.CategorieJuridique", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The commercial name also belongs to the Entreprise group, so filtering on it
            // requires the same part as the legal form.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNomCommercial] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneNomCommercial, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNomCommercial"),
                "InfosEntreprise.NomCommercial", FieldType.String, DynamicDataTypeEnum.String, 100);
            // Country is filtered as a plain String but displayed through a lookup. The same kind
            // is reused for the taxation country and the default delivery country below.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonnePays] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonnePays, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonnePays"),
                "Pays", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.Common.Pays");
            // The address is bound on the main row (Aucune), unlike the delivery address, which
            // needs the Livraison part.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneAdresse] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneAdresse, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneAdresse"),
                "Adresse", FieldType.String, DynamicDataTypeEnum.String, 100);
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneComplement] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneComplement, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneComplement"),
                "Complement", FieldType.String, DynamicDataTypeEnum.String, 100);
            // Departement is marked as a combo field for filtering, like Email and the creation
            // date.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneDepartement] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneDepartement, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDepartement"),
                "Departement", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);

            // The Identification column exists only when EstAppliHorsFrance is true and
            // EstAppliEspagne is false. For example, a French setup gives false && …, so no entry;
            // a Spanish one gives true && false, so no entry; any other non-French one gives an
            // entry. When the key is absent, a saved filter that names it is skipped by the
            // ContainsKey check in DonnerInfosAChargerPourFiltreAvances.
            if (InfosAppliUIContext.DefaultContext.EstAppliHorsFrance && !InfosAppliUIContext.DefaultContext.EstAppliEspagne)
            {
                // The identification number is bound on the main row and requires no extra part.
                infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneIdentification] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneIdentification, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneIdentification"),
                    "NrIdentification", FieldType.String, DynamicDataTypeEnum.String, 100);
            }

            // The Contacts group starts here. Each binding path sits under Coordonnees, so
            // filtering on mobile, fax or website adds Contacts to the parts to load.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobile] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Contacts, TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobile, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTelephoneMobile"),
                "Coordonnees.TelMobile", FieldType.String, DynamicDataTypeEnum.Phone, 100);
            // Fax is displayed as Phone but filtered as String, like the other phone-style
            // columns.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFax] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Contacts, TiersCst.NomColonnesLookupTiers.NomColonneFax, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFax"),
                "Coordonnees.Fax", FieldType.String, DynamicDataTypeEnum.Phone, 100);
            // The website uses the Contacts flag with a String display rather than Phone.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneSiteWeb] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Contacts, TiersCst.NomColonnesLookupTiers.NomColonneSiteWeb, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneSiteWeb"),
                "Coordonnees.SiteInternet", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The Commercial group starts here; its binding paths sit under InfosFacturation. The
            // billing type uses an Enumeration filter shown through a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFacturation] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneFacturation, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFacturation"),
                "InfosFacturation.TypeFacturation", FieldType.Enumeration, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TypeFacturation");
            // The taxation country reads an Id property but is filtered as a String. It shares its
            // kind with the main country column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonnePaysTaxation] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonnePaysTaxation, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonnePaysTaxation"),
                "InfosFacturation.PaysTaxationId", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.Common.Pays");
            // VAT situation is filtered as a String and displayed through its own lookup kind.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneSituationTVA] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneSituationTVA, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneSituationTVA"),
                "InfosFacturation.SituationTVA", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.SituationTVA");
            // Both discounts use Number for the filter and for the display. The customer builder
            // adds EncoursAutorise and Taux with the same pair.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneRemisePied] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneRemisePied, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRemisePied"),
                "InfosFacturation.RemisePied", FieldType.Number, DynamicDataTypeEnum.Number, 100);
            // The line discount is set alongside the footer discount, with the same group, types
            // and width.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneRemiseLigne] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneRemiseLigne, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRemiseLigne"),
                "InfosFacturation.RemiseLigne", FieldType.Number, DynamicDataTypeEnum.Number, 100);
            // The payment delay is a String filter shown through a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneDelaiReglement] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneDelaiReglement, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDelaiReglement"),
                "InfosFacturation.DelaiReglement", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.DelaiReglement");
            // The payment method is a String filter with its own lookup kind.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneModeReglement] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneModeReglement, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneModeReglement"),
                "InfosFacturation.ModeReglement", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.ModeReglementCode");
            // Depot is the only Commercial column in the base set with a Key filter type; the
            // customer builder adds RepresentantId with the same typing.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneDepot] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneDepot, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDepot"),
                "InfosFacturation.DepotId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.Depot");

            // Siret is added only when EstAppliFrance is true. Siren and the VAT number below are
            // added in every setup. This check is independent of the one before Identification, so
            // each setup gets its own combination of these two columns.
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                // Siret reads from InfosEntreprise, so it uses the Entreprise flag like the legal
                // form.
                infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiret] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiret, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNumeroSiret"),
                "InfosEntreprise.Siret", FieldType.String, DynamicDataTypeEnum.String, 100);
            }

            // Siren is added unconditionally, even when Siret is not.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiren] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneNumeroSiren, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNumeroSiren"),
                "InfosEntreprise.Siren", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The VAT number completes the Entreprise columns in the base set. The customer
            // builder adds CapitalSocial and VilleRCS to this group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNumeroTVA] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneNumeroTVA, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNumeroTVA"),
                "InfosEntreprise.NrTva", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The Comptable group starts here; its bindings sit under InfosComptables.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCompteComptable] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Comptable, TiersCst.NomColonnesLookupTiers.NomColonneCompteComptable, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCompteComptable"),
                "InfosComptables.CompteComptable", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The centralising account keeps a String display but still passes a lookup kind,
            // which reaches both the filter field and the column's Kind.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseur] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Comptable, TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseur, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCompteCentraliseur"),
                "InfosComptables.CompteCentralisateur", FieldType.String, DynamicDataTypeEnum.String, 100, "GC.GestionCom.Compte");

            // The Regroupement group starts here with the BL and CM grouping types; the customer
            // builder adds a third grouping column. All three share one lookup kind.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBL] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Regroupement, TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBL, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRegroupementBL"),
                "Regroupements.TypeRegroupementBL", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TypeRegroupementDocument");
            // The CM grouping mirrors the BL grouping, with the same group, types and kind.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneRegroupementCM] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Regroupement, TiersCst.NomColonnesLookupTiers.NomColonneRegroupementCM, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRegroupementCM"),
                "Regroupements.TypeRegroupementCM", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TypeRegroupementDocument");

            // The Livraison group starts here. Every binding sits under
            // CoordonneesLivraisonDefaut, so any of these columns used in a filter adds Livraison
            // to the parts to load.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNomLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneNomLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNomLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Nom", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The default delivery first name goes in the same Livraison group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonnePrenomLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonnePrenomLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonnePrenomLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Prenom", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The default delivery title reuses the title lookup kind and a Key filter type, like
            // the main title. It is wider than the main title (100 against 50).
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTitreLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneTitreLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTitreLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.TitreId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TitreGC");
            // The default delivery country shares the country lookup kind with the main and
            // taxation countries.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonnePaysLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonnePaysLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonnePaysLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Pays", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.Common.Pays");
            // The default delivery address is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneAdresseLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneAdresseLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneAdresseLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Adresse", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The default delivery postal code keeps the 70 width of the main postal code.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCodePostalLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneCodePostalLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCodePostalLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.CodePostal", FieldType.String, DynamicDataTypeEnum.String, 70);
            // The default delivery commune is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneCommuneLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneCommuneLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCommuneLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Commune", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The delivery landline and mobile numbers are displayed as Phone, like their
            // main-record counterparts.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixeLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixeLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTelephoneFixeLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.TelFixe", FieldType.String, DynamicDataTypeEnum.Phone, 100);
            // The delivery mobile number is displayed as Phone and filtered as String.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobileLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobileLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTelephoneMobileLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.TelMobile", FieldType.String, DynamicDataTypeEnum.Phone, 100);
            // The delivery fax is displayed as Phone.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFaxLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneFaxLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFaxLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Fax", FieldType.String, DynamicDataTypeEnum.Phone, 100);
            // The delivery email is a plain String column. Unlike the main Email, it is not marked
            // as a combo field.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneEmailLivraisonDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Livraison, TiersCst.NomColonnesLookupTiers.NomColonneEmailLivraisonDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEmailLivraisonDefaut"),
                "CoordonneesLivraisonDefaut.Email", FieldType.String, DynamicDataTypeEnum.String, 100);

            // The Transport group starts here; its bindings sit under InfosTransport. The default
            // carrier is a Key filter shown through a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneTransporteurDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneTransporteurDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTransporteurDefaut"),
                "InfosTransport.TransporteurId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TransporteurListe");
            // The port billing mode passes a lookup kind while keeping a String display.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneModeFacturationPortDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneModeFacturationPortDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneModeFacturationPortDefaut"),
                "InfosTransport.TypeFacturationPortId", FieldType.String, DynamicDataTypeEnum.String, 100, "GC.GestionCom.TypeFacturationPort");

            // The creation date belongs to the InfosGrc group and uses a Date filter with a
            // DateTime display. Entries of different groups are interleaved from here on; the
            // insertion order has no effect on lookups by key.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneDateCreation] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneDateCreation, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDateCreation"),
                "InfosGRC.CreationDate", FieldType.Date, DynamicDataTypeEnum.DateTime, 100, isComboField: true);
            // The delivery days are a plain String column in the Transport group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneJoursLivraison] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneJoursLivraison, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneJoursLivraison"),
                "InfosTransport.JoursSemaine", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The default packaging is a Key filter with a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneEmballageDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneEmballageDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEmballageDefaut"),
                "InfosTransport.EmballageDefautId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.Emballage");
            // Preparation instructions and delivery remarks use the Memo display type with String
            // filters.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneConsignesPreparation] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneConsignesPreparation, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneConsignesPreparation"),
                "InfosTransport.ConsignesPreparation", FieldType.String, DynamicDataTypeEnum.Memo, 100);
            // Delivery remarks are a Memo column in the Transport group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneRemarquesLivraison] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Transport, TiersCst.NomColonnesLookupTiers.NomColonneRemarquesLivraison, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRemarquesLivraison"),
                "InfosTransport.RemarquesLivraison", FieldType.String, DynamicDataTypeEnum.Memo, 100);
            // The date of the last document is an InfosGrc column with a Date filter and a
            // DateTime display.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneDateDernierDocument] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneDateDernierDocument, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDateDernierDocument"),
                "InfosGRC.DtDernierDocument", FieldType.Date, DynamicDataTypeEnum.DateTime, 100);
            // The number of the last document is a plain String in the InfosGrc group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNumeroDerniereFacture] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneNumeroDerniereFacture, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNumeroDerniereFacture"),
                "InfosGRC.NrDernierDocument", FieldType.String, DynamicDataTypeEnum.String, 100);
            // Consent to commercial contact is filtered and displayed as Boolean.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneAccepteContactsCommerciaux] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneAccepteContactsCommerciaux, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneAccepteContactsCommerciaux"),
                "InfosGRC.AccepteContactsCommerciaux", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 100);
            // The preferred contact method is a String filter shown through a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneMoyenContactPreferentiel] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneMoyenContactPreferentiel, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneMoyenContactPreferentiel"),
                "InfosGRC.MoyenContactPreferentiel", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.MoyenContactListe");

            // The notepad has its own BlocNotes load flag and a Memo display. Filtering on it adds
            // that part alone to the parts to load.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneBlocNotes] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.BlocNotes, TiersCst.NomColonnesLookupTiers.NomColonneBlocNotes, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneBlocNotes"),
                "BlocNotes", FieldType.String, DynamicDataTypeEnum.Memo, 100);

            // The Documents group starts here; its bindings sit under Documents. The paper and
            // email forms for invoices, BC and BL come in pairs.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeFacturePapier] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeFacturePapier, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeFacturePapier"),
                "Documents.FormeFacturePapier", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The email invoice form pairs with the paper form above.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeFactureEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeFactureEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeFactureEmail"),
                "Documents.FormeFactureEmail", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The paper BC form is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeBcPapier] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBcPapier, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBcPapier"),
                "Documents.FormeBcPapier", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The email BC form pairs with the paper one above.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeBcEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBcEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBcEmail"),
                "Documents.FormeBcEmail", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The paper BL form is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeBlPapier] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBlPapier, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBlPapier"),
                "Documents.FormeBlPapier", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The email BL form pairs with the paper one above.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneFormeBlEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBlEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBlEmail"),
                "Documents.FormeBlEmail", FieldType.String, DynamicDataTypeEnum.String, 100);
            // Copy counts use an Integer filter type but a Number display. There is no integer
            // display type here.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBc] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBc, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplaireBc"),
                "Documents.NbExemplaireBc", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // The BL copy count uses the same Integer filter and Number display.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBl] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBl, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplaireBl"),
                "Documents.NbExemplaireBl", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // The invoice copy count uses the same pairing.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireFacture] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireFacture, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplaireFacture"),
                "Documents.NbExemplaireFacture", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // The printing language is a String filter shown through a lookup.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneLangueEdition] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneLangueEdition, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneLangueEdition"),
                "Documents.LangueEdition", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.Common.Langue");

            // The Accises group starts here; its bindings sit under InfosAccises. The customer
            // builder adds EstSoumisDSAExo and NrUT to it.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseDeclarant] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseDeclarant, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNrAcciseDeclarant"),
                "InfosAccises.NrAcciseDeclarant", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The warehouse excise number is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseEntrepot] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneNrAcciseEntrepot, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNrAcciseEntrepot"),
                "InfosAccises.NrAcciseEntrepot", FieldType.String, DynamicDataTypeEnum.String, 100);
            // NrCVIEVV is a plain String column.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneNrCVIEVV] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneNrCVIEVV, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNrCVIEVV"),
                "InfosAccises.NrCVIEVV", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The movement status is the only Enumeration-typed column in the Accises group.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneStatutMvtProduitSoumisAccises] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneStatutMvtProduitSoumisAccises, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneStatutMvtProduitSoumisAccises"),
                "InfosAccises.StatutMvtProduitSoumisAccises", FieldType.Enumeration, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.StatutMvtProduitSoumisAccises");
            // The drinks-seller flag is filtered and displayed as Boolean.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneEstDebitantBoissons] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneEstDebitantBoissons, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEstDebitantBoissons"),
                "InfosAccises.EstDebitantBoissons", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 100);

            // The Bancaire group holds only the default BIC and IBAN, both plain String columns.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneBicDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Bancaire, TiersCst.NomColonnesLookupTiers.NomColonneBicDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneBicDefaut"),
                "CoordonneesBancaires.BicDefaut", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The default IBAN sits under CoordonneesBancaires like the BIC.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneIbanDefaut] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Bancaire, TiersCst.NomColonnesLookupTiers.NomColonneIbanDefaut, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneIbanDefaut"),
                "CoordonneesBancaires.IbanDefaut", FieldType.String, DynamicDataTypeEnum.String, 100);

            // With estFiltrable false, Item2 is null, so these two columns can be shown in the
            // grid but produce no filter field. Any caller that reads Item2 from this catalogue
            // must allow for null.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneVisible] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneVisible, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneVisible"),
                "NonVisibleDansLesListes", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 100, estFiltrable: false);
            // Inutilisable is displayable only, like the visibility column: it is built with
            // estFiltrable false, so its filter field is null.
            infosColonnesChampsTiers[TiersCst.NomColonnesLookupTiers.NomColonneInutilisable] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Aucune, TiersCst.NomColonnesLookupTiers.NomColonneInutilisable, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneInutilisable"),
                "Inutilisable", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 100, estFiltrable: false);

            // A new dictionary is returned on every call. Callers may add to it or replace entries
            // without affecting later calls.
            return infosColonnesChampsTiers;
        }

        /// <summary>
        /// Donne les infos des colonnes des champs que le lookup peut afficher.
        /// </summary>
        /// <param name="paramGenTiers">Paramètres des tiers GC courant.</param>
        /// <param name="tpvActif">Actif.</param>
        /// <returns>Les infos des colonnes des champs que le lookup peut afficher.</returns>
        public static Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> DonnerInfosColonnesChampsClientGCLookup(ParamGenTiers paramGenTiers, Boolean tpvActif)
        {
            // The customer catalogue starts as a copy of the base catalogue, then gets the
            // customer-only columns and the customer free zones. The tuples are copied by
            // reference, but the base dictionary is rebuilt on each call, so nothing is shared
            // with other callers.
            var infosColonnesChampsClient = new Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();

            // Copying each entry through the indexer, rather than keeping the base dictionary
            // itself, leaves this method free to overwrite keys with the client entries that
            // follow.
            foreach (KeyValuePair<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonne in DonnerInfosColonnesChampsTiersGCLookup())
            {
                infosColonnesChampsClient[infosColonne.Key] = infosColonne.Value;
            }
            // Client-only Commercial columns start here. If a constant below ever equals a base
            // key, the indexer replaces the base entry for customers only.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneCategorieTarifaire] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneCategorieTarifaire, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCategorieTarifaire"),
                "InfosFacturation.CategorieTarifaire", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.CategorieTarifaireCode");

            // The authorised credit is a Number column 50 wide, the same width as Taux.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneEncoursAutorise] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneEncoursAutorise, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEncoursAutorise"),
                "InfosFacturation.EncoursAutorise", FieldType.Number, DynamicDataTypeEnum.Number, 50);
            // The sales representative is a Key filter with a lookup. It exists only in the
            // customer catalogue, yet the legacy mapping at the end of this class maps "Repre" to
            // it for any caller.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneRepresentant] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneRepresentant, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRepresentant"),
                "InfosFacturation.RepresentantId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.RepresentantListe");
            // Taux is filtered and displayed as Number.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneTaux] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneTaux, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneTaux"),
                "InfosFacturation.Taux", FieldType.Number, DynamicDataTypeEnum.Number, 50);
            // The POS email flag is added only when tpvActif is true. When it is false, the key is
            // absent, and a saved filter on it contributes nothing to the load flags.
            if (tpvActif)
            {
                // This InfosGrc Boolean column is added only inside the tpvActif branch.
                infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneEnvoyerMailDocTPV] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneEnvoyerMailDocTPV, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEnvoyerMailDocTPV"),
                    "InfosGRC.EnvoyerMailDocTPV", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 100);
            }
            // The sponsor and works-council columns are plain String Commercial fields.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneParrain] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneParrain, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneParrain"),
                "InfosFacturation.Parrain", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The works-council column is a plain String in the Commercial group.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneComiteEntreprise] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Commercial, TiersCst.NomColonnesLookupTiers.NomColonneComiteEntreprise, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneComiteEntreprise"),
                "InfosFacturation.ComiteEntreprise", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The share capital is a Number column in the Entreprise group.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneCapitalSocial] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneCapitalSocial, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCapitalSocial"),
                "InfosEntreprise.CapitalSocial", FieldType.Number, DynamicDataTypeEnum.Number, 100);
            // The RCS city is a plain String in the Entreprise group.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneVilleRCS] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Entreprise, TiersCst.NomColonnesLookupTiers.NomColonneVilleRCS, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneVilleRCS"),
                "InfosEntreprise.VilleRCS", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The commercial profile exists only for customers; the legacy "ProfilCom" name maps
            // to it.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneProfilCommercial] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.InfosGrc, TiersCst.NomColonnesLookupTiers.NomColonneProfilCommercial, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneProfilCommercial"),
                "InfosGRC.ProfilCommercialId", FieldType.Key, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.ProfilsCommerciauxListe");
            // The primeur centralising account mirrors the base centralising account, with a
            // String display and the same lookup kind.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseurPrimeur] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Comptable, TiersCst.NomColonnesLookupTiers.NomColonneCompteCentraliseurPrimeur, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneCompteCentraliseurPrimeur"),
                "InfosComptables.CompteCentralisateurPrimeur", FieldType.String, DynamicDataTypeEnum.String, 100, "GC.GestionCom.Compte");

            // This third grouping column joins BL and CM, with the same kind and load flag.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBR] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Regroupement, TiersCst.NomColonnesLookupTiers.NomColonneRegroupementBR, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneRegroupementBR"),
                "Regroupements.TypeRegroupementRS", FieldType.String, DynamicDataTypeEnum.Lookup, 100, "GC.GestionCom.TypeRegroupementDocument");

            // The customer Documents columns add the BR and Devis paper/email forms and copy
            // counts to the base ones.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeBrPapier] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBrPapier, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBrPapier"),
                "Documents.FormeBrPapier", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The email BR form pairs with the paper one above.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeBrEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeBrEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeBrEmail"),
                "Documents.FormeBrEmail", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The paper Devis form is a plain String column.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisPapier] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisPapier, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeDevisPapier"),
                "Documents.FormeDevisPapier", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The email Devis form pairs with the paper one above.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisEmail] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneFormeDevisEmail, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeDevisEmail"),
                "Documents.FormeDevisEmail", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The BR copy count uses an Integer filter and a Number display, like the base copy
            // counts.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBr] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireBr, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplaireBr"),
                "Documents.NbExemplaireBr", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // The Devis copy count uses the same pairing.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireDevis] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplaireDevis, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplaireDevis"),
                "Documents.NbExemplaireDevis", FieldType.Integer, DynamicDataTypeEnum.Number, 100);

            // The load flag passed here is Accises, matching the binding path under InfosAccises.
            // Filtering on this column therefore adds Accises to the parts to load.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneEstSoumisDSAExo] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneEstSoumisDSAExo, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneEstSoumisDSAExo"),
                "InfosAccises.EstSoumisDSAExo", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 80);
            // NrUT also uses the Accises flag, because its binding sits under InfosAccises.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneNrUT] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Accises, TiersCst.NomColonnesLookupTiers.NomColonneNrUT, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNrUT"),
                "InfosAccises.NrUT", FieldType.String, DynamicDataTypeEnum.String, 100);

            // This EDI-related flag is grouped under Documents, not Edi, because its binding path
            // sits under Documents.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneDocumentCompatibleEDI] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Documents, TiersCst.NomColonnesLookupTiers.NomColonneDocumentCompatibleEDI, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDocumentCompatibleEDI"),
                "Documents.EstDocCompatibleEDI", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 80);
            // The Edi group starts here and exists only for customers; its bindings sit under
            // InfosEDI.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneGLNFacturation] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneGLNFacturation, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneGLNFacturation"),
                "InfosEDI.GLNFacturation", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The delivery GLN is a plain String column in the Edi group.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneGLNLivraison] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneGLNLivraison, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneGLNLivraison"),
                "InfosEDI.GLNLivraison", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The order GLN is a plain String column in the Edi group.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneGLNCommande] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneGLNCommande, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneGLNCommande"),
                "InfosEDI.GLNCommande", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The parcel and pallet label forms are plain String columns.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquetteColis] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquetteColis, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeEtiquetteColis"),
                "InfosEDI.FormeEtiquetteColis", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The pallet label form pairs with the parcel label form above.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquettePalette] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneFormeEtiquettePalette, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneFormeEtiquettePalette"),
                "InfosEDI.FormeEtiquettePalette", FieldType.String, DynamicDataTypeEnum.String, 100);
            // The label copy counts use an Integer filter with a Number display.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquetteColis] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquetteColis, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplairesEtiquetteColis"),
                "InfosEDI.NbExemplairesEtiquetteColis", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // The pallet label count uses the same pairing.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquettePalette] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneNbExemplairesEtiquettePalette, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneNbExemplairesEtiquettePalette"),
                "InfosEDI.NbExemplairesEtiquettePalette", FieldType.Integer, DynamicDataTypeEnum.Number, 100);
            // E-invoicing is a Boolean column 80 wide, like the other Booleans added for
            // customers.
            infosColonnesChampsClient[TiersCst.NomColonnesLookupTiers.NomColonneDematFactures] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.Edi, TiersCst.NomColonnesLookupTiers.NomColonneDematFactures, ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.LibelleColonneDematFactures"),
                "InfosEDI.DematerialisationFactures", FieldType.Boolean, DynamicDataTypeEnum.Boolean, 80);

            // Free zones come last and only fill keys that are still free. For example, if a
            // free-zone key ever equals a fixed column key, the fixed column is kept and the zone
            // is dropped. Passing eTiersClient restricts the zones to those defined for customers.
            foreach (KeyValuePair<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonne in DonnerInfosColonnesChampsTiersZonesLibres(TypeTiersEnum.eTiersClient, paramGenTiers))
            {
                if (!infosColonnesChampsClient.ContainsKey(infosColonne.Key))
                {
                    infosColonnesChampsClient[infosColonne.Key] = infosColonne.Value;
                }
            }

            // The result holds the base columns, the customer columns (the POS flag only when
            // tpvActif is true) and the customer free zones from paramGenTiers.
            return infosColonnesChampsClient;
        }

        /// <summary>
        /// Donne les infos des colonnes des champs que le lookup peut afficher.
        /// </summary>
        /// <param name="paramGenTiers">Paramètres des tiers GC courant.</param>
        /// <returns>Les infos des colonnes des champs que le lookup peut afficher.</returns>
        public static Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> DonnerInfosColonnesChampsFournisseurGCLookup(ParamGenTiers paramGenTiers)
        {
            // The supplier catalogue is the base catalogue plus the supplier free zones. It has no
            // supplier-only fixed columns and no POS flag.
            var infosColonnesChampsFournisseur = new Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();

            // The base entries are copied by reference into a new dictionary, just as in the
            // customer builder.
            foreach (KeyValuePair<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonne in DonnerInfosColonnesChampsTiersGCLookup())
            {
                infosColonnesChampsFournisseur[infosColonne.Key] = infosColonne.Value;
            }

            // Only zones whose TypeTiers is eTiersFournisseur are taken. The ContainsKey guard
            // keeps the base columns ahead of any zone with the same key.
            foreach (KeyValuePair<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonne in DonnerInfosColonnesChampsTiersZonesLibres(TypeTiersEnum.eTiersFournisseur, paramGenTiers))
            {
                if (!infosColonnesChampsFournisseur.ContainsKey(infosColonne.Key))
                {
                    infosColonnesChampsFournisseur[infosColonne.Key] = infosColonne.Value;
                }
            }

            // When paramGenTiers is null, this is exactly the base catalogue.
            return infosColonnesChampsFournisseur;
        }

        /// <summary>
        /// Donne les infos d'une colonne d'un champ que le lookup peut afficher complétées des infos générées dynamiquement.
        /// </summary>
        /// <param name="infosACharger">Les infos à charger quand un champ de cette colonne est nécessaire pour le bon fonctionnement de l'écran.</param>
        /// <param name="nomColonne">Le nom de la colonne.</param>
        /// <param name="libelleColonne">Le libellé de la colonne.</param>
        /// <param name="bindingPath">Le path de binding.</param>
        /// <param name="typeChamp">Le type de la colonne.</param>
        /// <param name="typeDonnee">Le type de donnée de la colonne.</param>
        /// <param name="tailleColonne">La taille de la colonne.</param>
        /// <param name="lookupKind">La kind d'un champ de type lookup.</param>
        /// <param name="isComboField">Indique que le champ est un champ de type combo.</param>
        /// <param name="estFiltrable">Indique si le champ est filtrable.</param>
        /// <returns>Les infos d'une colonne d'un champ que le lookup peut afficher complétées des infos complètes dynamiquement.</returns>
        private static Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription> DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum infosACharger, String nomColonne, String libelleColonne, String bindingPath, FieldType typeChamp,
            DynamicDataTypeEnum typeDonnee, Int32 tailleColonne, String lookupKind = "", Boolean isComboField = false, Boolean estFiltrable = true)
        {
            // Builds one catalogue entry. Item1 is the load flag as given. Item2 is a filter field
            // whose group label comes from the resource string of that flag, or null when
            // estFiltrable is false. Item3 is a new column description. The lookupKind goes to
            // both the filter field and the column. For example, the Visible column yields
            // (Aucune, null, column with Kind "").
            return new Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>(infosACharger, estFiltrable ? FiltreAvanceeRules.CreerChampFiltrage(nomColonne, libelleColonne, bindingPath, typeChamp, EnumHelper.GetResourceString(infosACharger), lookupKind, isComboField) : null,
                CreerColonneDynamique(nomColonne, libelleColonne, bindingPath, typeDonnee, tailleColonne, kindId: lookupKind));
        }

        /// <summary>
        /// Créé une description de colonne dynamique avec l'ensemble des propriétés normales d'une colonne type.
        /// </summary>
        /// <param name="nomColonne">Le nom de la colonne.</param>
        /// <param name="libelleColonne">Le libellé de la colonne.</param>
        /// <param name="bindingBasePath">Le binding base path du champ.</param>
        /// <param name="typeDonnee">Le type de données du champ.</param>
        /// <param name="tailleColonne">La taille de la colonnee.</param>
        /// <param name="cellBackgroundBindingPath">Le binding path du fond de cellule.</param>
        /// <param name="cellForegroundBindingPath">Le binding path de la couleur du texte de cellule.</param>
        /// <param name="kindId">Kind_Id du lookup.</param>
        /// <returns>Une description de colonne dynamique avec l'ensemble des propriétés normales d'une colonne type.</returns>
        private static DynamicColumnDescription CreerColonneDynamique(String nomColonne, String libelleColonne, String bindingBasePath, DynamicDataTypeEnum typeDonnee, Int32 tailleColonne,
            String cellBackgroundBindingPath = "CouleurFondCellule", String cellForegroundBindingPath = "CouleurTexteCellule", String kindId = "")
        {
            // Every column in this class is built with the default cell colour paths, so the grid
            // binds background and foreground to the row's CouleurFondCellule and
            // CouleurTexteCellule properties. Headers wrap, text is left aligned, and Kind is the
            // empty string for non-lookup columns.
            return new DynamicColumnDescription
            {
                DataType = typeDonnee,
                ValueBindingPath = bindingBasePath,
                CellBackgroundBindingPath = cellBackgroundBindingPath,
                CellForegroundBindingPath = cellForegroundBindingPath,
                Name = nomColonne,
                HeaderTextWrapping = TextWrapping.Wrap,
                TextAlignment = TextAlignment.Left,
                Caption = libelleColonne,
                Width = tailleColonne,
                Kind = kindId
            };
        }

        /// <summary>
        /// Donne les infos des colonnes des zones libres client/fournisseur.
        /// </summary>
        /// <param name="typeTiers">Type de tiers.</param>
        /// <param name="paramGenTiers">Paramètres des tiers GC courant.</param>
        /// <returns>Les infos des colonnes des zones libres client/fournisseur.</returns>
        private static Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> DonnerInfosColonnesChampsTiersZonesLibres(TypeTiersEnum typeTiers, ParamGenTiers paramGenTiers)
        {
            // Turns the free zones configured in paramGenTiers into catalogue entries for one
            // party type. Each zone maps to a fixed column name and binding slot chosen by its
            // type and its Ordre, while the caption is the zone's own Libelle rather than a
            // resource string.
            var infosColonnesChampsTiersZonesLibres = new Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();

            // With no parameters, no free zones are produced, and the callers return only the
            // fixed columns.
            if (paramGenTiers != null)
            {
                // Filtering by TypeTiers keeps customer zones out of the supplier catalogue and
                // supplier zones out of the customer one.
                IEnumerable<TiersZoneLibre> listeZonesLibresFiltrees = paramGenTiers.ListeZonesLibres.Where(x => x.TypeTiers == typeTiers);

                if (!listeZonesLibresFiltrees.IsNullOrEmpty())
                {
                    foreach (var tiersZoneLibre in listeZonesLibresFiltrees)
                    {
                        // Only the Liste, Alpha, Num and Date types are handled. A zone of any
                        // other type adds nothing.
                        switch (tiersZoneLibre.TypeZoneLibre)
                        {
                            case TypeZoneLibreTiersEnum.Liste:
                                // List zones are handled in a separate helper that covers orders 1
                                // to 6.
                                DonnerInfosColonnesChampsTiersZonesLibresListe(infosColonnesChampsTiersZonesLibres, tiersZoneLibre);
                                break;
                            case TypeZoneLibreTiersEnum.Alpha:
                                // Alpha zones are handled in a separate helper that also covers
                                // orders 1 to 6.
                                DonnerInfosColonnesChampsTiersZonesLibresAlpha(infosColonnesChampsTiersZonesLibres, tiersZoneLibre);
                                break;

                            case TypeZoneLibreTiersEnum.Num:
                                // Numeric zones have four slots. For example, a Num zone with
                                // Ordre 3 and label "Surface" gives key NomColonneZlNum3, caption
                                // "Surface" and binding "ZonesLibres.ZlNum3". An Ordre of 5
                                // matches no case and adds nothing. Two zones with the same type
                                // and order leave only the later one.
                                switch (tiersZoneLibre.Ordre)
                                {
                                    case 1:
                                        // Every free zone uses the ZonesLibres flag, so filtering
                                        // on any of them adds that single part to the parts to
                                        // load.
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlNum1] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlNum1,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlNum1", FieldType.Number, DynamicDataTypeEnum.Number, 100, isComboField: true);
                                        break;
                                    case 2:
                                        // The second numeric slot binds to "ZonesLibres.ZlNum2".
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlNum2] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlNum2,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlNum2", FieldType.Number, DynamicDataTypeEnum.Number, 100, isComboField: true);
                                        break;
                                    case 3:
                                        // The third numeric slot binds to "ZonesLibres.ZlNum3".
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlNum3] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlNum3,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlNum3", FieldType.Number, DynamicDataTypeEnum.Number, 100, isComboField: true);
                                        break;
                                    case 4:
                                        // The fourth numeric slot binds to "ZonesLibres.ZlNum4".
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlNum4] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlNum4,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlNum4", FieldType.Number, DynamicDataTypeEnum.Number, 100, isComboField: true);
                                        break;
                                }
                                break;
                            case TypeZoneLibreTiersEnum.Date:
                                // Date zones have only two slots, with a Date filter and a
                                // DateTime display. Any order other than 1 or 2 is ignored.
                                switch (tiersZoneLibre.Ordre)
                                {
                                    case 1:
                                        // The first date slot binds to "ZonesLibres.ZlDate1".
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlDate1] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlDate1,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlDate1", FieldType.Date, DynamicDataTypeEnum.DateTime, 100, isComboField: true);
                                        break;
                                    case 2:
                                        // The second date slot binds to "ZonesLibres.ZlDate2".
                                        infosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlDate2] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlDate2,
                                            tiersZoneLibre.Libelle, "ZonesLibres.ZlDate2", FieldType.Date, DynamicDataTypeEnum.DateTime, 100, isComboField: true);
                                        break;
                                }
                                break;
                        }
                    }
                }
            }

            // Returns an empty dictionary when there are no parameters or when no zone of this
            // party type matches a handled type and order.
            return infosColonnesChampsTiersZonesLibres;
        }

        /// <summary>
        /// Donne les infos des colonnes des zones libres client/fournisseur de type liste.
        /// </summary>
        /// <param name="dInfosColonnesChampsTiersZonesLibres">Dictionnaire des infos des colonnes de tiers zones libres.</param>
        /// <param name="tiersZoneLibre">Zone Libre Tiers.</param>
        private static void DonnerInfosColonnesChampsTiersZonesLibresListe(Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> dInfosColonnesChampsTiersZonesLibres,
            TiersZoneLibre tiersZoneLibre)
        {
            // Maps a list zone's Ordre (1 to 6) to its ZlListe slot, filtered and displayed as
            // String and marked as a combo field. Any other order adds nothing. The entry is
            // written into the caller's dictionary, so an earlier zone with the same order is
            // replaced.
            switch (tiersZoneLibre.Ordre)
            {
                case 1:
                    // The first list slot binds to "ZonesLibres.ZlListe1".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe1] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe1,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe1", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 2:
                    // The second list slot binds to "ZonesLibres.ZlListe2".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe2] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe2,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe2", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 3:
                    // The third list slot binds to "ZonesLibres.ZlListe3".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe3] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe3,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe3", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 4:
                    // The fourth list slot binds to "ZonesLibres.ZlListe4".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe4] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe4,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe4", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 5:
                    // The fifth list slot binds to "ZonesLibres.ZlListe5".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe5] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe5,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe5", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 6:
                    // The sixth and last list slot binds to "ZonesLibres.ZlListe6".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlListe6] =
                        DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres, TiersCst.NomColonnesLookupTiers.NomColonneZlListe6,
                        tiersZoneLibre.Libelle, "ZonesLibres.ZlListe6", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
            }
        }

        /// <summary>
        /// Donne les infos des colonnes des zones libres client/fournisseur de type alpha.
        /// </summary>
        /// <param name="dInfosColonnesChampsTiersZonesLibres">Dictionnaire des infos des colonnes de tiers zones libres.</param>
        /// <param name="tiersZoneLibre">Zone Libre Tiers.</param>
        private static void DonnerInfosColonnesChampsTiersZonesLibresAlpha(Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> dInfosColonnesChampsTiersZonesLibres,
            TiersZoneLibre tiersZoneLibre)
        {
            // Maps an alpha zone's Ordre (1 to 6) to its ZlAlpha slot, built the same way as the
            // list zones. Orders outside 1 to 6 add nothing.
            switch (tiersZoneLibre.Ordre)
            {
                case 1:
                    // The first alpha slot binds to "ZonesLibres.ZlAlpha1".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha1] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha1, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha1", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 2:
                    // The second alpha slot binds to "ZonesLibres.ZlAlpha2".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha2] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha2, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha2", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 3:
                    // The third alpha slot binds to "ZonesLibres.ZlAlpha3".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha3] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha3, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha3", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 4:
                    // The fourth alpha slot binds to "ZonesLibres.ZlAlpha4".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha4] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha4, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha4", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 5:
                    // The fifth alpha slot binds to "ZonesLibres.ZlAlpha5".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha5] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha5, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha5", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
                case 6:
                    // The sixth and last alpha slot binds to "ZonesLibres.ZlAlpha6".
                    dInfosColonnesChampsTiersZonesLibres[TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha6] = DonnerInfosColonneChamp(InfosAChargerClientFournisseurListeEnum.ZonesLibres,
                        TiersCst.NomColonnesLookupTiers.NomColonneZlAlpha6, tiersZoneLibre.Libelle, "ZonesLibres.ZlAlpha6", FieldType.String, DynamicDataTypeEnum.String, 100, isComboField: true);
                    break;
            }
        }

        /// <summary>
        /// Donne les colonnes visibles du lookup.
        /// </summary>
        /// <returns>Les colonnes visibles du lookup.</returns>
        public static List<DynamicColumnDescription> DonnerListeColonnesVisibles()
        {
            // The default column set is taken from the base catalogue only, so it is the same for
            // customers and suppliers and never includes free zones.
            List<DynamicColumnDescription> retour = new List<DynamicColumnDescription>();
            // The whole base catalogue is rebuilt just to pick nine columns. Each key read below
            // is added unconditionally there, so these indexer lookups find an entry.
            Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonnesChampsGCLookup = DonnerInfosColonnesChampsTiersGCLookup();

            // Only Item3 (the column description) is kept, and the list keeps the order of these
            // Add calls: Code, Nom, Prenom, CodePostal, Commune, TelephoneFixe, Famille, Type,
            // Email.
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneCode].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneNom].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonnePrenom].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneCodePostal].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneCommune].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixe].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneFamille].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneType].Item3);
            retour.Add(infosColonnesChampsGCLookup[TiersCst.NomColonnesLookupTiers.NomColonneEmail].Item3);

            return retour;
        }

        /// <summary>
        /// Donne le champs de filtrage "Nom et contacts".
        /// </summary>
        /// <returns>Le champs de filtrage "Nom et contacts".</returns>
        public static FilterField DonnerChampFiltrageNomEtContacts()
        {
            // This filter field is built directly and is not part of any catalogue. Its group
            // label comes from the AutresContacts flag, it has no lookup kind, and it is not a
            // combo field.
            FilterField nomEtContacts = FiltreAvanceeRules.CreerChampFiltrage("colonneVide", "Nom et contacts", "NomContacts", FieldType.String, EnumHelper.GetResourceString(InfosAChargerClientFournisseurListeEnum.AutresContacts), String.Empty, false);
            // Criteria are restricted to Containing, so this field only offers a "contains" match.
            nomEtContacts.AllowedCriteria = Criterion.Containing;

            return nomEtContacts;
        }

        /// <summary>
        /// Donne les infos à charger pour un filtre de tiers dans le cadre de l'utilisation de ses filtres "avancés" (au travers de son liste de filtres).
        /// </summary>
        /// <param name="filtre">Le filtre.</param>
        /// <param name="infosColonnesChampsGCLookup">Les infos à charger par colonnes.</param>
        /// <returns>Les infos à charger pour un filtre de tiers dans le cadre de l'utilisation de ses filtres "avancés" (au travers de son liste de filtres).</returns>
        public static InfosAChargerClientFournisseurListeEnum DonnerInfosAChargerPourFiltreAvances(IClientFournisseurFiltre filtre,
            Dictionary<String, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> infosColonnesChampsGCLookup)
        {
            // Both arguments must be non-null; Requires.NotNull is called on each before the
            // loops.
            Requires.NotNull(filtre, "filtre");
            Requires.NotNull(infosColonnesChampsGCLookup, "infosColonnesChampsGCLookup");

            // The result starts at Aucune and only gains flags; it is never reduced.
            InfosAChargerClientFournisseurListeEnum retour = InfosAChargerClientFournisseurListeEnum.Aucune;

            // Only the filters inside each element's Group are inspected. The outer element is
            // used only to reach its group.
            foreach (FilterElement filterElement in filtre.ElementsFiltrage)
            {
                foreach (FilterElement fe in filterElement.Group.Filters)
                {
                    // Field ids that have no catalogue entry are skipped. This covers, for
                    // example, the Identification column in a French setup, the POS flag when
                    // tpvActif is false, or a free zone no longer configured.
                    if (infosColonnesChampsGCLookup.ContainsKey(fe.Filter.FilterFieldId))
                    {
                        // The flags are combined with OR, so repeats have no extra effect. For
                        // example, filters on Fax (Contacts), RemisePied (Commercial) and Nom
                        // (Aucune) give Contacts | Commercial. A filter made only of Aucune
                        // columns returns Aucune.
                        retour = retour | infosColonnesChampsGCLookup[fe.Filter.FilterFieldId].Item1;
                    }
                }
            }

            return retour;
        }

        /// <summary>
        /// Récupère les tables à répliquer en fonction du filtre.
        /// </summary>
        /// <param name="filtre">Filtre où sont remplis les paramètres de recherche.</param>
        /// <returns>Tables.</returns>
        public static ReplicationTableInteropEnum DonnerTablesARepliquer(TravauxClientFournisseurFiltre filtre)
        {
            // The filter must be non-null; its sub-filters may be null and are checked below.
            Requires.NotNull(filtre, "filtre");

            // The tables are combined as flags, starting from AucuneTable.
            ReplicationTableInteropEnum tablesARepliquer = ReplicationTableInteropEnum.AucuneTable;

            // An article filter inside the sales filter adds Tiers and Documents. A set
            // AnneeConsommationOptimale adds LigneDocuments as well. For example, an article
            // filter with that year gives Tiers | Documents | LigneDocuments.
            if (filtre.FiltreClientVentes != null && filtre.FiltreClientVentes.FiltreArticle != null)
            {
                tablesARepliquer |= ReplicationTableInteropEnum.Tiers | ReplicationTableInteropEnum.Documents;
                // The year is checked only when FiltreArticle is present, because this test is
                // nested inside the article filter branch.
                if (filtre.FiltreClientVentes.FiltreArticle.AnneeConsommationOptimale.HasValue)
                {
                    tablesARepliquer |= ReplicationTableInteropEnum.LigneDocuments;
                }
            }
            // A GRC filter that includes a document criterion adds Documents. If the article
            // branch has already set that flag, OR leaves it unchanged.
            if (filtre.FiltreGRC != null && filtre.FiltreGRC.InclusFiltreSurDocument)
            {
                tablesARepliquer |= ReplicationTableInteropEnum.Documents;
            }

            // With no sales article filter and no GRC document criterion, AucuneTable is returned.
            return tablesARepliquer;
        }

        /// <summary>
        /// Donne la correspondance entre les anciennes colonnes LISTER et les nouvelles.
        /// </summary>
        /// <returns>La correspondance entre les anciennes colonnes LISTER et les nouvelles.</returns>
        public static Dictionary<String, String> DonnerCorrespondanceColonneDelphi()
        {
            // A new dictionary is built on each call. It maps legacy LISTER names to current
            // column keys, and several legacy names may share one target: "Nom" and "Nom_1" both
            // map to Nom. Keys use the default case-sensitive comparer, so "EMail" does not match
            // "Email". Some targets, such as Representant and ProfilCommercial, exist only in the
            // customer catalogue.
            return new Dictionary<String, String>
            {
                {"Code", TiersCst.NomColonnesLookupTiers.NomColonneCode },
                {"Nom", TiersCst.NomColonnesLookupTiers.NomColonneNom },
                {"Prenom", TiersCst.NomColonnesLookupTiers.NomColonnePrenom },
                {"FamTi", TiersCst.NomColonnesLookupTiers.NomColonneFamille },
                {"Titre", TiersCst.NomColonnesLookupTiers.NomColonneTitre },
                {"Nom_1", TiersCst.NomColonnesLookupTiers.NomColonneNom },
                {"Cp", TiersCst.NomColonnesLookupTiers.NomColonneCodePostal },
                {"Commu", TiersCst.NomColonnesLookupTiers.NomColonneCommune },
                {"Pays", TiersCst.NomColonnesLookupTiers.NomColonnePays },
                {"CalcLib", TiersCst.NomColonnesLookupTiers.NomColonneAdresse },
                {"DtDoc", TiersCst.NomColonnesLookupTiers.NomColonneDateDernierDocument },
                {"Repre", TiersCst.NomColonnesLookupTiers.NomColonneRepresentant },
                {"Tel1", TiersCst.NomColonnesLookupTiers.NomColonneTelephoneFixe },
                {"Tel2", TiersCst.NomColonnesLookupTiers.NomColonneTelephoneMobile },
                {"Fax1", TiersCst.NomColonnesLookupTiers.NomColonneFax },
                {"CalcLibLiv", TiersCst.NomColonnesLookupTiers.NomColonneAdresseLivraisonDefaut },
                {"Cp_1", TiersCst.NomColonnesLookupTiers.NomColonneCodePostalLivraisonDefaut },
                {"Commu_1", TiersCst.NomColonnesLookupTiers.NomColonneCommuneLivraisonDefaut },
                {"Pays_1", TiersCst.NomColonnesLookupTiers.NomColonnePaysLivraisonDefaut },
                {"EMail", TiersCst.NomColonnesLookupTiers.NomColonneEmail},
                {"ProfilCom", TiersCst.NomColonnesLookupTiers.NomColonneProfilCommercial},
            };
        }
    }
}
