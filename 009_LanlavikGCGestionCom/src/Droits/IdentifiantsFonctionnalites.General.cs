// Missing from the first commit, written from its callers (part 015's invoicing company module, which names
// Droits.IdentifiantsFonctionnalites.General/GeneralCV from inside Lanlavik.GC.GestionCom.Tiers): the GestionCom face of
// the GC's function ids (Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites, part 002), which hold them.
namespace Lanlavik.GC.GestionCom.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        public static partial class General
        {
            public static readonly string ParametreAccueilSociete = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSociete;
            public static readonly string ParametreAccueilSocieteCreation = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSocieteCreation;
            public static readonly string ParametreAccueilSocieteModification = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSocieteModification;
        }

        public static partial class GeneralCV
        {
            public static readonly string ParametresAutresParametres = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
        }
    }
}
