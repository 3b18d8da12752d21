/*
 * Provides the product-family lookup. LoadEntities takes all families or only visible ones, throws
 * on a business error, and then returns early for one special kind. Otherwise it attaches each
 * family's VinAlc and filters by the parameters in the lookup filter. KeyToEntity loads one family
 * by id. ViewToText chooses between the code and the label for display.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Lookup
{
    public class FamArtLookupModule : Windows.Lookups.UICustomLookupModule<FamArtLookupModule, FamArt, System.Guid, FamArtLookupFilter>
    {
        /// <summary>
        /// Resolved through InstanceFor on each access.
        /// </summary>
        public ProduitDataProvider produitDataProvider => InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);

        protected override IEnumerable<FamArt> LoadEntities()
        {
            IEnumerable<FamArt> famArtList;
            Lanlavik.Data.BusinessResult lBusinessResult;

            if (this.Entity.Params.VoirFamilleNonVisible)
            {
                famArtList = this.produitDataProvider.FamArtUIService.DonnerListe(out lBusinessResult).ToList();
            }
            else
            {
                //on ne veut pas afficher les familles article non visibles dans le lookup de saisie
                famArtList = this.produitDataProvider.FamArtUIService.DonnerListeVisible(out lBusinessResult).ToList();
            }
            // Thrown before any filtering, so a failed load never reaches the filters.
            this.ThrowBusinessResult(lBusinessResult);

            // This kind ignores every filter parameter and keeps only families whose type is not
            // the wine-and-alcohol family, compared ignoring case.
            if (this.CurrentKind != null &&
                this.CurrentKind.Id.Equals("GC.GestionCom.FamPdtHorsVinEtAlcool", System.StringComparison.Ordinal))
            {
                return famArtList.Cast<FamArt>().Where(famArt => !string.Equals(famArt.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, System.StringComparison.OrdinalIgnoreCase));
            }

            // calcul des filtres VinAlc uniquement si la liste doit être filtrée 
            foreach (FamArt famArt in famArtList)
            {
                // VinAlc is fetched by each family's VinAlcId. A family left with a null VinAlc
                // counts as non-wine in the filter below.
                VinAlc vinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famArt.VinAlcId, out lBusinessResult);
                //il vaut mieux passer par set car IsClean et PropertyChange seront modifiés
                famArt.VinAlc = vinAlc;
                
            }

            //filtrer liste pour on-the-fly sur appellation uniquement
            HashSet<int> hashSetAppellationINAO;
            // The set gives fast membership tests. In the returned filter each condition is
            // skipped when its parameter is unset. TypeArticle Vin keeps families that have a
            // VinAlc, and Standard keeps those without one. EstMillesime and EstReserve must equal
            // the VinAlc value. VCI families require AfficherFamilleVCI. A non-empty appellation
            // list keeps only families whose VinAlc InaoAppelationId is in it: with [12], id 12 is
            // kept, while a null id or no VinAlc is dropped. The Where is lazy, so Params are read
            // when the caller enumerates it.
            if (!this.Entity.Params.ListeAppellationINAO.IsNullOrEmpty())
            {
                hashSetAppellationINAO = new HashSet<int>(this.Entity.Params.ListeAppellationINAO);
            }
            else { hashSetAppellationINAO = new HashSet<int>(); }

            // filtrage sur VinAlc et Familles
            return famArtList.Where(f => (
                        (this.Entity.Params.TypeArticle == null || (this.Entity.Params.TypeArticle == ProduitCst.TypeArticle.Vin) == (f.VinAlc != null)) && //Vin($) xor FamArt($$$)

                       (this.Entity.Params.EstMillesime == f.VinAlc?.Millesime || this.Entity.Params.EstMillesime == null) &&
                       (this.Entity.Params.EstReserve == f.VinAlc?.EstReserve || this.Entity.Params.EstReserve == null) &&
                       (this.Entity.Params.AfficherFamilleVCI || !f.EstFamilleVCI) &&
                    (!this.Entity.Params.ListeAppellationINAO.IsNullOrEmpty() ? (f.VinAlc != null ? (f.VinAlc.InaoAppelationId.HasValue ? hashSetAppellationINAO.Contains(f.VinAlc.InaoAppelationId.Value) : false) : false) : true)
            ));
        }

        protected override FamArt KeyToEntity(System.Guid key)
        {
            // Throws on a business error before returning the family.
            FamArt famArt = this.produitDataProvider.FamArtUIService.DonnerElement(key, out BusinessResult lBusinessResult);
            this.ThrowBusinessResult(lBusinessResult);
            return famArt;
        }

        protected override string ViewToText(EntityViewBase<FamArt> view)
        {
            // Extended selection or AfficherCode shows the Code; otherwise the Libelle is shown.
            if (base.SelectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Extended || this.Entity.Params.AfficherCode)
                return view.Entity.Code;

            return view.Entity.Libelle;
        }
    }
}
