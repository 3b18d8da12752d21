// Missing from the first commit, written from its caller (the harvest entry, which opens the manipulations of a harvest
// line in a dialog on the line's manipulation views, ticked in place): the proxy of ManipulationForm, whose ParamChanged
// handler takes that list.
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolte;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ManipulationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ManipulationForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the manipulations' dialog on the line's manipulation views.</summary>
        public DialogResult ShowDialog(List<ManipulationView> listeManipulations)
        {
            return GetSpecificDialogResult(base.ShowDialog(listeManipulations));
        }
    }
}
