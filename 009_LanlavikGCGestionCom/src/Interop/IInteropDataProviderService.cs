/*
 * Takes an InteropRequetesCache and returns one of the same type, with errors reported through an
 * out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IInteropDataProviderService
    {
        InteropRequetesCache Charger(InteropRequetesCache requetesCache, out BusinessResult businessResult);
    }
}
