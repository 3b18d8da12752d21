/*
 * List module for products: InitialiserListeProduits loads the given list into the inherited
 * CurrentEntities collection.
 */
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.UIContracts;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class ListeProduitsEnvoiConnecteurModule : UIListModule<ProduitBase>
    {
        public void InitialiserListeProduits(List<ProduitBase> listeProduits)
        {
            CurrentEntities.LoadFrom(listeProduits);
        }
    }
}
