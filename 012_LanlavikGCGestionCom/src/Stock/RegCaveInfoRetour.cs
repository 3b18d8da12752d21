/*
 * Adds nothing to ReportGInfoRetour; it only gives the contract an empty namespace.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract(Namespace = "")]
    public class RegCaveInfoRetour: ReportGInfoRetour
    {
      
    }
}
