using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Filtre personnalisable pour filtrer des clients ou fournisseurs directement dans des objets de type Entities
  /// </summary>
  [DataContract]
  public class ClientFournisseurFiltrePersonnalise
  {
    /// <summary>
    /// Each dictionary is keyed by a Guid and holds a list of values for that key. All four start
    /// empty, so a caller can add keys without creating them first.
    /// </summary>
    private Dictionary<Guid, List<DateTime>> _listeZoneLibreDate = new Dictionary<Guid, List<DateTime>>();
    private Dictionary<Guid, List<Guid>> _listeZoneLibreListe = new Dictionary<Guid, List<Guid>>();
    private Dictionary<Guid, List<decimal>> _listeZoneLibreNumerique = new Dictionary<Guid, List<decimal>>();
    private Dictionary<Guid, List<string>> _listeZoneLibreTexte = new Dictionary<Guid, List<string>>();

    /// <summary>
    /// Zones libres de type date
    /// </summary>
    [DataMember]
    public Dictionary<Guid, List<DateTime>> ListeZoneLibreDate
    {
      get
      {
        return _listeZoneLibreDate;
      }
      // Private setter lets deserialization replace the dictionary while callers only change its
      // entries.
      private set
      {
        _listeZoneLibreDate = value;
      }
    }

    /// <summary>
    /// Valeurs de liste dans les zones libres de type liste
    /// </summary>
    [DataMember]
    public Dictionary<Guid, List<Guid>> ListeZoneLibreListe
    {
      get
      {
        return _listeZoneLibreListe;
      }
      private set
      {
        _listeZoneLibreListe = value;
      }
    }

    /// <summary>
    /// Zones libres de type numérique
    /// </summary>
    [DataMember]
    public Dictionary<Guid, List<decimal>> ListeZoneLibreNumerique
    {
      get
      {
        return _listeZoneLibreNumerique;
      }
      private set
      {
        _listeZoneLibreNumerique = value;
      }
    }

    /// <summary>
    /// Zones libres de type texte
    /// </summary>
    [DataMember]
    public Dictionary<Guid, List<string>> ListeZoneLibreTexte
    {
      get
      {
        return _listeZoneLibreTexte;
      }
      private set
      {
        _listeZoneLibreTexte = value;
      }
    }
  }
}
