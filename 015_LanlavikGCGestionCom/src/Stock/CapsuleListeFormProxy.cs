// Missing from the first commit, written from its callers (the capsule purchase entry, which lets the user tick the
// capsules of the purchase): the proxy of CapsuleListeForm, opened modal on the capsules to show, those already on the
// purchase (ticked) and those whose lines hold a quantity (they cannot be unticked); it gives back the capsules ticked.
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class CapsuleListeFormProxy : UIFormProxyBase
    {
        private static readonly CapsuleListeFormProxy _instance = new CapsuleListeFormProxy();

        public static CapsuleListeFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(CapsuleListeForm).AssemblyQualifiedName; }
        }

        /// <summary>Shows the list modal; on OK, listeSelectionnee holds the capsules ticked (else it is empty).</summary>
        public DialogResult ShowModal(List<Capsule> listeACharger, List<Capsule> listeCapsulesCochees, List<Capsule> listeCapsulesNonModifiables, out List<Capsule> listeSelectionnee)
        {
            var form = new CapsuleListeForm();
            FormInstance = form;
            form.Module.ChargerListe(listeACharger, listeCapsulesCochees, listeCapsulesNonModifiables);
            DialogResult resultat = form.ShowDialog(DialogHostButton.OkCancel);
            listeSelectionnee = new List<Capsule>();
            if (resultat == DialogResult.Ok)
            {
                form.Module.AffecterListe(out listeSelectionnee);
            }
            return resultat;
        }
    }
}
