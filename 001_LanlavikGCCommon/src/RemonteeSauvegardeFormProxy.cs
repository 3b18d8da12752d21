using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Proxy de la fenêtre qui demande l'accord de l'utilisateur pour envoyer la sauvegarde du
    /// dossier (bibliothèque d'écrans GC.Common.UI).
    /// </summary>
    public class RemonteeSauvegardeFormProxy : UIFormProxyBase
    {
        private static readonly RemonteeSauvegardeFormProxy _instance = new RemonteeSauvegardeFormProxy();

        public static RemonteeSauvegardeFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Common.RemonteeSauvegardeForm, GC.Common.UI"; }
        }
    }
}
