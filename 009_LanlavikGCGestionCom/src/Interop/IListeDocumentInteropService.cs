/*
 * A single call that takes an OrigineExpeEnum value and returns InfosTitreMvtInterop, with no
 * error channel in its signature.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IListeDocumentInteropService
    {
        InfosTitreMvtInterop OuvrirListeDocument(ParametreCst.OrigineExpeEnum typeDocACharger);
    }
}
