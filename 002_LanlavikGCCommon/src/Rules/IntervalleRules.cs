using System;

namespace Lanlavik.GC.Common
{
    /// <summary>Règles sur les intervalles de valeurs.</summary>
    public static class IntervalleRules
    {
        /// <summary>
        /// Indique quelles bornes de l'intervalle contrôlé [debut, fin] tombent dans l'autre intervalle ;
        /// un intervalle contrôlé qui englobe l'autre chevauche des deux côtés. Une borne absente n'est pas contrôlée.
        /// </summary>
        public static CommonCst.IntervalleModeChevauchementEnum ControlerChevauchement<T>(T? debut, T? fin, T? autreDebut, T? autreFin)
            where T : struct, IComparable<T>
        {
            var resultat = CommonCst.IntervalleModeChevauchementEnum.PasChevauchement;
            if (!autreDebut.HasValue || !autreFin.HasValue)
                return resultat;

            if (debut.HasValue && EstDans(debut.Value, autreDebut.Value, autreFin.Value))
                resultat |= CommonCst.IntervalleModeChevauchementEnum.IntervalleGaucheChevauche;
            if (fin.HasValue && EstDans(fin.Value, autreDebut.Value, autreFin.Value))
                resultat |= CommonCst.IntervalleModeChevauchementEnum.IntervalleDroitChevauche;
            if (debut.HasValue && fin.HasValue && debut.Value.CompareTo(autreDebut.Value) < 0 && fin.Value.CompareTo(autreFin.Value) > 0)
                resultat |= CommonCst.IntervalleModeChevauchementEnum.IntervalleGaucheChevauche | CommonCst.IntervalleModeChevauchementEnum.IntervalleDroitChevauche;
            return resultat;
        }

        private static bool EstDans<T>(T valeur, T debut, T fin) where T : IComparable<T>
        {
            return valeur.CompareTo(debut) >= 0 && valeur.CompareTo(fin) <= 0;
        }
    }
}
