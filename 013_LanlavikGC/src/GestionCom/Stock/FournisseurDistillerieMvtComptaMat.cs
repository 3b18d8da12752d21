using Lanlavik.GC.ComptaMat.ExternalEntities;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe utilisée par l'assitant Distillerie qui préparera les mouvements de MvtComptaMat et MvtStock nécessaires à la distillerie
    /// </summary>
    public class FournisseurDistillerieMvtComptaMat : FournisseurAncetreMvtBase
    {
        /// <summary>
        /// LibelleTitreMvt utilisé pour concaténer un titre mouvement à la pieceReference
        /// </summary>
        public string LibelleTitreMvt { get; set; }
    }
}
