using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Builds the inventory grouping criteria: family and product first, then the code composition
    /// elements, then the warehouse when several are used.
    /// </summary>
    public class CritereRgpInventaireUILookupModule : UICustomLookupModule<CritereRgpInventaireUILookupModule, CritereRgpInventaireUI, string, CritereRgpInventaireUIFilter>
    {
        /// <summary>
        /// This list belongs to the instance and is replaced by a new list on each load.
        /// </summary>
        private List<CritereRgpInventaireUI> _listeCriteres = new List<CritereRgpInventaireUI>();
        //la liste des compositions de code pourra être statique après avoir été instanciée au moins une fois
        private static List<CompoCodeElement> _listeCompoCode = null;

        protected override IEnumerable<CritereRgpInventaireUI> LoadEntities()
        {
            var libelleFamille = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.RegroupementFamille");
            var libelleArticle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.RegroupementArticle");
            var libelleDepot = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.RegroupementDepot");

            //on vide les éventuelles données des chargements précédents
            _listeCriteres = new List<CritereRgpInventaireUI>();

            _listeCriteres.Add(new CritereRgpInventaireUI { Libelle = libelleFamille, Correspondance = "LibelleFamille" });
            _listeCriteres.Add(new CritereRgpInventaireUI { Libelle = libelleArticle, Correspondance = "CodeProduit" });

            //on récupère la composition du code et on ajoute les éléments éligibles à la liste des critères
            if (_listeCompoCode == null)
            {
                BusinessResult overallResult;
                // The code composition is fetched once and kept for later loads; if the call
                // fails, the field has already been assigned before the error is thrown.
                _listeCompoCode = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out overallResult);
                if (!overallResult.IsSuccess)
                {
                    ThrowBusinessResult(overallResult);
                }
            }

            if (_listeCompoCode != null)
            {
                foreach (CompoCodeElement elementCode in _listeCompoCode)
                {
                    CritereRgpInventaireUI critere = new CritereRgpInventaireUI();
                    critere.Libelle = elementCode.Libelle;
                    // Only packaging, cuvée and vintage elements get a property to group on; other
                    // element types are skipped by the empty check below.
                    switch (elementCode.TypeElt)
                    {
                        case Produits.ProduitCst.CompoCodeNotion.Conditionnement:
                            critere.Correspondance = "LibelleConditionnement";
                            break;
                        case Produits.ProduitCst.CompoCodeNotion.Cuvee:
                            critere.Correspondance = "LibelleCuvee";
                            break;
                        case Produits.ProduitCst.CompoCodeNotion.Millesime:
                            critere.Correspondance = "CodeMillesime";
                            break;
                    }
                    if (!string.IsNullOrEmpty(critere.Correspondance))
                    {
                        _listeCriteres.Add(critere);
                    }
                }
            }

            if (Entity.Params.EstMultiDepot)
            {
                _listeCriteres.Add(new CritereRgpInventaireUI { Libelle = libelleDepot, Correspondance = "CodeDepot" });
            }

            //on retire les critères qui ne doivent pas apparaître de la liste et on retourne la liste des critères
            if (Entity.Params.CriteresAExclure.Count > 0)
            {
                // Each exclusion removes at most one criterion, the first one with that
                // Correspondance.
                foreach (string critere in Entity.Params.CriteresAExclure)
                {
                    var critereAExclure = _listeCriteres.FirstOrDefault(l => l.Correspondance == critere);
                    if (critereAExclure != null)
                    {
                        _listeCriteres.Remove(critereAExclure);
                    }
                }
            }
            // A later load builds a new list, so the collection that callers hold is not changed.
            return _listeCriteres;
        }

        protected override CritereRgpInventaireUI KeyToEntity(string key)
        {
            // Reloads the list first so the key is resolved against the current filter; an
            // excluded or unknown key gives null.
            LoadEntities();
            var critereRgp = _listeCriteres.FirstOrDefault(c => c.Correspondance == key);
            return critereRgp;
        }

        protected override string ViewToText(EntityViewBase<CritereRgpInventaireUI> view)
        {
            return view.Entity.Libelle;
        }
    }
}
