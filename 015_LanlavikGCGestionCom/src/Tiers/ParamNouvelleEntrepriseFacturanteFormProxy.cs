// Missing from the first commit, written from its caller (SaisieEntrepriseFacturanteModule, which asks, when a new invoicing
// company is saved, for the settings to take from a model company and reads the answer): the proxy of
// ParamNouvelleEntrepriseFacturanteForm, opened modal on the new company's settings (ParamNouvelleEntrepriseFacturanteUI);
// it keeps the form it opened so that HasInstance/GetInstance show it.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamNouvelleEntrepriseFacturanteFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(ParamNouvelleEntrepriseFacturanteForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on the new company's settings, which it fills when confirmed.</summary>
        public DialogResult ShowModal(ParamNouvelleEntrepriseFacturanteUI paramNouvelleEntrepriseUI)
        {
            var form = new ParamNouvelleEntrepriseFacturanteForm();
            FormInstance = form;
            return form.ShowModal(paramNouvelleEntrepriseUI);
        }
    }
}
