using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Entreprise d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeEntreprise
  {
    /// <summary>
    /// Capital social
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public double? CapitalSocial
    {
      // Letters A to H name the members on the wire. Null values are left out.
      get;
      set;
    }

    /// <summary>
    /// Catégorie juridique
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string CategorieJuridique
    {
      get;
      set;
    }

    /// <summary>
    /// NIC
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string Nic
    {
      // Kept as strings so leading zeros and formatting are not lost.
      get;
      set;
    }

    /// <summary>
    /// Nom commercial
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public string NomCommercial
    {
      get;
      set;
    }

    /// <summary>
    /// Numéro de TVA
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string NrTva
    {
      get;
      set;
    }

    /// <summary>
    /// SIREN
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public string Siren
    {
      get;
      set;
    }

    /// <summary>
    /// SIRET
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string Siret
    {
      get;
      set;
    }

    /// <summary>
    /// Ville du RCS
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "H")]
    public string VilleRCS
    {
      get;
      set;
    }
  }
}
