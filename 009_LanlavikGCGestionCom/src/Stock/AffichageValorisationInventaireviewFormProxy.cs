// Missing from the first commit, written from its caller (part 015's SaisieInventaireModule): the proxy of
// GC.GestionCom.UI's inventory stock valuation window (AffichageValorisationInventaireviewForm), opened modal on the
// valuation's settings, which it hands back changed (EstTraitementInterrompu).
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AffichageValorisationInventaireviewFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly AffichageValorisationInventaireviewFormProxy _instance = new AffichageValorisationInventaireviewFormProxy();

        public static AffichageValorisationInventaireviewFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.AffichageValorisationInventaireviewForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the window modal on the valuation's settings.</summary>
        public Lanlavik.Windows.DialogResult ShowDialog(ValorisationInventaireUI parametre)
        {
            var formType = System.Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new System.InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = System.Activator.CreateInstance(formType);
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(object) }).Invoke(form, new object[] { parametre }));
        }
    }
}
