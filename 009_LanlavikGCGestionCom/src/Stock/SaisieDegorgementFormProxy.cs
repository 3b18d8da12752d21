// Missing from the first commit, written from its callers (part 015's disgorging entry, whose save sends the focus back to the
// bottle counts when the volumes disagree): the proxy of that window of GC.GestionCom.UI, found by its name; the focus moves
// are asked of the window it opened.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDegorgementFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieDegorgementForm, GC.GestionCom.UI"; }
        }

        /// <summary>Met le focus sur le nombre de bouteilles à dégorger de la fenêtre ouverte.</summary>
        public void DonnerFocusNbBouteillesADegorger()
        {
            AppelerFenetre("DonnerFocusNbBouteillesADegorger");
        }

        /// <summary>Met le focus sur le nombre de bouteilles dégorgées de la fenêtre ouverte.</summary>
        public void DonnerFocusNbBouteillesDegorge()
        {
            AppelerFenetre("DonnerFocusNbBouteillesDegorge");
        }

        private void AppelerFenetre(string methode)
        {
            object fenetre = GetInstance();
            if (fenetre != null)
            {
                fenetre.GetType().GetMethod(methode, Type.EmptyTypes).Invoke(fenetre, null);
            }
        }
    }
}
