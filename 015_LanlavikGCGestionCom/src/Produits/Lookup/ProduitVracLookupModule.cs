/*
 * Serves a lookup of FamArtListe entities keyed by Guid, taking parameters from
 * ProduitVracLookupParams. LoadEntities gets the visible list from ProduitVracVinAlcUIService,
 * drops VCI families unless the parameters allow them, then applies the optional Filtrer
 * predicate. KeyToEntity reads a single element, and each entry is displayed as its Libelle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    [DataContract]
    public class ProduitVracLookupParams
    {
        /// <summary>
        /// Has no DataMember attribute, so only AfficherFamilleVCI takes part in data contract
        /// serialization.
        /// </summary>
        public Func<FamArtListe, bool> Filtrer { get; set; }

        [DataMember]
        public bool AfficherFamilleVCI { get; set; }
    }

    public class ProduitVracLookupModule : UICustomLookupModule<ProduitVracLookupModule, FamArtListe, Guid, ProduitVracLookupParams>
    {
        protected override IEnumerable<FamArtListe> LoadEntities()
        {
            var liste = new List<FamArtListe>();
            var result = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitVracVinAlcUIService.DonnerListeVisible();
            // A failed check or an empty result gives an empty list. Example: with
            // AfficherFamilleVCI false and Filtrer null, every family that is not VCI is kept.
            if (CheckBusinessResult(result) && result.Value.IsNotNullOrEmpty())
            {
                foreach (var famille in result.Value.Where(f => Params.Entity.AfficherFamilleVCI || !f.EstFamilleVCI))
                {
                    if (Params.Entity.Filtrer != null)
                    {
                        if (Params.Entity.Filtrer(famille))
                        {
                            liste.Add(famille);
                        }
                    }
                    else
                    {
                        liste.Add(famille);
                    }
                }
            }
            return liste;
        }

        protected override FamArtListe KeyToEntity(Guid key)
        {
            Data.BusinessResult resultat;
            var description = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitVracVinAlcUIService.DonnerElement(key, out resultat);
            // Unlike LoadEntities, which quietly returns an empty list, a failure here is passed
            // to ThrowBusinessResult before the element is returned.
            ThrowBusinessResult(resultat);
            return description;
        }

        protected override string ViewToText(EntityViewBase<FamArtListe> view)
        {
            return view.Entity.Libelle;
        }
    }
}
