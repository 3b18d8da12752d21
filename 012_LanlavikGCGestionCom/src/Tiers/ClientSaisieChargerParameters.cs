using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Paramètres supplémentaires rattachés à la méthode de chargement du client à l'init
  /// </summary>
  [MessageContract]
  public class ClientSaisieChargerParameters : StreamParameters
  {
    /// <summary>
    /// Types d'informations à charger du client
    /// </summary>
    [MessageHeader]
    public InfosAChargerClientEnum InfosACharger
    {
      // Sent as a message header. An unset value sends the enum's default.
      get;
      set;
    }
  }
}
