using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachées à l'onglet Zones Libres d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeZonesLibres
  {
    /// <summary>
    /// Id du tiers en cours
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public Guid TiersId
    {
      // Non-nullable Guid with EmitDefaultValue false: Guid.Empty is never sent and comes back as
      // Guid.Empty.
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 1
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string ZlAlpha1
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 2
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string ZlAlpha2
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 3
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public string ZlAlpha3
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 4
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string ZlAlpha4
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 5
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public string ZlAlpha5
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre alphanumérique 6
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string ZlAlpha6
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre date 1
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "H")]
    public DateTime? ZlDate1
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre date 2
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "I")]
    public DateTime? ZlDate2
    {
      get;
      set;
    }


    /// <summary>
    /// Zone libre liste 1
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "J")]
    public string ZlListe1
    {
      // List zones hold a string value, while ListeZoneLibreListe in
      // ClientFournisseurFiltrePersonnalise filters on Guid values.
      get;
      set;
    }

    /// <summary>
    /// Zone libre liste 2
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "K")]
    public string ZlListe2
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre liste 3
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "L")]
    public string ZlListe3
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre liste 4
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "M")]
    public string ZlListe4
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre liste 5
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "N")]
    public string ZlListe5
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre liste 6
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "O")]
    public string ZlListe6
    {
      get;
      set;
    }

    /// <summary>
    /// Zone libre numérique 1
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "P")]
    public double? ZlNum1
    {
      // Numeric zones here are double?, but ListeZoneLibreNumerique filters on decimal. Values
      // with many digits can differ slightly between the two types.
      get;
      set;
    }

    /// <summary>
    /// Zone libre numérique 2
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "Q")]
    public double? ZlNum2
    {
      get;
      set;
    }
    /// <summary>
    /// Zone libre numérique 3
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "R")]
    public double? ZlNum3
    {
      get;
      set;
    }
    /// <summary>
    /// Zone libre numérique 4
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "S")]
    public double? ZlNum4
    {
      get;
      set;
    }
  }
}
