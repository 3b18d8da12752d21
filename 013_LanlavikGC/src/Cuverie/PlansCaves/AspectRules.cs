using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    /// <summary>
    /// Classe contenant des méthodes métier concernant l'aspect, comme son initialisation.
    /// </summary>
    public static class AspectRules
    {
        //Constantes correspondant aux propriétés par défaut des aspects
        private const string CouleurContourDefaut = "#FF000000";
        /// <summary>
        /// Defaults: opaque black outline and pattern, solid line of width 1, and a fill with alpha
        /// 00, so transparent. AspectEstValeursDefauts compares against these same constants, so
        /// changing one changes both.
        /// </summary>
        private const StyleLigneEnum StyleLigneContourDefaut = StyleLigneEnum.Solid;
        private const int EpaisseurContourDefaut = 1;
        private const string CouleurRemplissageDefaut = "#00FFFFFF";
        private const MotifRemplissageEnum MotifRemplissageDefaut = MotifRemplissageEnum.None;
        private const string CouleurMotifRemplissageDefaut = "#FF000000";
        
        /// <summary>
        /// Initialise un objet aspect avec les valeurs par défaut (en fonction des constantes)
        /// </summary>
        /// <param name="aspectAInitialiser"></param>
        public static void Initialiser(Aspect aspectAInitialiser)
        {
            // A new ID is created on each call, so re-initialising an existing aspect also
            // replaces its identity.
            aspectAInitialiser.Id = Guid.NewGuid();
            aspectAInitialiser.CouleurContour = CouleurContourDefaut;
            aspectAInitialiser.StyleLigneContour = StyleLigneContourDefaut;
            aspectAInitialiser.EpaisseurContour = EpaisseurContourDefaut;
            aspectAInitialiser.CouleurRemplissage = CouleurRemplissageDefaut;
            aspectAInitialiser.MotifRemplissage = MotifRemplissageDefaut;
            aspectAInitialiser.CouleurMotifRemplissage = CouleurMotifRemplissageDefaut;
        }

        /// <summary>
        /// Renvoi true si l'aspect n'est pas null et si toutes les propriétés correspondent aux valeurs par défaut
        /// </summary>
        /// <param name="aspectAControler"></param>
        /// <returns></returns>
        public static bool AspectEstValeursDefauts(Aspect aspectAControler)
        {
            // The ID is ignored, so two distinct aspects with default values both count as
            // default. Colour strings are compared as exact, case-sensitive text, so "#ff000000"
            // does not match.
            if (aspectAControler != null 
                && (CouleurContourDefaut.Equals(aspectAControler.CouleurContour) && aspectAControler.StyleLigneContour == StyleLigneContourDefaut
                    && aspectAControler.EpaisseurContour == EpaisseurContourDefaut && CouleurRemplissageDefaut.Equals(aspectAControler.CouleurRemplissage)
                    && aspectAControler.MotifRemplissage == MotifRemplissageDefaut && CouleurMotifRemplissageDefaut.Equals((aspectAControler.CouleurMotifRemplissage))))
            {
                return true;
            }
            return false;
        }
    }
}
