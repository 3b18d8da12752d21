// Missing from the first commit, written from its callers (part 015's mail settings modules, SaisieParamMailTiersModule and
// SaisieParamGenTiersEnvoiMailTPVModule): the proxy of GC.GestionCom.UI's ParamGenTiersEnvoiMail, through which a module
// puts the caret of the open form's subject or body back where it inserted a tag (nothing happens when it is not open).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public partial class ParamGenTiersEnvoiMailProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Parametre.ParamGenTiersEnvoiMail, GC.GestionCom.UI"; }
        }

        /// <summary>Puts the caret of the subject at that position and gives it the focus.</summary>
        public void SetFocusObjet(int position)
        {
            AppelerFormulaire("SetFocusObjet", position);
        }

        /// <summary>Puts the caret of the body at that position and gives it the focus.</summary>
        public void SetFocusCorps(int position)
        {
            AppelerFormulaire("SetFocusCorps", position);
        }

        private void AppelerFormulaire(string methode, int position)
        {
            if (FormInstance != null)
            {
                FormInstance.GetType().GetMethod(methode, new[] { typeof(int) }).Invoke(FormInstance, new object[] { position });
            }
        }
    }
}
