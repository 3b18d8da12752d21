namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;

    /// <summary>
    /// Classe permettant de transporter   sous forme de dictionnaire les donnes pour le MvtComptaMat de MvtStockDetailTransformation
    /// </summary>
    public class FournisseurCapsuleDestructionMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
