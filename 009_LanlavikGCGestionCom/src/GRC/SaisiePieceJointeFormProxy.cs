// Missing from the first commit, written from its callers (the GRC event and commercial action screens of part 015): the
// proxy of the attachments window, found by its name when it is opened; it hands the window the ids of the attachments
// and gives back the ids the user left, with the window's result.
using System;
using System.Collections.Generic;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class SaisiePieceJointeFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisiePieceJointeForm, GC.GestionCom.UI"; }
        }

        public DialogResult ShowDialogAvecPassageDeParametre(List<Guid> listePieceJointeId, out List<Guid> listePieceJointeSortante)
        {
            Type typeFenetre = Type.GetType(FormTypeName, false);
            if (typeFenetre == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object fenetre = Activator.CreateInstance(typeFenetre);
            object[] arguments = { listePieceJointeId, null };
            var resultat = (DialogResult)typeFenetre.GetMethod("ShowDialogAvecPassageDeParametre").Invoke(fenetre, arguments);
            listePieceJointeSortante = (List<Guid>)arguments[1];
            return resultat;
        }
    }
}
