// Missing from the first commit, written from its callers (the movement-title entry and view of part 015): the sizes of the
// movement-title fields. The carrier's name takes the size that the title's GAMMA messages give it (TitreMouvementGammaUIService
// cuts the carrier's name to 182 characters for the MFR815/MFR1004 transporter and the Concerto carrier).
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class TailleDonnees
    {
        public const int TITRE_MOUVEMENT_NOM_TRANSPORTEUR_TAILLE = 182;
    }
}
