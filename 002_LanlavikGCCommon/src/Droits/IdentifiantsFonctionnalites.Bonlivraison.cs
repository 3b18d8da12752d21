/*
 * Holds the thirteen Livraisons operation codes and the nine Retour operation codes in
 * IdentifiantsFonctionnalites.Bonlivraison. Their parent codes are in General: Livraisons is
 * LIVRAISONS and Retour is LIVRRETOUR, and neither parent value is a prefix of any code here.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Bonlivraison"
        public static class Bonlivraison
        {
            /// <summary>
            /// Livraisons codes are LIVR plus a five- or six-letter suffix, for example LIVRCREATI.
            /// </summary>
            public static readonly string LivraisonsCreation = "LIVRCREATI";
            public static readonly string LivraisonsModification = "LIVRMODIF";
            public static readonly string LivraisonsSuppression = "LIVRSUPPR";
            public static readonly string LivraisonsConsultation = "LIVRCONSU";
            public static readonly string LivraisonsEdition = "LIVREDITI";
            public static readonly string LivraisonsTransfert = "LIVRTRANSF";
            public static readonly string LivraisonsRegler = "LIVRREGLER";
            public static readonly string LivraisonsDuplication = "LIVRDUPLI";
            public static readonly string LivraisonsModificationPrixDeVente = "LIVRMODPX"; //"MODIF PRIX VENT"
            public static readonly string LivraisonsRemiseALaLigne = "LIVRREMLI";
            public static readonly string LivraisonsRemiseEnSynthese = "LIVRREMSY"; //"REM SYNTHESE"
            public static readonly string LivraisonsMasquerDesChamps = "LIVRMSQCH";
            public static readonly string LivraisonsValoriserLigneEtSynthese = "LIVRVALOR";
            public static readonly string RetourCreation = "LIVRRETCRE";
            public static readonly string RetourConsultation = "LIVRRETCON";
            public static readonly string RetourModification = "LIVRRETMOD";
            public static readonly string RetourSuppression = "LIVRRETSUP";
            /// <summary>
            /// From RetourEdition through RetourModificationPrixDeVente, the codes start with RET
            /// instead of LIVRRET. The last entry, LivraisonsRetourValoriserLigneEtSynthese,
            /// returns to LIVR.
            /// </summary>
            public static readonly string RetourEdition = "RETEDI";
            public static readonly string RetourTransfert = "RETTRANS";
            public static readonly string RetourDuplication = "RETDUPL";
            public static readonly string RetourModificationPrixDeVente = "RETMODPV"; //"MODIF PRIX VENT"
            public static readonly string LivraisonsRetourValoriserLigneEtSynthese = "LIVRTVALOR";
        }
        #endregion
    }
}
