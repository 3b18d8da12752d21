/*
 * Holds the choices that shape a stock print. These include edition type, detail and depot-break
 * flags, volume expression, valuation, the field to detail, advanced edition type, visibility and
 * zero-stock filters, and label choices for articles and depots. TypeEdition sits in its own
 * region, apart from the members grouped under DonneesSauvegardees.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Runtime.Serialization;
    using Lanlavik.GC.GestionCom.Stock;

    [DataContract]
    public class ImpressionStockOptions
    {
        #region DonneesNonSauvegardees_MaisToujoursPreselectionneesLaSessionCourante

        /// <summary>
        /// TypeEdition is not nullable, so a new instance holds the enum's zero value rather than
        /// "no choice".
        /// </summary>
        [DataMember]
        public StockCst.TypeEditionSimplifieeStockEnum TypeEdition { get; set; }

        #endregion DonneesNonSauvegardees_MaisToujoursPreselectionneesLaSessionCourante

        #region DonneesSauvegardees

        [DataMember]
        public bool DetailArticle { get; set; }

        [DataMember]
        public bool RuptureDepotAvance { get; set; }

        [DataMember]
        public bool DetailLotsEtatStock { get; set; }

        [DataMember]
        public bool DetailLotsEtatMvtStock { get; set; }

        [DataMember]
        public StockCst.VolAExprimerEnum VolAExprimer { get; set; }

        [DataMember]
        public StockCst.ValorisationEnum Valorisation { get; set; }

        /// <summary>
        /// StockArtAExprimer reuses the VolAExprimerEnum type of VolAExprimer, so both accept the
        /// same set of values.
        /// </summary>
        [DataMember]
        public StockCst.VolAExprimerEnum StockArtAExprimer { get; set; }

        /// <summary>
        /// ChampADetailler is the only nullable choice here, and null means no field is selected
        /// for detailing.
        /// </summary>
        [DataMember]
        public StockCst.ImpressionStockTriNotionEnum? ChampADetailler { get; set; }

        [DataMember]
        public StockCst.TypeEditionAvanceeStockEnum TypeEditionAvanceeStock { get; set; }

        [DataMember]
        public bool AfficherArtNonVisibles { get; set; }

        [DataMember]
        public bool SelectionnerArtNonMouvementes { get; set; }

        [DataMember]
        public StockCst.ChoixLibelleEditionEnum ChoixLibArticles { get; set; }

        [DataMember]
        public StockCst.ChoixLibelleEditionEnum ChoixLibDepots { get; set; }

        [DataMember]
        public bool RuptureDepotSimplifie { get; set; }

        [DataMember]
        public bool AfficherLotsStockZero { get; set; }

        #endregion DonneesSauvegardees
    }
}
