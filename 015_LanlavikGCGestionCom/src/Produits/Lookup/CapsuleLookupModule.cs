/*
 * Supplies a capsule picker: the product data provider's capsule service lists capsules filtered
 * by the current filter entity and resolves each Guid key. The filter's AfficherCode flag decides
 * whether a row shows its code or its short label.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Produits.Lookup 
{
	public class CapsuleLookupModule : UICustomLookupModule<CapsuleLookupModule, Capsule, Guid, CapsuleListeFilter>
	{
		protected override IEnumerable<Capsule> LoadEntities()
		{
			List<Capsule> listeCapsules = new List<Capsule >();
            var capsules = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerListeCapsuleFiltrees(Params.Entity);
			// When the check fails, an empty list is returned instead of any partial result.
			if (CheckBusinessResult(capsules))
			{
				listeCapsules.AddRange(capsules.Value);
			}
			return listeCapsules;
		}

		protected override string ViewToText(EntityViewBase<Capsule> view)
		{
			if (!Params.Entity.AfficherCode)
			{
				return view.Entity.LibCourt;
			}
			else
			{
				return view.Entity.Code;
			}
		}

		protected override Capsule KeyToEntity(Guid key)
		{
			BusinessResult brCap;
			Capsule capsule = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerElement(key, out brCap);
			// The capsule is returned whatever the check gives.
			CheckBusinessResult(brCap);
			return capsule;
		}


	}


}
