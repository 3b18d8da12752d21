using Lanlavik.Windows;

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    /// <summary>
    /// Proxy de la fenêtre de saisie des paramètres de signature numérique (bibliothèque d'écrans
    /// GC.Common.UI) ; elle s'ouvre vide, ou sur les arguments reçus du monde natif.
    /// </summary>
    public class SaisieParamSignatureFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Common.SignaturesNumeriques.SaisieParamSignatureForm, GC.Common.UI"; }
        }
    }
}
