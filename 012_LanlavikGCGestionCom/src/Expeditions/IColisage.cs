/*
 * Declares a settable record of Id, DocumentId, EmballageId, NbColis and an NrDebut to NrFin
 * range; none of its members is nullable.
 */
using System;

using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Expeditions
{
  public interface IColisage
  {
    Guid Id { get; set; }
    Guid DocumentId { get; set; }
    int NbColis { get; set; }
    int NrDebut { get; set; }
    int NrFin { get; set; }
    Guid EmballageId { get; set; }
  }
}
