/*
 * A single read whose DelaiReglement sequence and any errors travel together in one
 * BusinessResult<IEnumerable<DelaiReglement>>.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Divers.Integrite;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IDelaiReglementInteropService
    {
        BusinessResult<IEnumerable<DelaiReglement>> ChargerListeDelaiReglement();
    }
}
