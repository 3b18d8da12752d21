// GC's own code, written from its callers (the manufacturing entry: SaisieFabricationModule and FabricationUIView, which
// check a supply's packaging and capsule): the packaging of a supply of a consumption line, and its capsule when the
// supply's product is a capsule (a capsule is keyed by its product).
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoFournitureView
    {
        /// <summary>The supply's packaging (none while no packaging is entered).</summary>
        public Conditionnement Conditionnement
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(CondiId) || Module == null)
                {
                    return null;
                }
                BusinessResult businessResult;
                Conditionnement conditionnement = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(CondiId.Value, out businessResult);
                ThrowBusinessResult(businessResult);
                return conditionnement;
            }
        }

        /// <summary>The capsule the supply's product is, when it is a capsule.</summary>
        public Capsule Capsule
        {
            get
            {
                Produit produit = Produit;
                if (produit == null || produit.TypeProduitId != ProduitCst.TypeProduit.CAPSULE)
                {
                    return null;
                }
                BusinessResult businessResult;
                Capsule capsule = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerElement(ProduitId, out businessResult);
                ThrowBusinessResult(businessResult);
                return capsule;
            }
        }
    }
}
