using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Coordonnées d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeCoordonnees
  {
    /// <summary>
    /// Fax
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string Fax
    {
      // Letters A to C name the members on the wire. Null strings are left out of the message.
      get;
      set;
    }

    /// <summary>
    /// Site internet
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string SiteInternet
    {
      get;
      set;
    }
    /// <summary>
    /// Téléphone mobile
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string TelMobile
    {
      get;
      set;
    }
  }
}
