/*
 * Names each kind of Gamma reference data and ties it, through EnumValueDescription, to a display
 * label and a table code such as "TAB_M03", "TAB_T04" or "CROI_M01". Members have no explicit
 * values, so each takes the next integer from 0. The last five members carry no
 * EnumValueDescription, and the last of them, PaysTiers, reuses value 1.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma.Commun
{
    /// <summary>
    /// Regroupent les differents type de données de références Gamma
    /// </summary>
    public enum TypeDonneeReference
    {
        /// <summary>
        /// CodeIsoEtatMembre is 0 and each later member adds one. Inserting or reordering members
        /// changes every following value, including CodeIsoEtatTiers (1), whose value PaysTiers
        /// copies.
        /// </summary>
        [EnumValueDescription("Code ISO de l'état membre", "TAB_M01")]
        CodeIsoEtatMembre,
        [EnumValueDescription("Code ISO d'un pays tiers", "TAB_M02")]
        CodeIsoEtatTiers,
        [EnumValueDescription("Type de colis", "TAB_M03")]
        TypeColis,
        [EnumValueDescription("Type de garant", "TAB_M04")]
        TypeGarant,
        [EnumValueDescription("Type de destination", "TAB_M05")]
        TypeDestination,
        [EnumValueDescription("Code des produits soumis à accises", "TAB_M06")]
        CodeProduiAccise,
        [EnumValueDescription("Catégorie de produit vinicole", "TAB_M07")]
        CategProdVinicole,
        [EnumValueDescription("Zone d'élevage", "TAB_M08")]
        ZoneElevage,
        [EnumValueDescription("Code opération vinicole", "TAB_M09")]
        CodeOperationVinicole,
        [EnumValueDescription("Mode de transport", "TAB_M10")]
        ModeTransport,
        [EnumValueDescription("Type d'organisateur de transport", "TAB_M11")]
        TypeOrgaTransport,
        /// <summary>
        /// Shares the M11 table number with TypeOrgaTransport but has its own code "TAB_M11dsa" and
        /// its own value, 11.
        /// </summary>
        [EnumValueDescription("Type organisateur transports DSA", "TAB_M11dsa")]
        TypeOrgaTransportDSA,
        [EnumValueDescription("Type d'unité de quantité", "TAB_M12")]
        TypeUniteQte,
        [EnumValueDescription("Unité de transport", "TAB_M13")]
        UniteTransport,
        [EnumValueDescription("Raisons d'annulation", "TAB_M14")]
        RaisonAnnulation,
        [EnumValueDescription("Raison de non conformité", "TAB_M16")]
        RaisonNonConformite,
        [EnumValueDescription("Conclusion générale du CDR", "TAB_M17")]
        ConclusionCRD,
        [EnumValueDescription("Type de rappel", "TAB_M18")]
        TypeDeRappel,
        [EnumValueDescription("Code d'explication", "TAB_M19")]
        CodeExplicationRetard,
        [EnumValueDescription("Type de preuve", "TAB_M21")]
        TypePreuve,
        [EnumValueDescription("Type d'évènement", "TAB_M22")]
        TypeEvenement,
        [EnumValueDescription("Type de raison alerte ou rejet", "TAB_M23")]
        TypeRaisonAlerteRejet,
        [EnumValueDescription("Type de raison d'interruption", "TAB_M24")]
        TypeRaisonInterruption,
        [EnumValueDescription("Type de rapporteur", "TAB_M25")]
        TypeRapporteur,
        /// <summary>
        /// Each circulation member has its own table code: T04, T05, or T06 for the DSA member.
        /// </summary>
        [EnumValueDescription("Type de circulation 1", "TAB_T04")]
        TypeCirculation1,
        [EnumValueDescription("Type de circulation 2", "TAB_T05")]
        TypeCirculation2,
        [EnumValueDescription("Type de circulation DSA", "TAB_T06")]
        TypeCirculationDSA,
        [EnumValueDescription("Type de Notification", "TAB_T07")]
        TypeNotification,
        [EnumValueDescription("Code produit - nomenclature", "CROI_M01")]
        CodeProduitNomenclature,
        [EnumValueDescription("Nomenclature combinée", "CROI_M02")]
        NomenclatureCombinée,
        // named by callers; no file shows its code
        CategProduitVinicole,
        /// <summary>
        /// Value 31, distinct from CodeProduiAccise (5), which is the member tied to "TAB_M06".
        /// </summary>
        CodeProduitAccise,
        ZoneViti,
        /// <summary>
        /// Value 33; unlike TypeCirculation1 and TypeCirculation2, it has no table code.
        /// </summary>
        TypeCirculation,
        // named by the movement-title GAMMA messages: the ISO codes of third countries under another name
        PaysTiers = CodeIsoEtatTiers,
    }
}
