using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Entité quantité référentielle chaptalisation
  /// </summary>
  [DataContract]
  public class QuantiteReferentielChaptalisation
  {
    /// <summary>
    /// These three [Key] members together form a composite key.
    /// </summary>
    [Key]
    [DataMember]
    public decimal Quantite { get; set; }

    [Key]
    [DataMember]
    public DateTime DateDebut { get; set; }

    [Key]
    [DataMember]
    public CouleurQuantiteReferentielAlcoolChaptalisationEnum CouleurQuantiteReferentiel { get; set; }

    /// <summary>
    /// Marked [DataMember] in a [DataContract] class, so it is serialised; receivers get its value.
    /// </summary>
    [DataMember]
    public Nullable<DateTime> DateFin { get; set; }
  }
}
