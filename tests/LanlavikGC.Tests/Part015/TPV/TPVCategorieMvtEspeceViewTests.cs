using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till settings' cash categories (TPVCategorieMvtEspeceView): its validation runs the till settings' rules, and a
    // category without its account is refused.
    public class TPVCategorieMvtEspeceViewTests
    {
        [Fact]
        public void A_category_without_account_is_refused()
        {
            var view = new TPVCategorieMvtEspeceView
            {
                Entity = new TPVCategorieMvtEspece { Libelle = "Fond de caisse", TypeCategorieCaisse = TPVCst.TypeCategorieCaisseEnum.Apport }
            };

            var result = TPVCategorieMvtEspeceView.TPVCategorieMvtEspeceViewInstance.Validate(view);

            Assert.True(result.IsNotSuccess);
            Assert.Contains(result.Violations, v => v.ErrorKind == BusinessErrorKindsGestionCom.ParamGenCaisse.CompteCategorieMvtEspeceObligatoire);
        }
    }
}
