using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe permettant de fournir les informations nécessaires à la transformation d'un mouvement de fabrication en un mouvement de CMAT.
    /// </summary>
    public class FournisseurFabricationMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
