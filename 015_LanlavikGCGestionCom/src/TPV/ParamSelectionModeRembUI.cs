using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Paramètres échangés avec la fenêtre de sélection du mode de remboursement : le site en entrée, le mode choisi en retour.
    /// </summary>
    public class ParamSelectionModeRembUI
    {
        public ParamSelectionModeRembUI(IObjectProvider contexte)
        {
            this.Contexte = contexte;
        }

        /// <summary>Contexte de l'appelant, qui fournit le module de la fenêtre.</summary>
        public IObjectProvider Contexte { get; private set; }

        /// <summary>Site dont on propose les modes de règlement TPV.</summary>
        public Guid SiteId { get; set; }

        /// <summary>Code du mode de remboursement choisi.</summary>
        public string ModeReglementCode { get; set; }
    }
}
