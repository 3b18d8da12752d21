using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Coordonnées Bancaires d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeCoordonneesBancaires
  {
    /// <summary>
    /// BIC par défaut
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string BicDefaut
    {
      // Member names are single letters to keep messages short. The letters are part of the wire
      // contract, so renaming one breaks clients still using the old letter.
      get;
      set;
    }

    /// <summary>
    /// IBAN par défaut
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string IbanDefaut
    {
      // EmitDefaultValue false leaves a null string out of the message entirely.
      get;
      set;
    }
  }
}
