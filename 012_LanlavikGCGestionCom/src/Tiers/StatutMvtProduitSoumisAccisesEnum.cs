using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enumérateur des statuts d'un tiers pour les mouvements de produits soumis à accises
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeStatutMvtAccise")]
    public enum StatutMvtProduitSoumisAccisesEnum
    {
        /// <summary>
        /// Aucun statut pour ce tiers en circulation interne (Ex : Collaborateur, représentant . . .)
        /// </summary>
        [EnumValueDescription("AUCUN", "AUCUN")]
        Aucun = 0,

        /// <summary>
        /// OPERATEUR ENREGISTRE
        /// </summary>
        [EnumValueDescription("ENREG", "ENREG")]
        OperateurEnregistre = 1,

        /// <summary>
        /// AGREE
        /// </summary>
        [EnumValueDescription("AGREE", "AGREE")]
        Entrepositaire = 2,

        /// <summary>
        /// OPERATEUR NON ENREGISTRE
        /// </summary>
        [EnumValueDescription("NONEN", "NONEN")]
        OperateurNonEnregistre = 3,

        // named by callers; no file shows its code
        [EnumValueDescription("NONENV", "NONENV")]
        NonEnvoye = 4,

        // named by callers (the record's excise view and UI rules); no file shows their codes: the names stand as codes.
        // Neutre: no status, as Aucun.
        [EnumValueDescription("AUCUN", "AUCUN")]
        Neutre = Aucun,
        [EnumValueDescription("ENGSURSIS", "ENGSURSIS")]
        EngagementSursis = 5,
        [EnumValueDescription("STATUTUE", "STATUTUE")]
        StatutUE = 6,
        [EnumValueDescription("STATUTFR", "STATUTFR")]
        StatutFR = 7,
        // named by the customer/supplier record (015); no file shows their codes: a registered operator (Operateur), an
        // exempt one, and no excise status (NonSoumis, as Aucun)
        [EnumValueDescription("ENREG", "ENREG")]
        Operateur = OperateurEnregistre,
        [EnumValueDescription("EXONERE", "EXONERE")]
        OperateurExonere = 8,
        [EnumValueDescription("AUCUN", "AUCUN")]
        NonSoumis = Aucun,
        // named by the record's transformation (015), a till customer's status: not subject, as Aucun
        [EnumValueDescription("AUCUN", "AUCUN")]
        Non = Aucun,
        // named by the grouped update of customers/suppliers (015): the statuses it offers a drinks retailer and the one it
        // moves from when a third party becomes one; no file shows their codes: the names stand as codes
        [EnumValueDescription("SaisieEnCours", "SaisieEnCours")]
        SaisieEnCours = 9,
        [EnumValueDescription("NonEditeEntrepositaireAgreeTigf", "NonEditeEntrepositaireAgreeTigf")]
        NonEditeEntrepositaireAgreeTigf = 10,
        [EnumValueDescription("EnCoursDEdition", "EnCoursDEdition")]
        EnCoursDEdition = 11,
        [EnumValueDescription("EditeRefusTotalOuPartielAdmin", "EditeRefusTotalOuPartielAdmin")]
        EditeRefusTotalOuPartielAdmin = 12
    }
}
