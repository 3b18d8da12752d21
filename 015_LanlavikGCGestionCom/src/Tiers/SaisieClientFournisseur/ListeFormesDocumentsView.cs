/*
 * Hand-written half of the partial view over ListeFormesDocuments. Its static constructor hooks
 * the shared instance property so that each new entity gets a default language based on the
 * current company's country. It also exposes client-only visibility, derived from the tiers type
 * that ClientFournisseurUIRules reads from the Module.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.Vente;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ListeFormesDocumentsView
    {
        #region  "Initialisation de la page"
        static ListeFormesDocumentsView()
        {
            // Registered once for the type, so the handler runs for every new entity. It reads the
            // company country at creation time, not at registration.
            ListeFormesDocumentsViewInstance.SetDefaultValues += delegate(object sender,
                                                                          EntityInstancePropertySetDefaultValuesEventArgs
                                                                              <ListeFormesDocuments, ListeFormesDocumentsView> e)
            {
                // France, Belgium and Switzerland map to French, Spain to Spanish and Italy to
                // Italian; any other country leaves LangageId untouched.
                if (InfosDossierUIContext.DefaultContext.PaysSocieteCourante == CommonCst.Pays.France ||
                    InfosDossierUIContext.DefaultContext.PaysSocieteCourante == CommonCst.Pays.Belgique ||
                    InfosDossierUIContext.DefaultContext.PaysSocieteCourante == CommonCst.Pays.Suisse)
                {
                    e.NewEntity.LangageId = CommonCst.Pays.Francais;
                }
                else if (InfosDossierUIContext.DefaultContext.PaysSocieteCourante == CommonCst.Pays.Espagne)
                {
                    e.NewEntity.LangageId = CommonCst.Pays.Espagnol;
                }
                else if (InfosDossierUIContext.DefaultContext.PaysSocieteCourante == CommonCst.Pays.Italie)
                {
                    e.NewEntity.LangageId = CommonCst.Pays.Italien;
                }
            };
        }
        #endregion
        public Visibility VisibiliteClient
        {
            // Visible only when the module's tiers type is Client.
            get { return this.BoolToVisibility(this.TypeTiers == TypeTiersEnum.Client); }
        }

        public TypeTiersEnum TypeTiers
        {
            get { return ClientFournisseurUIRules.DonnerTypeTiers(this.Module); }
        }
    }
}
