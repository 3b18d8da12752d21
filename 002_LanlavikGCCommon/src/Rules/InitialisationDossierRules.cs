using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.Common
{
    public static partial class InitialisationDossierRules
    {
        /// <summary>Ce que le monde natif doit savoir pour recodifier le dossier initialisé.</summary>
        public static InitialisationDossierInterop InfoNouveauDossierVersInitialisationDossierInterop(InfoNouveauDossier infoNouveauDossier)
        {
            Requires.NotNull(infoNouveauDossier, "infoNouveauDossier");
            return new InitialisationDossierInterop
            {
                NouveauCodeDossier = infoNouveauDossier.Code,
                CodeDossierReference = infoNouveauDossier.CodeDossierReference,
            };
        }
    }
}
