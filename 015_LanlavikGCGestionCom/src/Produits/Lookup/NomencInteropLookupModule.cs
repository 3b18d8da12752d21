// Missing from the first commit, written from its callers (the manufacturing-order, bottling, dressing, disgorging,
// repackaging and fortification entries, which give it the product and the kind of output of the bill of materials
// through NomenclatureListeLookupFilter), in the form of the other interop lookups beside it: the list of the bills of
// materials of a product (key: the bill's id), shown by the CFGIP's list (ArticleInteropServiceProxy.OuvrirListeArtAssEn)
// and read through the article interop service (ChargerNomenclature), by its id or, typed, by its label among the
// product's bills (ChargerListeNomenclature).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    // the namespace Lanlavik.GC.GestionCom.Produits.Nomenclature hides the entity's name here
    using Nomenclature = Lanlavik.GC.GestionCom.Stock.Nomenclature;

    public class NomencInteropLookupModule : ExternalLookupModule<NomencInteropLookupModule, Nomenclature, Guid, NomenclatureListeLookupFilter>
    {
        protected override string EntityToText(Nomenclature entity)
        {
            return entity.Libelle;
        }

        protected override Nomenclature KeyToEntity(Guid key)
        {
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }
            BusinessResult res;
            ArtAssEn artAssEn = ArticleInteropServiceProxy.Instance.ChargerNomenclature(key, TypeSortie(), out res);
            ThrowBusinessResult(res);
            return artAssEn == null ? null : new Nomenclature { Id = key, Libelle = artAssEn.Libelle };
        }

        protected override Nomenclature TextToEntity(string text)
        {
            if (string.IsNullOrEmpty(text) || Entity.Params == null || GuidHelper.IsNullOrEmpty(Entity.Params.ProduitId))
            {
                return null;
            }
            BusinessResult res;
            List<Guid> nomenclatures = ArticleInteropServiceProxy.Instance.ChargerListeNomenclature(Entity.Params.ProduitId, TypeSortie(), out res);
            ThrowBusinessResult(res);
            foreach (Guid id in nomenclatures ?? new List<Guid>())
            {
                Nomenclature nomenclature = KeyToEntity(id);
                if (nomenclature != null && string.Equals(nomenclature.Libelle, text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nomenclature;
                }
            }
            return null;
        }

        protected override bool Show()
        {
            Guid produitId = Entity.Params == null ? Guid.Empty : Entity.Params.ProduitId;
            BusinessResult res;
            ArtAssEn choisie = ArticleInteropServiceProxy.Instance.OuvrirListeArtAssEn(Guid.Empty, produitId, TypeSortie(), out res);
            ThrowBusinessResult(res);
            // none chosen: the user closed the list
            if (choisie == null || GuidHelper.IsNullOrEmpty(choisie.ArtAssEnId))
            {
                return false;
            }
            AddSelection(choisie.ArtAssEnId);
            return true;
        }

        /// <summary>The code of the kind of output the callers asked for (the bill's use).</summary>
        private string TypeSortie()
        {
            return Entity.Params == null ? null : EnumHelper.GetDataValue<ProduitCst.NomencSortie>(Entity.Params.TypeSortie);
        }
    }
}
