/*
 * Describes the ArticleZoneLibreListe table as RG fields: the constructor builds one
 * TableArticleZoneLibreListe from the alias and appends two entries, Code and then Libelle, each
 * bound to the column of the same name.
 */
using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Itération de la table ArticleZoneLibreListe
    /// </summary>
    public class ArticleZoneLibreListeBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom
        /// </summary>
        public override string Nom { get { return "ArticleZoneLibreListeRGIteration"; } }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias">alias</param>
        public ArticleZoneLibreListeBaseRGIteration(string alias)
        {
            // Both FieldDescriptions share this table instance, so they refer to the same alias.
            var tableArtZSaisie = new TableArticleZoneLibreListe(alias);

            // Neither entry sets TypeValeur, so both keep the default from RGChampBase.
            RGChampBase champ = new RGChampBase
            {
                NomId = ArticleZoneLibreListeBaseRGChampCst.Code
            };
            champ.ChampBDD = new FieldDescription("Code", tableArtZSaisie);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleZoneLibreListeBaseRGChampCst.Libelle
            };
            champ.ChampBDD = new FieldDescription("Libelle", tableArtZSaisie);
            Champs.Add(champ);
        }
    }
}
