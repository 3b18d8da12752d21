/*
 * Holds the creation, suppression and consultation codes for CampagneCommunication in
 * IdentifiantsFonctionnalites.Campemail: one client trio on CMPMAIL and one supplier trio on
 * ACHMAIL. Their parents are General.ClientsCampagneCommunication (CMPMAILGEN) and
 * Achats.FournisseurCampagneCommunication (ACHMAILGEN); each shares its trio's prefix but is not a
 * prefix of the codes.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Campagne email"
        public static class Campemail
        {
            public static readonly string ClientsCampagneCommunicationCreation = "CMPMAILCREA";
            public static readonly string ClientsCampagneCommunicationSuppression = "CMPMAILSUP";
            public static readonly string ClientsCampagneCommunicationConsultation = "CMPMAILCON";

            public static readonly string FournisseurCampagneCommunicationCreation = "ACHMAILCREA";
            public static readonly string FournisseurCampagneCommunicationSuppression = "ACHMAILSUP";
            public static readonly string FournisseurCampagneCommunicationConsultation = "ACHMAILCON";
        }
        #endregion
    }
}
