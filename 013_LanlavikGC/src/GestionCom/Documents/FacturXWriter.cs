// GC's own writer (Lanlavik GC), missing from the first commit, written from its callers (the document interop manager of part
// 015, which writes a saved invoice's Factur-X XML to a file the native side then embeds, plain or for Chorus Pro) and from
// what FacturXParams holds: the Factur-X XML (UN/CEFACT Cross Industry Invoice, the profile named by
// BusinessProcessSpecifiedDocumentContextParameter's guideline, MINIMUM when none) of the document: its number, type (380 an
// invoice, 381 a credit note), date, the seller (name, SIRET, VAT number, country), the buyer (name, SIRET, reference), the
// buyer's order, the currency and the header totals.
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Lanlavik.GC.GestionCom.Documents
{
    public static class FacturXWriter
    {
        private const string Rsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        private const string Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        private const string Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
        private const string ProfilMinimum = "urn:factur-x.eu:1p0:minimum";

        /// <summary>Writes the document's Factur-X XML to this file (created or replaced), in UTF-8.</summary>
        public static void CreateFile(string chemin, FacturXParams facture)
        {
            if (chemin == null) throw new ArgumentNullException("chemin");
            if (facture == null) throw new ArgumentNullException("facture");
            var reglages = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter xml = XmlWriter.Create(chemin, reglages))
            {
                Ecrire(xml, facture);
            }
        }

        /// <summary>Writes the document's Factur-X XML.</summary>
        public static void Ecrire(XmlWriter xml, FacturXParams facture)
        {
            string devise = string.IsNullOrEmpty(facture.DeviseDocument) ? "EUR" : facture.DeviseDocument;
            xml.WriteStartDocument();
            xml.WriteStartElement("rsm", "CrossIndustryInvoice", Rsm);
            xml.WriteAttributeString("xmlns", "ram", null, Ram);
            xml.WriteAttributeString("xmlns", "udt", null, Udt);

            xml.WriteStartElement("rsm", "ExchangedDocumentContext", Rsm);
            if (!string.IsNullOrEmpty(facture.BusinessProcessSpecifiedDocumentContextParameter))
            {
                xml.WriteStartElement("ram", "BusinessProcessSpecifiedDocumentContextParameter", Ram);
                xml.WriteElementString("ram", "ID", Ram, facture.BusinessProcessSpecifiedDocumentContextParameter);
                xml.WriteEndElement();
            }
            xml.WriteStartElement("ram", "GuidelineSpecifiedDocumentContextParameter", Ram);
            xml.WriteElementString("ram", "ID", Ram, ProfilMinimum);
            xml.WriteEndElement();
            xml.WriteEndElement();

            xml.WriteStartElement("rsm", "ExchangedDocument", Rsm);
            xml.WriteElementString("ram", "ID", Ram, facture.DocumentNumber ?? string.Empty);
            xml.WriteElementString("ram", "TypeCode", Ram, facture.IsFacture ? "380" : "381");
            xml.WriteStartElement("ram", "IssueDateTime", Ram);
            xml.WriteStartElement("udt", "DateTimeString", Udt);
            xml.WriteAttributeString("format", "102");
            xml.WriteString(facture.DateDocument.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            xml.WriteEndElement();
            xml.WriteEndElement();
            xml.WriteEndElement();

            xml.WriteStartElement("rsm", "SupplyChainTradeTransaction", Rsm);
            xml.WriteStartElement("ram", "ApplicableHeaderTradeAgreement", Ram);
            if (facture.BuyerInformations != null && !string.IsNullOrEmpty(facture.BuyerInformations.BuyerReference))
            {
                xml.WriteElementString("ram", "BuyerReference", Ram, facture.BuyerInformations.BuyerReference);
            }
            EcrireVendeur(xml, facture.SellerInformations);
            EcrireAcheteur(xml, facture.BuyerInformations);
            if (!string.IsNullOrEmpty(facture.BuyerOrderReferencedDocument))
            {
                xml.WriteStartElement("ram", "BuyerOrderReferencedDocument", Ram);
                xml.WriteElementString("ram", "IssuerAssignedID", Ram, facture.BuyerOrderReferencedDocument);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
            xml.WriteElementString("ram", "ApplicableHeaderTradeDelivery", Ram, string.Empty);
            xml.WriteStartElement("ram", "ApplicableHeaderTradeSettlement", Ram);
            xml.WriteElementString("ram", "InvoiceCurrencyCode", Ram, devise);
            xml.WriteStartElement("ram", "SpecifiedTradeSettlementHeaderMonetarySummation", Ram);
            EcrireMontant(xml, "TaxBasisTotalAmount", facture.TaxBasisTotalAmount, null);
            EcrireMontant(xml, "TaxTotalAmount", facture.TaxTotalAmount, devise);
            EcrireMontant(xml, "GrandTotalAmount", facture.GrandTotalAmount, null);
            EcrireMontant(xml, "DuePayableAmount", facture.DuePayableAmount, null);
            xml.WriteEndElement();
            xml.WriteEndElement();
            xml.WriteEndElement();

            xml.WriteEndElement();
            xml.WriteEndDocument();
        }

        private static void EcrireVendeur(XmlWriter xml, FacturXSeller vendeur)
        {
            xml.WriteStartElement("ram", "SellerTradeParty", Ram);
            xml.WriteElementString("ram", "Name", Ram, vendeur == null ? string.Empty : vendeur.Name ?? string.Empty);
            if (vendeur != null)
            {
                EcrireOrganisation(xml, vendeur.Siret);
                xml.WriteStartElement("ram", "PostalTradeAddress", Ram);
                xml.WriteElementString("ram", "CountryID", Ram, string.IsNullOrEmpty(vendeur.Country) ? "FR" : vendeur.Country);
                xml.WriteEndElement();
                if (!string.IsNullOrEmpty(vendeur.SpecifiedTaxRegistration))
                {
                    xml.WriteStartElement("ram", "SpecifiedTaxRegistration", Ram);
                    xml.WriteStartElement("ram", "ID", Ram);
                    xml.WriteAttributeString("schemeID", "VA");
                    xml.WriteString(vendeur.SpecifiedTaxRegistration);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
            }
            xml.WriteEndElement();
        }

        private static void EcrireAcheteur(XmlWriter xml, FacturXBuyer acheteur)
        {
            xml.WriteStartElement("ram", "BuyerTradeParty", Ram);
            xml.WriteElementString("ram", "Name", Ram, acheteur == null ? string.Empty : acheteur.Name ?? string.Empty);
            if (acheteur != null)
            {
                EcrireOrganisation(xml, acheteur.Siret);
            }
            xml.WriteEndElement();
        }

        // SIRET: scheme 0002 (the French SIRENE register).
        private static void EcrireOrganisation(XmlWriter xml, string siret)
        {
            if (string.IsNullOrEmpty(siret)) return;
            xml.WriteStartElement("ram", "SpecifiedLegalOrganization", Ram);
            xml.WriteStartElement("ram", "ID", Ram);
            xml.WriteAttributeString("schemeID", "0002");
            xml.WriteString(siret);
            xml.WriteEndElement();
            xml.WriteEndElement();
        }

        private static void EcrireMontant(XmlWriter xml, string nom, decimal montant, string devise)
        {
            xml.WriteStartElement("ram", nom, Ram);
            if (devise != null) xml.WriteAttributeString("currencyID", devise);
            xml.WriteString(montant.ToString("0.00", CultureInfo.InvariantCulture));
            xml.WriteEndElement();
        }
    }
}
