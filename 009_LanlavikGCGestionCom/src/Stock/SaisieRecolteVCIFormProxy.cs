// Missing from the first commit, written from its caller (part 015's harvest entry, which opens the reserve-volume (VCI)
// entry of a harvest line modal and takes back the line entered): the proxy of that window of GC.GestionCom.UI, found by
// its name; the window's own LancerSaisieRecolteVCI opens it and gives the line, or null when nothing was entered.
using System;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRecolteVCIFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCIForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the VCI entry modal on these parameters; the harvest line entered, or null.</summary>
        public RecolteDetail LancerSaisieRecolteVCI(ParamSaisieRecolteVCIUI paramSaisieRecolteVCIUI, DialogHostButton dialogHostButton)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return (RecolteDetail)formType.GetMethod("LancerSaisieRecolteVCI").Invoke(form, new object[] { paramSaisieRecolteVCIUI, dialogHostButton });
        }
    }
}
