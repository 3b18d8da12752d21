using Lanlavik.Data;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Paramètre de retour de la méthode du chargement de la liste des clients
  /// </summary>
  [MessageContract]
  public class ClientListeChargerStreamResponse : StreamResponse
  {
    /// <summary>
    /// Id pour l'appel Outils (à passer obligatoirement à chaque appel pour ne pas écraser l'appel Services)
    /// </summary>
    [Key]
    [DataMember]
    public Guid IdFictifOutils
    {
      // Holds a new Guid per instance, so each response keeps its own key and does not overwrite
      // another.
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
    /// Deserialization restores the sent value instead of generating a new one.
    /// </summary>
    private Guid _idFictifOutils = Guid.NewGuid();
  }
}
