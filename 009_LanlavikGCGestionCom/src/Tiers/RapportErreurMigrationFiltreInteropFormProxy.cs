// Missing from the first commit, written from its caller (part 015's customer/supplier works module, which shows the filters
// of the former screens that it could not migrate): the proxy of GC.GestionCom.UI's RapportErreurMigrationFiltreInteropForm,
// the report opened on those filters (handed to the form as its parameter), modal, with the buttons asked for.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class RapportErreurMigrationFiltreInteropFormProxy : UIFormProxyBase
    {
        private static readonly RapportErreurMigrationFiltreInteropFormProxy _instance = new RapportErreurMigrationFiltreInteropFormProxy();

        public static RapportErreurMigrationFiltreInteropFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.RapportErreurMigrationFiltreInteropForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the report on these filters with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(IEnumerable<FiltreInterop> filtresNonMigres, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { filtresNonMigres });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
