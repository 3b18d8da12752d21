// Missing from the first commit, written from its callers (the inventory entry, which opens the grid of several inventory
// lines to enter them at once, or to complete the incomplete ones): the proxy of SaisieInventaireTableauDetailForm; it opens
// the form modal on the inventory and the lines, and gives back the lines entered (null when the form is not validated).
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireTableauDetailFormProxy : UIFormProxyBase
    {
        private static readonly SaisieInventaireTableauDetailFormProxy _instance = new SaisieInventaireTableauDetailFormProxy();

        public static SaisieInventaireTableauDetailFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieInventaireTableauDetailForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the grid of lines modal; the lines entered come back when the form is validated.</summary>
        public DialogResult ShowModal(Inventaire inventaire, List<InventaireDetail> listeInventaireDetail, out List<InventaireDetail> resultat)
        {
            var form = new SaisieInventaireTableauDetailForm();
            FormInstance = form;
            return form.ShowModal(inventaire, listeInventaireDetail, out resultat);
        }
    }
}
