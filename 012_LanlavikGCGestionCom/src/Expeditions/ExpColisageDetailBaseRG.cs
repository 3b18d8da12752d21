using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Colonnes
    /// </summary>
    public static class ExpColisageDetailBaseRGChampCst
    {
        /// <summary>
        /// Id de l'article du colis détail.
        /// </summary>
        public static readonly string ColisageDetailId = "Id";
        /// <summary>
        /// Id du colis parent du détail.
        /// </summary>
        public static readonly string ExpColisageId = "ExpColisageId";
        /// <summary>
        /// Id du produit.
        /// </summary>
        public static readonly string ProduitId = "ProduitId";
        /// <summary>
        /// quantité par colis.
        /// </summary>
        public static readonly string QtParColis = "QtParColis";
        /// <summary>
        /// Id du document détail dont l'article du colis détail est issue.
        /// </summary>
        public static readonly string DocDetailId = "DocDetailId";
        /// <summary>
        /// Id du domaine de l'article (renseigné à partir du framework ERP).
        /// </summary>
        public static readonly string DomaineId = "DomaineId";
        /// <summary>
        /// Poids net, poids net contenu dans les emballages de l'article
        /// </summary>
        public static readonly string PoidsNet = "PoidsNet";
        /// <summary>
        /// Poids brut, poids net de l'article y compris le poids des emballages non retournes
        /// </summary>
        public static readonly string PoidsBrut = "PoidsBrut";
        /// <summary>
        /// Volume, volume contenu dans les emballages de l'article
        /// </summary>
        public static readonly string Volume = "Volume";
        /// <summary>
        /// Quantite ramenee a 75 symbolise les spiritueux dans l'emballage de reference
        /// </summary>
        public static readonly string QuantiteEq75 = "QuantiteEq75";
        /// <summary>
        /// Id article associé
        /// </summary>
        public static readonly string ArtAssEnId = "ArtAssEnId";
        /// <summary>
        /// Conditionnement, concatenation du conditnnement avec son libellé associe
        /// </summary>
        public static readonly string Conditionnement = "Conditionnement";
        /// <summary>
        /// Libelle du libellé associé
        /// </summary>
        public static readonly string ConditionnementLibelle = "ConditionnementLibelle";
        /// <summary>
        /// Condi Id
        /// </summary>
        public static readonly string ConditionnementId = "ConditionnementId";
        /// <summary>
        /// Composants
        /// </summary>
        public static readonly string LibarId = "LibarId";
        /// <summary>
        /// Libelle substitution
        /// </summary>
        public static readonly string LibSubst = "LibSubst";

    }

    /// <summary>
    /// Base de requetes generiques
    /// </summary>
    public class ExpColisageDetailBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom de la requete generique pour onglet RG dans Donnees Societe via l'archi .Net
        /// </summary>
        public override string Nom { get { return "ExpColisageDetailBase"; } }

        /// <summary>
        /// Constructeur paramétré : Pour consititution des requetes generiques suivants les alias de tables
        /// </summary>
        /// <param name="aliasExpColisageDetail">alias de la table ExpColisageDetail</param>
        public ExpColisageDetailBaseRGIteration(string aliasExpColisageDetail)
        {
            // This table is used only by the direct fields further down. The key fields get their
            // table from DonnerCleEtrangere.
            TableExpColisageDetail tableColisageDetail = new TableExpColisageDetail(aliasExpColisageDetail);

            // The Id field must be added first: it is built while Champs is empty, so it gets a
            // new table from the alias, and every later key field reuses that table through
            // Champs[0]. The direct fields, however, use tableColisageDetail, a second instance
            // with the same alias.
            RGChampBase champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ColisageDetailId, aliasExpColisageDetail);
            Champs.Add(champ);
            champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ProduitId, aliasExpColisageDetail);
            Champs.Add(champ);

            champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.DocDetailId, aliasExpColisageDetail);
            Champs.Add(champ);

            champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.LibarId, aliasExpColisageDetail);
            Champs.Add(champ);

            champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ConditionnementId, aliasExpColisageDetail);
            Champs.Add(champ);

            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.QtParColis, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("QtParColis", tableColisageDetail);
            Champs.Add(champ);

            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.PoidsBrut, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("PoidsBrut", tableColisageDetail);
            Champs.Add(champ);

            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.PoidsNet, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("PoidsNet", tableColisageDetail);
            Champs.Add(champ);

            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.QuantiteEq75, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("QuantiteEq75", tableColisageDetail);
            Champs.Add(champ);

            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.Volume, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("Volume", tableColisageDetail);
            Champs.Add(champ);

            champ = DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ExpColisageId, aliasExpColisageDetail);
            Champs.Add(champ);

            // ArtAssEnId is an Int32 column, unlike the other ids, which are Guid.
            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.ArtAssEnId, TypeValeur = typeof(Int32) };
            champ.ChampBDD = new FieldDescription("ArtAssEnId", tableColisageDetail);
            Champs.Add(champ);

            // No TypeValeur is set here, so this field keeps whatever default RGChampBase gives
            // it.
            champ = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.LibSubst };
            champ.ChampBDD = new FieldDescription("LibSubst", tableColisageDetail);
            Champs.Add(champ);
        }

        /// <summary>
        /// Cree et retourne un champ de jointure entre des tables
        /// </summary>
        /// <param name="nomId">Id du champ que l'on veut creer en cle primaire</param>
        /// <param name="aliasExpColisageDetail">Alias de la table ExpColisageDetail a utiliser</param>
        /// <returns>Champ represantant la cle primaire</returns>
        public RGChampBase DonnerCleEtrangere(string nomId, string aliasExpColisageDetail)
        {
            RGChampBase result = null;

            TableExpColisageDetail tableColisageDetail;
            // The table is reused only when Champs[0] is bound to a TableExpColisageDetail.
            // Otherwise a new table is created from the alias.
            if (Champs.Count > 0 && Champs[0].ChampBDD != null && Champs[0].ChampBDD.Table is TableExpColisageDetail)
            {
                tableColisageDetail = (TableExpColisageDetail)Champs[0].ChampBDD.Table;
            }
            else
            {
                tableColisageDetail = new TableExpColisageDetail(aliasExpColisageDetail);
            }

            // ColisageDetailId has the value "Id", so the names "Id" and "ColisageDetailId" are
            // not the same. Names are compared ignoring case, and an unknown name returns null.
            if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.ColisageDetailId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.ColisageDetailId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("Id", tableColisageDetail);
            }
            else if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.ProduitId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.ProduitId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("ProduitId", tableColisageDetail);
            }
            else if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.DocDetailId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.DocDetailId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("DocDetailId", tableColisageDetail);
            }
            else if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.ExpColisageId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.ExpColisageId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("ExpColisageId", tableColisageDetail);
            }
            else if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.ConditionnementId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.ConditionnementId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("ConditionnementId", tableColisageDetail);
            }
            else if (String.Equals(nomId, ExpColisageDetailBaseRGChampCst.LibarId, StringComparison.OrdinalIgnoreCase))
            {
                // LibarId is typed Int32, not Guid, even though it is built like the other keys.
                result = new RGChampBase { NomId = ExpColisageDetailBaseRGChampCst.LibarId, TypeValeur = typeof(Int32) };
                result.ChampBDD = new FieldDescription("LibarId", tableColisageDetail);
            }
            return result;
        }
    }
}
