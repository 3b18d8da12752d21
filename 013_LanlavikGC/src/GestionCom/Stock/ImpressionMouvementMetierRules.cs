using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Template method for stock-operation prints. A subclass supplies one code-to-column map per
    /// template section, and this class turns the maps into single column lookups.
    /// </summary>
    public abstract class ImpressionMouvementMetierRules
    {
        #region méthode(s) abstraite(s)

        /// <summary>
        /// Implementations return a new map for each call. An empty map, or null, means the section
        /// type is not handled, and the lookup below throws for it.
        /// </summary>
        protected abstract Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG);

        #endregion

        #region méthode(s) privée(s)

        /// <summary>
        /// The map is rebuilt on every lookup, because nothing is cached between calls.
        /// </summary>
        private Dictionary<string, string> DonnerDictionnaireAssociationAPartirDeSonType(Type typeFichierRG)
        {
            Dictionary<string, string> dicCodeLib = DonnerDictionnaireAssociation(typeFichierRG);

            // Null and empty are treated the same way. An unsupported section therefore fails
            // loudly here instead of silently returning an empty column name for every field.
            if (dicCodeLib == null || dicCodeLib.Count == 0)
            {
                throw new ArgumentException("Le type " + typeFichierRG + " n'est pas géré");
            }

            return dicCodeLib;
        }

        #endregion

        #region méthode(s) public(s)

        /// <summary>
        /// Méthode qui donne le champ de la DataTable pour le code du champ passé en paramètre.
        /// </summary>
        /// <param name="typeFichierRG">Le type du fichier RG.</param>
        /// <param name="codeChampsRG">CHamps du fichier RG.</param>
        /// <returns>Libellé de la colonne pour le code de donnée dans le fichier RG.</returns>
        public string DonnerDataColumnNameAPartirNomChampsFichierRG(Type typeFichierRG, string codeChampsRG)
        {
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            string libelle;
            // An unknown field code in a handled section gives string.Empty rather than an
            // exception. Only an unhandled section type throws. A null codeChampsRG makes
            // TryGetValue throw ArgumentNullException, because typeFichierRG is the only argument
            // checked first.
            if (DonnerDictionnaireAssociationAPartirDeSonType(typeFichierRG).TryGetValue(codeChampsRG, out libelle))
            {
                return libelle;
            }

            return string.Empty;
        }

        #endregion
    }
}
