// Members of what remains to do after the cellar register is switched on, that part 014's RegistreCaveService fills and
// part 009's ActivationModuleDataProvider reads: whether lots exist, and the Champagne families, article codes and
// products (the three lists start empty).
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ResteAFaireSuiteActivationRegistreDeCave
    {
        [DataMember] public bool ExisteLot { get; set; }
        [DataMember] public List<FamArt> ListeFamilleChampagne { get; set; } = new List<FamArt>();
        [DataMember] public List<string> ListeCodeArticleChampagne { get; set; } = new List<string>();
        [DataMember] public List<ProduitBase> ListeProduitChampagne { get; set; } = new List<ProduitBase>();
    }
}
