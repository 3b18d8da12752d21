using System.ServiceModel;
using Lanlavik.Data.DBMapping;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres de l'opération FournisseurListeCharger
    /// </summary>
    [MessageContract]
    public class FournisseurListeChargerStreamParameters : StreamParameters, IClientFournisseurListeChargerParameters
    {
        /// <summary>
        /// Doit contenir les champs dont le chargement est considéré comme suffisamment légers pour être chargées par défaut.
        /// </summary>
        [MessageHeader]
        public InfosAChargerClientFournisseurListeEnum InfosACharger { get; set; }
    }
}
