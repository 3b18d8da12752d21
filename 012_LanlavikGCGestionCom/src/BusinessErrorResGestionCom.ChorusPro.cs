// Missing from the first commit, written from its callers (Chorus Pro rules of part 013, sending screen of part 015):
// the message keys of the Chorus Pro errors, one per error kind of BusinessErrorKindsGestionCom.ChorusPro.
namespace Lanlavik.GC.GestionCom
{
    public static partial class BusinessErrorResGestionCom
    {
        public static class ChorusPro
        {
            public static readonly string IdentificationClientInvalide = "GestionCom.Documents.ChorusPro.IdentificationClientInvalide";
            public static readonly string SiretObligatoire = "GestionCom.Documents.ChorusPro.SiretObligatoire";
            public static readonly string ReferenceAcheteurNombreCaracteresMaxDepasse = "GestionCom.Documents.ChorusPro.ReferenceAcheteurNombreCaracteresMaxDepasse";
            public static readonly string EnvoiEchec = "GestionCom.Documents.ChorusPro.EnvoiEchec";
        }
    }
}
