/*
 * Prepares, checks and describes a FonteSucre built from two movement details: the VinBase it
 * draws on and the Liqueur it produces. Initialiser creates whichever detail is missing, which
 * lets Controler and the description methods read both directly. Controler feeds both details into
 * one shared BusinessResult through MvtDetailRules.Controler.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametres;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class FonteSucreRules
    {

        public static void Initialiser(FonteSucre fonteSucreAInitialiser)
        {
            // A new Id is assigned on every call, while details that already exist are kept with
            // their type unchanged.
            fonteSucreAInitialiser.Id = Guid.NewGuid();

            if (fonteSucreAInitialiser.VinBase == null)
            {
                fonteSucreAInitialiser.VinBase = new MvtDetail();
                fonteSucreAInitialiser.VinBase.TypeMvtDetail = TypeMvtDetailEnum.VinBase;
            }

            if (fonteSucreAInitialiser.Liqueur == null)
            {
                fonteSucreAInitialiser.Liqueur = new MvtDetail();
                fonteSucreAInitialiser.Liqueur.TypeMvtDetail = TypeMvtDetailEnum.LiqueurObtenue;
            }
        }

        #region Controles et PI


        public static BusinessResult Controler(FonteSucre fonteSucre)
        {
            var br = new BusinessResult();

            // Both details are checked with the same flag set to true. Their errors accumulate
            // directly in br instead of being merged from separate results.
            MvtDetailRules.Controler(fonteSucre.VinBase, true, br);
            MvtDetailRules.Controler(fonteSucre.Liqueur, true, br);

            return br;
        }

        #endregion Controles et PI

        public static String DonnerDescriptionOrigines(FonteSucre fonteSucre, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();

            // Description obtenue à partir de la ligne de trace du vin de base
            var desc = string.Empty;

            BusinessResult brLoc;
            // Origins come only from VinBase and destinations only from Liqueur. Errors from
            // MvtDetailRules return through the out result.
            desc = MvtDetailRules.DonnerDescription(new List<MvtDetail> { fonteSucre.VinBase }, interventionsRulesDataProvider, cultureInfo, out brLoc);
            br.Merge(brLoc);

            return desc;
        }

        public static String DonnerDescriptionDestinations(FonteSucre fonteSucre, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();

            // Description obtenue par concaténation de la ligne de trace de la liqueur
            var desc = string.Empty;

            BusinessResult brLoc;
            desc = MvtDetailRules.DonnerDescription(new List<MvtDetail> { fonteSucre.Liqueur }, interventionsRulesDataProvider, cultureInfo, out brLoc);
            br.Merge(brLoc);

            return desc;
        }

    }
}
