namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité générique pour un article de presta
    /// </summary>
    public class ProduitConnecteur
    {
        #region Property

        /// <summary>
        /// Code de l'article
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Libellé court de l'article
        /// </summary>
        public string LibelleCourt { get; set; }

        /// <summary>
        /// Libellé long de l'article
        /// </summary>
        public string LibelleLong { get; set; }

        #region Propriétés de GC
        /// <summary>
        /// Libellé de la famille
        /// </summary>
        public string LibelleFamille { get; set; }

        /// <summary>
        /// Code de l'unité de vente utilisée dans GC
        /// </summary>
        public string CodeUniteVente { get; set; }

        /// <summary>
        /// Poids net de l'article
        /// </summary>
        public string PoidsNet { get; set; }

        /// <summary>
        /// Code court de l'article
        /// </summary>
        public string CodeCourt { get; set; }

        /// <summary>
        /// Code barre de l'article
        /// </summary>
        public string CodeBarre { get; set; }

        /// <summary>
        /// Prix de vente HT de l'article
        /// </summary>
        public string PrixVenteHt { get; set; }

        /// <summary>
        /// Prix de vente TTC de l'article
        /// </summary>
        public string PrixVenteTTc { get; set; }

        /// <summary>
        /// Taux de TVA d'un article
        /// </summary>
        public string TauxTVA { get; set; }

        /// <summary>
        /// Prix de revient de l'article
        /// </summary>
        public string PrixRevient { get; set; }

        /// <summary>
        /// Quantité en stock de l'article
        /// </summary>
        public string QtStockDispo { get; set; }

        /// <summary>
        /// Description long d'un article
        /// </summary>
        public string Description { get; set; }
        #endregion Propriétés de GC

        /// <summary>
        /// Description brève de l'article
        /// </summary>
        public string DescriptionDetaillee { get; set; }

        /// <summary>
        /// Fichier image lié à l'article
        /// </summary>
        public string Image { get; set; }
        #endregion
        
        #region Property Z de taxes

        /// <summary>
        /// Zone de liste 1
        /// </summary>
        public string ZlList1 { get; set; }

        /// <summary>
        /// Zone de liste 2
        /// </summary>
        public string ZlList2 { get; set; }

        /// <summary>
        /// Zone de liste 3
        /// </summary>
        public string ZlList3 { get; set; }

        /// <summary>
        /// Zone de liste 4
        /// </summary>
        public string ZlList4 { get; set; }

        /// <summary>
        /// Zone de date 1
        /// </summary>
        public string ZlDate1 { get; set; }

        /// <summary>
        /// Zone de date 2
        /// </summary>
        public string ZlDate2 { get; set; }

        /// <summary>
        /// Zone alphanumérique 1
        /// </summary>
        public string ZlAlpha1 { get; set; }

        /// <summary>
        /// Zone alphanumérique 2
        /// </summary>
        public string ZlAlpha2 { get; set; }

        /// <summary>
        /// Zone alphanumérique 3
        /// </summary>
        public string ZlAlpha3 { get; set; }

        /// <summary>
        /// Zone alphanumérique 4
        /// </summary>
        public string ZlAlpha4 { get; set; }

        /// <summary>
        /// Zone numérique 1
        /// </summary>
        public string ZlNum1 { get; set; }

        /// <summary>
        /// Zone numérique 2
        /// </summary>
        public string ZlNum2 { get; set; }

        /// <summary>
        /// Zone numérique 3
        /// </summary>
        public string ZlNum3 { get; set; }

        /// <summary>
        /// Zone numérique 4
        /// </summary>
        public string ZlNum4 { get; set; }
        #endregion Property Z de taxes
    }
}
