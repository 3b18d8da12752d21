/*
 * Declares a settable detail record with nullable DocDetailId, ProduitId and LotId, plus a
 * QtParColis double and a LibSubst string.
 */
using System;

using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Expeditions
{
  public interface IColisageDetail
  {
    #region members

    Guid Id { get; set; }
    Guid? DocDetailId { get; set; }
    Guid? ProduitId { get; set; }
    Guid? LotId { get; set; }
    double QtParColis { get; set; }
    string LibSubst { get; set; }

    #endregion members
  }
}
