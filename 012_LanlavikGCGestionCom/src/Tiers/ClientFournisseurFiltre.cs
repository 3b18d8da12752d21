using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Filtre pour charger des clients ou fournisseurs directement dans des objets de type Entities
  /// </summary>
  [DataContract]
  public class ClientFournisseurFiltre
  {
    #region Constructeur

    /// <summary>
    /// Constructeur pour un filtre
    /// </summary>
    public ClientFournisseurFiltre()
    {
    }

    #endregion Constructeur

    #region Attributs

    /// <summary>
    /// Every list starts empty instead of null, so callers add to it directly. An empty list is
    /// sent as an empty collection, not left out of the message.
    /// </summary>
    private List<string> _listeCategorieTarifaire = new List<string>();
    private List<Guid> _listeCEId = new List<Guid>();
    private List<Guid> _listeDepotId = new List<Guid>();
    private List<Guid> _listeFamilleId = new List<Guid>();
    private List<Guid> _listeParrainId = new List<Guid>();
    private List<string> _listePays = new List<string>();
    private List<Guid> _listeRepresentantId = new List<Guid>();
    private List<Guid> _listeTiersId = new List<Guid>();
    private List<Guid> _listeTransporteurId = new List<Guid>();

    #endregion Attributs

    #region Methodes

    /// <summary>
    /// Indique si on charge les contacts associés
    /// </summary>
    [DataMember]
    public bool ChargerContacts
    {
      // Plain bool, so it is always sent; an unset value goes out as false.
      get;
      set;
    }

    /// <summary>
    /// Est utilisable
    /// </summary>
    [DataMember]
    public bool? EstUtilisable
    {
      // Nullable, so null can be sent apart from true and false, unlike ChargerContacts.
      get;
      set;
    }

    /// <summary>
    /// Est visible
    /// </summary>
    [DataMember]
    public bool? EstVisible
    {
      get;
      set;
    }

    /// <summary>
    /// Catégories de tarifs des clients ou fournisseurs à charger
    /// </summary>
    [DataMember]
    public List<string> ListeCategorieTarifaire
    {
      get
      {
        return _listeCategorieTarifaire;
      }
      // Private setters keep each list instance fixed for callers; only deserialization replaces
      // it.
      private set
      {
        _listeCategorieTarifaire = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de comités d'entreprise
    /// </summary>
    [DataMember]
    public List<Guid> ListeCEId
    {
      get
      {
        return _listeCEId;
      }
      private set
      {
        _listeCEId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de dépot
    /// </summary>
    [DataMember]
    public List<Guid> ListeDepotId
    {
      get
      {
        return _listeDepotId;
      }
      private set
      {
        _listeDepotId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de famille
    /// </summary>
    [DataMember]
    public List<Guid> ListeFamilleId
    {
      get
      {
        return _listeFamilleId;
      }
      private set
      {
        _listeFamilleId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de parrain
    /// </summary>
    [DataMember]
    public List<Guid> ListeParrainId
    {
      get
      {
        return _listeParrainId;
      }
      private set
      {
        _listeParrainId = value;
      }
    }

    /// <summary>
    /// Liste des pays par rapport aux lesquels on fait un filtre
    /// </summary>
    [DataMember]
    public List<string> ListePays
    {
      get
      {
        return _listePays;
      }
      private set
      {
        _listePays = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de représentant à passer dans le filtre
    /// </summary>
    [DataMember]
    public List<Guid> ListeRepresentantId
    {
      get
      {
        return _listeRepresentantId;
      }
      private set
      {
        _listeRepresentantId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants de tiers
    /// </summary>
    [DataMember]
    public List<Guid> ListeTiersId
    {
      get
      {
        return _listeTiersId;
      }
      private set
      {
        _listeTiersId = value;
      }
    }

    /// <summary>
    /// Transporteurs par rapport aux lesquels on fait un filtre
    /// </summary>
    [DataMember]
    public List<Guid> ListeTransporteurId
    {
      get
      {
        return _listeTransporteurId;
      }
      private set
      {
        _listeTransporteurId = value;
      }
    }

    /// <summary>
    /// Clients disposant d'au moins un email
    /// </summary>
    [DataMember]
    public bool? PossedeMail
    {
      // Nullable like EstUtilisable and EstVisible, so an unset value is sent as null rather than
      // false.
      get;
      set;
    }

    /// <summary>
    /// Préfixe du code postal
    /// </summary>
    [DataMember]
    public string PrefixesCodePostal
    {
      // One string, not a list, even though the name is plural; any splitting into several
      // prefixes is left to the code that reads it.
      get;
      set;
    }

    #endregion Methodes
  }
}
