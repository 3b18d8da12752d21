// Missing from the first commit, written from its caller (part 009's till-settings interop), which names it Common.Droits from
// inside Lanlavik.GC.GestionCom, where Common is Lanlavik.GC.GestionCom.Common (StringHelperGc's namespace): the GestionCom face
// of the GC's rights rules and function ids (Lanlavik.GC.Common.Droits, parts 001 and 002), which do the work.
namespace Lanlavik.GC.GestionCom.Common.Droits
{
    public static class DroitsRules
    {
        /// <summary>Whether the user holds the right on that function.</summary>
        public static bool PossedeDroit(string identifiantFonctionnalite)
        {
            return Lanlavik.GC.Common.Droits.DroitsRules.PossedeDroit(identifiantFonctionnalite);
        }
    }

    public static class IdentifiantsFonctionnalites
    {
        public static class General
        {
            public static readonly string ParametresTpv = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv;
            public static readonly string ParametreGRCActionsCommercialesConsultation = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesConsultation;
            public static readonly string ParametreGRCActionsCommercialesCreation = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesCreation;
            public static readonly string ParametreGRCActionsCommercialesModification = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesModification;
            public static readonly string ParametreGRCActionsCommercialesSuppression = Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesSuppression;
        }
    }
}
