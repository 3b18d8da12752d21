using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Filtre sur les clients pour GRC
  /// </summary>
  [DataContract]
  public class ClientFournisseurGRCFiltre
  {
    #region Constructeur

    /// <summary>
    /// Constructeur d'un filtre sur les contact et les actions
    /// </summary>
    public ClientFournisseurGRCFiltre()
    {
    }
    #endregion Constructeur

    #region Attributs

    /// <summary>
    /// All lists start empty so callers add ids without a null check. The serializer skips these
    /// initializers and fills the lists from the message.
    /// </summary>
    private List<Guid> _listeActionCommercialePeriodeId = new List<Guid>();
    private List<Guid> _listeEvenementielsId = new List<Guid>();
    private List<string> _listeMoyensContact = new List<string>();
    private List<Guid> _listeProfilCommercialId = new List<Guid>();
    private List<Guid> _listeSujetId = new List<Guid>();

    #endregion Attributs

    #region Methodes

    /// <summary>
    /// Est-ce qu'on prend les tiers acceptant les contacts commerciaux ?
    /// </summary>
    [DataMember]
    public bool AccepteContactsCommerciaux
    {
      // Plain bool, always sent; an unset value goes out as false.
      get;
      set;
    }

    /// <summary>
    /// Filtrer sur l'envoi ou non de mail pour les docTPV
    /// </summary>
    [DataMember]
    public bool EnvoyerMailDocTPV
    {
      get;
      set;
    }

    /// <summary>
    /// Est-ce qu'on recherche les tiers avec ou sans contact
    /// </summary>
    [DataMember]
    public bool? EstAvecContact
    {
      // Nullable, so null can be sent apart from true and false, unlike the plain bool flags of
      // this filter.
      get;
      set;
    }

    /// <summary>
    /// Est-ce qu'on inclus le filtre sur les documents
    /// </summary>
    [DataMember]
    public bool InclusFiltreSurDocument
    {
      get;
      set;
    }

    /// <summary>
    /// Les identifiants des périodes d'actions commerciales
    /// </summary>
    [DataMember]
    public List<Guid> ListeActionCommercialePeriodeId
    {
      get
      {
        return _listeActionCommercialePeriodeId;
      }
      private set
      {
        _listeActionCommercialePeriodeId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants des événements
    /// </summary>
    [DataMember]
    public List<Guid> ListeEvenementielsId
    {
      get
      {
        return _listeEvenementielsId;
      }
      private set
      {
        _listeEvenementielsId = value;
      }
    }

    /// <summary>
    /// Liste des canaux de communication qui doivent être présents dans la liste de filtre des contacts
    /// </summary>
    [DataMember]
    public List<string> ListeMoyensContact
    {
      get
      {
        return _listeMoyensContact;
      }
      private set
      {
        _listeMoyensContact = value;
      }
    }

    /// <summary>
    /// Liste des identifiants des profils des commerciaux
    /// </summary>
    [DataMember]
    public List<Guid> ListeProfilCommercialId
    {
      get
      {
        return _listeProfilCommercialId;
      }
      private set
      {
        _listeProfilCommercialId = value;
      }
    }

    /// <summary>
    /// Liste des identifiants des sujets
    /// </summary>
    [DataMember]
    public List<Guid> ListeSujetId
    {
      get
      {
        return _listeSujetId;
      }
      private set
      {
        _listeSujetId = value;
      }
    }

    /// <summary>
    /// Critères de filtre sur les relations d'un tiers dans l'exclusion
    /// </summary>
    [DataMember]
    public GRCRelationFiltre FiltreExclusifRelation
    {
      // Both relation filters have the same type, and either one may be left null.
      get;
      set;
    }

    /// <summary>
    /// Critères de filtre sur les relations d'un tiers dans l'inclusion
    /// </summary>
    [DataMember]
    public GRCRelationFiltre FiltreInclusifRelation
    {
      // The inclusive counterpart of FiltreExclusifRelation, with the same type.
      get;
      set;
    }

    #endregion Methodes
  }
}
