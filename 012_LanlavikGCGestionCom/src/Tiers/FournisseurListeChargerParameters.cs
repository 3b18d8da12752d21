using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data.DBMapping;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Paramètres de l'opération FournisseurListeCharger
    /// </summary>
    [MessageContract]
    public class FournisseurListeChargerParameters : ParametersBase
    {
        /// <summary>
        /// Identifiant fictif pour les outils
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();
        /// <summary>
        /// Doit contenir les champs dont le chargement est considéré comme suffisamment légers pour être chargées par défaut.
        /// </summary>
        [MessageHeader]
        public InfosAChargerClientFournisseurListeEnum InfosACharger { get; set; }

        /// <summary>
        /// Filtre. Si défini seuls les clients correspondants seront chargés.
        /// </summary>
        [MessageHeader]
        public ClientFournisseurLookupFilter Filtre { get; set; }

        /// <summary>
        /// Liste des identifiants des clients à charger : 
        /// Si défini, seuls les clients déclarées dans cette liste seront pris en comptes dans la recherche (ET avec les autres paramètres).
        /// Dans ce cas le paramètre "Filtre" peut être null.
        /// </summary>
        [MessageHeader]
        public IEnumerable<Guid> ListeId { get; set; }
    }
}
