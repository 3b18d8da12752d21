namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region Tpv
        /// <summary>
        /// Point-of-sale session, ticket and report actions.
        /// </summary>
        public static class Tpv
        {
            public static readonly string TpvOuvrir = "TPVOUVRIR";
            public static readonly string TpvCloturer = "TPVCLOTUR";
            public static readonly string TpvMouvementEspece = "TPVMVTESP";
            public static readonly string TpvTicket = "TPVTICKET";
            public static readonly string TpvTicketRemise = "TPVTKREM";
            public static readonly string TpvTicketGratuite = "TPVTKGRA";
            public static readonly string TpvTicketModificationPrixDeVente = "TPVTKMODPX";

            /// <summary>
            /// "PTPVEDITB" differs from General.PointDeVenteEditions ("PTPVEDIT") by its final B.
            /// </summary>
            public static readonly string TpvEditions = "PTPVEDITB";
            public static readonly string PointDeVenteEditionsZCaisse = "PTPVEDIZ";
            public static readonly string PointDeVenteEditionsXCaisse = "PTPVEDIX";
            public static readonly string PointDeVenteEditionsListeEncaissement = "PTPVEDIENC";
            public static readonly string PointDeVenteEditionsListeTickets = "PTPVEDITIC";
            /// <summary>
            /// Seller actions, whose entry code is General.ParametreTiersVendeurs.
            /// </summary>
            public static readonly string ParametreTiersVendeursCreation = "TVENCRE";
            public static readonly string ParametreTiersVendeursModification = "TVENMOD";
            public static readonly string ParametreTiersVendeursSuppression = "TVENSUP";


        }
        #endregion

    }
}
