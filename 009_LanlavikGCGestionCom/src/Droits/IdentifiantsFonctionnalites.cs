// Missing from the first commit, written from its callers (part 015's customs offices' list, which names it Droits.IdentifiantsFonctionnalites
// from inside Lanlavik.GC.GestionCom.Tiers, where Droits is Lanlavik.GC.GestionCom.Droits): the GestionCom face of the GC's function
// ids (Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites, part 002), which hold them.
namespace Lanlavik.GC.GestionCom.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        public static partial class Expedition
        {
            public static readonly string ParametreTiersAutoritesCompetentesCreation = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesCreation;
            public static readonly string ParametreTiersAutoritesCompetentesModification = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesModification;
            public static readonly string ParametreTiersAutoritesCompetentesSuppression = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesSuppression;
        }
    }
}
