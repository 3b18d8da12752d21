/*
 * Supplies a product characteristic picker keyed by code string, with every lookup scoped by the
 * filter entity's Objet. Both the full list and single-key resolution go through the ProduitCarac
 * service for that notion, and rows display their Libelle.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class ProduitCaracLookupModule : UICustomLookupModule<ProduitCaracLookupModule, ProduitCarac, string, ProduitCaracFilter>
    {
		#region FindByCode
		public ProduitDataProvider ProduitDataProvider
		{
			get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
		}

		protected override ProduitCarac KeyToEntity(string key)
		{
			var resultat = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(key, Params.Entity.Objet);
			// Value is returned after the check whatever its outcome, as LoadEntities also does.
			CheckBusinessResult(resultat);
			return resultat.Value;
		}

		protected override string EntityToKey(ProduitCarac entity)
		{
			// A null entity maps to an empty key instead of failing on the Code read.
			if (entity == null)
			{
				return string.Empty;
			}
			
			return entity.Code;
		}

		protected override IEnumerable<ProduitCarac> LoadEntities()
		{
			var resultat = ProduitDataProvider.ProduitCaracUIService.DonnerListeSuivantNotion(Params.Entity.Objet);
			CheckBusinessResult(resultat);
			return resultat.Value;
		}

		protected override string ViewToText(EntityViewBase<ProduitCarac> view)
		{
			return view.Entity.Libelle;
		}
		#endregion
	}
}
