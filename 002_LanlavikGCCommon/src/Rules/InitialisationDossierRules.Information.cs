// GC's own rule, missing from the first commit, written from its caller (part 009's InitialisationBusinessDataProvider): what
// the server needs to initialise a new dossier's database, from the installed licence (the software it is for) and the new
// dossier's entry. Without a licence (the stand-in installs none) the software is Inconnu, and the server initialises as for
// invoicing (InitialisationService's default).
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.GC.Common
{
    public static partial class InitialisationDossierRules
    {
        public static InitialisationInformation InitialiserInformationInit(InstalledLicenceBase licence, string dataSetLabel, string raisonSociale, string paysAppli, bool estLogicielViticole)
        {
            return new InitialisationInformation
            {
                LogicielType = ApplicationRules.DeterminerTypeLogicielCourantAvecLicence(licence),
                RaisonSocial = raisonSociale,
                PaysAppli = paysAppli,
                EstLogicielViticole = estLogicielViticole,
            };
        }
    }
}
