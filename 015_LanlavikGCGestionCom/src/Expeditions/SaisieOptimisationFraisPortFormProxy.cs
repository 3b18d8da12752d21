// Missing from the first commit, written from its caller (the document interop manager's carriage-cost optimisation of a document): the proxy of SaisieOptimisationFraisPortForm, opened modal on its parameter (ParamOptimisationFraisPort, whose RetourCalcul the form fills) with the buttons asked.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieOptimisationFraisPortFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieOptimisationFraisPortForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieOptimisationFraisPortForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
