/*
 * Works out a circulation mode from a movement title type id and a housed fiscal state id. The
 * title type text is parsed into its enum. Acquitte, Sous and SIN each map straight to a mode. Any
 * other type, and a null or empty type id, fall back on the fiscal state: the SousCRD code gives
 * VinQPC and anything else gives General.
 */
namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Règles relatives aux mode de circulation.
    /// </summary>
    public static class ModeCircuRules
    {
        #region Methodes publiques

        /// <summary>
        /// Calcul du mode de circulation
        /// </summary>
        /// <param name="TypeTitreMvtId">Type de mouvements</param>
        /// <param name="EtatFiscalLogeId">Etat logé</param>
        /// <returns>Mode de circulation</returns>
        public static ParametreCst.ModeCirculation CalculModeCircu(string TypeTitreMvtId, string EtatFiscalLogeId)
        {
            // Starts at the enum's default value, which the switch reads only after Parse has
            // written into it.
            ParametreCst.TypeTitreMvtEnum TypeTitreMvt = new ParametreCst.TypeTitreMvtEnum();
            if (!String.IsNullOrEmpty(TypeTitreMvtId))
            {
                EnumHelper.Parse<ParametreCst.TypeTitreMvtEnum>(TypeTitreMvtId, out TypeTitreMvt);
                switch (TypeTitreMvt)
                {
                    case ParametreCst.TypeTitreMvtEnum.Acquitte:
                        return ParametreCst.ModeCirculation.Acquit;

                    case ParametreCst.TypeTitreMvtEnum.Sous:
                        return ParametreCst.ModeCirculation.Sous;

                    case ParametreCst.TypeTitreMvtEnum.SIN:
                        return ParametreCst.ModeCirculation.SIN;

                    default:
                        // The ordinal comparison is case-sensitive, so a state id that differs
                        // from SousCRD only by letter case yields General.
                        if (string.Equals(EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
                        {
                            return ParametreCst.ModeCirculation.VinQPC;
                        }
                        else
                        {
                            return ParametreCst.ModeCirculation.General;
                        }
                }
            }
            else
            {
                // This repeats the default branch, so a missing type id is treated like an
                // unmatched type and is decided by the fiscal state alone.
                if (string.Equals(EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
                {
                    return ParametreCst.ModeCirculation.VinQPC;
                }
                else
                {
                    return ParametreCst.ModeCirculation.General;
                }
            }
        }
        #endregion
    }
}
