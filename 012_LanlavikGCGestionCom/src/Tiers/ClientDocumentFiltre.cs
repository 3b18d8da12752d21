using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Filtre sur les clients pour les listings de documents de commercialisation
  /// </summary>
  [DataContract]
  public class ClientDocumentFiltre
  {
    #region Constructeur

    /// <summary>
    /// Constructeur d'un filtre sur les documents de commercialiation
    /// </summary>
    public ClientDocumentFiltre()
    {
    }

    #endregion Constructeur

    #region Attributs

    /// <summary>
    /// Starts as an empty list so callers can add article codes without creating the list first.
    /// Data contract deserialization skips field initializers, so after a round trip the list comes
    /// from the payload instead.
    /// </summary>
    private List<string> _listeArticle = new List<string>();

    #endregion Attributs

    #region Methodes

    /// <summary>
    /// Recherche sur les documents de commercialisation
    /// </summary>
    [DataMember]
    public int? AnneeConsommationOptimale
    {
      get;
      set;
    }

    /// <summary>
    /// Recherche sur les documents de commercialisation
    /// </summary>
    [DataMember]
    public DateTime? DateAuPlusTard
    {
      get;
      set;
    }

    /// <summary>
    /// Recherche sur les documents de commercialisation
    /// </summary>
    [DataMember]
    public DateTime? DateAuPlusTot
    {
      get;
      set;
    }

    /// <summary>
    /// Recherche sur les documents de commercialisation
    /// </summary>
    [DataMember]
    public bool EstInverse
    {
      get;
      set;
    }

    /// <summary>
    /// Parcourir les éléments d'un document filtré par les articles utilisés dans la recherche avancée
    /// </summary>
    [DataMember]
    public List<string> ListeArticle
    {
      get
      {
        return _listeArticle;
      }
      // The private setter lets the serializer fill the member while callers can only change the
      // contents, never swap the list.
      private set
      {
        _listeArticle = value;
      }
    }

    /// <summary>
    /// Enumération des documents à filtrer sur des propriétés particulières
    /// </summary>
    [DataMember]
    public DocumentFiltreSurPropriete FiltreSurPropriete
    {
      // Typed on DocumentFiltreSurPropriete, whose values are not shown here; an unset value sends
      // that type's default.
      get;
      set;
    }

    #endregion Methodes
  }
}
