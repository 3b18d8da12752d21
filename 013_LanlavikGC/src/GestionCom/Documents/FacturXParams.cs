using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Factur-X e-invoice parameters of a document, filled by DocumentFacturXRules from the document, the seller and the buyer.
    /// </summary>
    public class FacturXParams
    {
        public DateTime DateDocument { get; set; }
        public string DeviseDocument { get; set; }
        public decimal TaxBasisTotalAmount { get; set; }
        public decimal GrandTotalAmount { get; set; }
        public decimal TaxTotalAmount { get; set; }
        public decimal DuePayableAmount { get; set; }
        public string DocumentNumber { get; set; }
        public bool IsFacture { get; set; }
        public string BuyerOrderReferencedDocument { get; set; }
        public string BusinessProcessSpecifiedDocumentContextParameter { get; set; }
        public FacturXBuyer BuyerInformations { get; set; }
        public FacturXSeller SellerInformations { get; set; }
    }

    /// <summary>Buyer of a Factur-X invoice.</summary>
    public class FacturXBuyer
    {
        public string Name { get; set; }
        public string Siret { get; set; }
        public string BuyerReference { get; set; }
    }

    /// <summary>Seller of a Factur-X invoice.</summary>
    public class FacturXSeller
    {
        public string Name { get; set; }
        public string Siret { get; set; }
        public string SpecifiedTaxRegistration { get; set; }
        public string Country { get; set; }
    }
}
