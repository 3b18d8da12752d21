namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;
    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.CFGIP.General.Entities;
    using Lanlavik.CFGIP.Common.Entities;

    /// <summary>
    /// Interface commune entre les module tiers
    /// </summary>
    public interface ICommunTiersModule
    {
        /// <summary>
        /// Donne la liste des coordonnées de la vue qui apparaitrons à l'ecran
        /// </summary>
        CoordonneesView ObtenirCoordonneesView();

        /// <summary>
        /// Donne la liste des téléphones  visible à l'ecran
        /// </summary>
        ListView<TelephoneView> ObtenirTelephoneViews();

        /// <summary>
        /// Donne la liste des téléphones en Data
        /// </summary>
        List<Telephone> ObtenirTelephones();

        /// <summary>
        /// Donne la liste des emails visible à l'ecran
        /// </summary>
        ListView<EmailView> ObtenirEmailsViews();

        /// <summary>
        /// Donne la liste des emails en Data
        /// </summary>
        List<Email> ObtenirEmails();

        /// <summary>
        /// Donne le site web visible à l'ecran
        /// </summary>
        string ObtenirSiteWeb();

        /// <summary>
        /// Builds the comment context for the current third party.
        /// </summary>
        CommentaireContexteUI InitialiserCommentaireContexte();

        /// <summary>
        /// Obtenir les info du Tiers courant 
        /// </summary>
        InfosTiersGC ObtenirInfosTiersCourant();

        /// <summary>
        /// Returns the naming type of the current third party.
        /// </summary>
        TypeDenomination ObtenirTypeDenominationTiersCourant();

        /// <summary>
        /// Rafraichit la vue courante à l'écran
        /// </summary>
        void RefraichirViewCourante();

        /// <summary>
        /// Indique si le module est en édition de donnée
        /// </summary>
        bool VueEnEdition();

        /// <summary>
        /// Type de Tiers 
        /// </summary>
        TypeTiersEnum ObtenirTypeTiers();
    }
}
