using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data.DBMapping;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres de l'opération FournisseurSaisieCharger
    /// </summary>
    [MessageContract]
    public class FournisseurSaisieChargerParameters : StreamParameters
    {
        /// <summary>
        /// Doit contenir les champs dont le chargement est considéré comme suffisamment légers pour être chargées par défaut.
        /// </summary>
        [MessageHeader]
        public InfosAChargerFournisseurEnum InfosACharger { get; set; }

        /// <summary>
        /// Filtre. Si défini seuls les fournisseurs correspondants seront chargés.
        /// </summary>
        [MessageHeader]
        public ClientFournisseurFiltre Filtre { get; set; }
    }
}
