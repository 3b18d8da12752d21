using System;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// What the till ticket hands to its payment screen: the ticket to pay, its site, whether it is invoiced, the payment
    /// mode chosen on the ticket (amount mode) and the customer display to show the total on.
    /// </summary>
    public class ParamReglementUI
    {
        public ParamReglementUI(IObjectProvider contexte)
        {
            this.Contexte = contexte;
        }

        /// <summary>The caller's context, which holds the payment screen's module.</summary>
        public IObjectProvider Contexte { get; private set; }

        public Guid SiteId { get; set; }

        public DocumentUI DocumentUI { get; set; }

        public bool EstFacture { get; set; }

        public bool UtiliseAfficheurClient { get; set; }

        public IManagerAfficheur ManagerAfficheurClient { get; set; }

        public ModeReglement ModeReglement { get; set; }

        public ModeSaisieReglementEnum ModeSaisieReglementEnum { get; set; }
    }
}
