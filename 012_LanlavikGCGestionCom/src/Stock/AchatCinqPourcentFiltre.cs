using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Entité filtre d'Achat cinq pourcent
  /// </summary>
  [DataContract]
  public class AchatCinqPourcentFiltre
  {
    /// <summary>
    /// Ids to filter on; empty unless filled. After deserialisation it is null if absent from the
    /// payload.
    /// </summary>
    List<Guid> _listeAchatId = new List<Guid>();

    /// <summary>
    /// Liste des ids des mvtCompta
    /// </summary>
    [DataMember]
    public List<Guid> ListeAchatId
    {
      get { return _listeAchatId; }
      private set { _listeAchatId = value; }
    }
  }
}
