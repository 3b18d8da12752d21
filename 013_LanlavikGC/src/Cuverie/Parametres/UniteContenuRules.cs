using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Text;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Methodes pour controler les unités liées aux contenants
    /// </summary>
    public static class UniteContenuRules
    {
        /// <summary>
        /// Retourne le type d'unité de contenant correspondant pour une valeur string
        /// </summary>
        /// <param name="uniteContenu">Paramètre à convertir</param>
        /// <returns>Valeur <see cref="UniteContenuEnum"/> associée</returns>
        public static UniteContenuEnum ConvertirUniteContenu(string uniteContenu)
        {
            // Only the hectolitre code maps to Hectolitre; null, empty or unknown codes fall back
            // to Litre.
            if (String.Equals(uniteContenu, CuverieCst.Unite.HECTOLITRE, StringComparison.OrdinalIgnoreCase))
            {
                return UniteContenuEnum.Hectolitre;
            }

            return UniteContenuEnum.Litre;
        }

        /// <summary>
        /// Retourne le type d'unité de contenant correspondant pour un type enumUniteContenu
        /// </summary>
        /// <param name="uniteContenu">Paramètre à convertir</param>
        /// <returns>string <see cref="string"/> associée</returns>
        public static string ConvertirUniteContenu(UniteContenuEnum uniteContenu)
        {
            // Every enum value except Hectolitre, Kilogramme included, becomes the litre code, so
            // the two conversions only round-trip for hectolitres and litres.
            if (uniteContenu == UniteContenuEnum.Hectolitre)
            {
                return CuverieCst.Unite.HECTOLITRE;
            }

            return CuverieCst.Unite.LITRE;
        }

        /// <summary>
        /// A single shared instance resolved once when the class loads; callers that change it
        /// affect every later reader.
        /// </summary>
        private static ParamUniteContenu _paramUniteContenuParDefaut = new ParamUniteContenu()
        {
            CodeUniteContenu = CuverieCst.Unite.HECTOLITRE,
            FormatQuantiteContenu = CuverieCst.FormatTextDecimal.SIX_DECIMALES,
            LibelleUniteContenu = ApplicationResources.Instance.GetString(@"Cuverie.Divers.UniteContenuHL"),
            NbDecimales = CuverieCst.NbDecimales.SIX_DECIMALES,
            UniteContenu = UniteContenuEnum.Hectolitre
        };

        /// <summary>
        /// Retourne les données de l'unité de contenants par défaut
        /// </summary>
        /// <returns>Valeur <see cref="ParamUniteContenu"/> associée</returns>
        public static ParamUniteContenu ParamUniteContenuParDefaut { get { return _paramUniteContenuParDefaut; } }
    }
}
