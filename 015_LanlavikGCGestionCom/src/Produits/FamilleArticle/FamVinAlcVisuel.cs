/*
 * Pairs a FamArt with a list of DroitsTaxesDouaneVisuel items and uses the family's Id as the key
 * of the pair.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public class FamVinAlcVisuel
    {
        private List<DroitsTaxesDouaneVisuel> _droitsTaxesVisuels = new List<DroitsTaxesDouaneVisuel>();

        [KeyAttribute()]
        public Guid FamVinAlcVisuelId
        {
            // Falls back to Guid.Empty while no family is assigned, so the key follows whatever
            // FamilleArticle currently holds.
            get
            {
                if (FamilleArticle != null)
                {
                    return FamilleArticle.Id;
                }

                return Guid.Empty;
            }
        }

        public FamArt FamilleArticle { get; set; }

        /// <summary>
        /// The list exists from construction and can only be replaced inside the class, so callers
        /// fill the existing list.
        /// </summary>
        public List<DroitsTaxesDouaneVisuel> DroitsTaxesVisuels
        {
            get { return _droitsTaxesVisuels; }
            private set { _droitsTaxesVisuels = value; }
        }

    }
}
