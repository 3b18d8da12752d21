using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère l'étendue du connecteur
    /// </summary>
    [Flags]
    public enum ConnecteurEtendueEnum
    {
        /// <summary>
        /// Aucune information sur l'étendue du connecteur
        /// </summary>
        [EnumMember]
        None = 0x00,

        /// <summary>
        /// Etat de la synchronisation
        /// </summary>
        [EnumMember]
        EtatSynchro = 0x01,

        /// <summary>
        /// Paramétrage des envois d'articles
        /// </summary>
        [EnumMember]
        ParamEnvoiArticles = 0x02,

        /// <summary>
        /// Paramétrage des envois des clients
        /// </summary>
        [EnumMember]
        ParamEnvoiClients = 0x04,

        /// <summary>
        /// Paramétrage des réceptions de documents
        /// </summary>
        [EnumMember]
        ParamReceptionDocuments = 0x08,

        /// <summary>
        /// Paramétrage des réceptions de tiers
        /// </summary>
        [EnumMember]
        ParamReceptionTiers = 0x10,

        /// <summary>
        /// Tout le paramétrage du connecteur (importation et envoi des données)
        /// </summary>
        [EnumMember]
        ToutParametrage = ParamEnvoiArticles | ParamEnvoiClients | ParamReceptionDocuments | ParamReceptionTiers,

        /// <summary>
        /// Toutes les informations du connecteur (les paramétrages du connecteur et l'état de la synchronisation)
        /// </summary>
        [EnumMember]
        Tout = EtatSynchro | ToutParametrage,

        // named by callers; no file shows its code (the connector service's names of the flags above, and the mappings)
        [EnumMember]
        Aucun = None,
        [EnumMember]
        ReceptionTiers = ParamReceptionTiers,
        [EnumMember]
        ReceptionDocument = ParamReceptionDocuments,
        [EnumMember]
        EnvoiCorrespondance = 0x20,
        [EnumMember]
        ReceptionCorrespondance = 0x40,
        // named by the connector list (SaisieSynchroListeConnecteurModule): the connector alone, with its articles' and
        // clients' sending settings
        [EnumMember]
        Seulement = None,
        [EnumMember]
        CategorieArticle = ParamEnvoiArticles,
        [EnumMember]
        CategorieClient = ParamEnvoiClients
    }
}
