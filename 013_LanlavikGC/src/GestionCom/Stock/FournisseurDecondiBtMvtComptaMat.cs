/*
 * Declares FournisseurDecondiBtMvtComptaMat in this namespace as a subclass of
 * FournisseurAncetreMvtBase that adds nothing of its own, so all of its behaviour comes from that
 * base class.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.CFGIP.General.Entities;
    using Lanlavik.GC.ComptaMat.Stock.Entities;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Entities.Exceptions;
    using Lanlavik.GC.GestionCom.Entities.Lang;
    using Lanlavik.GC.Stocks.Entities.Lang;
    using Lanlavik.GC.Stocks.Entities;
    using Lanlavik.CFGIP.General.Rules;
    using IW;
    using Lanlavik.GC.Cuverie.Entities;
    using Lanlavik.IW;

    /// <summary>
    /// The body is empty and overrides nothing, so an instance acts exactly like
    /// FournisseurAncetreMvtBase; only its own type name sets it apart.
    /// </summary>
    public class FournisseurDecondiBtMvtComptaMat : FournisseurAncetreMvtBase
    {

    }
}
