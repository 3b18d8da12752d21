using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common.Lookup;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Filtre spécifique à chaque demande des clients fournisseurs
  /// </summary>
  [DataContract]
  public class ClientFournisseurLookupFilter : IClientFournisseurFiltre
  {
    #region Attributs

    /// <summary>
    /// Both lists start empty so callers add criteria without a null check. Their element types
    /// come from Lanlavik.Data.AdvancedFilter.
    /// </summary>
    private List<FilterField> _champsFiltrage = new List<FilterField>();
    private List<FilterElement> _elementsFiltrage = new List<FilterElement>();

    #endregion

    /// <summary>
    /// Indique si on souhaite afficher les inutilisables
    /// </summary>
    [DataMember]
    public bool AfficherInutilisables
    {
      // Both display flags default to false, so an unset filter hides unusable and non-visible
      // entries.
      get;
      set;
    }

    /// <summary>
    /// Indique si on souhaite afficher les non visibles
    /// </summary>
    [DataMember]
    public bool AfficherNonVisibles
    {
      get;
      set;
    }

    /// <summary>
    /// Champs sur lesquels il faut filtrer
    /// </summary>
    [DataMember]
    public List<FilterField> ChampsFiltrage
    {
      get
      {
        return _champsFiltrage;
      }
      private set
      {
        _champsFiltrage = value;
      }
    }

    /// <summary>
    /// Code du client/fournisseur
    /// </summary>
    [DataMember]
    public string Code
    {
      get;
      set;
    }

    /// <summary>
    /// Code postal
    /// </summary>
    [DataMember]
    public string CodePostal
    {
      get;
      set;
    }

    /// <summary>
    /// Commune
    /// </summary>
    [DataMember]
    public string Commune
    {
      get;
      set;
    }

    /// <summary>
    /// Département
    /// </summary>
    [DataMember]
    public string Departement
    {
      get;
      set;
    }

    /// <summary>
    /// Numéro d'identification DEB
    /// </summary>
    [DataMember]
    public string NrIdentification
    {
      get;
      set;
    }
    /// <summary>
    /// Parcourir les éléments filtrés dans une recherche avancée
    /// </summary>
    [DataMember]
    public List<FilterElement> ElementsFiltrage
    {
      get
      {
        return _elementsFiltrage;
      }
      private set
      {
        _elementsFiltrage = value;
      }
    }

    /// <summary>
    /// Nom du client/fournisseur
    /// </summary>
    [DataMember]
    public string Nom
    {
      get;
      set;
    }

    /// <summary>
    /// Renvoi un nombre max de tiers, même si le nombre trouvé est supérieur
    /// </summary>
    [DataMember]
    public int? NombreTiersMax
    {
      // Null means no limit; otherwise the result is cut to this many even when more match.
      get;
      set;
    }

    /// <summary>
    /// Mode de filtre sur le nom
    /// </summary>
    [DataMember]
    public ModeFiltreEnum ModeFiltreNom
    {
      // A non-nullable enum, so an unset value sends the enum's default, whatever that mode is.
      get;
      set;
    }


    /// <summary>
    /// Indique si l'application est française
    /// </summary>
    [DataMember]
    public bool EstAppliFrance
    {
      // Plain bool, defaulting to false when a caller leaves it unset.
      get;
      set;
    }
  }
}
