/*
 * Query cache of Produit entries keyed by Guid, adding nothing to RequeteCacheBase.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	public class ProduitRequeteCache : RequeteCacheBase<Guid, Produit>
	{
        public ProduitRequeteCache()
            : base()
        {
        }
	}
}
