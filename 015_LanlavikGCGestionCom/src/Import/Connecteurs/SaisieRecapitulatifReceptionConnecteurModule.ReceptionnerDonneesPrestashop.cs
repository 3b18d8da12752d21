// GC's own code (Lanlavik GC client), missing from the first commit, written from its caller (InitialiserContexte, for a
// Prestashop connector that communicates through the shop's web service) and from what the module's other pieces read after
// it. The shop's orders not yet integrated, with their lines and products, come from 009's PrestashopWebServiceHelper
// (ChargerDonneesDocumentsPrestashop), its VAT rates from ChargerDonneesTaxesPrestashop, matched to the lines by
// PrestashopRules.EtablirCorrespondancesTVA; the orders' customers (and, when the connector receives all customers, those
// changed since the last reception) from ChargerDonneesClientsPrestashop. 013's PrestashopRules turn them into the summary's
// lines: ConvertirListeDocumentPrestashopEnListeDocumentConnecteur (with the connector's payment-mode and country
// correspondences), ConvertirListeClientPrestashopEnListeTiersConnecteur, ConvertirClientPrestashopEnClientAImporter (what
// ControlerEtEnregistrer saves, kept in DicoTiersConnecteur by the customer's shop id, the code its orders name) and
// ConvertirListeArticlePrestashopEnListeReceptionArticleConnecteur. The taxation country is PrestashopRules
// .DefinirPaysTaxationPourClientPrestashopImporte's, with the current company's country by default; the customers' family is
// the connector's reception family (ParamReceptionTiers.FamilleClientId).
// Choice no file shows: as for the files, the step never asks to close the window (Value false).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule
    {
        /// <summary>
        /// Réceptionne les commandes Prestashop non encore intégrées, leurs clients et leurs articles.
        /// </summary>
        /// <returns>false : la fenêtre du récapitulatif s'ouvre sur ce qui a été reçu</returns>
        private BusinessResult<bool> ReceptionnerDonneesPrestashop()
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = false;

            BusinessResult<CorrespondancesReceptionConnecteur> brCorrespondances = ChargerCorrespondancesConnecteur();
            br.Merge(brCorrespondances);
            if (!br.IsSuccess)
            {
                return br;
            }
            CorrespondancesReceptionConnecteur correspondances = brCorrespondances.Value;
            List<CorrespondancePaysConnecteur> listeCorrespondancesPays = correspondances.ListeCorrespondancesPays ?? new List<CorrespondancePaysConnecteur>();

            br.Merge(ChargerDonneesAnnexesTiers());
            if (!br.IsSuccess)
            {
                return br;
            }

            // Les commandes à intégrer, avec leurs lignes et leurs produits
            BusinessResult<PrestashopBase> brDocuments = PrestashopWebServiceHelper.ChargerDonneesDocumentsPrestashop(_connecteurCourant);
            br.Merge(brDocuments);
            if (!br.IsSuccess || brDocuments.Value == null)
            {
                return br;
            }
            PrestashopBase donneesDocuments = brDocuments.Value;

            List<BusinessResult<DocumentConnecteur>> listeBrDocument = new List<BusinessResult<DocumentConnecteur>>();
            if (!donneesDocuments.Commandes.IsNullOrEmpty())
            {
                BusinessResult<PrestashopBase> brTaxes = PrestashopWebServiceHelper.ChargerDonneesTaxesPrestashop(_connecteurCourant);
                br.Merge(brTaxes);
                if (!br.IsSuccess)
                {
                    return br;
                }

                List<CorrespondanceTVAConnecteur> listeCorrespondancesTVA = PrestashopRules.EtablirCorrespondancesTVA(_connecteurCourant,
                                                                                                                      brTaxes.Value == null || brTaxes.Value.TauxTVA == null ? new List<TaxePrestashop>() : brTaxes.Value.TauxTVA,
                                                                                                                      donneesDocuments.DetailsCommandes ?? new List<DetailCommandePrestashop>());

                listeBrDocument.AddRange(PrestashopRules.ConvertirListeDocumentPrestashopEnListeDocumentConnecteur(donneesDocuments,
                                                                                                                   correspondances.ListeCorrespondancesModesReglement ?? new List<CorrespondanceModeReglementConnecteur>(),
                                                                                                                   listeCorrespondancesTVA,
                                                                                                                   donneesDocuments.Produits ?? new List<ProduitPrestashop>(),
                                                                                                                   listeCorrespondancesPays));
            }

            // Les clients des commandes (et tous les clients modifiés si le connecteur les reçoit tous)
            List<string> listeIdsClients = (donneesDocuments.Commandes ?? new List<CommandePrestashop>()).Select(x => x.IdClient)
                                                                                                        .Where(x => !string.IsNullOrEmpty(x))
                                                                                                        .Distinct(StringComparer.OrdinalIgnoreCase)
                                                                                                        .ToList();
            BusinessResult<PrestashopBase> brClients = PrestashopWebServiceHelper.ChargerDonneesClientsPrestashop(_connecteurCourant, listeIdsClients);
            br.Merge(brClients);
            if (!br.IsSuccess)
            {
                return br;
            }

            if (brClients.Value != null && !brClients.Value.Clients.IsNullOrEmpty())
            {
                List<AdressePrestashop> adresses = brClients.Value.Adresses ?? new List<AdressePrestashop>();

                BusinessResult<FamilleTiers> brFamille = DonnerFamille(_connecteurCourant.ParamReceptionTiers.FamilleClientId);
                br.Merge(brFamille);
                if (!br.IsSuccess || brFamille.Value == null)
                {
                    return br;
                }

                string paysSocieteCourante = UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante;
                foreach (ClientPrestashop clientPrestashop in brClients.Value.Clients.Where(x => !string.IsNullOrEmpty(x.Id)))
                {
                    string paysTaxation = PrestashopRules.DefinirPaysTaxationPourClientPrestashopImporte(adresses, clientPrestashop.Id, listeCorrespondancesPays, paysSocieteCourante);
                    ClientAImporter clientAImporter = PrestashopRules.ConvertirClientPrestashopEnClientAImporter(_connecteurCourant, clientPrestashop,
                                                                                                                _importTiersDonneesAnnexes.DicoTitresParCode.Values,
                                                                                                                brClients.Value, paysTaxation, listeCorrespondancesPays,
                                                                                                                paysSocieteCourante, brFamille.Value);
                    // Keyed as the documents' check looks the customers up: by the code the orders name, in upper case.
                    _dicoTiersConnecteur[clientPrestashop.Id.ToUpper(CultureInfo.CurrentCulture)] = clientAImporter;
                }

                br.Merge(AlimenterListeTiersConnecteur(PrestashopRules.ConvertirListeClientPrestashopEnListeTiersConnecteur(brClients.Value.Clients, adresses)));
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            if (listeBrDocument.Any())
            {
                br.Merge(ControlerEtAlimenterListeDocumentConnecteur(listeBrDocument,
                                                                     PrestashopRules.ConvertirListeArticlePrestashopEnListeReceptionArticleConnecteur(donneesDocuments.Produits ?? new List<ProduitPrestashop>())));
            }

            return br;
        }
    }
}
