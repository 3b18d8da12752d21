// Missing from the first commit, written from its caller (the appointment screen of part 015): the proxy of the window
// that edits an appointment's address, found by its name when it is opened; the window edits the address it is given.
using System;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class SaisieAdresseFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieAdresseForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialogAvecPassageDeParametre(Adresse adresse)
        {
            Type typeFenetre = Type.GetType(FormTypeName, false);
            if (typeFenetre == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object fenetre = Activator.CreateInstance(typeFenetre);
            return (DialogResult)typeFenetre.GetMethod("ShowDialogAvecPassageDeParametre").Invoke(fenetre, new object[] { adresse });
        }
    }
}
