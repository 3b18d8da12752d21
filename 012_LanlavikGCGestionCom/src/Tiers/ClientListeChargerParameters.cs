using Lanlavik.Data;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Paramètres supplémentaires rattachés à la méthode du chargement de la liste des clients
  /// </summary>
  [MessageContract]
  public class ClientListeChargerParameters : ParametersBase, IClientFournisseurListeChargerParameters
  {
    /// <summary>
    /// Filtre à utiliser
    /// </summary>
    [MessageHeader]
    public ClientFournisseurLookupFilter Filtre
    {
      // Sent as SOAP message headers, not in the body, because the class is a MessageContract.
      get;
      set;
    }

    /// <summary>
    /// Types d'informations à charger en plus de la liste
    /// </summary>
    [MessageHeader]
    public InfosAChargerClientFournisseurListeEnum InfosACharger
    {
      get;
      set;
    }

    /// <summary>
    /// Id pour l'appel Outils (à passer obligatoirement à chaque appel pour ne pas écraser l'appel Services)
    /// </summary>
    [Key]
    [DataMember]
    public Guid IdFictifOutils
    {
      // Each instance gets a new Guid when constructed. Because of [Key], two sets of parameters
      // never share a key, so one call cannot overwrite another.
      get
      {
        return _idFictifOutils;
      }
      private set
      {
        _idFictifOutils = value;
      }
    }

    /// <summary>
    /// Deserialization skips this initializer and takes the value from the message. Only newly
    /// built instances get a fresh Guid.
    /// </summary>
    private Guid _idFictifOutils = Guid.NewGuid();
  }
}
