using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Coordonnées de Livraison d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeCoordonneesLivraison
  {
    /// <summary>
    /// Adresse
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string Adresse
    {
      // Members use the short letters A to K. Null strings are left out of the message.
      get;
      set;
    }

    /// <summary>
    /// Code postal
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string CodePostal
    {
      get;
      set;
    }

    /// <summary>
    /// Commune
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string Commune
    {
      get;
      set;
    }

    /// <summary>
    /// Email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public string Email
    {
      get;
      set;
    }

    /// <summary>
    /// Fax
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string Fax
    {
      get;
      set;
    }

    /// <summary>
    /// Nom
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public string Nom
    {
      get;
      set;
    }

    /// <summary>
    /// Pays
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string Pays
    {
      get;
      set;
    }

    /// <summary>
    /// Prénom
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "H")]
    public string Prenom
    {
      get;
      set;
    }

    /// <summary>
    /// Téléphone fixe
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "I")]
    public string TelFixe
    {
      get;
      set;
    }

    /// <summary>
    /// Téléphone mobile
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "J")]
    public string TelMobile
    {
      get;
      set;
    }

    /// <summary>
    /// Identifiant du titre
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "K")]
    public Guid TitreId
    {
      // Non-nullable Guid with EmitDefaultValue false: Guid.Empty is not sent, so no title and an
      // empty id look the same.
      get;
      set;
    }

  }
}
