// Missing from the first commit, written from its caller (the shipment entry's pallet entry: creating, changing or looking through pallets): the proxy of SaisiePalettisationForm, opened modal on its parameter by the form's own OuvrirSaisieEnModale.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisiePalettisationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisiePalettisationForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the pallet entry modal on its parameter; gives how it closed.</summary>
        public DialogResult OuvrirSaisieEnModale(object param)
        {
            var form = new SaisiePalettisationForm();
            FormInstance = form;
            return form.OuvrirSaisieEnModale(param);
        }
    }
}
