// Missing from the first commit, written from its caller (the shipment entry's list of a parcel's or a pallet's SSCC numbers): the proxy of SaisieNrSSCCForm, opened modal on its parameter (ParamAfficherListeSSCC) with OK and Cancel.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieNrSSCCFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieNrSSCCForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with OK and Cancel; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieNrSSCCForm();
            FormInstance = form;
            return form.ShowDialog(param, DialogHostButton.OkCancel);
        }
    }
}
