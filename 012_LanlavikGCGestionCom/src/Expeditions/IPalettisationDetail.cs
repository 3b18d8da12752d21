/*
 * Declares a settable record that holds both a PalettisationId and a ColisageId, together with an
 * NbColis count.
 */
using System;

using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Expeditions
{
  public interface IPalettisationDetail
  {
    #region members

    Guid Id { get; set; }
    int NbColis { get; set; }
    Guid PalettisationId { get; set; }
    Guid ColisageId { get; set; }

    #endregion members
  }
}
