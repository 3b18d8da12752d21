using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
	/// <summary>
	/// Interface à remplir pour implenter des services dont le nom des méthodes
	/// va être décliné en variantes COM en fonction du poste.
    /// 
    /// Ce service va permettre d'initialiser un dossier
	/// </summary>
	public interface IInitialisationDossierInteropService
	{
        #region Public Methods

        /// <summary>
        /// Procédure qui lance la recodification du dossier.
        /// </summary>
        /// <param name="infoNouveauDossier">Infos nouveau dossier</param>
        void RecodifierDossierInit(InfoNouveauDossier infoNouveauDossier);

        /// <summary>
        /// Met à jour les données dans les tables Paradox.
        /// </summary>
        void MettreAJourDonneesParadox();

        /// <summary>
        /// Ajoute une clé de réseau à la création d'un nouveau dossier.
        /// </summary>
        void AjouterCleReseau();

        /// <summary>
        /// Permet de lancer les traitements liés à la fusion après la création de la fusion .Net
        /// </summary>
        /// <param name="fusionComptaParadox">Paramétrage société à fusionner</param>
        void LancerTraitementsApresFusionDotNet(FusionComptaParadoxInterop fusionComptaParadox);

        /// <summary>
        /// Méthode permettant de fusionner les données afin d'ajouter une société ou de synchroniser une partie de dossier
        /// </summary>
        /// <param name="fusionComptaParadox">Paramétrage société à fusionner</param>
        void FusionnerComptaParadox(FusionComptaParadoxInterop fusionComptaParadox);

        #endregion
    }
}
