// Missing from the first commit, written from its caller (part 015's till opening): the monthly closing asked for by a
// till opening whose date is past an unclosed month; the window's own ClotureDepuisOuvertureCaisse runs it and says
// whether the closing was confirmed.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ClotureMensuelleTPVFormProxy
    {
        public DialogResult ClotureDepuisOuvertureCaisse(DateTime dateOuvertureCaisse, Guid siteId)
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType);
            return (DialogResult)formType.GetMethod("ClotureDepuisOuvertureCaisse").Invoke(form, new object[] { dateOuvertureCaisse, siteId });
        }
    }
}
