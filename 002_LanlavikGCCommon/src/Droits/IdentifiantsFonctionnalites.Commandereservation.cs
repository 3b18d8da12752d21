/*
 * Holds the operation codes for Commandes and Reservations in
 * IdentifiantsFonctionnalites.Commandereservation. Both entities have the same thirteen operations
 * in the same order, on the prefixes COMM and RESE. Their parents are General.Commandes (COMMANDE)
 * and General.Reservations (RESERVATI), and neither parent is a prefix of these codes.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Commande et Reservation"
        public static class Commandereservation
        {
            /// <summary>
            /// Ten of the thirteen suffixes match between the two lists. Consultation, transfert
            /// and duplication differ: COMMCONS against RESECONSU, COMMTRAN against RESETRANS, and
            /// COMMDUPL against RESEDUPLI. A Reservations value therefore cannot be rebuilt by
            /// swapping the prefix of a Commandes value.
            /// </summary>
            public static readonly string CommandesCreation = "COMMCREA";
            public static readonly string CommandesModification = "COMMMODI";
            public static readonly string CommandesSuppression = "COMMSUPP";
            public static readonly string CommandesConsultation = "COMMCONS";
            public static readonly string CommandesEdition = "COMMEDIT";
            public static readonly string CommandesTransfert = "COMMTRAN"; //"TRANSFERT"
            public static readonly string CommandesRegler = "COMMREGL";
            public static readonly string CommandesDuplication = "COMMDUPL"; //"DUPLIQUER"
            public static readonly string CommandesModificationPrixDeVente = "COMMMODPX"; //Modif prix de vente
            public static readonly string CommandesRemiseALaLigne = "COMMREMLI"; //Remise à la ligne
            public static readonly string CommandesRemiseEnSynthese = "COMMREMSY"; //Remise en synthèse
            /// <summary>
            /// This member's name has a capital H in CHamps, unlike ReservationsMasquerDesChamps.
            /// References must use that exact spelling.
            /// </summary>
            public static readonly string CommandesMasquerDesCHamps = "COMMMSQCH"; //Masquer les champs
            public static readonly string CommandesValoriserLigneEtSynthese = "COMMVALO"; //Valoriser ligne/synthèse
            public static readonly string ReservationsCreation = "RESECREA";
            public static readonly string ReservationsModification = "RESEMODI";
            public static readonly string ReservationsSuppression = "RESESUPP";
            public static readonly string ReservationsConsultation = "RESECONSU";
            public static readonly string ReservationsEdition = "RESEEDIT";
            public static readonly string ReservationsTransfert = "RESETRANS"; //"TRANSFERT"
            public static readonly string ReservationsRegler = "RESEREGL";
            public static readonly string ReservationsDuplication = "RESEDUPLI"; //"DUPLIQUER"
            public static readonly string ReservationsModificationPrixDeVente = "RESEMODPX"; //Modif prix de vente
            public static readonly string ReservationsRemiseALaLigne = "RESEREMLI"; //Remise à la ligne
            public static readonly string ReservationsRemiseEnSynthese = "RESEREMSY"; //Remise en synthèse
            public static readonly string ReservationsMasquerDesChamps = "RESEMSQCH"; //Masquer les champs
            public static readonly string ReservationsValoriserLigneEtSynthese = "RESEVALO"; //Valoriser ligne/synthèse
        }
        #endregion
    }
}
