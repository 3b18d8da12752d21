// GC's own UI rules, written from their caller (the till ticket's save: once the ticket is saved, it offers to print or mail
// it when this rule says so, or when mailing is on): an invoice is always offered; a ticket is offered from the print
// limit amount in force at the ticket's date (TPVParamMontantEditionUIService) upwards.
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class EnvoiMailDocumentTPVUIRules
    {
        /// <summary>Whether the saved document must be offered for printing (or mailing) given its amount (tax included).</summary>
        public static bool VerifierImpressionTicketSelonMontant(decimal montantTTC, decimal montantLimiteImpression, DocumentCst.TypeDocumentEnum typeDocument)
        {
            if (typeDocument == DocumentCst.TypeDocumentEnum.Facture)
            {
                return true;
            }
            return montantTTC >= montantLimiteImpression;
        }
    }
}
