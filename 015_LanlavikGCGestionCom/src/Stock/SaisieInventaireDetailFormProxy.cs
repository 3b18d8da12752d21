// Missing from the first commit, written from its callers (the inventory entry, which opens the entry of one inventory line
// to create or change it): the proxy of SaisieInventaireDetailForm; it opens the form modal on the inventory and the line,
// and gives back the line entered (null when the form is not validated).
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireDetailFormProxy : UIFormProxyBase
    {
        private static readonly SaisieInventaireDetailFormProxy _instance = new SaisieInventaireDetailFormProxy();

        public static SaisieInventaireDetailFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieInventaireDetailForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the entry of the line modal; the line entered comes back when the form is validated.</summary>
        public DialogResult ShowModal(Inventaire inventaire, InventaireDetail ligneInventaire, out InventaireDetail resultat)
        {
            var form = new SaisieInventaireDetailForm();
            FormInstance = form;
            return form.ShowModal(inventaire, ligneInventaire, out resultat);
        }
    }
}
