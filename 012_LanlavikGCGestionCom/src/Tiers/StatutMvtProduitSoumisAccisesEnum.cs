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
        NonEnvoye = 4
    }
}
