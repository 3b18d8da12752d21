/*
 * Printing calls for transport slips and labels, plus one lookup. The colis and palette label
 * calls share the RecapEditionEtiquetteInterop type, return a bool and report errors through an
 * out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IImpressionExpeditionInteropService
    {
        /// <summary>
        /// Returns a ReportGInfoRetour rather than the bool that the label calls return.
        /// </summary>
        ReportGInfoRetour ImprimerBonTransport(RecapEditionBonTransportInterop recapitulatifBonTransport, out BusinessResult br);
        bool ImprimerEtiquetteColis(RecapEditionEtiquetteInterop recapitulatifEtiquette, out BusinessResult br);
        bool ImprimerEtiquettePalette(RecapEditionEtiquetteInterop recapitulatifEtiquette, out BusinessResult br);
        bool ImprimerEtiquetteArticle(RecapEditionEtiquetteArticleInterop recapitulatifEtiquette, out BusinessResult br);

        ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult br);
    }
}
