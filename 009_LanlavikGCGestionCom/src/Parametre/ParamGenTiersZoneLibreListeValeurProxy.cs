// Missing from the first commit, written from its caller (part 015's ValeursZoneLibreListeLookupModule): the proxy of
// GC.GestionCom.UI's ParamGenTiersZoneLibreListeValeur, opened modal on a free field (its id and name).
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class ParamGenTiersZoneLibreListeValeurProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.ParamGenTiersZoneLibreListeValeur, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the values of the free field modal and gives the result.</summary>
        public DialogResult ShowDialog(CodeLibelle zoneLibre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { zoneLibre }));
        }
    }
}
