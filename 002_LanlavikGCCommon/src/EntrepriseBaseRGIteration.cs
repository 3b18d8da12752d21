using System;
using IW.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe d'itérateur d'entreprise issues de la base entreprise
    /// </summary>
    public class EntrepriseBaseRGIteration : RGIterationBase
    {
        #region Héritage

        /// <summary>
        /// Nom de l'itérateur
        /// </summary>
        public override string Nom
        {
            get { return "Entreprise"; }
        }

        /// <summary>
        /// Construit les champs de l'itérateur "Entreprise"
        /// </summary>
        /// <param name="alias"></param>
        public EntrepriseBaseRGIteration(string alias)
            : base()
        {
            // The alias ties the Siren column to the table alias of the calling query.
            TableEntreprise entreprise = new TableEntreprise(alias);
            RGChampBase nouvChamp;

            // Siren is the only field exposed by this iterator.
            nouvChamp = new RGChampBase() { NomId = EntrepriseBaseRGChampCst.Siren };
            nouvChamp.ChampBDD = new FieldDescription("Siren", entreprise);
            Champs.Add(nouvChamp);
        }

        #endregion
    }
}
