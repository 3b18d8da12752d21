/*
 * Static string constants whose values equal their own field names exactly.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
    public class GestionComDroitCst
    {
        /// <summary>
        /// static readonly rather than const, so callers read the value from this assembly at run
        /// time instead of having it copied into their own code at compile time.
        /// </summary>
        public static readonly string MouvementCuveeFenetre = "MouvementCuveeFenetre";
        
        /// <summary>
        /// Changing one of these strings changes what every caller receives, so keep each value
        /// identical to its field name unless all users of it are updated.
        /// </summary>
        public static readonly string CuveeFenetre = "CuveeFenetre";
        public static readonly string FactureAchatFenetre = "FactureAchatFenetre";
        public static readonly string BonCommandeAchatFenetre = "BonCommandeAchatFenetre";
        public static readonly string TPVCaisseOuvertureFenetre = "TPVCaisseOuvertureFenetre";
        public static readonly string TPVCaisseClotureFenetre = "TPVCaisseClotureFenetre";
        public static readonly string TPVMvtEspeceFenetre = "TPVMvtEspeceFenetre";
        public static readonly string TPVTicketFenetre = "TPVTicketFenetre";
        public static readonly string TPVEdition = "TPVEdition";
        public static readonly string TPVEditionCentral = "TPVEditionCentral";
        public static readonly string TPVTicketParametre = "TPVTicketParametre";
    }
}
