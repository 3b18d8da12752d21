using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Paramètres de la recherche des statuts de mouvement de produits soumis à accises : les statuts proposés
    /// (liste vide : tous les statuts).
    /// </summary>
    public class StatutMvtProduitSoumisAccisesParams
    {
        private readonly List<StatutMvtProduitSoumisAccisesEnum> _statutMvtProduitSoumisAccises = new List<StatutMvtProduitSoumisAccisesEnum>();

        public List<StatutMvtProduitSoumisAccisesEnum> StatutMvtProduitSoumisAccises { get { return _statutMvtProduitSoumisAccises; } }
    }
}
