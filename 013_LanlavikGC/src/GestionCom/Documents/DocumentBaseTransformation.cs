/*
 * Converts interop documents, with their header sections and four detail collections, into
 * DocumentBase objects, and turns load-option flag masks into the lists of interop enum values
 * sent with a request. DocumentBaseInteropVersDocumentBase copies the identity fields, then calls
 * one private converter for each header section whose bit is set in the header mask. Next,
 * DocumentDetailBaseTransformation runs the lines, ports, consignes and ristournes through a
 * single per-line converter, which branches on the detail mask. Most converters return null for
 * null input and copy fields one to one. They turn EstNull wrappers into nullable values and
 * numeric codes into enums through EnumHelper. Everything is static and no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.LieuRetrait;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Sessions;
using Lanlavik.GC.GestionCom.SituationTVA;
using Lanlavik.GC.GestionCom.Taxes;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Tarifs;
using Lanlavik.IP.Data;
// ReSharper disable PossibleInvalidOperationException

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Méthodes d'aide à l'implémentation des objets DocumentBase qui sont communes à toutes les applications
    /// </summary>
    public static class DocumentBaseTransformation
    {
        /// <summary>
        /// Transforme un objet documentInterop en objet DocumentBase
        /// </summary>
        /// <param name="documentInterop">interface document</param>
        /// <param name="infosEnTeteACharger">Information à charger dans la structure</param>
        /// <param name="infosDetailACharger">Information sur les lignes à charger</param>
        /// <returns>objet renvoyé par la compta matière</returns>
        public static DocumentBase DocumentBaseInteropVersDocumentBase(DocumentBaseInterop documentInterop,
            DocumentChargementEnum infosEnTeteACharger,
            DocumentDetailChargementEnum infosDetailACharger)
        {
            // Stays null when documentInterop is null, so a missing source gives the caller null
            // rather than an empty DocumentBase.
            DocumentBase document = null;
            if (documentInterop != null)
            {
                document = new DocumentBase();
                // If both masks are zero, the caller gets a freshly constructed DocumentBase with
                // nothing copied, not even Id. If either mask is non-zero, the identity fields
                // below are copied. The DocumentBase bit of the header mask is never tested for
                // this decision.
                if (infosEnTeteACharger != 0 || infosDetailACharger != 0)
                {
                    document.Id = documentInterop.Id;
                    document.NrDocument = documentInterop.NrDocument;
                    // The interop type value is not assigned directly; it goes through
                    // DocumentRules.ConvertTypeDocument first.
                    document.TypeDocument = DocumentRules.ConvertTypeDocument(documentInterop.TypeDocument);
                    document.SocieteId = documentInterop.SocieteId;
                    document.Dt = documentInterop.Dt;
                    // A null or empty flag string leaves the property at the value DocumentBase
                    // gave it. Otherwise the comparison is ordinal and case-sensitive, so "O"
                    // gives true while "o", "N" or "OUI" give false.
                    if (!string.IsNullOrEmpty(documentInterop.EstAdresseLivraisonParDefaut))
                    {
                        document.EstAdresseLivraisonParDefaut
                            = string.Equals(documentInterop.EstAdresseLivraisonParDefaut, "O", StringComparison.Ordinal);
                    }
                    // Same rule as for the delivery flag: only a non-empty string is read, and
                    // only an exact "O" means true.
                    if (!string.IsNullOrEmpty(documentInterop.EstAdresseFacturationParDefaut))
                    {
                        document.EstAdresseFacturationParDefaut
                            = string.Equals(documentInterop.EstAdresseFacturationParDefaut, "O", StringComparison.Ordinal);
                    }

                    // Each section is tested as (mask & flag) == flag. For a flag made of several
                    // bits, all of them must be present. A section whose bit is clear keeps the
                    // DocumentBase default. The DocumentBase and DocumentDetails bits of this mask
                    // are not looked at here; details depend only on infosDetailACharger.
                    if (infosEnTeteACharger != 0)
                    {
                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentTiers) == DocumentChargementEnum.DocumentTiers)
                        {
                            // The tiers converter returns null when the interop tiers is null, so
                            // a set bit can still leave DocumentTiers null.
                            document.DocumentTiers = DocumentTiersInteropVersDocumentTiers(documentInterop.DocumentTiers);
                        }
                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations)
                        {
                            // A null interop information block also yields null here, even though
                            // the bit asked for it.
                            document.DocumentInformation = DocumentInformationInteropVersDocumentInformation(documentInterop.DocumentInformation);
                        }
                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentSynthese)
                            == DocumentChargementEnum.DocumentSynthese)
                        {
                            // The totals are copied as delivered by the interop side; nothing in
                            // this conversion recomputes them from the lines.
                            document.DocumentSynthese = DocumentSyntheseInteropVersDocumentSynthese(documentInterop.DocumentSynthese);
                        }
                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentAdresseFacturation)
                            == DocumentChargementEnum.DocumentAdresseFacturation)
                        {
                            // Billing and delivery addresses share one converter, so the
                            // Libelle/Complement merging described there applies to both.
                            document.AdresseFacturation = DocumentAdresseInteropVersDocumentAdresse(documentInterop.AdresseFacturation);
                        }

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentAdresseLivraison)
                            == DocumentChargementEnum.DocumentAdresseLivraison)
                        {
                            // A null AdresseLivraison on the interop side gives a null
                            // AdresseLivraison here, independent of EstAdresseLivraisonParDefaut
                            // set above.
                            document.AdresseLivraison = DocumentAdresseInteropVersDocumentAdresse(documentInterop.AdresseLivraison);
                        }

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentLivraison)
                            == DocumentChargementEnum.DocumentLivraison)
                        {
                            // Unlike its sibling converters, the delivery converter does not map
                            // null to null. Its argument first goes through Requires.NotNull, so
                            // setting this bit while the interop DocumentLivraison is null follows
                            // that call's path.
                            document.DocumentLivraison = DocumentLivraisonInteropVersDocumentLivraison(documentInterop.DocumentLivraison);
                        }

                        if ((infosEnTeteACharger & DocumentChargementEnum.DocumentInformationEDI)
                            == DocumentChargementEnum.DocumentInformationEDI)
                        {
                            // The EDI block follows the null-to-null pattern, with the customer
                            // order date turned into a nullable DateTime.
                            document.DocumentInformationEDI = DocumentInformationEDIInteropVersDocumentInformationEDI(documentInterop.DocumentInformationEDI);
                        }
                    }

                    // With a zero detail mask, the four detail collections are left exactly as the
                    // new DocumentBase has them; they are neither created nor filled.
                    if (infosDetailACharger != 0)
                    {
                        // The document is filled in place; nothing is returned by this call.
                        DocumentDetailBaseTransformation(documentInterop, document, infosDetailACharger);
                    }
                }
            }
            // Null only when documentInterop was null; every non-null input produces an object,
            // possibly with nothing copied.
            return document;
        }

        /// <summary>
        /// Transformation du détail du document
        /// </summary>
        /// <param name="documentInterop">document à transformer</param>
        /// <param name="documentBase">document transfo</param>
        /// <param name="infosDetailACharger">infos à charger</param>
        private static void DocumentDetailBaseTransformation(
            DocumentBaseInterop documentInterop,
            DocumentBase documentBase,
            DocumentDetailChargementEnum infosDetailACharger)
        {
            // Lists are created only when null and are then appended to, so items already present
            // would be kept. From the public entry point, documentBase is always newly
            // constructed.
            if (documentBase.Lignes == null)
            {
                documentBase.Lignes = new List<DocumentDetailBase>();
            }
            if (documentInterop.Lignes != null)
            {
                // Items keep their source order. Each item is converted with the same detail mask,
                // and a null result, from a null interop item, is skipped. The result can
                // therefore hold fewer entries than the source, e.g. three items with one null
                // give two lines.
                foreach (DocumentDetailBaseInterop ligneInterop in documentInterop.Lignes.Items)
                {
                    // NrLigne is copied from the interop line, not taken from the position in this
                    // list.
                    DocumentDetailBase ligne = DocumentDetailBaseInteropVersDocumentDetailBase(ligneInterop, infosDetailACharger);
                    if (ligne != null)
                    {
                        documentBase.Lignes.Add(ligne);
                    }
                }
            }

            // Ports go through the same per-line converter and mask as the lines, so they carry
            // the same sections.
            if (documentBase.Ports == null)
            {
                documentBase.Ports = new List<DocumentDetailBase>();
            }
            // A null Ports container leaves the created list empty rather than null.
            if (documentInterop.Ports != null)
            {
                foreach (DocumentDetailBaseInterop portInterop in documentInterop.Ports.Items)
                {
                    DocumentDetailBase port = DocumentDetailBaseInteropVersDocumentDetailBase(portInterop, infosDetailACharger);
                    if (port != null)
                    {
                        documentBase.Ports.Add(port);
                    }
                }
            }

            // Consignes are handled like lines and ports: create if null, then append every
            // non-null converted item.
            if (documentBase.Consignes == null)
            {
                documentBase.Consignes = new List<DocumentDetailBase>();
            }
            if (documentInterop.Consignes != null)
            {
                foreach (DocumentDetailBaseInterop consignesInterop in documentInterop.Consignes.Items)
                {
                    DocumentDetailBase consigne = DocumentDetailBaseInteropVersDocumentDetailBase(consignesInterop, infosDetailACharger);
                    if (consigne != null)
                    {
                        documentBase.Consignes.Add(consigne);
                    }
                }
            }

            // Ristournes follow the same pattern; after this method, all four collections are
            // non-null whenever the detail mask was non-zero.
            if (documentBase.Ristournes == null)
            {
                documentBase.Ristournes = new List<DocumentDetailBase>();
            }
            if (documentInterop.Ristournes != null)
            {
                foreach (DocumentDetailBaseInterop ristourneInterop in documentInterop.Ristournes.Items)
                {
                    DocumentDetailBase ristourne = DocumentDetailBaseInteropVersDocumentDetailBase(ristourneInterop, infosDetailACharger);
                    if (ristourne != null)
                    {
                        documentBase.Ristournes.Add(ristourne);
                    }
                }
            }
        }

        /// <summary>
        /// converti un document tiers d'interop en document tiers GC.NET
        /// </summary>
        /// <param name="documentTiersInterop">document tiers Interop</param>
        /// <returns>document tiers GC.NET</returns>
        private static DocumentTiers DocumentTiersInteropVersDocumentTiers(DocumentTiersInterop documentTiersInterop)
        {
            // Null in gives null out. Otherwise the eight identifiers are copied with no lookup or
            // check.
            DocumentTiers documentTiers = null;
            if (documentTiersInterop != null)
            {
                documentTiers = new DocumentTiers
                {
                    TiersId = documentTiersInterop.TiersId,
                    CollaborateurId = documentTiersInterop.CollaborateurId,
                    DocumentId = documentTiersInterop.DocumentId,
                    RepresFiscalId = documentTiersInterop.RepresFiscalId,
                    VendeurId = documentTiersInterop.VendeurId,
                    TiersLivreId = documentTiersInterop.TiersLivreId,
                    TransporteurId = documentTiersInterop.TransporteurId,
                    TiersFactureId = documentTiersInterop.TiersFactureId
                };
            }
            return documentTiers;
        }

        /// <summary>
        /// converti un document information EDI d'interop en document information EDI GC.NET
        /// </summary>
        /// <param name="documentInformationEDIInterop">document information EDI Interop</param>
        /// <returns>document information EDI GC.NET</returns>
        private static DocumentInformationEDI DocumentInformationEDIInteropVersDocumentInformationEDI(DocumentInformationEDIInterop documentInformationEDIInterop)
        {
            // Null input stays null.
            DocumentInformationEDI documentInformationEDI = null;
            if (documentInformationEDIInterop != null)
            {
                // DtCmdClient is a wrapper with an EstNull marker. When set, the date becomes a
                // null DateTime?; otherwise its DateValeur is used.
                documentInformationEDI = new DocumentInformationEDI
                {
                    DocumentId = documentInformationEDIInterop.DocumentId,
                    DtCmdClient = documentInformationEDIInterop.DtCmdClient.EstNull ? (DateTime?)null : documentInformationEDIInterop.DtCmdClient.DateValeur,
                    RefClient = documentInformationEDIInterop.RefClient
                };
            }

            return documentInformationEDI;
        }

        /// <summary>
        /// converti un document Information d'interop en document information GC.NET
        /// </summary>
        /// <param name="documentInformationInterop">document information Interop</param>
        /// <returns>document information GC.NET</returns>
        private static DocumentInformation DocumentInformationInteropVersDocumentInformation(DocumentInformationInterop documentInformationInterop)
        {
            // Null input stays null.
            DocumentInformation documentInformation = null;
            if (documentInformationInterop != null)
            {
                // Most fields are copied unchanged. TypeFacturation is converted by
                // EnumHelper.GetValueOfEnum into DocumentCst.TypeFacturationEnum.
                // NrActionCommerciale treats 0 as "none": 0 becomes null, while 57 stays 57.
                documentInformation = new DocumentInformation
                {
                    CategorieTarifaire = documentInformationInterop.CategorieTarifaire,
                    Commentaire = documentInformationInterop.Commentaire,
                    DocumentId = documentInformationInterop.DocumentId,
                    DtLivraison = documentInformationInterop.DtLivraison,
                    DtExpedition = documentInformationInterop.DtExpedition,
                    DtPreparation = documentInformationInterop.DtPreparation,
                    DtSysteme = documentInformationInterop.DtSysteme,
                    EstRemiseQuantitative = documentInformationInterop.EstRemiseQuantitative,
                    EstVenteDirecte = documentInformationInterop.EstVenteDirecte,
                    GestionStock = documentInformationInterop.GestionStock,
                    LieuTaxation = documentInformationInterop.LieuTaxation,
                    ModeReglement = documentInformationInterop.ModeReglement,
                    PaysTaxation = documentInformationInterop.PaysTaxation,
                    SiteId = documentInformationInterop.SiteId,
                    SituationTVA = documentInformationInterop.SituationTVA,
                    SocieteDestinationId = documentInformationInterop.SocieteDestinationId,
                    TypeFacturation = EnumHelper.GetValueOfEnum<DocumentCst.TypeFacturationEnum>(documentInformationInterop.TypeFacturation),
                    Reference = documentInformationInterop.Reference,
                    ZoneAlpha = documentInformationInterop.ZoneAlpha,
                    ZoneListe = documentInformationInterop.ZoneListe,
                    Exercice = documentInformationInterop.Exercice,
                    NrActionCommerciale = documentInformationInterop.NrActionCommerciale == 0 ? (int?)null : documentInformationInterop.NrActionCommerciale,
                    EstComptabilise = documentInformationInterop.EstComptabilise,
                    EstEligibleTitreMouvement = documentInformationInterop.EstEligibleTitreMouvement,
                    ArticleCommentaire = documentInformationInterop.ArticleCommentaire,
                    CommentaireInterne = documentInformationInterop.CommentaireInterne,
                    PaysTaxationId = documentInformationInterop.PaysTaxationId
                };
            }

            return documentInformation;
        }

        /// <summary>
        /// Convertit une synthèse de document venant de la Compta Mat en synthese GC.NET
        /// </summary>
        /// <param name="documentSyntheseInterop">synthese interne à la compta matière</param>
        /// <returns>Synthese transformée pour les échanges vers GC.NET</returns>
        private static DocumentSynthese DocumentSyntheseInteropVersDocumentSynthese(DocumentSyntheseInterop documentSyntheseInterop)
        {
            // Null input stays null.
            DocumentSynthese documentSynthese = null;
            if (documentSyntheseInterop != null)
            {
                // Amounts, weights and counts are copied as they are. DateEscompte is unwrapped
                // the same way as the EDI date: EstNull gives null, otherwise DateValeur.
                documentSynthese = new DocumentSynthese
                {
                    DocumentId = documentSyntheseInterop.DocumentId,
                    MontantBrutHT = documentSyntheseInterop.MontantBrutHT,
                    MontantHT = documentSyntheseInterop.MontantHT,
                    MontantRemiseHT = documentSyntheseInterop.MontantRemiseHT,
                    MontantRemiseTTC = documentSyntheseInterop.MontantRemiseTTC,
                    MontantTaxesHT = documentSyntheseInterop.MontantTaxesHT,
                    MontantTaxesTTC = documentSyntheseInterop.MontantTaxesTTC,
                    MontantTTC = documentSyntheseInterop.MontantTTC,
                    MontantTVA = documentSyntheseInterop.MontantTVA,
                    PourcentageRemise = documentSyntheseInterop.PourcentageRemise,
                    QuantiteRemisee = documentSyntheseInterop.QuantiteRemisee,
                    PortSituationTVA = documentSyntheseInterop.PortSituationTVA,
                    TypePort = documentSyntheseInterop.TypePort,
                    PoidsBrut = documentSyntheseInterop.PoidsBrut,
                    PoidsNet = documentSyntheseInterop.PoidsNet,
                    NbColis = documentSyntheseInterop.NbColis,
                    Volume = documentSyntheseInterop.Volume,
                    Quantite = documentSyntheseInterop.Quantite,
                    CodeDelaiRglt = documentSyntheseInterop.CodeDelaiRglt,
                    TauxEscompte = documentSyntheseInterop.TauxEscompte,
                    DateEscompte = documentSyntheseInterop.DateEscompte.EstNull ? (DateTime?)null : documentSyntheseInterop.DateEscompte.DateValeur,
                    MontantEscompteAccorde = documentSyntheseInterop.MontantEscompteAccorde,
                    MontantEscompteTtc = documentSyntheseInterop.MontantEscompteTtc,
                    MontantAgiosFactures = documentSyntheseInterop.MontantAgiosFactures,
                    MontantAgiosReclames = documentSyntheseInterop.MontantAgiosReclames,
                    MontantRestantDu = documentSyntheseInterop.MontantRestantDu
                };
            }

            return documentSynthese;
        }

        /// <summary>
        /// convertit un objet DocumentAdresseInterop en adresse GC.NET
        /// </summary>
        /// <param name="documentAdresseInterop">adresse issue de la compta mat</param>
        /// <returns>adresse convertie en objet GC.NET</returns>
        private static DocumentAdresse DocumentAdresseInteropVersDocumentAdresse(DocumentAdresseInterop documentAdresseInterop)
        {
            // Null input stays null; no empty address object is built.
            DocumentAdresse documentAdresse = null;
            if (documentAdresseInterop != null)
            {
                // The complement is appended on a new line only when it is non-empty. For example,
                // "12 rue A" plus "Bât. C" gives "12 rue A\r\nBât. C", and with an empty
                // complement the result is just "12 rue A". String concatenation turns a null
                // Libelle into "".
                string adresseLibelle = documentAdresseInterop.Libelle +
                                 (!string.IsNullOrEmpty(documentAdresseInterop.Complement)
                                     ? "\r\n" + documentAdresseInterop.Complement
                                     : string.Empty);

                // Complement has no field of its own in AdressePostale; it survives only inside
                // Libelle. The combined text is passed through RemplacerLFParCRLF before being
                // stored.
                documentAdresse = new DocumentAdresse
                {
                    DocumentId = documentAdresseInterop.DocumentId,
                    AdressePostale = new Common.AdressePostale
                    {
                        CodePostal = documentAdresseInterop.CodePostal,
                        EMail = documentAdresseInterop.Email,
                        Fax1 = documentAdresseInterop.Fax1,
                        Fax2 = documentAdresseInterop.Fax2,
                        Libelle = DeserialisationCRLFInteropRules.RemplacerLFParCRLF(adresseLibelle),
                        Nom = documentAdresseInterop.Nom,
                        Pays = documentAdresseInterop.Pays,
                        Prenom = documentAdresseInterop.Prenom,
                        Telephone1 = documentAdresseInterop.Telephone1,
                        Telephone2 = documentAdresseInterop.Telephone2,
                        Telephone3 = documentAdresseInterop.Telephone3,
                        Titre = documentAdresseInterop.Titre,
                        Ville = documentAdresseInterop.Ville
                    }
                };
            }
            return documentAdresse;
        }

        /// <summary>
        /// Convertit un objet DocumentLivraisonInterop en objet DocumentLivraison
        /// </summary>
        /// <param name="documentLivraisonInterop">objet livraison interop</param>
        /// <returns>objet DocumentLivraison</returns>
        private static DocumentLivraison DocumentLivraisonInteropVersDocumentLivraison(DocumentLivraisonInterop documentLivraisonInterop)
        {
            // Requires.NotNull runs first, so the object below is only built for a non-null
            // argument.
            Requires.NotNull(documentLivraisonInterop, "documentLivraisonInterop");

            // RemarquesLivraison goes through RemplacerLFParCRLFSaufRTF, while
            // ConsignesPreparation and the other fields are copied unchanged.
            return new DocumentLivraison
            {
                ConsignesPreparation = documentLivraisonInterop.ConsignesPreparation,
                DocumentId = documentLivraisonInterop.DocumentId,
                NrExpedition = documentLivraisonInterop.NrExpedition,
                RemarquesLivraison = DeserialisationCRLFInteropRules.RemplacerLFParCRLFSaufRTF(documentLivraisonInterop.RemarquesLivraison),
                EstPaletteMultiDoc = documentLivraisonInterop.EstPaletteMultiDoc
            };
        }

        /// <summary>
        /// convertit un objet DocumentDetailBaseInterop en objet DocumentDetailBase
        /// </summary>
        /// <param name="documentDetailBaseInterop">objet DocumentDetailBase issu de la compta matière</param>
        /// <param name="infosDetailACharger">information à charger sur le document</param>
        /// <returns>DocumentDetailBase</returns>
        private static DocumentDetailBase DocumentDetailBaseInteropVersDocumentDetailBase(
            DocumentDetailBaseInterop documentDetailBaseInterop,
            DocumentDetailChargementEnum infosDetailACharger)
        {
            // Null is returned for a null item or a zero mask. DocumentDetailBaseTransformation
            // skips such nulls, and it never passes a zero mask, because its caller checks first.
            DocumentDetailBase documentDetailBase = null;
            if (documentDetailBaseInterop != null && infosDetailACharger != 0)
            {
                documentDetailBase = new DocumentDetailBase();

                // The identity fields are copied whenever the mask is non-zero. The
                // DocumentDetailBase bit itself is not tested here.
                documentDetailBase.Id = documentDetailBaseInterop.Id;
                // TypeLigne is converted from its interop value to
                // DocumentCst.TypeDocumentDetailEnum by EnumHelper.
                documentDetailBase.TypeLigne = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentDetailEnum>(documentDetailBaseInterop.TypeLigne);
                documentDetailBase.NrLigne = documentDetailBaseInterop.NrLigne;
                documentDetailBase.DtLivraison = documentDetailBaseInterop.DtLivraison;
                documentDetailBase.DocumentId = documentDetailBaseInterop.DocumentId;

                // As for the header, each section needs all bits of its flag. A converter that
                // receives null leaves that section null.
                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique)
                {
                    documentDetailBase.DocumentDetailHistorique = DocumentDetailHistoriqueInteropVersDocumentDetailHistorique(documentDetailBaseInterop.DocumentDetailHistorique);
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation)
                {
                    documentDetailBase.DocumentDetailInformation = DocumentDetailInformationInteropVersDocumentDetailInformation(documentDetailBaseInterop.DocumentDetailInformation);
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese)
                {
                    documentDetailBase.DocumentDetailSynthese = DocumentDetailSyntheseInteropVersDocumentDetailSynthese(documentDetailBaseInterop.DocumentDetailSynthese);
                }

                // The DocumentProduit bit reads DocumentDetailProduit from the interop line and
                // stores the result in the Produit property.
                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit)
                {
                    documentDetailBase.Produit = DocumentDetailStockProduitInteropVersDocumentDetailStockProduit(documentDetailBaseInterop.DocumentDetailProduit);
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat)
                {
                    // This block carries the stock and movement references, such as depots,
                    // locations and movements.
                    documentDetailBase.DocumentDetailStockComptaMat = DocumentDetailStockComptaMatInteropVersDocumentDetailStockComptaMat(documentDetailBaseInterop.DocumentDetailStockComptaMat);
                }

                if ((infosDetailACharger & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                {
                    // Unlike the other sections, this helper returns nothing. It writes into
                    // documentDetailBase.ArticlesAssocies directly, so the detail must already
                    // exist, which is why the call is made after it is constructed.
                    DocumentDetailStockProduitInteropVersDocumentDetailArticleAssocie(
                        documentDetailBaseInterop.ArticlesAssocies,
                        documentDetailBase);
                }
            }

            return documentDetailBase;
        }

        /// <summary>
        /// Converti un objet DocumentDetailHistoriqueInterp en objet DocumentDetailHistorique
        /// </summary>
        /// <param name="documentDetailHistoriqueInterop">objet DocumentDetailHistoriqueInterp</param>
        /// <returns>objet historique converti</returns>
        private static DocumentDetailHistorique DocumentDetailHistoriqueInteropVersDocumentDetailHistorique(DocumentDetailHistoriqueInterop documentDetailHistoriqueInterop)
        {
            // Null input stays null.
            DocumentDetailHistorique result = null;
            if (documentDetailHistoriqueInterop != null)
            {
                // Only the origin references and keys are copied; nothing is resolved against
                // other documents.
                result = new DocumentDetailHistorique
                {
                    DocumentId = documentDetailHistoriqueInterop.DocumentId,
                    DocumentDetailId = documentDetailHistoriqueInterop.DocumentDetailId,
                    OrigineNrDoc = documentDetailHistoriqueInterop.OrigineNrDoc,
                    OrigineNrLigne = documentDetailHistoriqueInterop.OrigineNrLigne,
                    OrigineTypeDoc = documentDetailHistoriqueInterop.OrigineTypeDoc
                };
            }
            return result;
        }

        /// <summary>
        /// Converti un objet DocumentDetailInformationInterop en objet DocumentDetailInformation
        /// </summary>
        /// <param name="documentDetailInformationInterop">objet DocumentDetailInformationInterop</param>
        /// <returns>objet DocumentDetailInformation converti</returns>
        public static DocumentDetailInformation DocumentDetailInformationInteropVersDocumentDetailInformation(DocumentDetailInformationInterop documentDetailInformationInterop)
        {
            // This converter is public, unlike its neighbours. Null input stays null, and
            // otherwise every field is copied one to one without conversion.
            DocumentDetailInformation documentDetailInformation = null;
            if (documentDetailInformationInterop != null)
            {
                documentDetailInformation = new DocumentDetailInformation
                {
                    DocumentId = documentDetailInformationInterop.DocumentId,
                    DocumentDetailId = documentDetailInformationInterop.DocumentDetailId,
                    EmballageId = documentDetailInformationInterop.EmballageId,
                    GratuiteId = documentDetailInformationInterop.GratuiteId,
                    TiersLivreId = documentDetailInformationInterop.TiersLivreId,
                    NbColis = documentDetailInformationInterop.NbColis,
                    QtParColis = documentDetailInformationInterop.QtParColis,
                    PoidsBrut = documentDetailInformationInterop.PoidsBrut,
                    NomenclatureId = documentDetailInformationInterop.NomenclatureId,
                    PrixUnitaireHT = documentDetailInformationInterop.PrixUnitaireHT,
                    PrixUnitaireTTC = documentDetailInformationInterop.PrixUnitaireTTC,
                    Quantite = documentDetailInformationInterop.Quantite,
                    QuantiteEnUniteStock = documentDetailInformationInterop.QuantiteEnUniteStock,
                    QuantiteUnitaire = documentDetailInformationInterop.QuantiteUnitaire,
                    UniteVenteCode = documentDetailInformationInterop.UniteVenteCode,
                    Volume = documentDetailInformationInterop.Volume,
                    Quantite2 = documentDetailInformationInterop.Quantite2,
                    PoidsNet = documentDetailInformationInterop.PoidsNet,
                    TypeComposition = documentDetailInformationInterop.TypeComposition,
                    ConditionnementId = documentDetailInformationInterop.ConditionnementId,
                    NrLigneParent = documentDetailInformationInterop.NrLigneParent,
                    DesignationLongueLigne = documentDetailInformationInterop.DesignationLongueLigne,
                    LibarId = documentDetailInformationInterop.LibarId,
                    ArtAssEnId = documentDetailInformationInterop.ArtAssEnId,
                    NrOrdre = documentDetailInformationInterop.NrOrdre,
                    ZlListe1 = documentDetailInformationInterop.ZlListe1,
                    ZlListe2 = documentDetailInformationInterop.ZlListe2,
                    EstArticleStat = documentDetailInformationInterop.EstArticleStat,
                    Tare = documentDetailInformationInterop.Tare
                };
            }

            return documentDetailInformation;
        }

        /// <summary>
        /// Converti un objet DocumentDetailSyntheseInterop en objet DocumentDetailSynthese
        /// </summary>
        /// <param name="documentDetailSyntheseInterop">objet DocumentDetailSyntheseInterop</param>
        /// <returns>objet DocumentDetailSynthese converti</returns>
        private static DocumentDetailSynthese DocumentDetailSyntheseInteropVersDocumentDetailSynthese(DocumentDetailSyntheseInterop documentDetailSyntheseInterop)
        {
            // Null input stays null.
            DocumentDetailSynthese documentDetailSynthese = null;
            if (documentDetailSyntheseInterop != null)
            {
                // Line amounts, discount and VAT code are copied as delivered; nothing here
                // derives them from price and quantity.
                documentDetailSynthese = new DocumentDetailSynthese
                {
                    DocumentDetailId = documentDetailSyntheseInterop.DocumentDetailId,
                    MontantDroits = documentDetailSyntheseInterop.MontantDroits,
                    MontantHT = documentDetailSyntheseInterop.MontantHT,
                    MontantRemiseHT = documentDetailSyntheseInterop.MontantRemiseHT,
                    MontantRemiseTTC = documentDetailSyntheseInterop.MontantRemiseTTC,
                    MontantTTC = documentDetailSyntheseInterop.MontantTTC,
                    PourcentageRemise = documentDetailSyntheseInterop.PourcentageRemise,
                    CodeTVA = documentDetailSyntheseInterop.CodeTVA,
                    MontantMarge = documentDetailSyntheseInterop.MontantMarge
                };
            }

            return documentDetailSynthese;
        }

        /// <summary>
        /// Ajoute au document détail les articles associés convertis depuis l'interop
        /// </summary>
        /// <param name="documentDetailArticlesAssociesInterop">articles associés interop</param>
        /// <param name="documentDetailBase">Document détail Base</param>
        private static void DocumentDetailStockProduitInteropVersDocumentDetailArticleAssocie(
            DocumentDetailArticleAssocieInteropCollectionContainer documentDetailArticlesAssociesInterop,
            DocumentDetailBase documentDetailBase)
        {
            // documentDetailBase must be given, but the interop container may be null. In that
            // case the list is still created and stays empty, so a set ArticlesAssocies bit gives
            // a non-null list.
            Requires.NotNull(documentDetailBase, "documentDetailBase");
            if (documentDetailBase.ArticlesAssocies == null)
            {
                documentDetailBase.ArticlesAssocies = new List<DocumentDetailArticleAssocie>();
            }

            if (documentDetailArticlesAssociesInterop != null)
            {
                // One DocumentDetailArticleAssocie is added per interop item, in order, with no
                // merging of repeated ProduitId values. Existing list entries are kept.
                foreach (var articleAssocie in documentDetailArticlesAssociesInterop.Items)
                {
                    // LotId is a wrapper: EstNull gives a null Guid?, otherwise GetGuid is used.
                    // TypeSortie is converted to ProduitCst.NomencSortie by EnumHelper.
                    var documentDetailStockProduit = new DocumentDetailArticleAssocie
                    {
                        ProduitId = articleAssocie.ProduitId,
                        LotId = articleAssocie.LotId.EstNull ? (Guid?)null : articleAssocie.LotId.GetGuid,
                        Quantite = articleAssocie.Quantite,
                        TypeSortie = EnumHelper.GetValueOfEnum<ProduitCst.NomencSortie>(articleAssocie.TypeSortie),
                        DocumentId = articleAssocie.DocumentId,
                        DocumentDetailId = articleAssocie.DocumentDetailId
                    };
                    documentDetailBase.ArticlesAssocies.Add(documentDetailStockProduit);
                }
            }
        }

        /// <summary>
        /// Converti un objet DocumentDetailComptaMatInterop en DocumentDetailStockComptaMat
        /// </summary>
        /// <param name="documentDetailStockComptaMatInterop">objet DocumentDetailComptaMatInterop</param>
        /// <returns>objet DocumentDetailStockComptaMat converti</returns>
        private static DocumentDetailStockComptaMat DocumentDetailStockComptaMatInteropVersDocumentDetailStockComptaMat(DocumentDetailStockComptaMatInterop documentDetailStockComptaMatInterop)
        {
            // Null input stays null.
            DocumentDetailStockComptaMat result = null;
            if (documentDetailStockComptaMatInterop != null)
            {
                // Only TypeTitreMvtId is converted, to ParametreCst.TypeTitreMvtEnum; every other
                // identifier is copied unchanged.
                result = new DocumentDetailStockComptaMat
                {
                    CapsuleId = documentDetailStockComptaMatInterop.CapsuleId,
                    Degre = documentDetailStockComptaMatInterop.Degre,
                    DepotDestinationId = documentDetailStockComptaMatInterop.DepotDestinationId,
                    DepotId = documentDetailStockComptaMatInterop.DepotId,
                    DocumentDetailId = documentDetailStockComptaMatInterop.DocumentDetailId,
                    DocumentId = documentDetailStockComptaMatInterop.DocumentId,
                    EmplacementDestinationId = documentDetailStockComptaMatInterop.EmplacementDestinationId,
                    EmplacementId = documentDetailStockComptaMatInterop.EmplacementId,
                    MvtComptaMatDetailDestId = documentDetailStockComptaMatInterop.MvtComptaMatDetailDestId,
                    MvtComptaMatDetailId = documentDetailStockComptaMatInterop.MvtComptaMatDetailId,
                    TypeTitreMvtId = EnumHelper.GetValueOfEnum<ParametreCst.TypeTitreMvtEnum>(documentDetailStockComptaMatInterop.TypeTitreMvtId),
                };
            }
            return result;
        }

        /// <summary>
        /// Converti un objet DocumentDetailProduitInterop en objet DocumentDetailStockProduit
        /// </summary>
        /// <param name="stockProduitInterop">objet DocumentDetailProduitInterop</param>
        /// <returns>objet DocumentDetailStockProduit converti</returns>
        private static DocumentDetailStockProduit DocumentDetailStockProduitInteropVersDocumentDetailStockProduit(StockProduitInterop stockProduitInterop)
        {
            // Null input stays null.
            DocumentDetailStockProduit documentDetailStockProduit = null;
            if (stockProduitInterop != null)
            {
                // DLC and DLUO use the same EstNull unwrapping as the other dates; here the cast
                // to DateTime? sits on the value branch instead.
                documentDetailStockProduit = new DocumentDetailStockProduit
                {
                    CondiId = stockProduitInterop.CondiId,
                    CuveeId = stockProduitInterop.CuveeId,
                    DetentionDroitId = stockProduitInterop.DetentionDroitId,
                    DLC = stockProduitInterop.DLC.EstNull ? null : (DateTime?)stockProduitInterop.DLC.DateValeur,
                    DLUO = stockProduitInterop.DLUO.EstNull ? null : (DateTime?)stockProduitInterop.DLUO.DateValeur,
                    DocumentDetailId = stockProduitInterop.DocumentDetailId,
                    DocumentId = stockProduitInterop.DocumentId,
                    EtatFiscalId = stockProduitInterop.EtatFiscalId,
                    LotId = stockProduitInterop.LotId,
                    MillesimeId = stockProduitInterop.MillesimeId,
                    ProduitId = stockProduitInterop.ProduitId,
                    UniteStockId = stockProduitInterop.UniteStockId,
                    UniteVenteCode = stockProduitInterop.UniteVenteCode,
                    GTIN = stockProduitInterop.GTIN
                };
            }
            return documentDetailStockProduit;
        }

        /// <summary>
        /// Convertit le type d'info à charger sur les documents détails vers les infos envoyées via interop
        /// </summary>
        /// <param name="infoACharger">informations à charger depuis le GC.NET</param>
        /// <returns>informations à charger depuis interop</returns>
        public static List<DocumentDetailChargementInteropEnum> DocumentDetailChargementEnumVersDocumentDetailChargementInteropEnum(DocumentDetailChargementEnum infoACharger)
        {
            // Entries are added in the fixed order of the tests below, not in bit order. Each
            // matched flag gives exactly one entry.
            List<DocumentDetailChargementInteropEnum> liste = new List<DocumentDetailChargementInteropEnum>();

            // A zero mask gives the single entry DocumentDetailNone. A non-zero mask that matches
            // none of the tested flags gives an empty list, not DocumentDetailNone.
            if (infoACharger == 0)
            {
                liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailNone);
            }
            else
            {
                // Base
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailBase) == DocumentDetailChargementEnum.DocumentDetailBase)
                {
                    // DocumentDetailBase is only listed when requested; it is not added implicitly
                    // for the other sections.
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailBase);
                    // The test just proved every bit of the flag is set, so XOR clears exactly
                    // those bits, like mask & ~flag. A later flag that shares any of them can then
                    // no longer match. The parameter is a copy, so the caller's mask is unchanged.
                    // Bits left at the end are dropped.
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailBase;
                }

                // Article Associe
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailArticlesAssocies) == DocumentDetailChargementEnum.DocumentDetailArticlesAssocies)
                {
                    // For example, Base | Synthese | DocumentProduit gives [DocumentDetailBase,
                    // DocumentDetailSynthese, DocumentDetailProduit], following the order of the
                    // tests.
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailArticlesAssocies);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailArticlesAssocies;
                }

                // Historique
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailHistorique) == DocumentDetailChargementEnum.DocumentDetailHistorique)
                {
                    // Matched and then cleared like the flags before it.
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailHistorique);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailHistorique;
                }

                // Information
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailInformation) == DocumentDetailChargementEnum.DocumentDetailInformation)
                {
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailInformation);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailInformation;
                }

                // ComptaMat
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailStockComptaMat) == DocumentDetailChargementEnum.DocumentDetailStockComptaMat)
                {
                    // The GC.NET and interop names match for this flag.
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailStockComptaMat);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailStockComptaMat;
                }

                // Synthese
                if ((infoACharger & DocumentDetailChargementEnum.DocumentDetailSynthese) == DocumentDetailChargementEnum.DocumentDetailSynthese)
                {
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailSynthese);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentDetailSynthese;
                }

                // Produit
                if ((infoACharger & DocumentDetailChargementEnum.DocumentProduit) == DocumentDetailChargementEnum.DocumentProduit)
                {
                    // The names differ: DocumentProduit on the GC.NET side becomes
                    // DocumentDetailProduit on the interop side.
                    liste.Add(DocumentDetailChargementInteropEnum.DocumentDetailProduit);
                    infoACharger = infoACharger ^ DocumentDetailChargementEnum.DocumentProduit;
                }
            }
            // The list is never empty for a zero mask and holds at most one entry per tested flag.
            return liste;
        }
        /// <summary>
        /// Convertit le type d'info à charger sur les documents vers les infos envoyées via interop
        /// </summary>
        /// <param name="infoACharger">informations à charger depuis le GC.NET</param>
        /// <returns>informations à charger depuis interop</returns>
        public static List<DocumentChargementInteropEnum> DocumentChargementEnumVersDocumentChargementInteropEnum(DocumentChargementEnum infoACharger)
        {
            // Same scheme as the detail version: a fixed test order, one entry per matched flag,
            // and XOR clearing on a local copy of the mask.
            List<DocumentChargementInteropEnum> liste = new List<DocumentChargementInteropEnum>();

            // A zero mask gives the single entry DocumentNone. A non-zero mask with no tested flag
            // gives an empty list.
            if (infoACharger == 0)
            {
                liste.Add(DocumentChargementInteropEnum.DocumentNone);
            }
            else
            {
                // AdresseFacturation
                if ((infoACharger & DocumentChargementEnum.DocumentAdresseFacturation) == DocumentChargementEnum.DocumentAdresseFacturation)
                {
                    // The addresses are tested first, so a mask with billing and synthese gives
                    // [DocumentAdresseFacturation, DocumentSynthese].
                    liste.Add(DocumentChargementInteropEnum.DocumentAdresseFacturation);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentAdresseFacturation;
                }

                // AdresseLivraison
                if ((infoACharger & DocumentChargementEnum.DocumentAdresseLivraison) == DocumentChargementEnum.DocumentAdresseLivraison)
                {
                    liste.Add(DocumentChargementInteropEnum.DocumentAdresseLivraison);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentAdresseLivraison;
                }

                // Document
                if ((infoACharger & DocumentChargementEnum.DocumentBase) == DocumentChargementEnum.DocumentBase)
                {
                    // Unlike DocumentBaseInteropVersDocumentBase, which ignores this bit, this
                    // method forwards it as its own entry.
                    liste.Add(DocumentChargementInteropEnum.DocumentBase);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentBase;
                }

                // Document Information
                if ((infoACharger & DocumentChargementEnum.DocumentInformations) == DocumentChargementEnum.DocumentInformations)
                {
                    liste.Add(DocumentChargementInteropEnum.DocumentInformations);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentInformations;
                }

                // Document Livraison
                if ((infoACharger & DocumentChargementEnum.DocumentLivraison) == DocumentChargementEnum.DocumentLivraison)
                {
                    liste.Add(DocumentChargementInteropEnum.DocumentLivraison);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentLivraison;
                }

                // Document Details
                if ((infoACharger & DocumentChargementEnum.DocumentDetails) == DocumentChargementEnum.DocumentDetails)
                {
                    // DocumentDetails is forwarded here, while the detail contents are requested
                    // separately through
                    // DocumentDetailChargementEnumVersDocumentDetailChargementInteropEnum.
                    liste.Add(DocumentChargementInteropEnum.DocumentDetails);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentDetails;
                }

                // Document Synthese
                if ((infoACharger & DocumentChargementEnum.DocumentSynthese) == DocumentChargementEnum.DocumentSynthese)
                {
                    liste.Add(DocumentChargementInteropEnum.DocumentSynthese);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentSynthese;
                }

                // Document Tiers
                if ((infoACharger & DocumentChargementEnum.DocumentTiers) == DocumentChargementEnum.DocumentTiers)
                {
                    liste.Add(DocumentChargementInteropEnum.DocumentTiers);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentTiers;
                }

                // InfoEDI
                if ((infoACharger & DocumentChargementEnum.DocumentInformationEDI) == DocumentChargementEnum.DocumentInformationEDI)
                {
                    // The last test; any bits still set after it have no interop counterpart and
                    // are ignored.
                    liste.Add(DocumentChargementInteropEnum.DocumentInformationEDI);
                    infoACharger = infoACharger ^ DocumentChargementEnum.DocumentInformationEDI;
                }
            }
            // The mask's cleared copy is discarded; only the list leaves the method.
            return liste;
        }
    }
}
