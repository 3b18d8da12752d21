// Missing from the first commit, written from its caller (part 015's inventory module, which opens the wine family of a
// bulk wine line): the wine family window opened modal on the family, through the form's ShowModalCreationAutreVinAlc; the
// family edited comes back on OK, and null on cancel, as the form gives it.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public partial class SaisieFamVinAlcFormProxy
    {
        /// <summary>Opens the wine family window modal on the family; famArt becomes what the form gives back.</summary>
        public DialogResult ShowModalCreationAutreVinAlc(ref FamArt famArt)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            var arguments = new object[] { famArt };
            object result = formType.GetMethod("ShowModalCreationAutreVinAlc", new[] { typeof(FamArt).MakeByRefType() }).Invoke(form, arguments);
            famArt = (FamArt)arguments[0];
            return GetSpecificDialogResult(result);
        }
    }
}
