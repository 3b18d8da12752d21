/*
 * Prestashop versions for a connector, stored under the codes V16 and V17.
 */
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    [EnumDescription("ReferenceResources.GCGestCom.TypeVersionPrestashop")]
    public enum TypeVersionPrestashopEnum
    {
        /// <summary>
        /// Version16 is zero, so it is the value when none is set.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("V16", "V16")]
        Version16,
        [EnumMember]
        [EnumValueDescription("V17", "V17")]
        Version17
    }
}
