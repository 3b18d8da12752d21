/*
 * A single save call that takes an Expedition, its DocumentInformationExpedition list, a merge
 * flag and the removed DocumentBase entries. It returns an int and reports errors through an out
 * BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IExpeditionInteropService
    {
        int Sauver(Expedition expedition, List<DocumentInformationExpedition> listeDocumentInformation, bool fusionExpedition, List<DocumentBase> listeDocumentSupprimes, out BusinessResult br);
    }
}
