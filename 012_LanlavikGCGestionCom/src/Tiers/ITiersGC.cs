using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Données de base d'un client ou d'un fournisseur dans la gestion commerciale
    /// </summary>
    public interface ITiersGC
    {
        /// <summary>
        /// ID permettant de référencer un client / fournisseur dans la BD
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Code du client / fournisseur
        /// </summary>
        string Code { get; set; }


        /// <summary>
        /// Rôles utilisés pour le client / fournisseur dans les documents de la gestion commerciale
        /// </summary>
        RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// Liste des emails associées à un client
        /// </summary>
        List<Email> Emails { get; }

        /// <summary>
        /// Liste des numéros de téléphones associés à un client
        /// </summary>
        List<Telephone> Telephones { get; }
    }
}
