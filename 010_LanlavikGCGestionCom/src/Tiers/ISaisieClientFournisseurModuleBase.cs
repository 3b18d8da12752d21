/*
 * Declares a contract whose implementers expose a read-only TypeTiers value.
 */
using System;


namespace Lanlavik.GC.GestionCom.Tiers
{
  public interface ISaisieClientFournisseurModuleBase
  {
      /// <summary>
      /// Only a getter is declared, so callers using this interface cannot change the value.
      /// </summary>
      TypeTiersEnum TypeTiers { get; }
  }
}
