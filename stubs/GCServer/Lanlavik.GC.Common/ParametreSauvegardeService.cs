// Stand-in for the maker's native shell's backup settings (part 001's DossierInteropService saves them before a backup is
// sent and asks whether sending backups is allowed): the settings belong to the native shell's backup, and no file shows
// what they hold or where they are kept. Saving and loading are refused with an error; nothing is saved and no sending is
// allowed.
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class ParametreSauvegardeService : ServiceBase, IParametreSauvegardeService
    {
        public static readonly int SauvegardeNonDisponible = BusinessErrorKinds.GetNewId(996000, 1);

        private const string Refus = "The native shell's backup settings are not available.";

        public BusinessResult SauverParametreSauvegarde()
        {
            var resultat = new BusinessResult();
            resultat.AddError(SauvegardeNonDisponible, Refus);
            return resultat;
        }

        public BusinessResult<bool> ChargerParametreEnvoiSauvegarde()
        {
            var resultat = new BusinessResult<bool>();
            resultat.AddError(SauvegardeNonDisponible, Refus);
            return resultat;
        }
    }
}
