using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Rules du la classe ModeReglement
    /// </summary>
    public static class ModeReglementRules
    {
        /// <summary>
        /// Cherche le compte bancaire associé à une société, si le compte bancaire est non renseigné une erreur est retonnée
        /// </summary>
        /// <param name="modeReglement">mode de règlement</param>
        /// <param name="societeCode">code de la société</param>
        /// <param name="br">retour du résultat</param>
        /// <returns>compte bancaire assoicié à la société</returns>
        public static string ControlerCptBq(ModeReglement modeReglement, string societeCode, BusinessResult br)
        {
            // Returns an empty string with no error when the mode is null, is "Aucun", or has no
            // account list.
            string result = string.Empty;
            if (modeReglement != null && modeReglement.Code != ReglementCst.ModeReglementCode.Aucun && modeReglement.CptBqSocie != null)
            {
                foreach (CptBqSocie cbs in modeReglement.CptBqSocie)
                {
                    // The first account for the company wins. Entries with an empty account are
                    // skipped rather than ending the search.
                    if (cbs.Socie == societeCode && !string.IsNullOrEmpty(cbs.CptBq))
                    {
                        result = cbs.CptBq;
                        break;
                    }
                }
                // An account list that exists but has no usable account for this company is an
                // error. The empty string is still returned.
                if (string.IsNullOrEmpty(result))
                {
                    br.EntitiesRef[modeReglement].Violations.Add(BusinessErrorKindsGestionCom.ModeReglement.ModeReglementCompteAssocie, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ModeReglement.ModeReglementCompteAssocie);
                }
            }
            return result;
        }
    }
}
