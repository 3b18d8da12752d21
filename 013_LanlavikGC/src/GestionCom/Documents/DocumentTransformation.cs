/*
 * Converts commercial documents between their interop form and the business entities, in both
 * directions, and turns a deleted-document interop record into a DocumentSupprimeListe. Each
 * public method builds a new target object, copies fields one by one, and walks the child
 * collections in their original order. Nested associated articles are rebuilt by a recursive
 * private helper. Optional ids are null on the entity side and Guid.Empty on the interop side.
 * Nullable numbers and dates travel as interop wrappers that are tested with EstNull. The two
 * document conversions return null for null input, while the deleted-document conversion checks
 * its input with Requires.NotNull and appends overflow notes to its comment.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.TPV;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe contenant les méthodes de transformation de DocumentInterop en Document et vice versa
    /// </summary>
    public partial class DocumentTransformation
    {
        /// <summary>
        /// Longest invariant-culture text allowed for a rounded amount in
        /// DocumentSupprimeListeInteropEnDocumentSupprimeListe. The count includes any minus sign
        /// and the decimal point, so 1234567890.123 (14 characters) is too long while 123456789.123
        /// (13 characters) fits.
        /// </summary>
        private const int tailleMaximumMontant = 13;

        /// <summary>
        /// Fonction retournant un DocumentSupprimeListe provenant d'interop à partir d'un DocumentSupprimeListeInterop
        /// </summary>
        /// <param name="documentSupprimeListeInterop">document à transformer</param>
        /// <param name="societeId">société du document</param>
        /// <returns>Un document supprimé</returns>
        public static DocumentSupprimeListe DocumentSupprimeListeInteropEnDocumentSupprimeListe(DocumentSupprimeListeInterop documentSupprimeListeInterop, Guid societeId)
        {
            // The check comes first because every later line reads the interop record. The company
            // id comes from the caller's societeId, while SocieteCode is still copied from the
            // record itself.
            Requires.NotNull(documentSupprimeListeInterop, "documentSupprimeListeInterop");
            DocumentSupprimeListe documentSupprimeListe = new DocumentSupprimeListe();

            documentSupprimeListe.SocieteId = societeId;
            documentSupprimeListe.AdresseTiers = documentSupprimeListeInterop.AdresseTiers;
            documentSupprimeListe.DateDocument = documentSupprimeListeInterop.DateDocument;
            documentSupprimeListe.DateSuppression = documentSupprimeListeInterop.DateSuppression;
            documentSupprimeListe.Devise = documentSupprimeListeInterop.Devise;
            // Both ids arrive as text and are parsed with new Guid, which throws FormatException
            // when the text is not a Guid. A malformed record therefore stops the conversion
            // before any entity is returned.
            documentSupprimeListe.DocumentId = new Guid(documentSupprimeListeInterop.DocumentId);
            documentSupprimeListe.EtatSynchroId = documentSupprimeListeInterop.EtatSync;
            documentSupprimeListe.Id = new Guid(documentSupprimeListeInterop.Id);
            // The HT, TTC and TVA amounts each go through the same steps: ArrondirDecimal, then
            // RetirerZerosInutilesDecimal, then a length test on the result's text. Invariant
            // culture keeps the separator a point whatever the user's regional settings, so the
            // measured length does not depend on the locale.
            decimal montantHTArrondi = MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentSupprimeListeInterop.MontantHT));
            // If the amount is too long, it is stored as zero and its real value is kept as text.
            // GetString builds the message with the rounded amount as its argument, and that
            // message is appended to Commentaire. Example: if the helpers yield 12345678901.25,
            // its 14 characters exceed 13, so MontantHT becomes 0 and the HT message is added.
            if(montantHTArrondi.ToString(System.Globalization.CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
            {
                documentSupprimeListe.MontantHT = decimal.Zero;
                // The message is appended to the input object, not to the result. It reaches the
                // result only through the Commentaire copy near the end. A null Commentaire just
                // becomes the message, since C# string concatenation treats null as empty.
                documentSupprimeListeInterop.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantHTCommentaire", montantHTArrondi);
            }
            else
            {
                documentSupprimeListe.MontantHT = montantHTArrondi;
            }
            // The TTC amount follows the same rule. When several amounts overflow, their messages
            // pile up in Commentaire in HT, TTC, TVA order.
            decimal montantTTCArrondi = MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentSupprimeListeInterop.MontantTTC));
            if(montantTTCArrondi.ToString(System.Globalization.CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
            {
                documentSupprimeListe.MontantTTC = decimal.Zero;
                documentSupprimeListeInterop.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantTTCCommentaire", montantTTCArrondi);
            }
            else
            {
                documentSupprimeListe.MontantTTC = montantTTCArrondi;
            }
            // The TVA amount follows the same rule and is the last message that can be appended
            // before Commentaire is copied.
            decimal montantTVAArrondi = MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentSupprimeListeInterop.MontantTVA));
            if(montantTVAArrondi.ToString(System.Globalization.CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
            {
                documentSupprimeListe.MontantTVA = decimal.Zero;
                documentSupprimeListeInterop.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantTVACommentaire", montantTVAArrondi);
            }
            else
            {
                documentSupprimeListe.MontantTVA =montantTVAArrondi;
            }
            documentSupprimeListe.NrDocument = documentSupprimeListeInterop.NrDocument;
            documentSupprimeListe.SiteCode = documentSupprimeListeInterop.SiteCode;
            documentSupprimeListe.SocieteCode = documentSupprimeListeInterop.SocieteCode;
            documentSupprimeListe.TypeDocument = documentSupprimeListeInterop.TypeDocument;
            // Every record built by this method gets the STD input mode; nothing from the interop
            // record affects ModeDeSaisie.
            documentSupprimeListe.ModeDeSaisie = EnumHelper.GetDataValue(ModeSaisieDocumentSupprimeEnum.STD);
            // This copy must stay after the three amount checks. Moving it earlier would drop the
            // overflow messages appended above.
            documentSupprimeListe.Commentaire = documentSupprimeListeInterop.Commentaire;
            return documentSupprimeListe;
        }
        #region Méthodes privées

        /// <summary>
        /// Méthode privée permettant de gérer les articles associés à un détail de façon récursive
        /// </summary>
        /// <param name="collectionArtAssInterop">collection d'articles assocés de l'interop</param>
        /// <param name="listeArticlesAssocies">liste d'articles associés d'un détail</param>
        private static void GererArticlesAssociesInterop(DocDetailArtAssInteropCollectionContainer collectionArtAssInterop, List<DocDetailArtAss> listeArticlesAssocies)
        {
            // Builds one DocDetailArtAss per interop item, copies its five fields, and appends it
            // to the target list. It then recurses into the item's own children, using the new
            // entity's ArticlesAssocies as the target. The result therefore has the same nesting
            // depth as the input, and sibling order is kept.
            DocDetailArtAss articleAssocie = null;
            foreach (DocDetailArtAssInterop articleAssocieInterop in collectionArtAssInterop.Items)
            {
                articleAssocie = new DocDetailArtAss();
                articleAssocie.ProduitId = articleAssocieInterop.ProduitId;
                articleAssocie.LotId = articleAssocieInterop.LotId;
                articleAssocie.Quantite = articleAssocieInterop.Quantite;
                articleAssocie.EtatFiscalLogeDefautId = articleAssocieInterop.EtatFiscalLogeDefautId;
                articleAssocie.CapsuleDefautId = articleAssocieInterop.CapsuleDefautId;
                listeArticlesAssocies.Add(articleAssocie);
                // Recursion happens only for items that have children, which is also what stops it
                // at the leaves. Each entity is already in its parent's list before its own
                // children are filled.
                if (articleAssocieInterop.ArticlesAssocies.Items.Any())
                {
                    GererArticlesAssociesInterop(articleAssocieInterop.ArticlesAssocies, articleAssocie.ArticlesAssocies);
                }
            } 
        }

        #endregion


        /// <summary>
        /// Fonction retournant un document entité provenant d'interop à partir d'un document interop
        /// </summary>
        /// <param name="unDocumentInterop">document interop</param>
        /// <returns>Un document</returns>
        public static Document DocumentInteropVersDocument(DocumentInterop unDocumentInterop)
        {
            // Starts as null, so a null interop document gives a null result instead of an
            // exception. Callers must handle null.
            Document document = null;
            if (unDocumentInterop != null)
            {
                document = new Document();
                #region Remonter les propriétés
                // Header fields are copied one to one. The exceptions are handled below: the type
                // mapping, the compensation month, Exercice, the action number and the EDI dates.
                document.Id = unDocumentInterop.Id;
                document.SocieteCode = unDocumentInterop.SocieteCode;
                document.SocieteId = unDocumentInterop.SocieteId;
                // The interop side holds TypeDocument as a stored value, which GetValueOfEnum maps
                // to TypeDocumentEnum. DocumentVersDocumentInterop maps it back with GetDataValue.
                document.TypeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(unDocumentInterop.TypeDocument);
                document.NrDocument = unDocumentInterop.NrDocument;
                document.TiersId = unDocumentInterop.TiersId;
                document.VendeurId = unDocumentInterop.VendeurId;
                document.Dt = unDocumentInterop.Dt;
                document.DtLivraison = unDocumentInterop.DtLivraison;
                document.LieuTaxation = unDocumentInterop.LieuTaxation;
                document.GestionStock = unDocumentInterop.GestionStock;
                document.StatutMvtAcciseClient = unDocumentInterop.StatutMvtAcciseClient;
                document.EstVenteDirecte = unDocumentInterop.EstVenteDirecte;
                document.CPVente = unDocumentInterop.CPVente;
                document.RaisonSocialeTiersDoc = unDocumentInterop.RaisonSocialeTiersDoc;
                document.SituationTVA = unDocumentInterop.SituationTVA; 
                document.PaysTaxation = unDocumentInterop.PaysTaxation; 
                document.SocieteDestinationId = unDocumentInterop.SocieteDestinationId;
                document.TypeFacturation = unDocumentInterop.TypeFacturation;
                document.MontantBrutHT = unDocumentInterop.MontantBrutHT;
                document.MontantTaxesHT = unDocumentInterop.MontantTaxesHT;
                document.MontantHT = unDocumentInterop.MontantHT;
                document.MontantTVA = unDocumentInterop.MontantTVA;
                document.MontantTaxesTTC = unDocumentInterop.MontantTaxesTTC;
                document.MontantTTC = unDocumentInterop.MontantTTC;
                document.CategorieTarifaire = unDocumentInterop.Catar;
                document.PourcentageRemise = unDocumentInterop.PourcentageRemise;
                document.MontantRemise = unDocumentInterop.MontantRemise;
                document.EstRemiseQuantitative = unDocumentInterop.RemiseQt;
                document.QuantiteRemisee = unDocumentInterop.QtRemisee;
                document.ModeReglement = unDocumentInterop.ModeReglement;
                document.MvtStockId = unDocumentInterop.MvtStockId;
                document.MvtComptaMatId = unDocumentInterop.MvtComptaMatId;
                document.TransporteurId = unDocumentInterop.TransporteurId;
                document.SiteId = unDocumentInterop.SiteId;
                document.AvecCompensation = unDocumentInterop.AvecCompensation;
                // MoisPaiementTaxationOrigine is kept only when AvecCompensation is true.
                // Otherwise it is cleared, even if the interop record carries a month.
                if (unDocumentInterop.AvecCompensation)
                {
                    document.MoisPaiementTaxationOrigine = unDocumentInterop.MoisPaiementTaxationOrigine;
                }
                else
                {
                    document.MoisPaiementTaxationOrigine = null;
                }
                document.Observations = unDocumentInterop.Observations;
                // Exercice is not a copied field. DocumentInteropVersExoComptaSocie derives it
                // from the whole interop document.
                document.Exercice = DocumentInteropVersExoComptaSocie(unDocumentInterop);
                // ActCom arrives as text. Null or empty clears both the period id and the number.
                // Otherwise the text goes through Convert.ToInt32: "42" gives 42, non-numeric text
                // throws FormatException, and a value outside the Int32 range throws
                // OverflowException. In the numeric case, ActionCommercialePeriodeId is not
                // assigned here.
                if (string.IsNullOrEmpty(unDocumentInterop.ActCom))
                {
                    document.ActionCommercialePeriodeId = null;
                    document.NumeroActionCommerciale = null;
                }
                else
                {
                    document.NumeroActionCommerciale = Convert.ToInt32(unDocumentInterop.ActCom);
                }
                document.Commentaire = unDocumentInterop.Commentaire;
                document.TiersLivreId = unDocumentInterop.TiersLivreId;
                document.EDINrCommandeClient = unDocumentInterop.EDINrCommandeClient;
                // Interop dates carry their own null flag. EstNull gives a null DateTime;
                // otherwise DateValeur is taken. The outgoing conversion rebuilds the wrapper with
                // ConvertirDateTimeNullableVersDateTimeInteropNullable.
                if (!unDocumentInterop.EDIDtCommandeClient.EstNull)
                    document.EDIDtCommandeClient = unDocumentInterop.EDIDtCommandeClient.DateValeur;
                else
                    document.EDIDtCommandeClient = null;
                document.EDIGLNCommandeClient = unDocumentInterop.EDIGLNCommandeClient;
                if (!unDocumentInterop.EDIDtAvisExpedition.EstNull)
                    document.EDIDtAvisExpedition = unDocumentInterop.EDIDtAvisExpedition.DateValeur;
                else
                    document.EDIDtAvisExpedition = null;

                // Detail lines are converted in the order of Details.Items. Each line is added to
                // document.Details only after all its fields, including associated articles, are
                // set.
                DocDetail docDetail = null;
                foreach (DocDetailInterop docDetailInterop in unDocumentInterop.Details.Items)
                {
                    docDetail = new DocDetail();
                    #region Remonter les détails standard

                    docDetail.Id = docDetailInterop.Id;
                    docDetail.TypeLigne = docDetailInterop.TypeLigne;
                    docDetail.NrLigne = docDetailInterop.NrLigne;
                    docDetail.DtLivraison = docDetailInterop.DtLivraison;
                    docDetail.DepotId = docDetailInterop.DepotId;
                    // Optional ids that GuidHelper.IsNullOrEmpty flags become null on the entity,
                    // so a Guid.Empty from interop reads as "no value". The outgoing conversion
                    // turns null back into Guid.Empty with RenvoyerGuidEmptySiNull. DepotId does
                    // not get this step and is copied unchanged.
                    docDetail.EmplacementId = GuidHelper.IsNullOrEmpty(docDetailInterop.EmplacementId) ? null : docDetailInterop.EmplacementId;
                    docDetail.DepotDestinationId = GuidHelper.IsNullOrEmpty(docDetailInterop.DepotDestinationId) ? null : docDetailInterop.DepotDestinationId;
                    docDetail.EmplacementDestinationId = GuidHelper.IsNullOrEmpty(docDetailInterop.EmplacementDestinationId) ? null : docDetailInterop.EmplacementDestinationId;
                    docDetail.EmballageId = GuidHelper.IsNullOrEmpty(docDetailInterop.EmballageId) ? null : docDetailInterop.EmballageId;
                    docDetail.CapsuleId = GuidHelper.IsNullOrEmpty(docDetailInterop.CapsuleId) ? null : docDetailInterop.CapsuleId;
                    docDetail.Degre = docDetailInterop.Degre;
                    docDetail.NomenclatureId = GuidHelper.IsNullOrEmpty(docDetailInterop.NomenclatureId) ? null : docDetailInterop.NomenclatureId;
                    // Quantite, NbColis and Volume follow the EstNull/Valeur pattern: a set null
                    // flag gives null, otherwise the wrapped value is taken. A real zero therefore
                    // stays 0 and is not confused with an absent value.
                    if (docDetailInterop.Quantite.EstNull)
                        docDetail.Quantite = null;
                    else
                        docDetail.Quantite = docDetailInterop.Quantite.Valeur;
                    docDetail.QuantiteUnitaire = docDetailInterop.QuantiteUnitaire;
                    docDetail.QuantiteEnUniteStock = docDetailInterop.QuantiteEnUniteStock;
                    if (docDetailInterop.NbColis.EstNull)
                        docDetail.NbColis = null;
                    else
                        docDetail.NbColis = docDetailInterop.NbColis.Valeur;
                    if (docDetailInterop.Volume.EstNull)
                        docDetail.Volume = null;
                    else
                        docDetail.Volume = docDetailInterop.Volume.Valeur;
                    docDetail.OriNrDoc = docDetailInterop.OriNrDoc;
                    docDetail.OriTypDoc = docDetailInterop.OriTypDoc;
                    docDetail.OriNrLigne = docDetailInterop.OriNrLigne;
                    docDetail.TypeTitreMvtId = docDetailInterop.TypeTitreMvtId;
                    docDetail.PrixUnitaireHT = docDetailInterop.PrixUnitaireHT;
                    docDetail.PrixUnitaireTTC = docDetailInterop.PrixUnitaireTTC;
                    docDetail.PourcentageRemise = docDetailInterop.PourcentageRemise;
                    docDetail.MontantHT = docDetailInterop.MontantHT;
                    docDetail.MontantTTC = docDetailInterop.MontantTTC;
                    // GratuiteId gets the same empty-to-null rule as the other optional ids.
                    if (GuidHelper.IsNullOrEmpty(docDetailInterop.GratuiteId))
                        docDetail.GratuiteId = null;
                    else
                        docDetail.GratuiteId = docDetailInterop.GratuiteId;
                    
                    docDetail.MontantDroits = docDetailInterop.MontantDroits;

                    docDetail.MvtComptaMatDetailId = docDetailInterop.MvtComptaMatDetailId;

                    docDetail.MvtComptaMatDetailDestId = docDetailInterop.MvtComptaMatDetailDestId;

                    // Product fields are written into the new line's Produit object. Only LotId
                    // gets the empty-to-null rule; ProduitId, EtatFiscalId and DetentionDroitId
                    // are copied unchanged.
                    docDetail.Produit.Id = docDetailInterop.ProduitId;
                    docDetail.Produit.CondiId = docDetailInterop.CondiId.Value;
                    docDetail.Produit.EtatFiscalId = docDetailInterop.EtatFiscalId;
                    docDetail.Produit.LotId = GuidHelper.IsNullOrEmpty(docDetailInterop.LotId) ? null : docDetailInterop.LotId;
                    docDetail.Produit.DetentionDroitId = docDetailInterop.DetentionDroitId;
                    docDetail.EstCRDTiers = docDetailInterop.EstCRDTiers;
                    // TypePeseeId is mapped to ModeFonctionnementBalanceEnum the same way
                    // TypeDocument is.
                    docDetail.TypePeseeId = EnumHelper.GetValueOfEnum<ModeFonctionnementBalanceEnum>(docDetailInterop.TypePeseeId);
                    // Container ids are copied only when the interop list exists and has entries.
                    // Each GuidContainer is unwrapped to its GuidId and appended, in order, to the
                    // product's existing ListeContenantId. A null or empty interop list leaves
                    // that entity list untouched.
                    if (docDetailInterop.ListeContenantId != null && docDetailInterop.ListeContenantId.Items.Count > 0)
                    {
                        List<Guid> liste = docDetailInterop.ListeContenantId.Items.Select(unGuidContainer => unGuidContainer.GuidId).ToList();
                        docDetail.Produit.ListeContenantId.AddRange(liste);
                    }

                    #endregion
                    #region Remonter les articles associés
                    // Nested associated articles are rebuilt by GererArticlesAssociesInterop into
                    // the line's own ArticlesAssocies list.
                    if (docDetailInterop.ArticlesAssocies.Items.Any())
                    {
                        GererArticlesAssociesInterop(docDetailInterop.ArticlesAssocies, docDetail.ArticlesAssocies);
                    }
                    #endregion
                    document.Details.Add(docDetail);
                }

                DocDetailConsigne detailConsigne = null;
                // Consigne lines are copied field by field in input order. Unlike detail lines,
                // their depot and location ids are taken as they are, with no empty-to-null step.
                foreach (DocDetailConsigneInterop detailsConsigneInterop in unDocumentInterop.Consignes.Items)
                {
                    detailConsigne = new DocDetailConsigne();
                    #region Remonter les consignes standard

                    detailConsigne.Id = detailsConsigneInterop.Id;
                    detailConsigne.NrLigne = detailsConsigneInterop.NrLigne;
                    detailConsigne.ProduitId = detailsConsigneInterop.ProduitId;
                    detailConsigne.DtLivraison = detailsConsigneInterop.DtLivraison;
                    detailConsigne.DepotId = detailsConsigneInterop.DepotId;
                    detailConsigne.EmplacementId = detailsConsigneInterop.EmplacementId;
                    detailConsigne.DepotDestinationId = detailsConsigneInterop.DepotDestinationId;
                    detailConsigne.EmplacementDestinationId = detailsConsigneInterop.EmplacementDestinationId;
                    detailConsigne.Quantite = detailsConsigneInterop.Quantite;
                    detailConsigne.PrixUnitaireHT = detailsConsigneInterop.PrixUnitaireHT;
                    detailConsigne.OriNrDoc = detailsConsigneInterop.OriNrDoc;
                    detailConsigne.OriTypDoc = detailsConsigneInterop.OriTypDoc;
                    detailConsigne.OriNrLigne = detailsConsigneInterop.OriNrLigne;

                    #endregion

                    document.Consignes.Add(detailConsigne);
                }

                DocumentEcheance docEcheance = null;
                // Échéances are copied one to one. Ordre is copied too, so their sequence is kept
                // both by that value and by list order.
                foreach (DocumentEcheanceInterop docEcheanceInterop in unDocumentInterop.Echeances.Items)
                {
                    docEcheance = new DocumentEcheance();
                    #region Remonter les échéances standard
                    docEcheance.Id = docEcheanceInterop.Id;
                    docEcheance.TiersId = docEcheanceInterop.TiersId;
                    docEcheance.Date = docEcheanceInterop.Date;
                    docEcheance.Montant = docEcheanceInterop.Montant;
                    docEcheance.Ordre = docEcheanceInterop.Ordre;
                    docEcheance.CodeTypeReglementCFGIP = docEcheanceInterop.CodeTypeReglementCFGIP;
                    #endregion

                    document.Echeances.Add(docEcheance);
                }

                #endregion

            }
            // The result is null when the input was null; otherwise it is the fully populated
            // document with its lines, consignes and échéances.
            return document;
        }

        /// <summary>
        /// Fonction retournant un unDocumentInterop provenant d'interop à partir d'un document
        /// </summary>
        /// <param name="unDocument">document</param>
        /// <returns>Un document interop</returns>
        public static DocumentInterop DocumentVersDocumentInterop(Document unDocument)
        {
            // Follows the same null-in, null-out rule as DocumentInteropVersDocument.
            DocumentInterop documentInterop = null;
            if (unDocument != null)
            {
                documentInterop = new DocumentInterop();
                #region Remonter les propriétés

                documentInterop.Id = unDocument.Id;
                documentInterop.SocieteCode = unDocument.SocieteCode;
                documentInterop.SocieteId = unDocument.SocieteId;
                // The enum is turned back into its stored value with GetDataValue, the counterpart
                // of GetValueOfEnum in the incoming conversion.
                documentInterop.TypeDocument = EnumHelper.GetDataValue(unDocument.TypeDocument);
                documentInterop.NrDocument = unDocument.NrDocument;
                documentInterop.TiersId = unDocument.TiersId;
                // RefClient is only sent outward; DocumentInteropVersDocument does not read it
                // back into ReferenceClient.
                documentInterop.RefClient = unDocument.ReferenceClient;
                // Optional header ids that are null on the entity go out as Guid.Empty. This
                // mirrors the empty-to-null rule used on the incoming side.
                documentInterop.VendeurId = InteropHelper.RenvoyerGuidEmptySiNull(unDocument.VendeurId);
                documentInterop.Dt = unDocument.Dt;
                documentInterop.DtLivraison = unDocument.DtLivraison;
                documentInterop.LieuTaxation = unDocument.LieuTaxation;
                documentInterop.GestionStock = unDocument.GestionStock;
                documentInterop.StatutMvtAcciseClient = unDocument.StatutMvtAcciseClient;
                documentInterop.EstVenteDirecte = unDocument.EstVenteDirecte;
                documentInterop.CPVente = unDocument.CPVente;
                documentInterop.RaisonSocialeTiersDoc = unDocument.RaisonSocialeTiersDoc;
                documentInterop.SituationTVA = unDocument.SituationTVA;
                documentInterop.PaysTaxation = unDocument.PaysTaxation;
                documentInterop.SocieteDestinationId = InteropHelper.RenvoyerGuidEmptySiNull(unDocument.SocieteDestinationId);
                documentInterop.TypeFacturation = unDocument.TypeFacturation;
                documentInterop.MontantBrutHT = unDocument.MontantBrutHT;
                documentInterop.MontantTaxesHT = unDocument.MontantTaxesHT;
                documentInterop.MontantHT = unDocument.MontantHT;
                documentInterop.MontantTVA = unDocument.MontantTVA;
                documentInterop.MontantTaxesTTC = unDocument.MontantTaxesTTC;
                documentInterop.MontantTTC = unDocument.MontantTTC;
                // This conversion always sends RepreFiscal as Guid.Empty.
                documentInterop.RepreFiscal = Guid.Empty; 
                documentInterop.PourcentageRemise = unDocument.PourcentageRemise;
                documentInterop.MontantRemise = unDocument.MontantRemise;
                documentInterop.Catar = unDocument.CategorieTarifaire;
                documentInterop.RemiseQt = unDocument.EstRemiseQuantitative;
                documentInterop.QtRemisee = unDocument.QuantiteRemisee;
                documentInterop.ModeReglement = unDocument.ModeReglement;
                documentInterop.TransporteurId = InteropHelper.RenvoyerGuidEmptySiNull(unDocument.TransporteurId);
                documentInterop.SiteId = unDocument.SiteId;
                // The commercial action number is turned into text, and an absent number is sent
                // as an empty string. An action code set on the document itself (the till sets it)
                // is sent instead.
                if (unDocument.NumeroActionCommerciale != null)
                    documentInterop.ActCom = unDocument.NumeroActionCommerciale.Value.ToString();
                else
                    documentInterop.ActCom = string.Empty;
                // Example: NumeroActionCommerciale 42 with an empty ActCom sends "42". A non-empty
                // ActCom replaces "42" with its own text. With neither set, an empty string is
                // sent, which the incoming conversion reads back as no action.
                if (!string.IsNullOrEmpty(unDocument.ActCom))
                    documentInterop.ActCom = unDocument.ActCom;
                // Each address is built only when the entity has one. Eight fields are mapped,
                // with CodePostal going to Cp and Ville to Commune. When the entity has no
                // address, this method does not assign the interop property.
                if (unDocument.AdresseLivraison != null)
                {
                    documentInterop.AdresseLivraison = new AdresseInterop();
                    documentInterop.AdresseLivraison.Titre = unDocument.AdresseLivraison.Titre;
                    documentInterop.AdresseLivraison.Nom = unDocument.AdresseLivraison.Nom;
                    documentInterop.AdresseLivraison.Prenom = unDocument.AdresseLivraison.Prenom;
                    documentInterop.AdresseLivraison.Libelle = unDocument.AdresseLivraison.Libelle;
                    documentInterop.AdresseLivraison.Cp = unDocument.AdresseLivraison.CodePostal;
                    documentInterop.AdresseLivraison.Commune = unDocument.AdresseLivraison.Ville;
                    documentInterop.AdresseLivraison.Pays = unDocument.AdresseLivraison.Pays;
                    documentInterop.AdresseLivraison.Telephone1 = unDocument.AdresseLivraison.Telephone1;
                }
                if (unDocument.AdresseFacturation != null)
                {
                    documentInterop.AdresseFacturation = new AdresseInterop();
                    documentInterop.AdresseFacturation.Titre = unDocument.AdresseFacturation.Titre;
                    documentInterop.AdresseFacturation.Nom = unDocument.AdresseFacturation.Nom;
                    documentInterop.AdresseFacturation.Prenom = unDocument.AdresseFacturation.Prenom;
                    documentInterop.AdresseFacturation.Libelle = unDocument.AdresseFacturation.Libelle;
                    documentInterop.AdresseFacturation.Cp = unDocument.AdresseFacturation.CodePostal;
                    documentInterop.AdresseFacturation.Commune = unDocument.AdresseFacturation.Ville;
                    documentInterop.AdresseFacturation.Pays = unDocument.AdresseFacturation.Pays;
                    documentInterop.AdresseFacturation.Telephone1 = unDocument.AdresseFacturation.Telephone1;
                }
                // The incoming conversion does not read freight mode, freight amount or connector
                // code; they are only sent outward.
                documentInterop.ModeFraisPort = unDocument.ModeFraisPort;
                documentInterop.MontantPort = unDocument.MontantPort;
                documentInterop.CodeConnecteur = unDocument.CodeConnecteur;
                documentInterop.TiersLivreId = InteropHelper.RenvoyerGuidEmptySiNull(unDocument.TiersLivreId);
                documentInterop.EDINrCommandeClient = unDocument.EDINrCommandeClient;
                documentInterop.EDIDtCommandeClient = InteropHelper.ConvertirDateTimeNullableVersDateTimeInteropNullable(unDocument.EDIDtCommandeClient);
                documentInterop.EDIGLNCommandeClient = unDocument.EDIGLNCommandeClient;
                documentInterop.EDIDtAvisExpedition = InteropHelper.ConvertirDateTimeNullableVersDateTimeInteropNullable(unDocument.EDIDtAvisExpedition);

                // Detail lines are converted in list order. Each is added to Details.Items only
                // after all its fields are set.
                DocDetailInterop docDetailInterop = null;
                foreach (DocDetail docDetail in unDocument.Details)
                {
                    docDetailInterop = new DocDetailInterop();
                    #region Remonter les détails standard

                    docDetailInterop.Id = docDetail.Id;
                    docDetailInterop.TypeLigne = docDetail.TypeLigne;
                    docDetailInterop.NrLigne = docDetail.NrLigne;
                    docDetailInterop.DtLivraison = docDetail.DtLivraison;
                    docDetailInterop.DepotId = docDetail.DepotId;
                    // Optional line ids go out as Guid.Empty when null. This is the counterpart of
                    // the IsNullOrEmpty-to-null step in DocumentInteropVersDocument.
                    docDetailInterop.EmplacementId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.EmplacementId);
                    docDetailInterop.DepotDestinationId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.DepotDestinationId);
                    docDetailInterop.EmplacementDestinationId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.EmplacementDestinationId);
                    docDetailInterop.EmballageId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.EmballageId);
                    docDetailInterop.CapsuleId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.CapsuleId);
                    // Degre passes through RenvoyerZeroSiNull, while the incoming side copies
                    // Degre back unchanged. Its null handling is therefore decided here and not by
                    // the reverse conversion.
                    docDetailInterop.Degre = InteropHelper.RenvoyerZeroSiNull(docDetail.Degre);
                    docDetailInterop.NomenclatureId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.NomenclatureId);
                    // Nullable numbers are wrapped by the InteropHelper converters, matching the
                    // EstNull/Valeur reads of the incoming conversion.
                    docDetailInterop.Quantite = InteropHelper.ConvertirDoubleNullableVersDoubleInteropNullable(docDetail.Quantite);
                    docDetailInterop.QuantiteUnitaire = docDetail.QuantiteUnitaire;
                    docDetailInterop.QuantiteEnUniteStock = docDetail.QuantiteEnUniteStock;
                    docDetailInterop.NbColis = InteropHelper.ConvertirIntegerNullableVersIntegerInteropNullable(docDetail.NbColis);
                    docDetailInterop.Volume = InteropHelper.ConvertirDecimalNullableVersDecimalInteropNullable(docDetail.Volume);
                    docDetailInterop.OriNrDoc = docDetail.OriNrDoc;
                    docDetailInterop.OriTypDoc = docDetail.OriTypDoc;
                    docDetailInterop.OriNrLigne = docDetail.OriNrLigne;
                    docDetailInterop.TypeTitreMvtId = docDetail.TypeTitreMvtId;
                    // Product ids come from the line's Produit object and also go out as
                    // Guid.Empty when null.
                    docDetailInterop.ProduitId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.Produit.Id);
                    docDetailInterop.CondiId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.Produit.CondiId);
                    docDetailInterop.LotId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.Produit.LotId);
                    docDetailInterop.PrixUnitaireHT = docDetail.PrixUnitaireHT;
                    docDetailInterop.PrixUnitaireTTC = docDetail.PrixUnitaireTTC;
                    docDetailInterop.PourcentageRemise = docDetail.PourcentageRemise;
                    docDetailInterop.MontantHT = docDetail.MontantHT;
                    docDetailInterop.MontantTTC = docDetail.MontantTTC;
                    docDetailInterop.GratuiteId = InteropHelper.RenvoyerGuidEmptySiNull(docDetail.GratuiteId);
                    // The incoming conversion does not read any of the fields from here on: label,
                    // unit, VAT fields, sales account, weights, DLUO, DLC, GTIN, the extra
                    // quantities, Activite and Decoupe.
                    docDetailInterop.LibelleLong = docDetail.LibelleLong;
                    docDetailInterop.Unite = docDetail.UniteVenteCode;
                    docDetailInterop.TVA = docDetail.TVA;
                    docDetailInterop.TauxTVA = docDetail.TauxTVA;
                    docDetailInterop.CompteVente = docDetail.CompteVente;
                    docDetailInterop.PdsBrut = InteropHelper.ConvertirDecimalNullableVersDecimalInteropNullable(docDetail.PoidsBrut);
                    docDetailInterop.PdsNet = InteropHelper.ConvertirDecimalNullableVersDecimalInteropNullable(docDetail.PoidsNet);
                    docDetailInterop.Tare = InteropHelper.ConvertirDecimalNullableVersDecimalInteropNullable(docDetail.Tare);
                    docDetailInterop.DLUO = InteropHelper.ConvertirDateTimeNullableVersDateTimeInteropNullable(docDetail.DLUO);
                    docDetailInterop.DLC = InteropHelper.ConvertirDateTimeNullableVersDateTimeInteropNullable(docDetail.DLC);
                    docDetailInterop.GTIN = docDetail.GTIN;
                    docDetailInterop.QtParColis = InteropHelper.ConvertirDoubleNullableVersDoubleInteropNullable(docDetail.QtParColis);
                    docDetailInterop.Quantite2 = InteropHelper.ConvertirDoubleNullableVersDoubleInteropNullable(docDetail.Quantite2);
                    docDetailInterop.Duree = InteropHelper.ConvertirDoubleNullableVersDoubleInteropNullable(docDetail.Duree);
                    docDetailInterop.Surface = InteropHelper.ConvertirDoubleNullableVersDoubleInteropNullable(docDetail.Surface);
                    docDetailInterop.EstCRDTiers = docDetail.EstCRDTiers;
                    // TypePeseeId goes back to its stored value with GetDataValue.
                    docDetailInterop.TypePeseeId = EnumHelper.GetDataValue(docDetail.TypePeseeId);
                    docDetailInterop.Activite = docDetail.Activite;
                    docDetailInterop.Decoupe = docDetail.Decoupe;
                    // Container ids are wrapped in a new GuidCollectionContainer only when there
                    // is at least one. With an empty list, ListeContenantId is not assigned. The
                    // incoming conversion handles this because it tests both for null and for zero
                    // items.
                    if (docDetail.Produit.ListeContenantId.Count > 0)
                    {
                        var iTemParcours = new GuidCollectionContainer();
                        foreach (Guid unContenant in docDetail.Produit.ListeContenantId)
                        {
                            iTemParcours.Items.Add(new GuidContainer() { GuidId = unContenant } );
                        }
                        docDetailInterop.ListeContenantId = iTemParcours;
                    }

                    #endregion
                    documentInterop.Details.Items.Add(docDetailInterop);
                }
                #endregion
            }
            // The result is null when the input was null; otherwise it is the interop document
            // with its header, addresses and detail lines.
            return documentInterop;
        }
    }
}
