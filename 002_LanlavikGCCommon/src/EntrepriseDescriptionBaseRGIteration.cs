using System;
using IW.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe d'itérateur d'entrepriseDescription issues de la base entreprise
    /// </summary>
    public class EntrepriseDescriptionBaseRGIteration : RGIterationBase
    {
        #region Héritage

        /// <summary>
        /// Nom de l'itérateur
        /// </summary>
        public override string Nom
        {
            // The name differs from "Entreprise", so both iterators can be used in one report.
            get { return "EntrepriseDescription"; }
        }

        /// <summary>
        /// Construit les champs de l'itérateur "EntrepriseDescription"
        /// </summary>
        /// <param name="alias"></param>
        public EntrepriseDescriptionBaseRGIteration(string alias)
            : base()
        {
            // Both fields read from this single table instance under the given alias.
            TableEntrepriseDescription entrepriseDescr = new TableEntrepriseDescription(alias);
            RGChampBase nouvChamp;

            nouvChamp = new RGChampBase() { NomId = EntrepriseDescriptionBaseChampCst.TypeEntreprise };
            nouvChamp.ChampBDD = new FieldDescription("TypeEntreprise", entrepriseDescr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = EntrepriseDescriptionBaseChampCst.NomCommercial };
            nouvChamp.ChampBDD = new FieldDescription("NomCommercial", entrepriseDescr);
            Champs.Add(nouvChamp);
        }

        #endregion
    }
}
