// Missing from the first commit, written from its caller (part 015's wine and alcohol family entry, which asks for the
// dossier's brewery type when the first beer family is saved): the proxy of the brewery type selection window of
// GC.GestionCom.UI, found by its name, opened modal through the form's ShowModal; the type chosen comes back.
using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public partial class SaisieSelectionTypeBrasserieFormProxy : UIFormProxyBase
    {
        private static readonly SaisieSelectionTypeBrasserieFormProxy _instance = new SaisieSelectionTypeBrasserieFormProxy();

        public static SaisieSelectionTypeBrasserieFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieSelectionTypeBrasserieForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the selection window modal; gives the brewery type it holds when it closes.</summary>
        public TypeBrasserie ShowModal()
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return (TypeBrasserie)formType.GetMethod("ShowModal", Type.EmptyTypes).Invoke(form, null);
        }
    }
}
