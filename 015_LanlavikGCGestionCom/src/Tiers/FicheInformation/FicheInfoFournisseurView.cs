using System;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Menus;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    public class FicheInfoFournisseurView<T> : FicheInfoClientFournisseurView<T>
        where T : FicheInfoFournisseur
    {
        #region Membres
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, FicheInfoFournisseurView<T>> FicheInfoFournisseurViewInstance = new EntityInstanceProperty<T, FicheInfoFournisseurView<T>>();
        #endregion

        #region Methodes

        public override void OuvrirSaisieTiers(ParamClientFournisseurUI paramClientFournisseurUI)
        {
            UIFormProxy<SaisieFournisseurFormProxy>.Instance.Show(paramClientFournisseurUI);
        }

        public override void OuvrirHistorique(string codeTiers)
        {
            using (MenuInterop menuInterop = new MenuInterop(true))
            {
                menuInterop.OuvrirHistoriqueFournisseurParTiers(codeTiers);
            }
        }
        #region Properties
        public string FicheTiers
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseurControl.FicheFournisseur");
            }
        }
        #endregion
        #endregion
    }
}
