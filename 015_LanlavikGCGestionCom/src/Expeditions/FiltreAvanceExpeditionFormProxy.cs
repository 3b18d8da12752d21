// Missing from the first commit, written from its caller (the shipment selection's advanced-filter command): the proxy of
// FiltreAvanceExpeditionForm, opened modal on its parameter (the criteria, which the form gives back on OK) with OK and Cancel.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class FiltreAvanceExpeditionFormProxy : UIFormProxyBase
    {
        private static readonly FiltreAvanceExpeditionFormProxy _instance = new FiltreAvanceExpeditionFormProxy();

        public static FiltreAvanceExpeditionFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(FiltreAvanceExpeditionForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the advanced filter modal on its criteria; OK gives them back in the parameter.</summary>
        public DialogResult ShowDialog(ParamFiltreAvanceExpedition param)
        {
            var form = new FiltreAvanceExpeditionForm();
            FormInstance = form;
            return form.ShowDialog(param, DialogHostButton.OkCancel);
        }
    }
}
