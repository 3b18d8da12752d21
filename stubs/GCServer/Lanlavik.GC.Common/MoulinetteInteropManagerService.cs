// Stand-in for the maker's migration engine (the moulinette that the native migration manager runs through part 001's
// MoulinetteInteropService: ExecuterMoulinette, ExecuterMoulinettePostDelphi): its scripts, which bring a dossier's database
// from one version to another, are in no file of these sources. Every run is refused with the GC's own error (the migration
// cannot be run), naming the target database as the caller's message expects an argument; nothing is changed.
using Lanlavik.Data;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class MoulinetteInteropManagerService : ServiceBase, IMoulinetteInteropManagerService
    {
        public BusinessResult ExecuterMoulinette(InfosMoulinette infosMoulinette)
        {
            return Refuser(infosMoulinette);
        }

        public BusinessResult ExecuterMoulinettePostDelphi(InfosMoulinette infosMoulinette)
        {
            return Refuser(infosMoulinette);
        }

        private static BusinessResult Refuser(InfosMoulinette infosMoulinette)
        {
            var resultat = new BusinessResult();
            resultat.AddError(BusinessErrorKindsCommon.ErreursMoulinette.ExecutionMoulinetteImpossible, BusinessErrorResCommon.ErreursMoulinette.ExecutionMoulinetteImpossible,
                infosMoulinette == null ? string.Empty : infosMoulinette.NomBaseLogique ?? string.Empty);
            return resultat;
        }
    }
}
