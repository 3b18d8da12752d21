using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Paramètres supplémentaires rattachés à la méthode du chargement de la liste des clients
  /// </summary>
  [MessageContract]
  public class ClientListeChargerStreamParameters : StreamParameters, IClientFournisseurListeChargerParameters
  {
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
    /// Id du connecteur pour les appels en PDA
    /// </summary>
    [MessageHeader]
    public Guid? ConnecteurId
    {
      // Nullable: null means no connector id is given.
      get;
      set;
    }
  }
}
