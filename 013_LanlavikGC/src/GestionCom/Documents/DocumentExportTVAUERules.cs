using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Réunit des règles de gestion liées au "Document", pour l'export en TVAUE.
    /// </summary>
    public static class DocumentExportTVAUERules
    {

        #region Constantes

        private const string Resx = "GestionCom.Documents.MessageExportTVAUE.";

        #endregion

        #region Public methods

        /// <summary>
        /// Met à jour les cumuls de l'export TVAUE, suite au changement d'un document (ici, il s'agit d'un changement dans les totaux HT du document).
        /// </summary>
        /// <param name="listeCumuls"></param>
        /// <param name="ancienDocument">Document avant modification, si modification</param>
        /// <param name="nouveauDocument">Document après modification</param>
        public static void Cumuler(List<DocumentExportTVAUECumul> listeCumuls, Document ancienDocument, Document nouveauDocument)
        {
            // The old document's amount is subtracted first, so a change in year, company or
            // taxation country moves the amount from the old total to the new one. If the old
            // document is null, nothing is subtracted.
            Cumuler(listeCumuls, ancienDocument, -1);
            // The sign defaults to 1, which adds the new document's amount. Example: an invoice
            // changed from 1000 to 1200 in the same group gives -1000 then +1200, a net +200.
            Cumuler(listeCumuls, nouveauDocument);
        }
        
        /// <summary>
        /// Met à jour les cumuls de l'export TVAUE, suite à l'ajout/suppression d'un document.
        /// </summary>
        /// <param name="listeCumuls"></param>
        /// <param name="document"></param>
        /// <param name="signe"></param>
        public static void Cumuler(List<DocumentExportTVAUECumul> listeCumuls, Document document, int signe = 1)
        {
            Requires.NotNull(listeCumuls, "listeCumuls");
            // Null documents, documents not marked for EU export, zero amounts and non-sales types
            // leave the list unchanged. No empty total entry is ever created for them.
            if( document == null 
                || !document.EstExportTVAUE 
                || document.MontantHT == 0.00M 
                || !EstTypeDocumentConcerneParCumulTVAUE(document.TypeDocument))
            {
                return;
            }
            // A total is matched on document year, company and taxation country. The country is
            // compared without regard to case, so each group has at most one entry in the list.
            DocumentExportTVAUECumul cumul = listeCumuls.FirstOrDefault(x => EstCumulDuDocument(x, document));
            if (cumul == null)
            {
                // The list is updated in place, so the caller sees any new entry added here.
                cumul = InitialiserDifferentiel(document);
                listeCumuls.Add(cumul);
            }
            // The FactureInverse case is never reached here, because the type filter above only
            // lets Facture and Ticket through. The amount is not negated for it.
            switch (document.TypeDocument) {
                case DocumentCst.TypeDocumentEnum.Facture :
                case DocumentCst.TypeDocumentEnum.Ticket :
                case DocumentCst.TypeDocumentEnum.FactureInverse :
                    cumul.MontantHT += signe * document.MontantHT;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Calcule et retourne le message d'information concernant les dépassements de seuils pour TVAUE.
        /// </summary>
        /// <param name="depassementAAficher">Informations sur le seuil pour lequel il faut afficher un message.</param>
        /// <param name="dateDocument">Date du document qui va être enregistré.</param>
        /// <param name="symboleDevise">Symbole de la devise du document qui va être enregistré.</param>
        /// <returns></returns>
        public static string DonnerMessageSuivantMotif(DepassementSeuilExportUE depassementAAficher, DateTime dateDocument, string symboleDevise)
        {
            Requires.NotNull(depassementAAficher, "depassementAAficher");
            string msg;
            // When the threshold year is not the document's year, it is treated as the previous
            // year. The message then shows the previous year and the current year instead of the
            // current year and the next.
            if (depassementAAficher.Annee == dateDocument.Year) // il s'agit du dépassement du seuil pour l'année en cours
            {
                // The format arguments, in order, are the year, the threshold, the currency symbol
                // and the following year. The resource text must use placeholders 0 to 3 in that
                // order.
                msg = string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString(Resx + "MessageSeuilAnneeEnCoursDepasseFmt"),
                                    dateDocument.Year, depassementAAficher.Seuil, symboleDevise, dateDocument.Year + 1);
            }
            else // il s'agit du dépassement du seuil pour l'année précédente
            {
                msg = string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString(Resx + "MessageSeuilAnneePrecedenteDepasseFmt"),
                                    dateDocument.Year - 1, depassementAAficher.Seuil, symboleDevise, dateDocument.Year);
            }
            return msg;
        }

        /// <summary>
        /// Indique si le type document en entrée est de type ventes (facture ou ticket)
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentConcerneParCumulTVAUE(DocumentCst.TypeDocumentEnum typeDocument)
        {
            return typeDocument == DocumentCst.TypeDocumentEnum.Facture ||
                   typeDocument == DocumentCst.TypeDocumentEnum.Ticket;
        }

        /// <summary>
        /// Indique si un document est à destination d'un client UE sur sa cession à distance
        /// </summary>
        /// <param name="document"></param>
        /// <param name="paysDeSetup"></param>
        /// <param name="paysTaxationDocument"></param>
        /// <returns></returns>
        public static bool EstVenteParticulierUE(Document document, GC.Common.Pays paysDeSetup, GC.Common.Pays paysTaxationDocument)
        {
            Requires.NotNull(document, "document");
            Requires.NotNull(paysDeSetup, "paysDeSetup");
            Requires.NotNull(paysTaxationDocument, "paysTaxationDocument");
            // Direct sales, and documents with no carrier or an empty carrier id, are never
            // counted as identified distance sales.
            if (document.EstVenteDirecte || 
                GuidHelper.IsNullOrEmpty(document.TransporteurId))
            {
                return false;
            }
            return EstVenteParticulierUEInternal(document, paysDeSetup, paysTaxationDocument);
        }

        /// <summary>
        /// Indique si un document est à destination d'un client UE sur sa cession à distance (non identifiable par son transporteur)
        /// </summary>
        /// <param name="document"></param>
        /// <param name="paysDeSetup"></param>
        /// <param name="paysTaxationDocument"></param>
        /// <returns></returns>
        public static bool EstVenteDistanceNonIdentifiableParticulierUE(Document document, GC.Common.Pays paysDeSetup, GC.Common.Pays paysTaxationDocument)
        {
            Requires.NotNull(document, "document");
            Requires.NotNull(paysDeSetup, "paysDeSetup");
            Requires.NotNull(paysTaxationDocument, "paysTaxationDocument");
            if (document.EstVenteDirecte)
            {
                return false;
            }
            // This is the opposite case to EstVenteParticulierUE: the same EU tests apply, but
            // only when no carrier is set.
            if (EstVenteParticulierUEInternal(document, paysDeSetup, paysTaxationDocument) && GuidHelper.IsNullOrEmpty(document.TransporteurId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indique si un type document est concerné par une vente à distance
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentConcerneParVenteADistance(DocumentCst.TypeDocumentEnum typeDocument)
        {
            return typeDocument == DocumentCst.TypeDocumentEnum.Facture ||
                    typeDocument == DocumentCst.TypeDocumentEnum.Ticket ||
                    typeDocument == DocumentCst.TypeDocumentEnum.BonReintegration ||
                    typeDocument == DocumentCst.TypeDocumentEnum.Avoir;
        }

        /// <summary>
        /// Retourne un message d'avertissement indiquant que le document proviendrait d'un site distant et ne pourra être enregistré
        /// </summary>
        /// <returns></returns>
        public static string DonnerMessageDepassementSiteDistant()
        {
            return ApplicationResources.Instance.GetString(Resx + "MessageDepassementSiteDistant");
        }

        #endregion

        #region Private methods
        
        /// <summary>
        /// Crée un objet correspondant à ce qu'est un cumul de l'export TVAUE
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private static DocumentExportTVAUECumul InitialiserDifferentiel(Document document)
        {
            Requires.NotNull(document, "document");
            return new DocumentExportTVAUECumul()
            {
                Annee = document.Dt.Year,
                EntrepriseId = document.SocieteId,
                PaysId = document.PaysTaxation
            };
        }

        /// <summary>
        /// Méthode indiquant si un objet de type CumulExportUE correspond au document en entrée.
        /// </summary>
        /// <param name="unCumul"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        private static bool EstCumulDuDocument(DocumentExportTVAUECumul unCumul, Document document)
        {
            // The year comes from the document date. The company id is compared with Equals, and
            // the country without regard to case.
            return (unCumul.Annee == document.Dt.Year
                && Equals(unCumul.EntrepriseId, document.SocieteId)
                && String.Equals(unCumul.PaysId, document.PaysTaxation, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Indique si un document est vendu à un particulier étranger (à l'UE) avec un pays chargement différent du pays de taxation
        /// </summary>
        /// <param name="document"></param>
        /// <param name="paysSetup"></param>
        /// <param name="paysTaxation"></param>
        /// <returns></returns>
        private static bool EstVenteParticulierUEInternal(Document document, GC.Common.Pays paysSetup, GC.Common.Pays paysTaxation)
        {
            // A document with no VAT is not treated as a distance sale.
            if (document.MontantTVA == decimal.Zero)
            {
                return false;
            }
            if (!EstTypeDocumentConcerneParVenteADistance(document.TypeDocument))
            {
                return false;
            }
            // A sale taxed in the company's own country is not a distance sale. The comparison
            // ignores case.
            if (string.Equals(document.PaysTaxation, paysSetup.Id, StringComparison.OrdinalIgnoreCase)) // Le pays de Taxation du document doit être différent du pays de l'entreprise
            {
                return false;
            }
            // Both countries are checked for EU membership as of the document date, so the same
            // document can give a different result depending on its date.
            if (!GC.Common.PaysRules.EstPaysUE(paysSetup, document.Dt))
            {
                return false;
            }
            if (!GC.Common.PaysRules.EstPaysUE(paysTaxation, document.Dt))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
