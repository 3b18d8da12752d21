/*
 * Provider for the DegustFam transformations; adds nothing to FournisseurAncetreMvtBase.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurDegustFamMvtComptaMat : FournisseurAncetreMvtBase
    {
        public FournisseurDegustFamMvtComptaMat()
            : base() { }
    }
}
