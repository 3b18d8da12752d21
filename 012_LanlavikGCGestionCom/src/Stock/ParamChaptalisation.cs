using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Without [DataContract] on the class, the serializer ignores [DataMember] and serialises every
  /// public read-write property.
  /// </summary>
  public class ParamChaptalisation
  {
    /// <summary>
    /// Type d'addition de la dernière chaptalisation.
    /// </summary>
    [Key]
    [DataMember]
    public TypeAdditionEnum DernierTypeAddition
    {
      get; set;
    }
  }
}
