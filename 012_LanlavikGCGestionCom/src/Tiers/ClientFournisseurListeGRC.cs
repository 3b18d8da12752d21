using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet GRC d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeGRC
  {
    #region Méthodes

    /// <summary>
    /// Accepte les contacts commerciaux
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public bool AccepteContactsCommerciaux
    {
      // Plain bool with EmitDefaultValue false, so false is never sent and reads back as false.
      get;
      set;
    }

    /// <summary>
    /// Date de création du tiers
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public DateTime? CreationDate
    {
      get;
      set;
    }

    /// <summary>
    /// Date du dernier document émis
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public DateTime? DtDernierDocument
    {
      get;
      set;
    }

    /// <summary>
    /// Moyen de contact préférentiel pour le client/contact
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public string MoyenContactPreferentiel
    {
      get;
      set;
    }

    /// <summary>
    /// Numéro du dernier document émis
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string NrDernierDocument
    {
      get;
      set;
    }

    /// <summary>
    /// Profil du commercial associé à ce client
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public Guid ProfilCommercialId
    {
      // Guid.Empty is left out and reads back as Guid.Empty.
      get;
      set;
    }

    /// <summary>
    /// Indique si l'envoi de mail doit être autorisé pour les documents TPV
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public bool EnvoyerMailDocTPV
    {
      // Like AccepteContactsCommerciaux, false is never sent.
      get;
      set;
    }

    #endregion Méthodes
  }
}
