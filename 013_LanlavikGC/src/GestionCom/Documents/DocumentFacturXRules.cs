/*
 * Turns a document into a FacturXParams object carrying the totals, currency, number, seller and
 * buyer needed for a Factur-X invoice. CreerDocumentFacturX fills the amounts first, then the
 * seller, then the buyer. Each data provider lookup is merged into one BusinessResult, so a failed
 * lookup stops the later steps. The public-service variant runs the same build and, only when it
 * succeeds, adds buyer and order references and a settled or unsettled status. The injected data
 * provider is the only state the class holds, and every lookup goes through it.
 */
using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentFacturXRules
    {
        #region Champs

        /// <summary>
        /// Supplies the currency code, the billing company and the client. It is stored exactly as
        /// passed to the constructor.
        /// </summary>
        private readonly IDocumentFacturXDataProvider _dataProvider;

        #endregion

        #region Constructeur
        
        /// <summary>
        /// Constructeur de la règle d'accès aux données.
        /// </summary>
        /// <param name="documentFacturXDataProvider">Le fournisseur de données pour le facturX.</param>
        public DocumentFacturXRules (IDocumentFacturXDataProvider documentFacturXDataProvider)
        {
            _dataProvider = documentFacturXDataProvider;
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Permet de créer un objet de type FacturXParams à partir d'un document passé en paramètre.
        /// </summary>
        /// <param name="document">Document à partir duquel l'objet est créé.</param>  
        /// <returns></returns>
        public BusinessResult<FacturXParams> CreerDocumentFacturX(DocumentBase document)
        {
            Requires.NotNull(document,"document");

            BusinessResult<FacturXParams> result = new BusinessResult<FacturXParams>();
            // The currency comes from the provider, not from the document. If this lookup fails,
            // the result is returned with no Value and nothing else is built.
            BusinessResult<string> codeDeviseResult = _dataProvider.DonnerCodeDevise();
            result.Merge(codeDeviseResult);
            if( !result.IsSuccess )
                return result;

            // Inverse document types flip the sign of every amount below. For example, a MontantHT
            // of 100 becomes a TaxBasisTotalAmount of -100.
            decimal multiplicateur = DocumentRules.EstTypeDocumentsInverses(document.TypeDocument) ? -1.0M : 1.0M;
            // Only TaxTotalAmount is rounded (commercial rounding, 2 decimals); the other totals
            // keep the synthesis precision. A ticket reports its whole TTC as due, while other
            // types report the remaining amount due. Buyer and seller start empty and are filled
            // by the steps below.
            FacturXParams facturXParams = new FacturXParams
            {
                DateDocument = document.Dt,
                DeviseDocument = codeDeviseResult.Value,
                TaxBasisTotalAmount = document.DocumentSynthese.MontantHT * multiplicateur,
                GrandTotalAmount = document.DocumentSynthese.MontantTTC * multiplicateur,
                TaxTotalAmount = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Commercial, document.DocumentSynthese.MontantTVA * multiplicateur, 2),
                DuePayableAmount = document.TypeDocument == DocumentCst.TypeDocumentEnum.Ticket
                                    ? document.DocumentSynthese.MontantTTC * multiplicateur
                                    : document.DocumentSynthese.MontantRestantDu * multiplicateur,
                DocumentNumber = document.NrDocument,
                IsFacture = document.TypeDocument == DocumentCst.TypeDocumentEnum.Facture,
                BuyerInformations = new FacturXBuyer(),
                SellerInformations = new FacturXSeller()
            };

            // The buyer is looked up only if the seller step succeeded. A failure in either step
            // still leaves Value set to the partly filled parameters, so callers must check
            // IsSuccess before using it.
            result.Merge(FournirInformationsVendeur(document, facturXParams));
            if( result.IsSuccess )
            {
                result.Merge(FournirInformationsAcheteur(document, facturXParams));
            }            
            result.Value = facturXParams;
            return result;
        }

        /// <summary>
        /// Crée un objet FacturXParams pour envoi ChorusPro
        /// </summary>
        /// <param name="document"></param>
        /// <param name="referenceAcheteur"></param>
        /// <param name="numeroCommande"></param>
        /// <returns></returns>
        public BusinessResult<FacturXParams> CreerDocumentFacturXPourEnvoiChorusPro(DocumentBase document, string referenceAcheteur, string numeroCommande)
        {
            Requires.NotNull(document, "document");
            // The whole build is reused, and its result is returned unchanged on failure.
            BusinessResult<FacturXParams> result = CreerDocumentFacturX(document);
            if (!result.IsSuccess)
                return result;

            // This line is reached only on success, so result.Value is set and BuyerInformations
            // already exists.
            ValoriserInformationsServicePublic(document, result.Value, referenceAcheteur, numeroCommande);
            return result;

        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Permet de compléter l'object FacturXParams à partir des informations du document.
        /// </summary>
        /// <param name="document">Document à partir duquel les informations sur le vendeur sont récupérées.</param>
        /// <param name="documentFacturX">Document FacturX dont les informations sur le vendeur seront complétées.</param>
        private BusinessResult FournirInformationsVendeur(DocumentBase document, FacturXParams documentFacturX)
        {
            BusinessResult result = new BusinessResult();
            // The seller is the billing company matching the document's SocieteId.
            BusinessResult<GC.Common.Tiers.EntrepriseFacturante> entrepriseFacturanteResult = _dataProvider.DonnerEntrepriseFacturanteParId(document.SocieteId);
            result.Merge(entrepriseFacturanteResult);
            // A successful lookup that finds no company leaves every seller field empty, yet the
            // result still counts as a success.
            if( !result.IsSuccess || entrepriseFacturanteResult.Value == null)
                return result;

            // Natural and legal persons use Nom, and associations use Denomination. Any other type
            // throws NotSupportedException instead of returning a failed result.
            switch (entrepriseFacturanteResult.Value.Dossier.Entreprise.Description.TypeEntreprise)
            {
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Physique:
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Morale:
                    documentFacturX.SellerInformations.Name = entrepriseFacturanteResult.Value.Dossier.Entreprise.Description.Nom;
                    break;
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Association:
                    documentFacturX.SellerInformations.Name = entrepriseFacturanteResult.Value.Dossier.Entreprise.Description.Denomination;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The Siret is built from the company Siren and the establishment Nic, and every space
            // is removed from it.
            documentFacturX.SellerInformations.Siret = GC.Common.Tiers.EntrepriseRules
                .DonnerSiret(
                    entrepriseFacturanteResult.Value.Dossier.Entreprise.Siren,
                    entrepriseFacturanteResult.Value.Etablissement.Nic)
                .Replace(" ", string.Empty);
            documentFacturX.SellerInformations.SpecifiedTaxRegistration = entrepriseFacturanteResult.Value.Dossier.Entreprise.NrTvaIntracommunautaire;
            documentFacturX.SellerInformations.Country = entrepriseFacturanteResult.Value.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays;

            return result;
        }

        /// <summary>
        /// Permet de compléter l'object FacturXParams à partir des informations du document.
        /// </summary>
        /// <param name="document">Document à partir duquel les informations sur le client acheteur sont récupérées.</param>
        /// <param name="documentFacturX">Document FacturX dont les informations sur le client acheteur seront complétées.</param>
        private BusinessResult FournirInformationsAcheteur(DocumentBase document, FacturXParams documentFacturX)
        {
            BusinessResult result = new BusinessResult();
            // The buyer is the client referenced by the document's tiers.
            BusinessResult<ClientSaisie> clientResult = _dataProvider.DonnerClientParId(document.DocumentTiers.TiersId);
            result.Merge(clientResult);
            // As for the seller, a successful lookup that finds no client leaves the buyer fields
            // empty without any error.
            if (!result.IsSuccess || clientResult.Value == null)
                return result;

            // A natural person gets only a name, taken from NomUsage, and no Siret. Legal persons
            // and associations get a name and a Siret with spaces removed. Any other type throws
            // NotSupportedException.
            switch (clientResult.Value.TypeDenomination)
            {
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Physique:
                    documentFacturX.BuyerInformations.Name = clientResult.Value.PersonnePhysique.Description.NomUsage;
                    break;
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Personne_Morale:
                case CFGIP.General.Parametres.Tiers.TypeDenomination.Association:
                    documentFacturX.BuyerInformations.Name = GC.Common.Tiers.EntrepriseDescriptionRules.DonnerNom(clientResult.Value.Entreprise.Description); 
                    documentFacturX.BuyerInformations.Siret = GC.Common.Tiers.EntrepriseRules
                        .DonnerSiret(clientResult.Value.Entreprise.Siren, clientResult.Value.Etablissement.Nic)
                        .Replace(" ", string.Empty);
                    break;
                default:
                    throw new NotSupportedException();
            }
            
            return result;
        }

        private static void ValoriserInformationsServicePublic(
            DocumentBase document, 
            FacturXParams documentFacturX,
            string referenceAcheteur,
            string numeroCommande)
        {
            // Both references are copied exactly as given, including null or empty values.
            documentFacturX.BuyerInformations.BuyerReference = referenceAcheteur; //CH-2060
            documentFacturX.BuyerOrderReferencedDocument = numeroCommande; //CH-2071
            // When HT is zero or negative, the business-process value is left as it was. Otherwise
            // it starts as unsettled and switches to settled when nothing remains due. For
            // example, HT 120 with 0 remaining gives FACTURE_SOLDEE, and with 30 remaining gives
            // FACTURE_NON_SOLDEE.
            if (document.DocumentSynthese.MontantHT > 0) //Si on n'est pas en présence d'un avoir, c'est-à-dire si le montant hors taxe du document est supérieur à 0...
            {
                documentFacturX.BusinessProcessSpecifiedDocumentContextParameter = DocumentCst.TypeBusinessProcessFacturX.FACTURE_NON_SOLDEE;
                if (document.DocumentSynthese.MontantRestantDu == 0)
                {
                    documentFacturX.BusinessProcessSpecifiedDocumentContextParameter = DocumentCst.TypeBusinessProcessFacturX.FACTURE_SOLDEE;
                }
            }
        }

        #endregion
    }
}
