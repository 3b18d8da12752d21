// Missing from the first commit, written from its caller (part 013 CampagneCommunicationRules): the names of the campaign's
// properties that its checks attach violations to.
namespace Lanlavik.GC.GestionCom.GRC
{
    public static class CampagneCommunicationNames
    {
        public const string NomCampagne = nameof(CampagneCommunication.NomCampagne);
        public const string EmailEmetteur = nameof(CampagneCommunication.EmailEmetteur);
        public const string EmailReponse = nameof(CampagneCommunication.EmailReponse);
        public const string NomEmetteur = nameof(CampagneCommunication.NomEmetteur);
    }
}
