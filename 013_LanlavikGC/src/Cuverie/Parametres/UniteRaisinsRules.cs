using System;
using System.Text;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Methodes pour controler les unités liées aux raisins
    /// </summary>
    public static class UniteRaisinsRules
    {
        /// <summary>
        /// Retourne le type d'unité de raisins correspondant pour une valeur string
        /// </summary>
        /// <param name="uniteRaisins">Paramètre à convertir</param>
        /// <returns>Valeur <see cref="UniteContenuEnum"/> associée</returns>
        public static UniteContenuEnum ConvertirUniteRaisins(string uniteRaisins)
        {
            // Only the kilogram code maps to Kilogramme; null, empty or any other code gives
            // Hectolitre.
            if (String.Equals(uniteRaisins, CuverieCst.Unite.KILOGRAMME, StringComparison.OrdinalIgnoreCase))
            {
                return UniteContenuEnum.Kilogramme;
            }
            else
            {
                return UniteContenuEnum.Hectolitre;
            }
        }

        /// <summary>
        /// The default code, label and UniteRaisins are all for hectolitres.
        /// The label is resolved from resources once, when the class is first loaded.
        /// </summary>
        private static ParamUniteRaisins _paramUniteRaisinsParDefaut = new ParamUniteRaisins()
        {
            CodeUniteRaisins = CuverieCst.Unite.HECTOLITRE,
            FormatQuantiteRaisins = CuverieCst.FormatTextDecimal.QUATRE_DECIMALES,
            LibelleUniteRaisins = ApplicationResources.Instance.GetString(@"Cuverie.Divers.UniteContenuHL"),
            NbDecimales = CuverieCst.NbDecimales.FORMAT_PAR_DEFAUT,
            UniteRaisins = UniteContenuEnum.Hectolitre
        };

        /// <summary>
        /// Retourne les données de l'unité de raisins par défaut
        /// </summary>
        /// <returns>Valeur <see cref="ParamUniteRaisins"/> associée</returns>
        public static ParamUniteRaisins ParamUniteRaisinsParDefaut { get { return _paramUniteRaisinsParDefaut; } }
    }
}
