/*
 * Prepares a rights Function for an identifier by setting its Id and RightType.Both, then labels
 * only the two cuvée window identifiers, compared case-insensitively; any other identifier leaves
 * Label as it was.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
    using System;
    using Lanlavik.Rights;

    public static class GestionComDroitRules
    {
        public static void InitilaliserFonction(this Function fonction, string idFonction)
        {
            fonction.Id = idFonction;
            fonction.RightType = RightType.Both;

            if (idFonction.Equals(GestionComDroitCst.CuveeFenetre, StringComparison.OrdinalIgnoreCase))
                fonction.Label = "Saisie de cuvées";
            else if (idFonction.Equals(GestionComDroitCst.MouvementCuveeFenetre, StringComparison.OrdinalIgnoreCase))
                fonction.Label = "Mouvements de cuvées";
        }
    }
}
