using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Differents critères pour expliquer une justification d'écart ou un rapprochement avec
    /// une pièce de mouvement différent de la pièce par défaut
    /// </summary>
    [Flags]
    public enum JustifEcartMvtEnum
    {
        /// <summary>
        /// Flags, so several reasons combine, e.g. DateMvtRetroactif | DegreDifferent = 8 + 16 =
        /// 24. None, 0, means no reason. Bit 2 belongs to no member, because ArticleInutilisable is
        /// 1 and the next member is 4, so a value with that bit set has no name.
        /// </summary>
        None = 0,

        /// <summary>
        /// Produit inutilisable
        /// </summary>
        ArticleInutilisable = 1,

        /// <summary>
        /// Mouvement divers non recopié en comptabilité matiére
        /// </summary>
        MvtDiversNonCocheComptaMat = 4,

        /// <summary>
        /// Date du mouvement rétroactif par rapport à la date du stock
        /// </summary>
        DateMvtRetroactif = 8,

        /// <summary>
        /// Le degré de la pièce est différent de celui du stock
        /// </summary>
        DegreDifferent = 16,

        /// <summary>
        /// On prend la pièce d'écart d'inventaire (si elle existe) des mouvements1
        /// afin de rapprocher directement l'écart
        /// </summary>
        EcartInventaire = 32,

        /// <summary>
        /// La pièce de contre-écriture. Permet de rapprocher l'écart
        /// sans alimenter les différentes tables (justif écart, mvtensuiterecolte)
        /// </summary>
        ContreEcriture = 64,

        /// <summary>
        /// Pièce de mouvement division diverse qui va permettre de rapprocher un
        /// écart venant d'un inventaire de perte de stock annuel
        /// </summary>
        InventairePerteAnnuel = 128,

        /// <summary>
        /// Il s'agit d'un transfert entre dépot (le dépot ou se trouve le stock
        /// est appelé dépot 2)
        /// </summary>
        TransfertEntreDepot = 256,

        /// <summary>
        /// Il s'agit d'un document de réintégration
        /// </summary>
        DocumentReintegration = 512,

        /// <summary>
        /// Il s'agit d'un document traitant de champage avec un type de commercialisation différent de standard
        /// </summary>
        ChampagneEtTYpeCommercialisationStandard = 1024,
        // named by callers; no file shows its code
        ChampagneAvecRemboursement = 2048,
        DateNonRenseignee = 4096,
        Degre = 8192,
        DifferenceMois = 16384,
        EcartTransfertDepts = 32768,
        InventaireSansDetail = 65536,
        MouvementSuiteInventaireGC = 131072,
        MvtDiversSansDRM = 262144,
        MvtSuiteInventaire = 524288,
        ProduitNonUtilisable = 1048576,
    }
}
