// Missing from the first commit, written from its callers (part 015's lot, inventory and product-family screens, which
// open the inventory entry window on the products chosen): the proxy of that window of GC.GestionCom.UI, found by its
// name; the window itself checks the selection before it opens.
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireFormProxy : UIFormProxyBase
    {
        private static readonly SaisieInventaireFormProxy _instance = new SaisieInventaireFormProxy();

        public static SaisieInventaireFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieInventaireForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the inventory entry on these products (the window's own OuvrirAvecSelectionProduits).</summary>
        public void OuvrirAvecSelectionProduits(List<Guid> listeProduitId)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("OuvrirAvecSelectionProduits").Invoke(form, new object[] { listeProduitId });
        }
    }
}
