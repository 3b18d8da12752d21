namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;

    /// <summary>
    /// pseudo-classe contenant sous forme de dictionnaire les donnes pour le MvtComptaMat de CapsuleAchatTransformation
    /// </summary>
    public class FournisseurCapsuleAchatMvtComptaMat : FournisseurAncetreMvtBase
    {
        /// <summary>
        /// Titre du MvtComptaMat
        /// </summary>
        public string LibelleTitreMvt
        {
            // Movement title used with the piece reference and DAA/DSA number to build the
            // tax-register piece reference.
            get;

            set;
        }
    }
}
