/*
 * Empty subclass that gives ReportGInfoRetour its own DAI contract type under an empty namespace.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract(Namespace = "")]
    public class DAIInfoRetour : ReportGInfoRetour
    {
    }
}
