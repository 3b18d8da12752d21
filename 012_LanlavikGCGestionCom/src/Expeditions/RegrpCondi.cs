using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
  #region enums

  /// <summary>
  /// Members have no explicit values, so Sans is 0, Code is 1 and Volume is 2; reordering them
  /// changes stored values.
  /// </summary>
  public enum RegrpCondi
  {
    [EnumValueDescription("SANS", "SANS")]
    Sans,

    [EnumValueDescription("CODE", "CODE")]
    Code,

    [EnumValueDescription("VOL", "VOL")]
    Volume,
      // names the shipment prints give the same groupings: by packaging or parcel (the code, printed "C"), by pallet (the
      // volume, printed "V")
      Conditionnement = Code, Colis = Code, Palette = Volume
  }
  #endregion enums
}
