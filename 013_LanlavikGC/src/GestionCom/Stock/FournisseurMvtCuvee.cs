namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Fournisseur de données du module cuverie
    /// </summary>
    public class FournisseurMvtCuvee : FournisseurAncetreMvtBase
    {
    }
}
