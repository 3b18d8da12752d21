/*
 * Builds outgoing excise messages from a TitreMouvementView: four MFR variants (MFR815, MFR815DSA,
 * MFR1004, MFR1004DSA) and a DcaConcerto message. Each public Creer method allocates the message
 * and fills each block by calling a private Retourner helper. Most helpers read only the view. The
 * product lines and the DCA also call services reached through the view's Module and through
 * static service providers. RetournerListeLigneDAE is shared by all four MFR variants and branches
 * on TypeMessageGamma, loading packaging and document data only for MFR815. CreerDcaConcerto
 * threads a caller-supplied BusinessResult through the next-document lookup, scenario choice and
 * grouped articles, and returns null once any violation is recorded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.ServiceContract;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.MFR1004;
using Lanlavik.GC.Gamma.MFR1004DSA;
using Lanlavik.GC.Gamma.MFR815;
using Lanlavik.GC.Gamma.MFR815DSA;
using Lanlavik.GC.Gamma.Messages;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Concerto.Tech;
using Lanlavik.GC.GestionCom.Documents.SaisieTitreMouvement;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.GC.GestionCom.Remises;
using Lanlavik.ServiceModel;
using TypeTitreMvtEnum = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum;
using Transporteur = Lanlavik.GC.Gamma.Transporteur;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service de transformation des titres de mouvement
    /// </summary>
    public static class TitreMouvementGammaUIService
    {
        #region Méthodes publiques

        /// <summary>
        /// Crée un message MR - 815 à partir du titre de mouvement passé en paramètre
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <returns>Le message GAMMA</returns>
        public static MFR815 CreerMFR815(TitreMouvementView titreMouvementView)
        {
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            MFR815 mfr815 = new MFR815();
            // A non-empty NrProcSecours is copied into ArcDAA; when it is null or empty, ArcDAA is
            // not assigned at all.
            if (!String.IsNullOrEmpty(titreMouvementView.NrProcSecours))
            {
                mfr815.ArcDAA = titreMouvementView.NrProcSecours;
            }
            // BureauExport is filled only for an Export destination, while BureauImport and
            // OrganisateurTransport come from helpers that always return null.
            mfr815.BureauExport = RetournerBureauExport(titreMouvementView);
            mfr815.BureauImport = RetournerBureauImport();
            mfr815.Certificats = RetournerCertificats(titreMouvementView);
            // RenseignerNumerosReferenceArticle takes the freshly built line list, so it must run
            // after CorpsDAA is assigned; the other blocks read only the view and do not depend on
            // each other.
            mfr815.CorpsDAA = RetournerListeLigneDAE(titreMouvementView, TypeMessageGamma.MFR815);
            MFRBaseRules.RenseignerNumerosReferenceArticle(mfr815.CorpsDAA);
            mfr815.Daa = RetournerDAA(titreMouvementView, TypeMessageGamma.MFR815);
            mfr815.Destinataire = RetournerDestinataire(titreMouvementView);
            mfr815.DestinataireCompl = RetournerComplementDestinataire();
            // DetailsTransport is set in the MFR815 and MFR815DSA builders only; the two 1004
            // builders have no such assignment.
            mfr815.DetailsTransport = RetournerDetailsTransport(titreMouvementView);
            mfr815.EnteteDaa = RetournerEnteteDAA(titreMouvementView);
            mfr815.Expediteur = RetournerExpediteur(titreMouvementView);
            mfr815.Garantie = RetournerGarantieMouvement(titreMouvementView);
            mfr815.LieuDeLivraison = RetournerLieuLivraison(titreMouvementView);
            // The message type selects the source of LieuDExpedition: the shipping place's excise
            // number for the 815 variants, the delivery-place fields for the 1004 variants.
            mfr815.LieuDExpedition = RetournerLieuExpedition(titreMouvementView, TypeMessageGamma.MFR815);
            mfr815.ModeTransport = RetournerModeTransport(titreMouvementView);
            mfr815.OrganisateurTransport = RetournerOrganisateurTransport();
            mfr815.Transporteur = RetournerTransporteur(titreMouvementView);

            return mfr815;
        }

        /// <summary>
        /// Crée un message MR - 815 DSA à partir du titre de mouvement passé en paramètre
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <returns>Le message GAMMA</returns>
        public static MFR815DSA CreerMFR815DSA(TitreMouvementView titreMouvementView)
        {
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            MFR815DSA mfr815dsa = new MFR815DSA();
            if (!String.IsNullOrEmpty(titreMouvementView.NrProcSecours))
            {
                // In the DSA variants the fallback procedure number goes into IdDSA instead of
                // ArcDAA.
                mfr815dsa.IdDSA = titreMouvementView.NrProcSecours;
            }
            // AutoriteCompetente is sent only in MFR815DSA; both DSA builders derive BureauLieuExp
            // from that same competent authority on the view.
            mfr815dsa.AutoriteCompetente = RetournerAutoriteCompetente(titreMouvementView);
            mfr815dsa.BureauLieuExp = RetournerBureauLieuExpedition(titreMouvementView);
            mfr815dsa.Certificats = RetournerCertificats(titreMouvementView);
            // Circulation defaults to Export and switches to NonExport only for a recipient in an
            // EU country other than France.
            mfr815dsa.Circulation = RetournerCirculationDSA(titreMouvementView);
            mfr815dsa.CorpsDSA = RetournerListeLigneDAE(titreMouvementView, TypeMessageGamma.MFR815DSA);
            MFRBaseRules.RenseignerNumerosReferenceArticle(mfr815dsa.CorpsDSA);
            mfr815dsa.Destinataire = RetournerDestinataire(titreMouvementView);
            mfr815dsa.DetailsTransport = RetournerDetailsTransport(titreMouvementView);
            mfr815dsa.Dsa = RetournerDSA(titreMouvementView);
            mfr815dsa.Expediteur = RetournerExpediteur(titreMouvementView);
            // Formalites is always null from RetournerFormalitesEtatMembre.
            mfr815dsa.Formalites = RetournerFormalitesEtatMembre();
            mfr815dsa.LieuDExpedition = RetournerLieuExpedition(titreMouvementView, TypeMessageGamma.MFR815DSA);
            mfr815dsa.LieuDeLivraison = RetournerLieuLivraison(titreMouvementView);
            // The DSA variants send the raw ModeTransport code as a string, without the
            // ModeTransportInfosCompl text that the DAA variants carry in their ModeTransport
            // object.
            mfr815dsa.ModeTranspStr = titreMouvementView.ModeTransport;
            mfr815dsa.OrganisateurTransport = RetournerOrganisateurTransport();

            return mfr815dsa;
        }

        /// <summary>
        /// Crée un message MR - 1004 à partir du titre de mouvement passé en paramètre
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <returns>Le message GAMMA</returns>
        public static MFR1004 CreerMFR1004(TitreMouvementView titreMouvementView)
        {
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            MFR1004 mfr1004 = new MFR1004();
            if (!String.IsNullOrEmpty(titreMouvementView.NrProcSecours))
            {
                mfr1004.ArcDAA = titreMouvementView.NrProcSecours;
            }
            mfr1004.BureauExport = RetournerBureauExport(titreMouvementView);
            mfr1004.BureauImport = RetournerBureauImport();
            mfr1004.Certificats = RetournerCertificats(titreMouvementView);
            // Lines built for MFR1004 take DescCommerciale and carry no weights, quantity or
            // packaging.
            mfr1004.CorpsDAA = RetournerListeLigneDAE(titreMouvementView, TypeMessageGamma.MFR1004);
            MFRBaseRules.RenseignerNumerosReferenceArticle(mfr1004.CorpsDAA);
            // With MFR1004, RetournerDAA leaves DateExp and HeureExp unset; only invoice and local
            // reference fields are filled.
            mfr1004.Daa = RetournerDAA(titreMouvementView, TypeMessageGamma.MFR1004);
            mfr1004.Destinataire = RetournerDestinataire(titreMouvementView);
            mfr1004.DestinataireCompl = RetournerComplementDestinataire();
            mfr1004.EnteteDaa = RetournerEnteteDAA(titreMouvementView);
            mfr1004.Expediteur = RetournerExpediteur(titreMouvementView);
            mfr1004.Garantie = RetournerGarantieMouvement(titreMouvementView);
            mfr1004.LieuDeLivraison = RetournerLieuLivraison(titreMouvementView);
            // For the 1004 variants the shipping place is described from the delivery-place
            // fields, and AdrEntrFisCompl is forced to "0" when there is no complement.
            mfr1004.LieuDExpedition = RetournerLieuExpedition(titreMouvementView, TypeMessageGamma.MFR1004);
            mfr1004.ModeTransport = RetournerModeTransport(titreMouvementView);
            mfr1004.OrganisateurTransport = RetournerOrganisateurTransport();
            mfr1004.Transporteur = RetournerTransporteur(titreMouvementView);

            return mfr1004;
        }

        /// <summary>
        /// Crée un message MR - 1004 DSA à partir du titre de mouvement passé en paramètre
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <returns>Le message GAMMA</returns>
        public static MFR1004DSA CreerMFR1004DSA(TitreMouvementView titreMouvementView)
        {
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            MFR1004DSA mfr1004dsa = new MFR1004DSA();
            if (!String.IsNullOrEmpty(titreMouvementView.NrProcSecours))
            {
                mfr1004dsa.IdDSA = titreMouvementView.NrProcSecours;
            }
            // MFR1004DSA has no AutoriteCompetente or DetailsTransport block; only BureauLieuExp
            // is derived from the competent authority.
            mfr1004dsa.BureauLieuExp = RetournerBureauLieuExpedition(titreMouvementView);
            mfr1004dsa.Certificats = RetournerCertificats(titreMouvementView);
            mfr1004dsa.Circulation = RetournerCirculationDSA(titreMouvementView);
            // Lines for MFR1004DSA follow the same rules as MFR1004: DescCommerciale, and no
            // colisage, weights or quantity.
            mfr1004dsa.CorpsDSA = RetournerListeLigneDAE(titreMouvementView, TypeMessageGamma.MFR1004DSA);
            MFRBaseRules.RenseignerNumerosReferenceArticle(mfr1004dsa.CorpsDSA);
            mfr1004dsa.Destinataire = RetournerDestinataire(titreMouvementView);
            mfr1004dsa.Dsa = RetournerDSA(titreMouvementView);
            mfr1004dsa.Expediteur = RetournerExpediteur(titreMouvementView);
            mfr1004dsa.Formalites = RetournerFormalitesEtatMembre();
            mfr1004dsa.LieuDExpedition = RetournerLieuExpedition(titreMouvementView, TypeMessageGamma.MFR1004DSA);
            mfr1004dsa.LieuDeLivraison = RetournerLieuLivraison(titreMouvementView);
            mfr1004dsa.ModeTranspStr = titreMouvementView.ModeTransport;
            mfr1004dsa.OrganisateurTransport = RetournerOrganisateurTransport();

            return mfr1004dsa;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Retourner la liste des lignes du document démat. (MFR815CorpsDAA | MFR1004CorpsDAA | MFR815DSACorpsDAA | MFR1004DSACorpsDAA)
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <param name="typeMessage">Le type de message</param>
        /// <returns></returns>
        private static List<LigneDAE> RetournerListeLigneDAE(TitreMouvementView titreMouvementView, TypeMessageGamma typeMessage)
        {
            // Builds one LigneDAE per view detail, in Details order. The lists and dictionaries
            // start empty so that types other than MFR815 run the loop with nothing loaded.
            List<LigneDAE> retour = new List<LigneDAE>();
            List<Lanlavik.GC.GestionCom.Expeditions.Colisage> listeColisage = new List<Lanlavik.GC.GestionCom.Expeditions.Colisage>();
            List<DocumentDetailInformation> listeDocDetailInfo = new List<DocumentDetailInformation>();
            
            // Shared by every detail in the loop and handed to RenseignerColisageAvecPanachage, so
            // whatever that method records while handling one line is still there when the next
            // line is processed.
            Dictionary<Guid, int> dicoIndiceContenuNbBouteilleParCol = new Dictionary<Guid, int>();
            // Maps emballage ids to interface codes; filled only for MFR815 from the
            // correspondences loaded under the "EMBAL" key.
            Dictionary<Guid, string> dictCorrGamma = new Dictionary<Guid, string>();
            if (typeMessage == TypeMessageGamma.MFR815)
            {
                BusinessResult br;
                // Packaging data is loaded once for the whole document, not per line; br is reused
                // by the detail-information load below and is not inspected here.
                listeColisage = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(new List<Guid> { titreMouvementView.DocumentId }, out br);
                
                //Correspondance GAMMA (Params code interface - Lanlavik)
                List<CorrespondanceGammaInterop> listeCorrGamma = ParamGammaInteropServiceProxy.Instance.DonnerListeCorrespondanceGamma("EMBAL");
                // The id-to-code dictionary is built from the full emballage list returned through
                // the view's Module, matched against the correspondences loaded just above.
                dictCorrGamma = TitreMouvementRules.AssocierEmballageIdAvecCodeInterface(titreMouvementView.Module.InstanceFor<EmballageUIService>().DonnerListe().Value.ToList(), listeCorrGamma);

                // Per-document-line information, used only by DonnerDescriptionCommercialePanache
                // to rebuild the commercial description of mixed packs.
                listeDocDetailInfo = DocumentInteropServiceProxy.Instance.ChargerListeDocumentDetailInformation(new List<Guid> { titreMouvementView.DocumentId }, out br);
            }

            foreach (TitreMouvementDetailView detail in titreMouvementView.Details)
            {
                LigneDAE ligneDae = new LigneDAE();
                // The EU nomenclature is reformatted by FormaterCodeCN before it goes into CNCode;
                // the complementary and excise product codes are copied unchanged.
                ligneDae.CNCode = MFRBaseRules.FormaterCodeCN(detail.NomenUE);
                ligneDae.CodeCompl = detail.CodeCompl;
                ligneDae.CodeProduitAccise = detail.CodeProduitAccise;
                // The 1004 variants take DescCommerciale and the 815 variants
                // DesignationCommerciale; both, like MarFisc, are capped at 350 characters.
                if (typeMessage == TypeMessageGamma.MFR1004 || typeMessage == TypeMessageGamma.MFR1004DSA)
                {
                    ligneDae.DescCom = StringHelperGc.TruncateIfExceed(detail.DescCommerciale, 350);
                }
                else
                {
                    ligneDae.DescCom = StringHelperGc.TruncateIfExceed(detail.DesignationCommerciale, 350);
                }
                ligneDae.MarFisc = StringHelperGc.TruncateIfExceed(detail.MarFisc, 350);
                ligneDae.IndicationOrigine = detail.IndicationOrigine;
                // The alcohol degree is formatted by FormaterTeneurAlcoolDAE before it is stored
                // in TenAlc.
                ligneDae.TenAlc = MFRBaseRules.FormaterTeneurAlcoolDAE(detail.Degre);
                // Only MFR815 computes packaging from the loaded colisage; the description
                // override reads that packaging, so it must come after the Colisage assignment.
                if (typeMessage == TypeMessageGamma.MFR815)
                {
                    //Pour message MFR815, lieu d'entreposage obligatoire alors qu'il y a des cas où le titre n'en a pas.
                    ligneDae.Colisage = TitreMouvementRules.RenseignerColisageAvecPanachage(listeColisage, detail.UpdatingEntity, dicoIndiceContenuNbBouteilleParCol, dictCorrGamma);
                    DonnerDescriptionCommercialePanache(titreMouvementView, listeDocDetailInfo, detail, ligneDae);
                }
                // Weights, quantity and packaging are produced for MFR815 and MFR815DSA only; in
                // the 1004 variants Colisage, PoidsB, PoidsN and Qte are left unset.
                if (typeMessage != TypeMessageGamma.MFR1004 && typeMessage != TypeMessageGamma.MFR1004DSA)
                {
                    //Spec 9815
                    ligneDae.PoidsB = MFRBaseRules.FormaterPoidsLigneDAE(detail.PoidsB);
                    ligneDae.PoidsN = MFRBaseRules.FormaterPoidsLigneDAE(detail.PoidsN);
                    // For the VRAC and BIBCARTON excise codes, compared ignoring case, the
                    // quantity comes from Quantite; any other code prefers Volume when it has a
                    // value and falls back to Quantite.
                    if (String.Compare(detail.CodeProduitAccise, EnumHelper.GetDataValue<CodeProduitAcciseEnum>(CodeProduitAcciseEnum.VRAC), StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(detail.CodeProduitAccise, EnumHelper.GetDataValue<CodeProduitAcciseEnum>(CodeProduitAcciseEnum.BIBCARTON), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        //Spec 9815
                        ligneDae.Qte = Math.Round(Math.RoundKind.ArrondiSuperieur, detail.Quantite, 3);
                    }
                    else
                    {
                        // Rounded to 3 decimals with the ArrondiSuperieur kind; the decimal Volume
                        // is converted to double so both branches pass the same type.
                        ligneDae.Qte = Math.Round(Math.RoundKind.ArrondiSuperieur, detail.Volume.HasValue ? Convert.ToDouble(detail.Volume.Value) : detail.Quantite, 3);
                    }

                    // MFR815DSA always gets a single colisage made from NbColis and TypeCol;
                    // MFR815 falls back to it only when the panachage step produced no entries.
                    // The type test comes first, so Colisage is inspected only for MFR815.
                    if (typeMessage != TypeMessageGamma.MFR815 || ligneDae.Colisage.IsNullOrEmpty())
                    {
                        ligneDae.Colisage = new List<Lanlavik.GC.Gamma.Colisage>();
                        ligneDae.Colisage.Add(new Lanlavik.GC.Gamma.Colisage()
                                                  {
                                                      NbCol = detail.NbColis,
                                                      TypeColStr = detail.TypeCol
                                                  });
                    }
                }

                // Produit is created for every line here; the three helpers below write into
                // ligneDae.Produit and rely on it being non-null.
                ligneDae.Produit = new ProduitVinicole()
                                       {
                                           CategProduitViniStr = detail.CategProduitVinicole,
                                           ZoneElevageStr = detail.ZoneViti,
                                       };

                //Champ "autre information" produit
                AjouterAutreInfoProduit(detail, ligneDae);

                //Cas particulier : Destination produit si le bureau est un bureau d'exportation hors U.E
                AjouterDestinationProduitSiExportationHorsUE(titreMouvementView, detail, ligneDae);

                // The export-destination step above runs once per line, so for an export title the
                // country and the reference table are fetched again for every detail; wine
                // operations are appended afterwards.
                AjouterOperationVinicoleProduit(detail, ligneDae);

                retour.Add(ligneDae);
            }
            return retour;
        }

        /// <summary>
        /// Ajout de la désignation de l'emballage pour un panachage (MF815 uniquement)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="listeDocDetail"></param>
        /// <param name="detail"></param>
        /// <param name="ligneDae"></param>
        private static void DonnerDescriptionCommercialePanache(TitreMouvementView titreMouvementView, List<DocumentDetailInformation> listeDocDetail, TitreMouvementDetailView detail, LigneDAE ligneDae)
        {
            // Only lines whose packaging has a nonzero ShippingMarks get a new description. The
            // DocumentDetailInformation is matched on DocumentDetailId against the detail's
            // DocDetailIdId, and no match leaves DescCom as set in the loop.
            if (ligneDae.Colisage.Any(x => x.ShippingMarks != 0))
            {
                DocumentDetailInformation docDetailInfo = listeDocDetail.FirstOrDefault(a => GuidHelper.IsEqual(a.DocumentDetailId, detail.DocDetailIdId));

                if (docDetailInfo != null)
                {
                    BusinessResult<Conditionnement> brCond = new BusinessResult<Conditionnement>();
                    if (docDetailInfo.ConditionnementId.HasValue)
                    {
                        // When ConditionnementId is absent, the Value of the new, unfilled result
                        // is passed on below; the result of DonnerElement is not checked for
                        // errors either.
                        brCond = titreMouvementView.Module.InstanceFor<ConditionnementUIService>().DonnerElement((docDetailInfo.ConditionnementId.Value));
                    }

                    // The rebuilt description gets the same 350-character cap as the descriptions
                    // set in the main loop.
                    ligneDae.DescCom = StringHelperGc.TruncateIfExceed(TitreMouvementRules.DonnerLibelleCommercialDescriptionPanache(docDetailInfo, brCond.Value), 350);
                }
            }
        }

        /// <summary>
        /// Ajout des informations complémentaires d'un produit
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="ligneDae"></param>
        private static void AjouterAutreInfoProduit(TitreMouvementDetailView detail, LigneDAE ligneDae)
        {
            // An empty or null AutresInformations leaves AutreInfo unset rather than writing an
            // empty string.
            if (!String.IsNullOrEmpty(detail.AutresInformations))
            {
                //Spec 13159
                ligneDae.Produit.AutreInfo = detail.AutresInformations;
            }
        }

        /// <summary>
        /// Ajout de la destination du produit s'il s'agit d'une exportation hors UE
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="detail"></param>
        /// <param name="ligneDae"></param>
        private static void AjouterDestinationProduitSiExportationHorsUE(TitreMouvementView titreMouvementView, TitreMouvementDetailView detail, LigneDAE ligneDae)
        {
            // Only an Export destination qualifies; a TypeDestination code that does not parse
            // yields null and skips the whole step.
            TypeDestinationEnum? typeDestination = RetournerTypeDestination(titreMouvementView);

            if (typeDestination.HasValue && typeDestination.Value == TypeDestinationEnum.Export)
            {
                // Si pays sélectionné dans le titre de mouvement
                BusinessResult br;
                // The country is looked up from the line's PaysId, not from the recipient address.
                Pays pays = titreMouvementView.Module.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(detail.PaysId, out br);

                // A lookup judged failed by CheckBusinessResult on the view, or a null country,
                // leaves PaysTDest unset.
                if (titreMouvementView.CheckBusinessResult(br) && pays != null)
                {
                    // EU membership is evaluated at the pickup date DtEnlev, so the outcome
                    // depends on when the goods leave as well as on the country.
                    if (!PaysRules.EstPaysUE(pays, titreMouvementView.DtEnlev))
                    {
                        ligneDae.Produit.PaysTDest = detail.PaysId;
                    }

                    BusinessResult brLst;
                    // The third-country reference table comes back as a dictionary keyed by
                    // country id.
                    Dictionary<string, string> donneesReferencesPays =
                        ServiceProviderHelper<IDonneesReferenceServices>.Instance.ChargerListe(
                            TypeDonneeReference.PaysTiers, out brLst);

                    // Remplacement du pays s'il n'est pas présent dans la table de référence
                    if (titreMouvementView.CheckBusinessResult(brLst) && donneesReferencesPays != null && !donneesReferencesPays.ContainsKey(pays.Id))
                    {
                        // This replacement runs whether or not PaysTDest was set above: a country
                        // missing from the reference table gets one of two AutresPaysGamma codes,
                        // the EU one for a member country and the other otherwise. A failed load
                        // or null dictionary keeps the earlier value.
                        ligneDae.Produit.PaysTDest = PaysRules.EstPaysUE(pays, titreMouvementView.DtEnlev) ? AutresPaysGamma.NonCommunautaireUnionEuropeenne.GetDataValue() : AutresPaysGamma.NonCommunautaire.GetDataValue();
                    }
                }
            }
        }

        /// <summary>
        /// Ajout des opération vinicoles du produit
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="ligneDae"></param>
        private static void AjouterOperationVinicoleProduit(TitreMouvementDetailView detail, LigneDAE ligneDae)
        {
            // Null or empty Manipulation leaves OperationVinicole unset; otherwise every operation
            // string is copied in order into a new list.
            if ((detail.Manipulation != null) && (detail.Manipulation.Count > 0))
            {
                ligneDae.Produit.OperationVinicole = new List<String>();

                foreach (string operation in detail.Manipulation)
                {
                    ligneDae.Produit.OperationVinicole.Add(operation);
                }
            }
        }

        /// <summary>
        /// Retourner les informations de la DAA (MFR815DAA | MFR1004DAA)
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="typeMessage"></param>
        /// <returns></returns>
        private static DAA RetournerDAA(TitreMouvementView titreMouvementView, TypeMessageGamma typeMessage)
        {
            // Dates go through ConvertirDateVersDateDouane; only MFR815 also carries the shipping
            // date and time.
            DAA daa = new DAA();
            if (typeMessage == TypeMessageGamma.MFR815)
            {
                //Spec 9062    
                daa.DateExp = FormatRules.ConvertirDateVersDateDouane(titreMouvementView.DtEnlev);
                DateTime heureExpedition;
                // HeureEnlev is parsed with the current culture; if it does not parse, HeureExp
                // stays unset. Seconds are forced to zero by the literal in the format, so
                // 14:35:27 is sent as 14:35:00.
                if (DateTime.TryParse(titreMouvementView.HeureEnlev, out heureExpedition))
                {
                    daa.HeureExp = heureExpedition.ToString("HH:mm:00", CultureInfo.CurrentUICulture);
                }
            }
            // NFact and NRefLoc both receive the document number, and OriginTypeCode is fixed to
            // Document.
            daa.NFact = titreMouvementView.NrDocument;
            daa.OriginTypeCode = OrigineTypeEnum.Document;
            // refs #7894 on utilise le numéro du titre de mouvement comme numéro de référence locale
            daa.NRefLoc = titreMouvementView.NrDocument;
            daa.DateFact = FormatRules.ConvertirDateVersDateDouane(titreMouvementView.DtDocument);
            return daa;
        }

        /// <summary>
        /// Builds the DAA header. DureeTraj is "H" for an hour-based duration and "D" for any other
        /// type, followed by DureeTransp padded to at least two digits: 5 hours gives H05, 3 days
        /// D03 and 120 hours H120. OrgTranspStr and TypeDestStr are copied as codes.
        /// </summary>
        private static EnteteDAAEmis RetournerEnteteDAA(TitreMouvementView titreMouvementView)
        {
            return new EnteteDAAEmis
                       {
                           //Spec 11816
                           DureeTraj = String.Concat(titreMouvementView.DureeTranspType == DocumentCst.TitreMvtDureeTranspType.Heure ? "H" : "D", titreMouvementView.DureeTransp.ToString("00", CultureInfo.InvariantCulture)),
                           OrgTranspStr = titreMouvementView.OrganTransport,
                           //Spec 9815
                           //Destinataire
                           TypeDestStr = titreMouvementView.TypeDestination
                       };
        }

        /// <summary>
        /// Retourner les informations de la DSA (MFR815DSADSA | MFR1004DSADSA)
        /// 
        /// Date de création : (07/06/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static DSA RetournerDSA(TitreMouvementView titreMouvementView)
        {
            return new DSA
                       {
                           NFact = titreMouvementView.NrDocument,
                           DateFact = FormatRules.ConvertirDateVersDateDouane(titreMouvementView.DtDocument),
                           //Spec 9815
                           OrgTranspStr = titreMouvementView.OrganTransport
                       };
        }

        /// <summary>
        /// Chooses the DSA circulation type: Export unless the recipient country resolves to an EU
        /// member at DtEnlev other than France, in which case NonExport. A missing address or
        /// country code, a failed lookup or a null country all keep Export.
        /// </summary>
        private static CirculationDSA RetournerCirculationDSA(TitreMouvementView titreMouvementView)
        {
            CirculationDSA retour = new CirculationDSA { TypeCirc1 = TypeCirculation1Enum.Export };
            if (titreMouvementView.DestAdresse != null && !String.IsNullOrEmpty(titreMouvementView.DestAdresse.Pays))
            {
                // The recipient address holds an ISO code, so the lookup uses
                // DonnerPaysParCodeIso; France is recognised by comparing the country Id with the
                // Code_Iso2 entry of CommonCst.Pays.Pays_France.
                BusinessResult<Pays> br = titreMouvementView.Module.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(titreMouvementView.DestAdresse.Pays);
                if (titreMouvementView.CheckBusinessResult(br) && br.Value != null)
                {
                    //Spec - 7355 on ne peut pas transmettre des titres de mouvement avec une destination hors de France et hors U.E
                    //dans un message mfr 815dsa
                    if (PaysRules.EstPaysUE(br.Value, titreMouvementView.DtEnlev) && br.Value.Id != CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2])
                    {
                        retour.TypeCirc1 = TypeCirculation1Enum.NonExport;
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Retourner l'info destinataire (MFR815Destinataire | MFR1004Destinataire | MFR815DSADestinataire | MFR1004DSADestinataire)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static Destinataire RetournerDestinataire(TitreMouvementView titreMouvementView)
        {
            // DestAdresse is read without a null check here, so a recipient address must be
            // present. The name is capped at 182 characters and the excise number is trimmed and
            // upper-cased.
            Destinataire destinataire = new Destinataire
                                            {
                                                IDDest = FormaterNumeroAccise(titreMouvementView.DestNumAccise),
                                                NomDest = StringHelperGc.TruncateIfExceed(
                                                     titreMouvementView.DestNom, 182),
                                                AdrDest = titreMouvementView.DestAdresse.Libelle,
                                                CPDest = titreMouvementView.DestAdresse.CodePostal,
                                                VilleDest = titreMouvementView.DestAdresse.Ville,
                                                PaysDest = titreMouvementView.DestAdresse.Pays,
                                                //Spec 9815
                                                NumUT = titreMouvementView.NumUT
                                            };

            // NumEORI is filled only when UtiliseEORI is set; otherwise it stays unset even if the
            // view holds a value.
            if (titreMouvementView.UtiliseEORI)
            {
                destinataire.NumEORI = titreMouvementView.NumEORI;
            }

            // A label of 65 characters or fewer goes out whole in AdrDest and no complement is
            // set.
            if (!String.IsNullOrEmpty(titreMouvementView.DestAdresse.Libelle) && titreMouvementView.DestAdresse.Libelle.Length > 65)
            {
                destinataire.AdrDest = StringHelperGc.TruncateIfExceed(titreMouvementView.DestAdresse.Libelle, 65);
                // The substring starts at index 65 and takes the remaining length - 65
                // characters. The complement is capped at 11 characters, so anything beyond
                // about 76 characters is lost.
                destinataire.AdrDestCompl = StringHelperGc.TruncateIfExceed(titreMouvementView.DestAdresse.Libelle.Substring(65, titreMouvementView.DestAdresse.Libelle.Length - 65), 11);
            }

            return destinataire;
        }

        /// <summary>
        /// Retourner le complément destinataire (MFR815CPLDest | MFR1004CPLDest | MFR815DSACPLDest | MFR1004DSACPLDest)
        ///  L'agence n'utilise pas cette information.
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <returns></returns>
        private static ComplementDestinataire RetournerComplementDestinataire()
        {
            // Returns a new empty object each time, so both DAA messages carry an empty recipient
            // complement rather than null.
            return new ComplementDestinataire();
        }

        /// <summary>
        /// Retourner les informations d'expéditeur (MFR815Expediteur | MFR1004Expediteur | MFR815DSAExpediteur | MFR1004DSAExpediteur)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static Expediteur RetournerExpediteur(TitreMouvementView titreMouvementView)
        {
            // The fiscal warehouse acts only as a gate: the excise number itself comes from
            // ExpediteurNrAccise. Without a warehouse an Expediteur with no IDExp is returned, not
            // null.
            Expediteur expediteur = new Expediteur();
            if (titreMouvementView.EntrepotFiscalUtilise != null)
            {
                expediteur.IDExp = FormaterNumeroAccise(titreMouvementView.ExpediteurNrAccise);
            }
            return expediteur;
        }

        /// <summary>
        /// Retourner les informations du lieu de livraison (MFR815LieuLivraison | MFR1004LieuLivraison | MFR815DSALieuLivraison | MFR1004DSALieuLivraison)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static LieuLivraison RetournerLieuLivraison(TitreMouvementView titreMouvementView)
        {
            // Null when the view has no delivery address, which drops the whole LieuDeLivraison
            // block; otherwise excise number, name capped at 182 and address fields are copied,
            // with no country field.
            LieuLivraison lieuDeLivraison = null;
            if (titreMouvementView.LieuLivrAdresse != null)
            {
                lieuDeLivraison = new LieuLivraison
                                      {
                                          IDOpeLiv = FormaterNumeroAccise(titreMouvementView.LieuLivrNumAccise),
                                          NomOpeLiv = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrNom , 182),
                                          AdrOpeLiv = titreMouvementView.LieuLivrAdresse.Libelle,
                                          CPOpeLiv = titreMouvementView.LieuLivrAdresse.CodePostal,
                                          VilleOpeLiv = titreMouvementView.LieuLivrAdresse.Ville
                                      };
                //Spec 8203
                if (!String.IsNullOrEmpty(titreMouvementView.LieuLivrAdresse.Libelle) && titreMouvementView.LieuLivrAdresse.Libelle.Length > 65)
                {
                    lieuDeLivraison.AdrOpeLiv = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrAdresse.Libelle, 65);
                    // This uses the same 65/11 split as the recipient address: the complement
                    // starts at index 65, right after the last kept character.
                    lieuDeLivraison.AdrOpeLivCompl = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrAdresse.Libelle.Substring(65, titreMouvementView.LieuLivrAdresse.Libelle.Length - 65), 11);
                }
            }
            return lieuDeLivraison;
        }

        /// <summary>
        /// Retourner les informations du lieu d'expédition (MFR815LieuLivraison | MFR1004LieuLivraison | MFR815DSALieuLivraison | MFR1004DSALieuLivraison)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="typeMessage"></param>
        /// <returns></returns>
        private static LieuExpedition RetournerLieuExpedition(TitreMouvementView titreMouvementView, TypeMessageGamma typeMessage)
        {
            // Stays null unless the branch for the message type fills it; a type outside the four
            // MFR values also yields null.
            LieuExpedition lieuDExpedition = null;
            if (typeMessage == TypeMessageGamma.MFR815 || typeMessage == TypeMessageGamma.MFR815DSA)
            {
                // The 815 variants send only the shipping place's excise number, and only when a
                // fiscal warehouse is used.
                if (titreMouvementView.EntrepotFiscalUtilise != null)
                {
                    lieuDExpedition = new LieuExpedition
                                          {
                                              NRefEntrFis = FormaterNumeroAccise(titreMouvementView.LieuExpeNrAccise)
                                          };
                }
            }
            else if (typeMessage == TypeMessageGamma.MFR1004 || typeMessage == TypeMessageGamma.MFR1004DSA)
            {
                // The 1004 variants describe the shipping place with the delivery-place fields,
                // provided a delivery address exists.
                if (titreMouvementView.LieuLivrAdresse != null)
                {
                    //Spec 12581
                    lieuDExpedition = new LieuExpedition
                                          {
                                              NRefEntrFis = FormaterNumeroAccise(titreMouvementView.LieuLivrNumAccise),
                                              NomEntrFis = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrNom, 182),
                                              AdrEntrFis = titreMouvementView.LieuLivrAdresse.Libelle,
                                              CPEntrFis = titreMouvementView.LieuLivrAdresse.CodePostal,
                                              VilleEntrFis = titreMouvementView.LieuLivrAdresse.Ville
                                          };

                    //Spec 8203
                    if (!String.IsNullOrEmpty(titreMouvementView.LieuLivrAdresse.Libelle) && titreMouvementView.LieuLivrAdresse.Libelle.Length > 65)
                    {
                        // Same 65/11 split as the other addresses: text from index 65 goes to the
                        // complement, capped at 11 characters.
                        lieuDExpedition.AdrEntrFis = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrAdresse.Libelle, 65);
                        lieuDExpedition.AdrEntrFisCompl = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrAdresse.Libelle.Substring(65, titreMouvementView.LieuLivrAdresse.Libelle.Length - 65), 11);
                    }
                    //Spec 8412
                    if (String.IsNullOrEmpty(lieuDExpedition.AdrEntrFisCompl))
                    {
                        // A label of 65 characters or less, or an empty one, leaves no complement,
                        // so "0" is sent in AdrEntrFisCompl instead.
                        lieuDExpedition.AdrEntrFisCompl = "0";
                    }
                }
            }
            return lieuDExpedition;
        }

        /// <summary>
        /// Retourner la garanti pour un mouvement (MFR815STG | MFR1004STG | MFR815DSASTG | MFR1004DSASTG)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static GarantieMouvement RetournerGarantieMouvement(TitreMouvementView titreMouvementView)
        {
            // The guarantee type code is copied unchanged into TypeGarantStr; no other guarantee
            // field is set.
            return new GarantieMouvement
                       {
                           //Spec 10462 défect 9990 Utilisation du code ici
                           TypeGarantStr = titreMouvementView.TypeGarant
                       };
        }

        /// <summary>
        /// Retourner les informations de détail transport (MFR815TransporteUnit | MFR1004TransporteUnit | MFR815DSATransporteUnit | MFR1004DSATransporteUnit)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static List<DetailTransport> RetournerDetailsTransport(TitreMouvementView titreMouvementView)
        {
            // Always a one-element list, even when NumImmatriculation and UniteTransport are
            // empty.
            return new List<DetailTransport>
                       {
                           new DetailTransport
                               {
                                   IDUnitTransp = titreMouvementView.NumImmatriculation,
                                   TransportUnitCodeStr = titreMouvementView.UniteTransport
                               }
                       };
        }

        /// <summary>
        /// Always null, so OrganisateurTransport is never filled in any of the four MFR messages.
        /// </summary>
        private static OrganisateurTransport RetournerOrganisateurTransport()
        {
            return null;
        }

        /// <summary>
        /// Retourner les informations du transporteur du titre de mouvement (MFR815Transporter | MFR1004Transporter | MFR815DSATransporter | MFR1004DSATransporter)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static Transporteur RetournerTransporteur(TitreMouvementView titreMouvementView)
        {
            // Null when TranspAdresse is missing. The VAT number is only capped at 35 characters
            // here, not normalised by FormaterNrTVA as it is for the DCA transporter.
            Transporteur transporteur = null;
            if (titreMouvementView.TranspAdresse != null)
            {
                transporteur = new Transporteur
                                   {
                                       NumTvaTransp = StringHelperGc.TruncateIfExceed(titreMouvementView.TranspNumTVA, 35),
                                       NomTransp = StringHelperGc.TruncateIfExceed(titreMouvementView.TranspNom,  182),
                                       AdrTransp = titreMouvementView.TranspAdresse.Libelle,
                                       CPTransp = titreMouvementView.TranspAdresse.CodePostal,
                                       VilleTransp = titreMouvementView.TranspAdresse.Ville
                                   };
                //Spec 8203
                if (!String.IsNullOrEmpty(titreMouvementView.TranspAdresse.Libelle) && titreMouvementView.TranspAdresse.Libelle.Length > 65)
                {
                    transporteur.AdrTransp = StringHelperGc.TruncateIfExceed(titreMouvementView.TranspAdresse.Libelle, 65);
                    transporteur.AdrTranspCompl = StringHelperGc.TruncateIfExceed(titreMouvementView.TranspAdresse.Libelle.Substring(65, titreMouvementView.TranspAdresse.Libelle.Length - 65), 11);
                }
            }
            return transporteur;
        }

        /// <summary>
        /// Retourner la liste des certificats d'exonération (MFR815Certificats | MFR1004Certificats | MFR815DSACertificats | MFR1004DSACertificats)
        /// 
        /// Date de création : (24/05/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static List<CertificatExoneration> RetournerCertificats(TitreMouvementView titreMouvementView)
        {
            // Adds up to three certificates in the order Certificat1, Certificat2, Certificat3,
            // skipping null or empty ones and capping each at 350 characters; with none the list
            // is empty, not null.
            List<CertificatExoneration> retour = new List<CertificatExoneration>();
            if (!String.IsNullOrEmpty(titreMouvementView.Certificat1))
            {
                retour.Add(new CertificatExoneration
                               {
                                   DescCert = StringHelperGc.TruncateIfExceed(titreMouvementView.Certificat1, 350)
                               });
            }
            if (!String.IsNullOrEmpty(titreMouvementView.Certificat2))
            {
                retour.Add(new CertificatExoneration
                               {
                                   DescCert = StringHelperGc.TruncateIfExceed(titreMouvementView.Certificat2, 350)
                               });
            }
            if (!String.IsNullOrEmpty(titreMouvementView.Certificat3))
            {
                retour.Add(new CertificatExoneration
                               {
                                   DescCert = StringHelperGc.TruncateIfExceed(titreMouvementView.Certificat3, 350)
                               });
            }
            return retour;
        }

        /// <summary>
        /// Retourner le bureau d'exportation (MFR815ExportOffice | MFR1004ExportOffice | MFR815DSAExportOffice | MFR1004DSAExportOffice)
        /// 
        /// Date de création : (24/05/2011)
        /// Modification : Création d'un mail à la maintenance le 03/03/2011  
        /// reference Mail Maintenance Référence : 322 : GAMMA - MFR1004  
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static Bureau RetournerBureauExport(TitreMouvementView titreMouvementView)
        {
            // Only an Export destination gets an office, whose customs number is trimmed and
            // upper-cased; any other or unparseable destination returns null.
            TypeDestinationEnum? typeDestination = RetournerTypeDestination(titreMouvementView);

            if (typeDestination.HasValue && typeDestination.Value == TypeDestinationEnum.Export)
            {
                return new Bureau
                           {
                               NRefBureau = FormaterNrReferenceBureau(titreMouvementView.NrBureauDouane)
                           };
            }

            return null;
        }

        /// <summary>
        /// Always null; the MFR815 and MFR1004 builders therefore send no import office.
        /// </summary>
        private static Bureau RetournerBureauImport()
        {
            return null;
        }

        /// <summary>
        /// Retourner les information sur le bureau de douane du lieu d'expédition
        /// 
        /// Date de création : (22/02/2012)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns>Le bureau de douane du lieu d'expédition (MFR815DSACORPSBureauLieuExp | MFR1004DSACORPSBureauLieuExp)</returns>
        private static Bureau RetournerBureauLieuExpedition(TitreMouvementView titreMouvementView)
        {
            // Uses the competent authority's customs office number; null when the view has no
            // authority.
            Bureau bureau = null;
            if (titreMouvementView.AutoriteCompetente != null)
            {
                bureau = new Bureau
                                  {
                                      NRefBureau = FormaterNrReferenceBureau(titreMouvementView.AutoriteCompetente.NrBureauDouane)
                                  };
            }

            return bureau;
        }

        /// <summary>
        /// Retourner les informations de l'autorité compétente
        /// 
        /// Date de création : (22/02/2012)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns>les informations de l'autorité compétente (MFR815DSAAutoriteCompetente | MFR1004DSAAutoriteCompetente)</returns>
        private static AutoriteCompetente RetournerAutoriteCompetente(TitreMouvementView titreMouvementView)
        {
            // AdresFac is dereferenced once AutoriteCompetente is set, so the authority must carry
            // a billing address. Its Cp and Commune map to CPBur and VilleBur, and CodeBur repeats
            // the office number used by RetournerBureauLieuExpedition.
            AutoriteCompetente autoriteCompetente = null;
            if (titreMouvementView.AutoriteCompetente != null)
            {
                autoriteCompetente = new AutoriteCompetente
                {
                    NomBur = StringHelperGc.TruncateIfExceed(titreMouvementView.AutoriteCompetente.NomComplet, 182),
                    AdrBur = titreMouvementView.AutoriteCompetente.AdresFac.Libelle,
                    CPBur = titreMouvementView.AutoriteCompetente.AdresFac.Cp,
                    VilleBur = titreMouvementView.AutoriteCompetente.AdresFac.Commune,
                    PaysBur = titreMouvementView.AutoriteCompetente.AdresFac.Pays,
                    CodeBur = FormaterNrReferenceBureau(titreMouvementView.AutoriteCompetente.NrBureauDouane)
                };

                //Spec 8203
                if (!String.IsNullOrEmpty(titreMouvementView.AutoriteCompetente.AdresFac.Libelle) && titreMouvementView.AutoriteCompetente.AdresFac.Libelle.Length > 65)
                {
                    autoriteCompetente.AdrBur = StringHelperGc.TruncateIfExceed(titreMouvementView.AutoriteCompetente.AdresFac.Libelle, 65);
                    autoriteCompetente.AdrBurCompl = StringHelperGc.TruncateIfExceed(titreMouvementView.AutoriteCompetente.AdresFac.Libelle.Substring(65, titreMouvementView.AutoriteCompetente.AdresFac.Libelle.Length - 65), 11);
                }
            }

            return autoriteCompetente;
        }

        /// <summary>
        /// Always null.
        /// </summary>
        private static FormalitesEtatMembre RetournerFormalitesEtatMembre()
        {
            return null;
        }

        /// <summary>
        /// Retourner le moyen de transport utilisé pour le titre de mouvement (MFR815ModTransport | MFR1004ModTransport | MFR815DSAModTransport | MFR1004DSAModTransport)
        /// 
        /// Date de création : (14/06/2011)
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static ModeTransport RetournerModeTransport(TitreMouvementView titreMouvementView)
        {
            
            // Unlike the DSA variants, which send only the code, the DAA variants also carry
            // ModeTransportInfosCompl.
            return new ModeTransport
                       {
                           ModeTranspStr = titreMouvementView.ModeTransport,
                           InfoCompl = titreMouvementView.ModeTransportInfosCompl
                       };
        }

        #endregion

        #region Méthodes Concerto

        /// <summary>
        /// Crée un message Concerto - DCA à partir du titre de mouvement passé en paramètre
        /// 
        /// Date de création : (18/09/2014)
        /// </summary>
        /// <param name="titreMouvementView">Le titre de mouvement</param>
        /// <param name="paramConcerto">Les paramètres généraux Concerto</param>
        /// <param name="br">Business result contenant les violations éventuelles</param>
        /// <returns>Le message Concerto</returns>
        public static DcaConcerto CreerDcaConcerto(TitreMouvementView titreMouvementView, ParamConcerto paramConcerto, BusinessResult br)
        {
            // br is both input and output: violations already in it make IsSuccess false, so
            // nothing is built and null is returned.
            Requires.NotNull(titreMouvementView, "titreMouvementView");
            Requires.NotNull(br, "br");

            DcaConcerto dcaConcerto = new DcaConcerto();

            // Either code may fail to parse and be null; a null in either makes scenario
            // extraction fail below.
            TypeTitreMvtEnum? typeTitreMvt = RetournerTypeTitreMvt(titreMouvementView);
            TypeDestinationEnum? typeDestination = RetournerTypeDestination(titreMouvementView);

            //Récupérer le document suivant
            BusinessResult brDoc;
            // The following document is first fetched in summary form, then reloaded in full only
            // when it has a non-empty Id; a summary with an empty Id is used as returned.
            Document docSuivant = ServiceProviderHelper<ITitreMouvementService>.Instance.DonnerDocumentSuivantTitreMvt(titreMouvementView.Id, out brDoc);
            if (docSuivant != null && (!GuidHelper.IsNullOrEmpty(docSuivant.Id)))
            {
                docSuivant = DocumentInteropServiceProxy.Instance.ChargerDocument(docSuivant.Id, out brDoc);
            }
            // Only the last brDoc is merged, so when the reload runs, its result replaces the
            // first call's.
            br.Merge(brDoc);

            // Building goes on only when every lookup succeeded and a document came back;
            // otherwise a generic error is added in the else branch.
            if (br.IsSuccess && docSuivant != null)
            {
                TypeScenarioConcertoEnum? typeScenario = null;
                //Déterminer le scénario concerto à partir du type de titre de mouvement + TypeDestination + DocSuivant.LieuTaxation
                if (typeTitreMvt != null && typeDestination != null)
                {
                    // The scenario depends on the movement-title type, the following document's
                    // LieuTaxation and the destination type, combined by ExtraireScenarioConcerto.
                    typeScenario = ConcertoRules.ExtraireScenarioConcerto(typeTitreMvt.Value, docSuivant.LieuTaxation, typeDestination.Value);
                    if (typeScenario != null)
                    {
                        // TypeScenario keeps its default until a scenario is found; the sender
                        // rules and the article movement types read it later.
                        dcaConcerto.TypeScenario = typeScenario.Value;
                    }
                }
                // A missing scenario, whether from an unparsed code or no match, becomes an error,
                // so none of the blocks below are built.
                if (typeScenario == null)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ExtractionScenarioConcerto,
                                          BusinessViolationLevel.Error,
                                          BusinessErrorResGestionCom.Concerto.ExtractionScenarioConcerto);
                }
                
                //Si toujours pas de violation
                if (br.IsSuccess)
                {
                    //Expediteur
                    dcaConcerto.Expediteur = RetournerExpediteurConcerto(titreMouvementView, paramConcerto, dcaConcerto.TypeScenario);

                    //Destinataire
                    dcaConcerto.DestinataireFinal = RetournerDestinataireConcerto(titreMouvementView);

                    //Livraison
                    dcaConcerto.Livraison = new LivraisonConcerto();

                    //Facture
                    dcaConcerto.Facture = new FactureConcerto
                    {
                        MonnaieFacturation = new MonnaieType("EUR", "Euros"),
                        NumeroFacture = titreMouvementView.NrDocument,
                        DateFacture = titreMouvementView.DtDocument.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("fr-FR"))
                    };


                    //Transport
                    dcaConcerto.Transport = RetournerTransportConcerto(titreMouvementView);

                    //Circulation
                    dcaConcerto.Circulation = RetournerCirculationConcerto(titreMouvementView);

                    //Articles
                    BusinessResult brLstArticle = new BusinessResult();
                    // Articles use their own BusinessResult, merged afterwards; an article
                    // violation therefore fails br and discards the message even though the other
                    // blocks were built.
                    dcaConcerto.ListeArticles = RetournerArticlesConcerto(titreMouvementView, docSuivant, brLstArticle);
                    br.Merge(brLstArticle);


                    //Retourner le mouvement concerto de chacun des articles
                    if (dcaConcerto.ListeArticles != null)
                    {
                        // TypeMouvement needs both the article's TypeProduit and the scenario
                        // chosen above, so this loop must follow RetournerArticlesConcerto.
                        foreach (ArticleConcerto objConcertoArticle in dcaConcerto.ListeArticles)
                        {
                            //Déterminer le TypeMouvement pour chaque article à partir de leur type + dcaConcerto.TypeScenario
                            TypeMouvementEnum? typeMouvement = ConcertoRules.ExtraireTypeMouvement(objConcertoArticle.TypeProduit, dcaConcerto.TypeScenario);
                            // A null TypeMouvement from ExtraireTypeMouvement is still wrapped in
                            // an EnumType; no violation is raised for it.
                            objConcertoArticle.TypeMouvement = new EnumType<TypeMouvementEnum>(typeMouvement);
                        }
                    }

                    //Procédure Secours
                    if (!String.IsNullOrEmpty(titreMouvementView.NrProcSecours))
                    {
                        dcaConcerto.NrProcSecours = titreMouvementView.NrProcSecours;
                    }
                }
            }
            else
            {
                // Reached when a lookup failed or no following document came back; the message
                // text is a fixed string, not a resource.
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, 
                                  BusinessViolationLevel.Error,
                                  "Echec de l'obtention du document associé au titre de mouvement");
            }

            // Any violation, including those merged from the lookups or the articles, discards the
            // partly built message.
            if (!br.IsSuccess)
            {
                dcaConcerto = null;
            }

            return dcaConcerto;
        }

        /// <summary>
        /// Retourner l'expéditeur pour le message DCA concerto
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="paramConcerto"></param>
        /// <param name="typeScenarioConcerto"></param>
        /// <returns></returns>
        private static ExpediteurConcerto RetournerExpediteurConcerto(TitreMouvementView titreMouvementView, ParamConcerto paramConcerto, TypeScenarioConcertoEnum typeScenarioConcerto)
        {
            // A local result collects the company lookups and is never returned, so a failed
            // lookup only leaves Siret and Tva empty instead of failing the message.
            // EntrepotFiscalUtilise is dereferenced without a check, so it must be set.
            BusinessResult br = new BusinessResult();
            //  Pour cette information il faut avoir dans le titre de mouvement l'entreprise facturante (voir patch base)
            //  Contrôle de SIRET obligatoire pour cette information, sinon message d'erreur GAMMA
            if (titreMouvementView.EntrepotFiscalUtilise.Societe == null && !(GuidHelper.IsNullOrEmpty(titreMouvementView.EntrepotFiscalUtilise.SocieteId)))
            {
                BusinessResult brLstEntSocFact;
                // Loads the billing company and stores it on the view's warehouse, so the view
                // itself is modified and later calls find Societe already filled.
                titreMouvementView.EntrepotFiscalUtilise.Societe = titreMouvementView.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(titreMouvementView.EntrepotFiscalUtilise.SocieteId, out brLstEntSocFact);
                br.Merge(brLstEntSocFact);
            }

            BusinessResult brLstEntSocFactCB;
            // The same company is loaded again whatever happened above; this second copy supplies
            // SIRET and VAT, while the name below comes from the stored Societe.
            EntrepriseFacturante lstEntreprise = titreMouvementView.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(titreMouvementView.EntrepotFiscalUtilise.SocieteId, out brLstEntSocFactCB);
            br.Merge(brLstEntSocFactCB);
            string nrSiret = String.Empty;
            if (br.IsSuccess && lstEntreprise != null)
            {
                // SIRET stays empty when either lookup failed or no company was found.
                nrSiret = EntrepriseFacturanteRules.DonnerSiret(lstEntreprise);
            }

            // SIRET goes through FormaterNrTVA, so spaces are removed, it is upper-cased and
            // capped at 14 characters. The BNIC references use paramConcerto.NrRessortissant, so
            // paramConcerto must not be null.
            ExpediteurConcerto objConcertoExpediteur = new ExpediteurConcerto
                {
                    Nom = StringHelperGc.TruncateIfExceed(EntrepriseFacturanteRules.DonnerRaisonSociale(titreMouvementView.EntrepotFiscalUtilise.Societe), 182),
                    NumeroAccise = FormaterNumeroAccise(titreMouvementView.ExpediteurNrAccise),
                    Siret = FormaterNrTVA(nrSiret),
                    ReferencesBnic = new ReferencesBnicType(paramConcerto.NrRessortissant),
                    DepartementExpedition = new GenType()
                };

                if (br.IsSuccess && lstEntreprise != null)
                {
                    // When the company loads, its Dossier.Entreprise is read directly to obtain
                    // the intra-community VAT number.
                    objConcertoExpediteur.Tva = FormaterNrTVA(lstEntreprise.Dossier.Entreprise.NrTvaIntracommunautaire);
                }
                if (titreMouvementView.EntrepotFiscalUtilise.AdressePostale != null)
                {
                    // The warehouse postal address goes through RetournerAdresseConcerto with a
                    // 65-character label split.
                    objConcertoExpediteur.Adresse = RetournerAdresseConcerto(titreMouvementView, titreMouvementView.EntrepotFiscalUtilise.AdressePostale, 65);
                }

                // Created empty; only the scenario rules below may fill one of its two offices,
                // and other scenarios leave both unset.
                objConcertoExpediteur.BureauDouane = new BureauxExpConcerto();

                //  Pour la balise "LieuExpedition" les informations sont celles du dépôt fiscal sélectionné dans le titre de mouvement
                objConcertoExpediteur.LieuExpedition = new IdentiteType
                {
                    Nom = StringHelperGc.TruncateIfExceed(titreMouvementView.NomDepot, 182),
                    NumeroAccise = FormaterNumeroAccise(titreMouvementView.LieuExpeNrAccise),
                    ReferencesBnic = new ReferencesBnicType(paramConcerto.NrRessortissant)
                };
                if (titreMouvementView.DepotAdresse != null)
                {
                    objConcertoExpediteur.LieuExpedition.Adresse = RetournerAdresseConcerto(titreMouvementView, titreMouvementView.DepotAdresse, 65);
                }

                //#30640 La règle ici est la suivante :
                //• pour le scénario 5, 3 et 1 la balise est remplie avec le numéro du bureau de circulation
                //• pour le scénario 4, la balise est remplie avec le numéro du bureau de domiciliation
                if (typeScenarioConcerto == TypeScenarioConcertoEnum.VinDEtatUniCir_Entre_Etat_Membre ||
                    typeScenarioConcerto == TypeScenarioConcertoEnum.VinDEtat_DiverCir_Export ||
                    typeScenarioConcerto == TypeScenarioConcertoEnum.VinDEtat_UniCir_Export)
                {
                    //La balise est remplie avec le numéro du bureau de circulation
                    if (titreMouvementView.AutoriteCompetente != null)
                    {
                        // Without a competent authority, BureauExpediteur stays unset for these
                        // three scenarios.
                        objConcertoExpediteur.BureauDouane.BureauExpediteur = new GenType(FormaterNrReferenceBureau(titreMouvementView.AutoriteCompetente.NrBureauDouane));
                    }
                }
                else if (typeScenarioConcerto == TypeScenarioConcertoEnum.VinDEtat_UniCir_Entre_Etat_Membre_Sortie)
                {
                    //La balise est remplie avec le numéro du bureau de domiciliation récupéré dans le titre de mouvement
                    if (!string.IsNullOrEmpty(titreMouvementView.NrBureauDouane))
                    {
                        // An empty NrBureauDouane leaves BureauDomiciliation unset for this
                        // scenario.
                        objConcertoExpediteur.BureauDouane.BureauDomiciliation = new GenType(FormaterNrReferenceBureau(titreMouvementView.NrBureauDouane));
                    }                    
                }
                
            return objConcertoExpediteur;
        }

        /// <summary>
        /// Retourner le destinataire pour le message DCA Concerto
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static DestinataireConcerto RetournerDestinataireConcerto(TitreMouvementView titreMouvementView)
        {
            // Destination is wrapped from the raw TypeDestination code; the name is capped at 182,
            // and the excise and VAT numbers are normalised.
            DestinataireConcerto objConcertoDestinataire = new DestinataireConcerto
                {
                    Destination = new EnumType<Lanlavik.GC.Gamma.TypeDestinationEnum>(titreMouvementView.TypeDestination),
                    Nom = StringHelperGc.TruncateIfExceed(titreMouvementView.DestNom, 182),
                    NumeroAccise = FormaterNumeroAccise(titreMouvementView.DestNumAccise),
                    Tva = FormaterNrTVA(titreMouvementView.DestNumTVA),
                };

                // The recipient address is optional here, unlike in RetournerDestinataire.
                if (titreMouvementView.DestAdresse != null)
                {
                    // The recipient label is split at 35 characters, while the representative and
                    // most other addresses use 65.
                    objConcertoDestinataire.Adresse = RetournerAdresseConcerto(titreMouvementView, titreMouvementView.DestAdresse.Entity, 35);
                }

                //  Pour la balise "RepresentantMandate" les informations sont celles du lieu de livraison du titre de mouvement
                objConcertoDestinataire.RepresentantMandate = new IdentiteType
                {
                    Nom = StringHelperGc.TruncateIfExceed(titreMouvementView.LieuLivrNom, 182),
                    NumeroAccise = FormaterNumeroAccise(titreMouvementView.LieuLivrNumAccise),
                    Tva = FormaterNrTVA(titreMouvementView.LieuLivrNumTVA)
                };

                if (titreMouvementView.LieuLivrAdresse != null)
                {
                    objConcertoDestinataire.RepresentantMandate.Adresse = RetournerAdresseConcerto(titreMouvementView, titreMouvementView.LieuLivrAdresse.Entity, 65);
                }

                /* Spec Gamma 9267 - Destinataire et lieuDeLivraison doivent être inversés dans le mfr 815 pour DAA sur fichiers
                 * => pour Vin d'Etat, la balise RepresentatntMandate doit être rempli avec les informations du dépôt fiscal dont la société prestataire est renseigné. on doit effectuer un échange */

                if (!GuidHelper.IsNullOrEmpty(titreMouvementView.RepreFiscId)) // test si premier regime = Vin d'état
                {
                    // On effectue un échange entre le Destinataire et le représentant
                    IdentiteType telechargeur = objConcertoDestinataire.RepresentantMandate;
                    // When RepreFiscId is set the recipient and representative identities are
                    // exchanged: the original representative is kept in telechargeur, a new
                    // representative is built from the recipient's fields, then the recipient
                    // takes telechargeur's. Destination is not exchanged, and each address keeps
                    // the split length it was built with.
                    objConcertoDestinataire.RepresentantMandate = new IdentiteType
                    {
                        Nom = objConcertoDestinataire.Nom,
                        NumeroAccise = objConcertoDestinataire.NumeroAccise,
                        Tva = objConcertoDestinataire.Tva,
                        Adresse = objConcertoDestinataire.Adresse
                    }; 

                    // On affecte les informations de @Destinataire avec celle de @telechargeur
                    objConcertoDestinataire.Nom = telechargeur.Nom;
                    objConcertoDestinataire.NumeroAccise = telechargeur.NumeroAccise;
                    objConcertoDestinataire.Tva = telechargeur.Tva;
                    objConcertoDestinataire.Adresse = telechargeur.Adresse;
                }
            return objConcertoDestinataire;
        }

        /// <summary>
        /// Retourner le transport pour le message DCA Concerto
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static TransportConcerto RetournerTransportConcerto(TitreMouvementView titreMouvementView)
        {
            TransportConcerto objConcertoTransport = new TransportConcerto();

                // Dates use the fr-FR culture with the fixed pattern dd/MM/yyyy.
                objConcertoTransport.DateExpedition = titreMouvementView.DtEnlev.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("fr-FR"));
                DateTime heureExpedition;
                // An unparseable HeureEnlev leaves HeureExpedition unset; only hour and minute are
                // kept.
                if (DateTime.TryParse(titreMouvementView.HeureEnlev, out heureExpedition))
                {
                    objConcertoTransport.HeureExpedition = new HeureType() { Heure = heureExpedition.Hour, Minutes = heureExpedition.Minute };
                }
                // The unit is hours only for the Heure code; any other duration type is sent as
                // days.
                objConcertoTransport.Duree = new DureeType()
                {
                    Unite = titreMouvementView.DureeTranspType == DocumentCst.TitreMvtDureeTranspType.Heure ? UniteDureeEnum.Heure : UniteDureeEnum.Jour,
                    Valeur = titreMouvementView.DureeTransp
                };

                // OrganTransport is passed as its raw code.
                objConcertoTransport.Organisateur = new OrgaTransportConcerto()
                {
                    TypeOrgaTransportStr = titreMouvementView.OrganTransport
                };

                // The container flag is fixed to "0"; immatriculation, transport unit and
                // transport mode are wrapped from the view's codes.
                objConcertoTransport.Precisions = new PrecisionsTransportConcerto()
                {
                    VecteurTransport = new VecteurTransportConcerto()
                    {
                        Immatriculation = new GenNoCodeType(titreMouvementView.NumImmatriculation),
                        UniteTransport = new EnumType<UnitesTransportEnum>(titreMouvementView.UniteTransport),
                    },
                    TransportInterieur = new TransportInterieurConcerto()
                    {
                        TypeTransport = new EnumType<ModeTransportEnum>(titreMouvementView.ModeTransport)
                    },
                    TransportExterieur = new TransportExterieurConcerto()
                    {
                        Conteneur = "0"
                    }
                };    

                // NumeroAccise is always empty for the transporter; the address is null when
                // TranspAdresse is missing and otherwise split at 35 characters.
                objConcertoTransport.Transporteur = new TransporteurConcerto()
                {
                    Nom = StringHelperGc.TruncateIfExceed(titreMouvementView.TranspNom, 182),
                    Adresse = titreMouvementView.TranspAdresse != null ? RetournerAdresseConcerto(titreMouvementView, titreMouvementView.TranspAdresse.Entity, 35) : null,
                    NumeroAccise = "",
                    Tva = FormaterNrTVA(titreMouvementView.TranspNumTVA)
                };       

            return objConcertoTransport;
        }

        /// <summary>
        /// Retourner la circulation pour le message DCA Concerto
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        private static CirculationConcerto RetournerCirculationConcerto(TitreMouvementView titreMouvementView)
        {
            // Declaration fields are empty, IndRemb uses the false code, and both exit offices
            // start empty; the Regime block below is likewise filled with empty GenType values.
            CirculationConcerto objConcertoCirculation = new CirculationConcerto
            {
                Formalites = new FormalitesConcerto
                {
                    DateDecl = "",
                    IndRemb = ConcertoConst.CONCERTO_CODE_BOOL_FALSE,
                    NumDecl = ""
                },
                Sortie = new SortieCirculationConcerto
                {
                    BureauDestinationCompetent = new AutoriteCompConcerto(),
                    BureauSortie = new GenType()
                }
            };

            // Without a competent authority, BureauDestinationCompetent stays an empty
            // AutoriteCompConcerto.
            if (titreMouvementView.AutoriteCompetente != null)
            {
                objConcertoCirculation.Sortie.BureauDestinationCompetent.Code = FormaterNrReferenceBureau(titreMouvementView.AutoriteCompetente.NrBureauDouane);
                objConcertoCirculation.Sortie.BureauDestinationCompetent.Nom = StringHelperGc.TruncateIfExceed( titreMouvementView.AutoriteCompetente.NomComplet , 182);
                // The authority's billing address is converted by TiersTransformation before the
                // 65-character split.
                objConcertoCirculation.Sortie.BureauDestinationCompetent.Adresse = RetournerAdresseConcerto(titreMouvementView, TiersTransformation.convertirAdresseInteropEnAdresseDotNet(titreMouvementView.AutoriteCompetente.AdresFac), 65);
            }

            // DestAdresse is read without a null check here, so a recipient address is required; a
            // country that cannot be found leaves both destination fields unset.
            Pays paysDestination = DonnerPays(titreMouvementView, titreMouvementView.DestAdresse.Pays);

            if (paysDestination != null)
            {
                // An EU destination at DtEnlev fills both PaysDestinationUE and
                // PaysDestinationFinale, a non-EU one only the final destination. Each is resolved
                // again from the code, and the final one also carries the subdivision code.
                if (PaysRules.EstPaysUE(paysDestination, titreMouvementView.DtEnlev))
                {
                    objConcertoCirculation.PaysDestinationUE = RetournerPaysConcerto(titreMouvementView, titreMouvementView.DestAdresse.Pays);
                    objConcertoCirculation.PaysDestinationFinale = RetournerPaysConcerto(titreMouvementView, titreMouvementView.DestAdresse.Pays, RetournerSubdivisionPays(titreMouvementView.DestAdresse.Pays));
                }
                else
                {
                    objConcertoCirculation.PaysDestinationFinale = RetournerPaysConcerto(titreMouvementView, titreMouvementView.DestAdresse.Pays, RetournerSubdivisionPays(titreMouvementView.DestAdresse.Pays));
                }
            }

            //Regimes et natures de transaction en dur pour Vin d'Etat
            //Spec 12953
            objConcertoCirculation.Regime = new RegimeConcerto
            {
                Regime = new GenType(),
                NatureTransaction = new GenType(),
                compcom = new GenType(),
                RegimePrecedent = new GenType()
            };

            return objConcertoCirculation;
        }

        /// <summary>
        /// Retourner la liste des articles pour le message DCA Concerto
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <param name="document"></param>
        /// <param name="br">Business result</param>
        /// <returns></returns>
        private static List<ArticleConcerto> RetournerArticlesConcerto(TitreMouvementView titreMouvementView, Document document, BusinessResult br)
        {
            // Percentage divisor that turns volume times degree into pure alcohol: 75 L at 40
            // gives 30.
            int degreAlcoolInt = 100;

            List<ArticleConcerto> listeConcertoArticles = new List<ArticleConcerto>();

            //Spec 12131 : Tester si les codes nomenclature des articles sont renseignés
            foreach (TitreMouvementDetailView detail in titreMouvementView.Details)
            {
                // Every detail is validated before any article is built: a missing nomenclature,
                // or one shorter than 10 characters, adds an error carrying the detail's
                // DescCommerciale, and then no article is produced at all.
                if (String.IsNullOrEmpty(detail.NomenUE))
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ArticleNomenclature,
                                          BusinessViolationLevel.Error,
                                          BusinessErrorResGestionCom.Concerto.ArticleNomenclature,
                                          detail.DescCommerciale);
                }
                else if (detail.NomenUE.Length < 10)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ArticleFormatNomenclature,
                                          BusinessViolationLevel.Error,
                                          BusinessErrorResGestionCom.Concerto.ArticleFormatNomenclature,
                                          detail.DescCommerciale);
                }
            }
            // br is new from the caller, so IsSuccess here reflects only the nomenclature checks;
            // on failure an empty list is returned.
            if (br.IsSuccess)
            {
                // Nomenclature-to-product-type table consulted by ExtraireTypeProduit.
                Dictionary<string, string> dictNomenConcerto = ParamGammaInteropServiceProxy.Instance.DonnerListeNomencConcerto();

                // Details sharing nomenclature, packaging type and degree form one article;
                // GroupBy keeps first-appearance order, so articles follow the first detail of
                // each group.
                var titreMouvementDetailGroups = titreMouvementView.Details.GroupBy(d => new { d.NomenUE, d.TypeCol, d.Degre }).ToList();
                //Pour chaque détail du titre de mouvement
                for (int i = 0; i < titreMouvementDetailGroups.Count; i++)
                {
                    string nomenclature = titreMouvementDetailGroups[i].Key.NomenUE;
                    string typeColis = titreMouvementDetailGroups[i].Key.TypeCol;
                    double degre = titreMouvementDetailGroups[i].Key.Degre;
                    // Article numbers follow the group index, so a group dropped for lack of a
                    // product type leaves a gap: keeping groups 1 and 3 gives articles 1 and 3.
                    int iLigneArticle = i + 1;

                    TypeProduitConcertoEnum? typeProduit = ConcertoRules.ExtraireTypeProduit(nomenclature, dictNomenConcerto);

                    if (typeProduit == null)
                    {
                        // An unknown nomenclature adds an error but the loop continues, so every
                        // unmatched nomenclature is reported before the caller discards the
                        // message.
                        br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ArticleCorrespConcerto,
                                              BusinessViolationLevel.Error,
                                              BusinessErrorResGestionCom.Concerto.ArticleCorrespConcerto,
                                              nomenclature);
                    }

                    if (typeProduit != null)
                    {
                        // Members are re-selected by case-insensitive nomenclature and packaging
                        // type and exact degree; the first member supplies article-level fields
                        // such as excise code, description and country.
                        List<TitreMouvementDetailView> listeDetailView = titreMouvementView.Details.Where(d => String.Equals(d.NomenUE, nomenclature, StringComparison.OrdinalIgnoreCase)
                                            && String.Equals(d.TypeCol, typeColis, StringComparison.OrdinalIgnoreCase)
                                            && d.Degre == degre).ToList();

                        TitreMouvementDetailView detailView = listeDetailView[0];

                        ArticleConcerto objConcertoArticle = new ArticleConcerto();
                        objConcertoArticle.NrArticle = iLigneArticle;
                        // CodeProduit below is cut to 10 characters; since validation required at
                        // least 10, it is exactly the first 10 characters of the nomenclature.
                        objConcertoArticle.TypeProduit = typeProduit.Value;

                        //#29544
                        objConcertoArticle.CodeProduit = new GenType(StringHelperGc.TruncateIfExceed(nomenclature, 10));
                        objConcertoArticle.ProduitAccise = new GenType(detailView.CodeProduitAccise);
                        objConcertoArticle.DescriptionColis = new EnumType<TypeColisEnum>(typeColis);

                        // One LigneArticleConcerto is added per group member, numbered from 1.
                        objConcertoArticle.LignesArticle = new List<LigneArticleConcerto>();

                        //Boucle sur les détails du groupe
                        for (int compteIdentique = 0; compteIdentique < listeDetailView.Count; compteIdentique++)
                        {
                            // Reset for every member so one line's lookups never carry over into
                            // the next.
                            Conditionnement objCondi = null;
                            Emballage objEmbal = null;
                            Millesime objMillesime = null;

                            //Récupérer le docDetailId du titre de mouvement
                            BusinessResult brLst;

                            // The document line behind each title detail comes from the service,
                            // then is matched by Id in the following document's Details. Only this
                            // lookup's result is merged into br; the three DonnerElement calls
                            // below reuse brLst without merging, so a failed lookup just leaves
                            // its object null.
                            Guid docDetailId = ServiceProviderHelper<ITitreMouvementService>.Instance.DonnerDocDetailIdSuivantTitreMvtDetail(listeDetailView[compteIdentique].Id, out brLst);
                            br.Merge(brLst);

                            if (!GuidHelper.IsNullOrEmpty(docDetailId))
                            {
                                //recherche du docDetail associé, on a besoin du produit
                                DocDetail docDetail = document.Details.FirstOrDefault(d => GuidHelper.IsEqual(d.Id, docDetailId));
                                if (docDetail != null)
                                {
                                    // Conditionnement and Millesime come from the line's product,
                                    // Emballage from the line; each is loaded only when its id is
                                    // set.
                                    if (!GuidHelper.IsNullOrEmpty(docDetail.Produit.CondiId))
                                    {
                                        objCondi = titreMouvementView.Module.InstanceFor<ConditionnementUIService>().DonnerElement(docDetail.Produit.CondiId, out brLst);
                                    }

                                    if (!GuidHelper.IsNullOrEmpty(docDetail.EmballageId))
                                    {
                                        objEmbal = titreMouvementView.Module.InstanceFor<EmballageUIService>().DonnerElement(docDetail.EmballageId.Value, out brLst);
                                    }

                                    if (!GuidHelper.IsNullOrEmpty(docDetail.Produit.MillesimeId))
                                    {
                                        objMillesime = titreMouvementView.Module.InstanceFor<MillesimeUIService>().DonnerElement(docDetail.Produit.MillesimeId.Value, out brLst);
                                    }
                                }
                            }

                            //Lignes articles
                            LigneArticleConcerto ligneArticle = new LigneArticleConcerto
                                                                    {
                                NumeroLigne = compteIdentique + 1,
                                Contenu = new ContenuLigneConcerto
                                {
                                    //Spec 12688
                                    TotalBouteilles = (int)listeDetailView[compteIdentique].Quantite,
                                    //spec:12702 - la taille importée dans GetContenu contient "0" mais doit contenir le nombre de cl 
                                    //spec:12702 - l'agence utilise donc le volume récupéré dans l'objet métier fourni.
                                    CapaciteBouteilles = objCondi != null ? ((double)objCondi.Volume * 100.0) : 0,
                                    //spec 19929 : Si résultat = 0, mettre 1
                                    //spec:12702 - l'agence utilise donc l'information du conditionnement 
                                    BouteillesParCaisse = objEmbal != null ? ((int)objEmbal.QtColis != 0 ? (int)objEmbal.QtColis : 1) : 1
                                }
                                //spec:12702
                                ,
                                Volume = RetournerVolume(listeDetailView[compteIdentique].Volume)
                                ,TAV = listeDetailView[compteIdentique].Degre
                                ,
                                AlcoolPur = RetournerVolume((listeDetailView[compteIdentique].Volume * ((decimal)listeDetailView[compteIdentique].Degre)) / degreAlcoolInt)
                                ,
                                Millesime = objMillesime != null ? objMillesime.Code : ""
                                ,Nombre = listeDetailView[compteIdentique].NbColis
                                ,QualiteLibelleCommercial = StringHelperGc.TruncateIfExceed(listeDetailView[compteIdentique].DescCommerciale, 350 )
                                ,CompteAge = ""
                                ,Cru = new GenType()
                                ,Qualite = new GenType()
                                ,PU = 0
                                ,ValeurBruteDevisesLigne = 0
                                ,ValeurNetteDevisesLigne = 0
                                ,ArticleCompose = ""
                                ,IdArticle = ""
                                ,Agrement = ""
                            };

                            // In the line built above, TotalBouteilles is Quantite truncated to
                            // int; CapaciteBouteilles is the conditionnement volume times 100, so
                            // 0.75 gives 75, or 0 without one; BouteillesParCaisse is QtColis as
                            // int, or 1 when absent or zero. Only CidrePoire lines carry Agrement
                            // "O".
                            if (objConcertoArticle.TypeProduit == TypeProduitConcertoEnum.CidrePoire)
                            {
                                ligneArticle.Agrement = "O";
                            }

                            //spec:12702
                            //Dans le cas où c'est un flux modèle 1 le type de recipient est toujours en Bouteille ou autre, sinon ( flux modèle 2 ) le type de receipient est en Egazot ou Dolium
                            if (objCondi != null)
                            {
                                // TypeRecipient lives on the article but is decided per line, so
                                // the last member with a conditionnement wins: Loge gives
                                // EgazotOuDolium, otherwise BouteilleOuAutre.
                                if (objCondi.Loge)
                                {
                                    objConcertoArticle.TypeRecipient = new EnumType<TypeRecipientEnum>(TypeRecipientEnum.EgazotOuDolium);
                                }
                                else
                                {
                                    objConcertoArticle.TypeRecipient = new EnumType<TypeRecipientEnum>(TypeRecipientEnum.BouteilleOuAutre);
                                }
                            }

                            objConcertoArticle.LignesArticle.Add(ligneArticle);
                        }

                        //Spec 12688
                        objConcertoArticle.PoidsBrut = Convert.ToDouble(listeDetailView.Sum(d => d.PoidsB));
                        // Weights are sums over the group's details; the two value totals add line
                        // values that are all fixed at 0.
                        objConcertoArticle.PoidsNet = Convert.ToDouble(listeDetailView.Sum(d => d.PoidsN));
                        objConcertoArticle.ValeurBruteDevises = objConcertoArticle.LignesArticle.Sum(d => d.ValeurBruteDevisesLigne);
                        objConcertoArticle.ValeurNetteDevises = objConcertoArticle.LignesArticle.Sum(d => d.ValeurNetteDevisesLigne);
                        // Pure alcohol is the summed volume times the group's shared degree
                        // divided by 100; null volumes are skipped by Sum, and all members share
                        // the degree because it is part of the selection.
                        objConcertoArticle.TotalAlcool =
                            RetournerVolume((listeDetailView.Sum(d => d.Volume)*((decimal) listeDetailView[0].Degre))/
                                            degreAlcoolInt);
                        // Bottle and package totals add the per-line values, so they follow the
                        // truncation applied on each line.
                        objConcertoArticle.TotalBouteilles = objConcertoArticle.LignesArticle.Sum(d => d.Contenu.TotalBouteilles);
                        objConcertoArticle.TotalNombre = objConcertoArticle.LignesArticle.Sum(d => d.Nombre);
                        //spec 12807 : Correction du calcul
                        objConcertoArticle.TotalVolume = RetournerVolume(listeDetailView.Sum(d => d.Volume));
                        //Cohérence avec les lignes articles
                        if (objConcertoArticle.TypeProduit == TypeProduitConcertoEnum.VinEtat)
                        {
                            objConcertoArticle.Unite = new EnumType<UniteMesurageEnum>(UniteMesurageEnum.Litres);
                            // For this product type the quantity is litres of pure alcohol,
                            // rounded half away from zero: 150 L at 40 % gives 60. A line with
                            // no volume counts as zero.
                            objConcertoArticle.Quantite = (int)System.Math.Round(listeDetailView.Sum(d => d.Volume ?? 0) * (decimal)listeDetailView[0].Degre / 100, 0, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Other product types send the summed volume, nulls counted as zero,
                            // rounded half away from zero to a whole number: 12.5 gives 13.
                            objConcertoArticle.Unite = new EnumType<UniteMesurageEnum>(UniteMesurageEnum.Hectolitres);
                            objConcertoArticle.Quantite = (int)System.Math.Round(listeDetailView.Sum(d => d.Volume ?? 0), 0, MidpointRounding.AwayFromZero);
                        }
                        // The article TAV is the group's common degree.
                        objConcertoArticle.TAV = listeDetailView[0].Degre;

                        //Spec 13230
                        objConcertoArticle.DescriptionCommerciale = StringHelperGc.TruncateIfExceed(listeDetailView[0].DescCommerciale, 350);
                        // DesignationOrigine is a fixed string chosen by product type: one for
                        // VinEtat, another for CidrePoire, and empty for every other type.
                        objConcertoArticle.DesignationOrigine = "";
                        if (objConcertoArticle.TypeProduit == TypeProduitConcertoEnum.VinEtat)
                        {
                            objConcertoArticle.DesignationOrigine = "Cognac";
                        }
                        else if (objConcertoArticle.TypeProduit == TypeProduitConcertoEnum.CidrePoire)
                        {
                            objConcertoArticle.DesignationOrigine = "Pineau des Charentes";
                        }
                        objConcertoArticle.MarqueFiscale = StringHelperGc.TruncateIfExceed(listeDetailView[0].MarFisc, 350);
                        
                        // A group in which no member had a conditionnement defaults to
                        // EgazotOuDolium.
                        if (objConcertoArticle.TypeRecipient == null)
                        {
                            objConcertoArticle.TypeRecipient = new EnumType<TypeRecipientEnum>(TypeRecipientEnum.EgazotOuDolium);
                        }

                        // Category and viticultural zone come from the first member.
                        objConcertoArticle.ProduitVinicole = new ProduitVinicoleConcerto()
                                                                 {
                        //Spec 12868
                                                                     CategorieStr = listeDetailView[0].CategProduitVinicole,
                                                                     CodeZoneVitiStr = listeDetailView[0].ZoneViti
                                                                 };

                        //Spec 12553
                        if (String.Equals(document.LieuTaxation, DocumentCst.LieuTaxationCode.LIEU_TAXATION_HUE, StringComparison.OrdinalIgnoreCase))
                        {
                            // PaysTiersDestination is filled only when the following document's
                            // LieuTaxation equals LIEU_TAXATION_HUE ignoring case, using the first
                            // member's PaysId; an unknown code gives an empty PaysType.
                            objConcertoArticle.ProduitVinicole.PaysTiersDestination = RetournerPaysConcerto(titreMouvementView, listeDetailView[0].PaysId);
                        }

                        listeConcertoArticles.Add(objConcertoArticle);
                    }
                }
            }
            
            return listeConcertoArticles;
        }

        /// <summary>
        /// Retourner une structure Concerto de type PaysType
        /// </summary>
        /// <param name="titreMvtView"></param>
        /// <param name="codePays"></param>
        /// <param name="subDivision"></param>
        /// <returns></returns>
        public static PaysType RetournerPaysConcerto(TitreMouvementView titreMvtView, string codePays, string subDivision = "")
        {
            // Starts from an empty PaysType so callers always get an object; an empty or unknown
            // code keeps it. A non-empty subdivision selects the three-argument form alongside the
            // resolved Id and Libelle.
            PaysType objPaysConcerto = new PaysType("", "");

            Pays paysConcerto = DonnerPays(titreMvtView, codePays);

            if (paysConcerto != null)
            {
                if (!String.IsNullOrEmpty(subDivision))
                {
                    objPaysConcerto = new PaysType(paysConcerto.Id, paysConcerto.Libelle, subDivision);
                }
                else 
                {
                    objPaysConcerto = new PaysType(paysConcerto.Id, paysConcerto.Libelle);
                }
            }

            return objPaysConcerto;
        }

        /// <summary>
        /// Maps a country code to a fixed subdivision code using the table below, matched
        /// case-sensitively; null, lower-case and unlisted codes fall to the default and give the
        /// empty string. For example US gives "1" and DE gives "5".
        /// </summary>
        public static string RetournerSubdivisionPays(string codePays)
        {
            string subDivision = String.Empty;

            switch (codePays)
            {
                case "AE":  // Émirats arabes unis
                case "CA":  // Canada
                case "CW":  // Curaçao
                case "ES":  // Espagne
                case "FI":  // Finlande
                case "GB":  // Grande-Bretagne
                case "GR":  // Grèce
                case "ID":  // Indonésie
                case "IN":  // Inde
                case "IT":  // Italie
                case "JP":  // Japon
                case "MY":  // Malaisie
                case "PG":  // Papouasie-Nouvelle-Guinée
                case "PT":  // Portugal
                case "SD":  // Soudan
                case "SH":  // Sainte-Hélène, Ascension et Tristan da Cunha
                case "US":  // États-Unis
                    return "1"; // Subdivisions

                case "BQ":  // Pays-Bas carïbes
                    return "3"; // Subdivisions (îles ex-Antilles néerlandaises)

                case "DE":  // Allemagne
                    return "5"; // Subdivisions

                case "AN":  // Antilles néerlandaises
                case "SX":  // Sint Maarten
                    return "6"; // Intitulés apparentés aux unités subsidiaires

                case "TL":  // Timor oriental
                    return "7"; // Autre intitulé

                default:
                    return subDivision;
            }
        }

        /// <summary>
        /// Retourner une structure Concerto de type AdresseType
        /// </summary>
        /// <param name="titreMvtView"></param>
        /// <param name="adrPostale"></param>
        /// <param name="tailleMaxLibAdresse"></param>
        /// <returns></returns>
        private static AdresseType RetournerAdresseConcerto(TitreMouvementView titreMvtView, AdressePostale adrPostale, int tailleMaxLibAdresse)
        {
            // Line breaks equal to Environment.NewLine become single spaces before the length
            // test, so the split works on the flattened label; a null or empty label becomes "".
            // adrPostale must not be null, and the country is resolved through
            // RetournerPaysConcerto.
            AdresseType objAdresseConcerto = new AdresseType()
                {
                        Libelle = (!String.IsNullOrEmpty(adrPostale.Libelle)) ? adrPostale.Libelle.Replace(Environment.NewLine, " ") : "",
                        CodePostal = adrPostale.CodePostal,
                        Ville = adrPostale.Ville,
                        Pays = RetournerPaysConcerto(titreMvtView, adrPostale.Pays)
                };
                
                string libAccseBrut = objAdresseConcerto.Libelle;

                //Spec 9762
                if (!String.IsNullOrEmpty(libAccseBrut) && libAccseBrut.Length > tailleMaxLibAdresse)
                {
                    objAdresseConcerto.Libelle = StringHelperGc.TruncateIfExceed(libAccseBrut, tailleMaxLibAdresse);
                    // The complement starts at index max, right after the last character of
                    // the truncated label. Example with max 65 and a 70-character label: Libelle
                    // holds characters 0 to 64 and Complement holds characters 65 to 69, capped at
                    // 11. The remaining characters are copied up to that cap.
                    objAdresseConcerto.Complement = StringHelperGc.TruncateIfExceed(libAccseBrut.Substring(tailleMaxLibAdresse, libAccseBrut.Length - tailleMaxLibAdresse), 11);
                }

                return objAdresseConcerto;
            }

        /// <summary>
        /// Retourner une structure de type VolumeType à partir d'un volume en litres
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        private static VolumeType RetournerVolume(decimal? volume)
        {
            // Splits a litre quantity into hectolitres, litres and centilitres; null leaves every
            // part at its default. 250.5 L gives 2 hl, 50 L, 50 cl; 75.25 L, below the 100 L
            // threshold, gives 0 hl, 75 L, 25 cl. Fractions below a centilitre are truncated.
            int volumeInt = 100;
            int centilitreInt = 1;

            var volumeObj = new VolumeType();

            if (volume != null)
            {
                // The threshold is 100 litres; exactly 100 L takes this branch and gives 1 hl, 0
                // L, 0 cl. Hectolitres use integer division of the truncated volume.
                if (((decimal)volume / volumeInt) >= centilitreInt)
                {
                    volumeObj.Hectolitres = (int)volume / volumeInt;
                    volumeObj.Litres = (int)(volume % volumeInt);
                    // Centilitres come from the fractional part times 100: a remainder of 50.5 L
                    // gives 50 cl.
                    volumeObj.Centilitres = (int)(((volume % volumeInt) % centilitreInt) * volumeInt);
                }
                else
                {
                    volumeObj.Hectolitres = 0;
                    volumeObj.Litres = (int)volume;
                    volumeObj.Centilitres = (int)((volume % centilitreInt) * volumeInt);
                }
            }
            return volumeObj;
        }

        #endregion

        #region Méthodes fonctions internes Gamma Concerto

        /// <summary>
        /// Retourner le numéro d’accise de façon formatée
        /// La règle est la suivante :
        /// • trimer la chaine
        /// • forcer la chaine en majuscules
        /// 
        /// Date de création : (06/10/2011 09:41:54)
        /// </summary>
        /// <returns></returns>
        public static string FormaterNumeroAccise(string nrAccise)
        {
            // Null or empty gives String.Empty, and whitespace-only gives an empty string after
            // Trim. Upper-casing uses the current culture, whereas FormaterNrTVA uses the
            // invariant one: " ab12cd " becomes "AB12CD".
            if (!String.IsNullOrEmpty(nrAccise))
            {
                return nrAccise.Trim().ToUpper(CultureInfo.CurrentCulture);
            }

            return String.Empty;
        }

        /// <summary>
        /// Retourner la réf bureau de façon formatée
        /// La règle est la suivante :
        /// • trimer la chaine
        /// • forcer la chaine en majuscules
        /// 
        /// Date de création : (01/02/2012)
        /// </summary>
        /// <returns></returns>
        public static string FormaterNrReferenceBureau(string nrRefBureau)
        {
            // Same normalisation as FormaterNumeroAccise, applied to customs office references;
            // null or empty gives String.Empty.
            if (!String.IsNullOrEmpty(nrRefBureau))
            {
                return nrRefBureau.Trim().ToUpper(CultureInfo.CurrentCulture);
            }

            return String.Empty;
        }

        /// <summary>
        /// Retourner un numéro de TVA intra-communautaire de façon formatée
        /// La règle est la suivante :
        /// • supprimer les espaces et trimer la chaine
        /// • forcer la chaine en majuscules
        /// 
        /// Date de création : (06/10/2011 09:41:54)
        /// </summary>
        /// <param name="nrTva"></param>
        /// <returns></returns>
        public static string FormaterNrTVA(string nrTva)
        {
            if (!String.IsNullOrEmpty(nrTva))
            {
                // All spaces are removed, not only the ends, then the text is upper-cased
                // invariantly and cut to 14 characters: "fr 12 345 678 901" becomes
                // "FR12345678901".
                string nrTvaNormalise = nrTva.Replace(" ", "").Trim().ToUpper(CultureInfo.InvariantCulture);
                return StringHelperGc.TruncateIfExceed(nrTvaNormalise , 14);
            }
            return String.Empty;
        }

        /// <summary>
        /// Retourne le type de destination qui correspond au code passé en parametre.
        /// Null sinon
        /// 
        /// Date de création : 27/02/2012
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        public static TypeDestinationEnum? RetournerTypeDestination(TitreMouvementView titreMouvementView)
        {
            // Returns null when the TypeDestination code does not parse into TypeDestinationEnum,
            // so callers treat an unknown code like a missing one.
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            TypeDestinationEnum? retour = null;
            TypeDestinationEnum type;

            if (EnumHelper.Parse(titreMouvementView.TypeDestination, out type))
            {
                retour = type;
            }
            return retour;
        }


        /// <summary>
        /// Retourne le type de titre de mouvement qui correspond au code passé en parametre.
        /// Null sinon.
        /// 
        /// Date de création : 27/02/2012
        /// </summary>
        /// <param name="titreMouvementView"></param>
        /// <returns></returns>
        public static TypeTitreMvtEnum? RetournerTypeTitreMvt(TitreMouvementView titreMouvementView)
        {
            // Same pattern applied to TypeTitreMvtId; an unparseable id gives null.
            Requires.NotNull(titreMouvementView, "titreMouvementView");

            TypeTitreMvtEnum? retour = null;
            TypeTitreMvtEnum type;

            if (EnumHelper.Parse(titreMouvementView.TypeTitreMvtId, out type))
            {
                retour = type;
            }

            return retour;
        }

        //SPEC Gamma 14510 - Si le pays est renseigné, on va rechercher s'il existe dans la table des pays, sinon on demande au service de recherche le pays associé à celui déclaré.
        private static Pays DonnerPays(TitreMouvementView titreMvtView, string codePays)
        {
            // Tries the code as a country id first, then as an ISO code; an empty code gives null
            // without any lookup. Errors in brLst are ignored, so a failure shows only as a null
            // country.
            Pays paysConcerto = null;

            if (!String.IsNullOrEmpty(codePays))
            {
                BusinessResult brLst;

                paysConcerto = titreMvtView.Module.InstanceFor<PaysUIService>().DonnerElement(codePays, out brLst);
                if (paysConcerto == null )
                {
                    paysConcerto = titreMvtView.Module.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(codePays, out brLst);
                }
            }

            return paysConcerto;
        }

        #endregion
    }
}
