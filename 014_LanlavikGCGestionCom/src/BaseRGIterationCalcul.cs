using System.Data;
namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Routes each stock iteration type to the DAL calculator that knows its SQL fields; a new
    /// iteration type needs its own branch here.
    /// </summary>
    public static class BaseRGIterationCalcul
    {
        /// <summary>
        /// Retourne le champ SQL correspondant à une formule d'un champ pour une itération de stock donnée.
        /// </summary>
        /// <param name="iterationRG">Itération concernée</param>
        /// <param name="champRG">Champ stock pour lequel on veut le champ sql.</param>
        /// <param name="parametresSql">Les paramètres sql</param>
        /// <returns>Le champ SQL, vide si non trouvé</returns>
        public static string ChampSQL(Lanlavik.GC.Common.RGIterationBase iterationRG, Lanlavik.GC.Common.RGChampBase champRG, IDataParameterCollection parametresSql)
        {
            // Stays empty when the iteration matches none of the branches below, so callers must
            // treat an empty string as "no SQL field".
            string resultat = "";
            // The "is" tests are checked in order and the first match wins, so a type deriving
            // from two of these classes goes to the earlier branch.
            if (iterationRG is Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration)
            {
                resultat = Lanlavik.GC.GestionCom.Produits.DAL.ProduitBaseRGIterationCalcul.ChampSQL(champRG, iterationRG.Alias, parametresSql);
            }
            else if (iterationRG is Lanlavik.GC.GestionCom.Produits.FamPdtBaseRGIteration)
            {
                resultat = Lanlavik.GC.GestionCom.Produits.DAL.FamPdtBaseRGIterationCalcul.ChampSQL(champRG, iterationRG.Alias, parametresSql);
            }
            else if (iterationRG is Lanlavik.GC.GestionCom.Expeditions.ExpColisageSyntheseBaseRGIteration)
            {
                resultat = Lanlavik.GC.GestionCom.Expeditions.DAL.ExpColisageSyntheseBaseRGIterationCalcul.ChampSQL(champRG, iterationRG.Alias, parametresSql);
            }

            return resultat;
        }
    }
}
