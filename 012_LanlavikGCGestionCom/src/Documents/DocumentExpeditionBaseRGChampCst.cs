/*
 * Holds one internal field-name constant: NrOdre maps to "NrDocument", the same name as the
 * NrDocument property that IDocument declares.
 */
using System;
using Lanlavik.Data.Utils;
using Lanlavik.Data;
using Lanlavik.GC.Common.Utils;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common.Extensions;

namespace Lanlavik.GC.GestionCom.Documents
{
    static class DocumentExpeditionBaseRGChampCst
    {
        internal const string NrOdre = "NrDocument";
    }
}
