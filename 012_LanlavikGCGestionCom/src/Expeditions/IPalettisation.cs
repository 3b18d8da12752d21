/*
 * Declares a settable record of Id, PaletteId, an NrDebut to NrFin range and NbPalettes, with
 * CapaciteTheorique as a double and Tare as a decimal.
 */
using System;

using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Expeditions
{
  public interface IPalettisation
  {
    Guid Id { get; set; }
    int NrDebut { get; set; }
    int NrFin { get; set; }
    Guid PaletteId { get; set; }
    double CapaciteTheorique { get; set; }
    int NbPalettes { get; set; }
    decimal Tare { get; set; }
  }
}
