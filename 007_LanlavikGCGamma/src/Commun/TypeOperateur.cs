using System;
using Lanlavik.Framework.ServiceModel;
using Lanlavik.Data.DAO.Synchronization;
using System.Data.Common;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.DAO;

namespace Lanlavik.GC.Gamma.Commun
{
    /// <summary>
    /// Liste des valeurs que l'attribut "TYPE" de l'operateur peut prendre;
    /// </summary>
    public enum TypeOperateur
    {
        /// <summary>
        /// Entrepot
        /// </summary>        
        [EnumValueDescription("Entrepôt", "Entrepot")]
        Entrepot,

        /// <summary>
        /// Entrepositaire Agrée
        /// </summary>
        [EnumValueDescription("Entrepositaire agrée", "EntrepositaireAgree")]
        EntrepositaireAgree,

        /// <summary>
        /// Operateur enregistré
        /// </summary>
        [EnumValueDescription("Operateur enregistré", "OperateurEnregistre")]
        OperateurEnregistre,

        /// <summary>
        /// RCO
        /// </summary>
        [EnumValueDescription("RCO", "RCO")]
        RCO,

        /// <summary>
        /// Autre
        /// </summary>
        [EnumValueDescription("Autre", "Autre")]
        Autre,

        /// <summary>
        /// Types d'opérateur que donne le service de la douane sur un numéro d'accise
        /// </summary>
        TypeReceptionnaire,
        TypeDestinataireEnregistre,
        TypeExpediteurEnregistre,
        TypeTraderANuage,
        TypeEntrepotaire
    }
}
