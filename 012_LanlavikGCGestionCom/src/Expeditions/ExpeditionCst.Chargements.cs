// GC's own constants (Lanlavik GC): the document loads that the shipment entry uses when it brings a document's parent up to
// date with its shipment (SaisieExpeditionModule.TrisEtOnglets); no file shows them: chosen, the header with its third party, delivery and
// information, and the lines with their information and product.
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static partial class ExpeditionCst
    {
        public const DocumentChargementEnum DocumentChargementDonneesEtendues =
            DocumentChargementEnum.DocumentBase | DocumentChargementEnum.DocumentTiers | DocumentChargementEnum.DocumentLivraison | DocumentChargementEnum.DocumentInformations;

        public const DocumentDetailChargementEnum DocumentChargementDetailMettreAJourDocparentExpedition =
            DocumentDetailChargementEnum.DocumentDetailBase | DocumentDetailChargementEnum.DocumentDetailInformation | DocumentDetailChargementEnum.DocumentProduit;
    }
}
