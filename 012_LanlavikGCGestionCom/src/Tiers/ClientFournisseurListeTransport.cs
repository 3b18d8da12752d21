using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Transport d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeTransport
  {
    /// <summary>
    /// Starts empty. An empty list is not the default value, so it is still sent even with
    /// EmitDefaultValue false; only a null list is left out.
    /// </summary>
    private List<string> _joursSemaineListe = new List<string>();

    /// <summary>
    /// Consignes de préparation
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string ConsignesPreparation
    {
      get;
      set;
    }

    /// <summary>
    /// Identifiant de l'emballage par défaut
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public Guid? EmballageDefautId
    {
      get;
      set;
    }

    /// <summary>
    /// Jours de la semaine
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string JoursSemaine
    {
      // JoursSemaine (a string) and JoursSemaineListe carry the same days in two forms. Nothing
      // here keeps the two in step.
      get;
      set;
    }

    /// <summary>
    /// Pour charger directement la liste (pas en string)
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public List<string> JoursSemaineListe
    {
      get
      {
        return _joursSemaineListe;
      }
      // Private setter lets deserialization assign the list while callers only change its
      // contents.
      private set
      {
        _joursSemaineListe = value;
      }
    }

    /// <summary>
    /// Remarques de livraison
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string RemarquesLivraison
    {
      get;
      set;
    }

    /// <summary>
    /// Identifiant du transporteur
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public Guid? TransporteurId
    {
      get;
      set;
    }

    /// <summary>
    /// Type de facturation du port
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string TypeFacturationPortId
    {
      // A string despite the Id suffix; keep that type to match the wire contract.
      get;
      set;
    }
  }
}
