using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Interface de correspondance d'un objet en GC avec l'autre application du connecteur (un client KarnottWeb, par exemple).
    /// </summary>
    public interface ICorrespondanceConnecteurBase
    {
        /// <summary>
        /// Id du connecteur concerné.
        /// </summary>
        Guid ConnecteurId { get; set; }

        /// <summary>
        /// Code de l'objet dans GestionCom.
        /// </summary>
        string CodeGC { get; set; }

        /// <summary>
        /// Libelle de l'objet dans l'autre application.
        /// </summary>
        string LibelleExterne { get; set; }

        /// <summary>
        /// Identifiant de l'objet dans l'autre application (varchar).
        /// </summary>
        string IdentifiantExterne { get; set; }
    }
}
