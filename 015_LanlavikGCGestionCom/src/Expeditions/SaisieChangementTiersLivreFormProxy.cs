// Missing from the first commit, written from its caller (the shipment entry's change of the delivered party): the proxy of SaisieChangementTiersLivreForm, opened modal by the form's own ShowModal, which gives the delivered party chosen.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieChangementTiersLivreFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieChangementTiersLivreForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the choice of the delivered party modal; gives how it closed and the party chosen.</summary>
        public DialogResult ShowModal(out Guid tiersLivreId)
        {
            var form = new SaisieChangementTiersLivreForm();
            FormInstance = form;
            return form.ShowModal(out tiersLivreId);
        }
    }
}
