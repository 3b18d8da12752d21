using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Base;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Facturation d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeFacturation
  {
    /// <summary>
    /// Catégorie tarifaire
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string CategorieTarifaire
    {
      // Several ids here are strings (CategorieTarifaire, PaysTaxationId), others are Guids; keep
      // each type as declared to match the contract.
      get;
      set;
    }

    /// <summary>
    /// Comité d'entreprise
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string ComiteEntreprise
    {
      get;
      set;
    }

    /// <summary>
    /// Délai de règlement
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string DelaiReglement
    {
      get;
      set;
    }

    /// <summary>
    /// Identifiant du dépôt
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public Guid DepotId
    {
      // Non-nullable Guid with EmitDefaultValue false, so Guid.Empty is never sent.
      get;
      set;
    }

    /// <summary>
    /// Encours autorisé
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public double? EncoursAutorise
    {
      get;
      set;
    }

    /// <summary>
    /// Mode de règlement
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public string ModeReglement
    {
      get;
      set;
    }

    /// <summary>
    /// Parrain
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string Parrain
    {
      get;
      set;
    }

    /// <summary>
    /// Pays de taxation
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "H")]
    public string PaysTaxationId
    {
      get;
      set;
    }

    /// <summary>
    /// Remise ligne
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "I")]
    public double? RemiseLigne
    {
      // Nullable doubles, left out when null; 0 is still sent.
      get;
      set;
    }

    /// <summary>
    /// Remise pied
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "J")]
    public double? RemisePied
    {
      get;
      set;
    }

    /// <summary>
    /// Identifiant du représentant
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "K")]
    public Guid? RepresentantId
    {
      get;
      set;
    }

    /// <summary>
    /// Situation TVA
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "L")]
    public string SituationTVA
    {
      get;
      set;
    }

    /// <summary>
    /// Taux
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "M")]
    public double? Taux
    {
      get;
      set;
    }

    /// <summary>
    /// Type de facturation
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "N")]
    public TiersCst.TypeFacturationEnum TypeFacturation
    {
      // Enum value from TiersCst. Its default value is left out of the message and read back as
      // that same default.
      get;
      set;
    }
  }
}
