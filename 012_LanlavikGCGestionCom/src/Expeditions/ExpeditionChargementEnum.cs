using System;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Common;
using Lanlavik.GC.Gamma.Utilitaires;
using Lanlavik.GC.ComptaMat.Documents.Colisage;
using Lanlavik.GC.ComptaMat.Documents.Palettisation;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.GSD_Document;

namespace Lanlavik.GC.GestionCom.Expeditions
{
  #region enum
  
  /// <summary>
  /// Types de chargements disponibles
  /// </summary>
  [Flags]
  public enum ExpeditionChargementEnum
  {
    /// <summary>
    /// None is 0 and is not a bit, so testing it with HasFlag always returns true; compare None
    /// with equality instead.
    /// </summary>
    [EnumMember]
    None                = 0x00000000,
    /// <summary>
    /// Each load type is one bit, so types can be combined; for example, Documents with Colisage
    /// gives 0x5.
    /// </summary>
    [EnumMember]
    Documents           = 0x00000001,
    [EnumMember]
    DocumentsExpedition = 0x00000002,
    [EnumMember]
    Colisage            = 0x00000004,
    [EnumMember]
    Palettisation       = 0x00000008,
    // named by callers; no file shows its code
    [EnumMember] sanscolisages = 0x00000010,
    [EnumMember] collection = 0x00000020,
    [EnumMember] documentExpeditionBase = 0x00000040,
    [EnumMember] palettes = 0x00000080,
    [EnumMember] palettesidentite = 0x00000100,
    [EnumMember] packinglist = 0x00000200,
    // named by the shipment entry; no file shows their codes: chosen, the loads they name under other names
    DocumentsExpeditions = DocumentsExpedition, DocumentsSourceExpedition = Documents, CalculMontantsPrix = Documents,
    ConsignesExpedition = documentExpeditionBase, ClientUI = Documents, CheminColisage = Colisage, HeaderFooter = documentExpeditionBase,
    TransportSSC = palettesidentite
  }
  #endregion
}
