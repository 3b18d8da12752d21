using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Ce que l'initialisation d'un dossier fait côté client, au-delà de la création du domaine.
    /// </summary>
    public interface IInitialisationBusinessDataProvider
    {
        InfoNouveauDossier InfoNouveauDossier { get; set; }

        BusinessResult ControlerPresenceValdico(string cheminApplication, string codeDossier);

        void FinaliserInitialisationDomaine(int ancienDomaine, int nouveauDomaine, string cheminApplication, string cheminPathData, string codeDossier);
    }

    public static class InitialisationHelper
    {
        /// <summary>
        /// Le fournisseur d'initialisation, que la partie qui le réalise relie à sa description
        /// (TranslateFor) à son chargement.
        /// </summary>
        public static readonly RefObjectDescription<IInitialisationBusinessDataProvider> InitialisationBusinessDataProviderDescriptionInternal = new RefObjectDescription<IInitialisationBusinessDataProvider>();
    }
}
