// Missing from the first commit, written from its caller (part 015's TiersZoneLibreView): the values of a free field of the
// third-party settings opened modal from the free field itself (its id and its label), through the form's ShowModal.
using System;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class ParamGenTiersZoneLibreListeValeurProxy
    {
        /// <summary>Opens the values of the free field modal, on the free field's id and label.</summary>
        public void ShowModal(Guid idZoneLibre, string libelleZoneLibre)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ShowModal", new[] { typeof(Guid), typeof(string) }).Invoke(form, new object[] { idZoneLibre, libelleZoneLibre });
        }
    }
}
