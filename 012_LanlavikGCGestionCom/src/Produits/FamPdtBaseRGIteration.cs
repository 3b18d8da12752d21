using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Champs standard de la table FamPdt
    /// A mettre dans les enfants
    /// </summary>
    public static class FamPdtBaseRGChampCst
    {
        /// <summary>
        /// Id
        /// </summary>
        public static readonly string Id = "Id";
        /// <summary>
        /// Code
        /// </summary>
        public static readonly string Code = "Code";
        /// <summary>
        /// ArticleVinAlc (GRegie)
        /// </summary>
        public static readonly string ArticleVinAlc = "GRegie";
        /// <summary>
        /// Libellé court
        /// </summary>
        public static readonly string LibelleCourt = "LibelleCourt";
    }
    /// <summary>
    /// Itération pour la table FamPdt
    /// </summary>
    public class FamPdtBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom de l'itération pour FamPdt
        /// </summary>
        public override string Nom { get { return "FamPdt"; } }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias">Alias de la table</param>
        public FamPdtBaseRGIteration(string alias)
        {
            // All family fields below share this aliased table.
            TableFamPdt famOrv = new TableFamPdt(alias);

            RGChampBase champ = new RGChampBase
            {
                NomId = FamPdtBaseRGChampCst.Id,
                TypeValeur = typeof(Guid)
            };
            // Id is declared as a Guid so reports get a typed value rather than text.
            champ.ChampBDD = new FieldDescription("Id", famOrv);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = FamPdtBaseRGChampCst.Code
            };
            champ.ChampBDD = new FieldDescription("Code", famOrv);
            Champs.Add(champ);

            // The constant named ArticleVinAlc holds "GRegie", the same text as the column. This
            // field is flagged Calcul, unlike the others.
            champ = new RGChampBase { NomId = FamPdtBaseRGChampCst.ArticleVinAlc, Calcul = true };
            champ.ChampBDD = new FieldDescription("GRegie", famOrv);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = FamPdtBaseRGChampCst.LibelleCourt,
            };
            champ.ChampBDD = new FieldDescription("LibelleCourt", famOrv);
            Champs.Add(champ);
        }
    }
}
