using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Entité détail d'achat cinq pourcent
  /// </summary>
  [DataContract]
  public class AchatCinqPourcentDetail
  {
    /// <summary>
    /// Id du détail de l'achat cinq pourcent
    /// </summary>
    [Key]
    [DataMember]
    public Guid Id { get; set; }

    /// <summary>
    /// lies
    /// </summary>
    [DataMember]
    public Nullable<decimal> Lies { get; set; }

    /// <summary>
    /// Prix HT
    /// </summary>
    [DataMember]
    public Nullable<double> PrixUnitaire { get; set; }

    /// <summary>
    /// Id du produit
    /// </summary>
    [DataMember]
    public Guid ProduitId { get; set; }

    /// <summary>
    /// Volume
    /// </summary>
    [DataMember]
    public decimal Volume { get; set; }

    /// <summary>
    /// Id du lot
    /// </summary>
    [DataMember]
    public Nullable<Guid> LotId { get; set; }
  }
}
