using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Entité achat cinq pourcent
  /// </summary>
  [DataContract]
  public class AchatCinqPourcent : IEnteteMvt
  {
    /// <summary>
    /// Commentaire
    /// </summary>
    [DataMember]
    public string Commentaire { get; set; }

    /// <summary>
    /// Date de l'opération
    /// </summary>
    [DataMember]
    public DateTime Dt { get; set; }

    /// <summary>
    /// Date systeme
    /// </summary>
    [DataMember]
    public DateTime DtSysteme { get; set; }

    /// <summary>
    /// Id de l'entete achat cinq pourcent
    /// </summary>
    [Key]
    [DataMember]
    public Guid Id { get; set; }

    /// <summary>
    /// Id du depot
    /// </summary>
    [DataMember]
    public Guid DepotId { get; set; }

    /// <summary>
    /// Unité de volume
    /// </summary>
    [DataMember]
    public StockCst.UnitesVolEnum UniteVolume { get; set; }

    /// <summary>
    /// Id du millesime
    /// </summary>
    [DataMember]
    public Guid MillesimeId { get; set; }

    /// <summary>
    /// N° piece
    /// </summary>
    [DataMember]
    public int NrPiece { get; set; }

    /// <summary>
    /// Field initialiser is skipped by the serializer; ListeDetails is null if absent after
    /// deserialisation.
    /// </summary>
    List<AchatCinqPourcentDetail> _listeDetails = new List<AchatCinqPourcentDetail>();

    /// <summary>
    /// Liste des details de l'achat cinq pourcent
    /// </summary>
    [DataMember]
    public List<AchatCinqPourcentDetail> ListeDetails
    {
      get { return _listeDetails; }
      private set { _listeDetails = value; }
    }

    /// <summary>
    /// Id de la société
    /// </summary>
    [DataMember]
    public Guid SocieteId { get; set; }

    /// <summary>
    /// Id du type de titre de mouvement
    /// </summary>
    [DataMember]
    public string TypeTitreMvtId { get; set; }

    /// <summary>
    /// Numéro du titre de movement
    /// </summary>
    [DataMember]
    public string NrTitreMvt { get; set; }

    /// <summary>
    /// Id de MvtCompta généré.
    /// </summary>
    [DataMember]
    public Guid MvtComptaMatId { get; set; }

    /// <summary>
    /// Id de MvtStock généré.
    /// </summary>
    [DataMember]
    public Guid MvtStockId { get; set; }
  }
}
