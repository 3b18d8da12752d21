/*
 * Holds one reference product with a string Id, a label, a start date, an optional end date and an
 * EstDefaut flag.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Entité produit de référence chaptalisation
  /// </summary>
  public class ProduitReferenceChaptalisation
  {
    /// <summary>
    /// The class has no [DataContract], so the data-contract serializer treats it as a plain type
    /// and ignores these DataMember marks.
    /// </summary>
    [Key]
    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string Libelle { get; set; }

    [DataMember]
    public DateTime DateDebut { get; set; }

    [DataMember]
    public Nullable<DateTime> DateFin { get; set; }

    [DataMember]
    public bool EstDefaut { get; set; }
  }
}
