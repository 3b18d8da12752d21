/*
 * Defines four enum values, each paired through EnumValueDescription with a text that equals its
 * name, except DRALies.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    [EnumDescription("ComptaMat.Declarations.Dematerialisation.DRMDematBDXProduitDeriveLibelleCiel")]
    public enum DRMDematProduitDeriveLibelleCielEnum
    {
        [EnumValueDescription("DRAB")]
        DRAB,
        [EnumValueDescription("DRAR")]
        DRAR,
        [EnumValueDescription("Lies")]
        Lies,
        /// <summary>
        /// The description text keeps the underscore that the member name leaves out.
        /// </summary>
        [EnumValueDescription("DRA_Lies")]
        DRALies
    }
}
