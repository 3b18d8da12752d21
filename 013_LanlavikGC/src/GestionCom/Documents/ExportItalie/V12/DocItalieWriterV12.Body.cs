using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Vente;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.Rules;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.V12
{
    public partial class DocItalieWriterV12
    {
        #region Enumeration

        /// <summary>
        /// Fields written as extra management data (AltriDatiGestionali) on each article line.
        /// CreerElementsAltriDatiGestionali walks these values in declaration order, so reordering
        /// the members reorders the output. Each member's resource key supplies the TipoDato text.
        /// </summary>
        [EnumDescription("GestionCom.Documents.ExportItalie.Meta")]
        internal enum AltriDatiGestionaliEnum
        {
            [EnumValueDescription("AltriDatiGestionaliNbColis")] NbColis, // Numero  de paquets 
            [EnumValueDescription("AltriDatiGestionaliEmballage")] Emballage, // Designation de l'emballage 
            [EnumValueDescription("AltriDatiGestionaliConditionnement")] Conditionnement, // Designation du conditionnement 
            [EnumValueDescription("AltriDatiGestionaliLot")] Lot, // Numero Lot
            [EnumValueDescription("AltriDatiGestionaliPoidsBrut")] PoidsBrut, // PoidsBrut
            [EnumValueDescription("AltriDatiGestionaliPoidsNet")] PoidsNet, // PoidsNet
            [EnumValueDescription("AltriDatiGestionaliTare")] Tare // Tare
        }

        #endregion

        /// <summary>
        /// Collects everything for one document's body and then builds it. The outer writer creates
        /// a fresh instance after each EnregistrerDocument, so queues and settings never carry over
        /// to the next document. Builders reach back into _parent for the business result, the
        /// number format provider, the mandate parameters and the split-payment flag.
        /// </summary>
        internal class DocItalieBodyWriter
        {
            /// <summary>
            /// Outer writer, read for _businessResult error reporting, DocumentFormatProvider,
            /// ParamMandataire and EstDocumentSplitPaiement.
            /// </summary>
            private readonly DocItalieWriterV12 _parent;

            /// <summary>
            /// Méthode contournée car le mécanisme de sérialisation est mauvais :
            /// si Ligne.N° n'est pas croissant pour chaque ligne, le fichier généré est rejeté par l'administration fiscale
            /// il doit donc être géré manuellement et strictement croissant
            /// </summary>
            private int dernierNumeroLigne;

            /// <summary>
            /// FIFO queues filled by the outer writer's Ajouter* methods and emptied with Dequeue
            /// while elements are built. Output therefore keeps insertion order, and a second build
            /// on the same instance finds these queues empty.
            /// </summary>
            internal readonly Queue<TaxeCassaProfessionnale> ListeTaxeCassaProfessionale = new Queue<TaxeCassaProfessionnale>();
            internal readonly Queue<DocumentGln> ListeGlnDatiRicezione = new Queue<DocumentGln>();
            internal readonly Queue<DocumentCommentaire> ListeCommentaireFattureCollegate = new Queue<DocumentCommentaire>();
            internal readonly Queue<DocumentCommentaire> ListeCommentaireCIG = new Queue<DocumentCommentaire>();
            internal readonly Queue<DocumentLivraisonOrigine> ListeLivraisonOrigine = new Queue<DocumentLivraisonOrigine>();
            internal readonly Queue<DettaglioLineeType> ListeDettaglioLinee = new Queue<DettaglioLineeType>();
            internal readonly Queue<string> ListeCommentaireAutre = new Queue<string>();
            internal readonly Queue<DatiRiepilogoType> ListeDatiRiepilogo = new Queue<DatiRiepilogoType>();

            internal DocItalieBodyWriter(DocItalieWriterV12 parent)
            {
                _parent = parent;
            }
            /// <summary>
            /// A withholding tax counts as present whenever TaxeRitenuta is set. It then adds
            /// DatiRitenuta to the document data and marks article lines with Ritenuta SI, so it
            /// must be set before those lines are added.
            /// </summary>
            internal bool EstRitenuta { get { return TaxeRitenuta != null; } }
            internal DocumentTaxe TaxeRitenuta { get; set; }
            internal ParamDocItalieTaxe ParamTaxeRitenuta { get; set; }
            internal decimal? MontantBollo { get; set; }
            internal DocumentBase Document { get; set; }
            internal ParamDocItalieDocument ParamDocument { get; set; }
            internal Transporteur Transporteur { get; set; }
            internal string IBAN { get; set; }
            internal string BIC { get; set; }
            internal ParamDocItalieReglement ParamReglement { get; set; }
            internal ParamDocItalieClient ParamClient { get; set; }
            internal IList<ReglementEcheance> ListeMontantReglement { get; set; }
            /// <summary>
            /// Decides the sign of the document total and of article line prices. It dereferences
            /// Document, so Document must be set before any article line is added.
            /// </summary>
            private bool EstDocumentAvoir { get { return this.Document.TypeDocument == DocumentCst.TypeDocumentEnum.Avoir; } }
            #region Internal DatiBody

            /// <summary>
            /// Only called when TaxeRitenuta is set. ParamTaxeRitenuta must carry both TypeCodeRIT
            /// and TypeTaxe, otherwise the .Value reads throw InvalidOperationException. Unmapped
            /// codes throw ArgumentOutOfRangeException.
            /// </summary>
            internal DatiRitenutaType CreerElementDatiRitenuta()
            {
                return new DatiRitenutaType
                {
                    // Le montant en positif, car géré par le type de division
                    AliquotaRitenuta = SetDecimal(TaxeRitenuta.Taux, nombreDecimalesParDefaut, false),
                    CausalePagamento = ConvertirCausalePagamento(ParamTaxeRitenuta.TypeCodeRIT.Value),
                    ImportoRitenuta = SetDecimal(TaxeRitenuta.Montant, nombreDecimalesParDefaut, false),
                    TipoRitenuta = ConvertirTipoRitenuta(ParamTaxeRitenuta.TypeTaxe.Value)
                };
            }

            /// <summary>
            /// Stamp duty is always declared as virtual (BolloVirtuale SI). MontantBollo must be
            /// non-null, which the caller checks, and its amount is written positive with two
            /// decimals.
            /// </summary>
            internal DatiBolloType CreerElementDatiBollo()
            {
                return new DatiBolloType
                {
                    BolloVirtuale = BolloVirtualeType.SI,
                    ImportoBollo = SetDecimal(MontantBollo.Value, nombreDecimalesParDefaut, false)
                };
            }

            /// <summary>
            /// Builds one professional fund contribution with rate, VAT rate and amount made
            /// positive. When the fund's VAT rate is zero, Natura becomes mandatory and is read
            /// from ParamTvaCassaProfessionale. Without that parameter, an error is recorded on the
            /// parent's business result (if there is one) and null is returned instead of an
            /// element.
            /// </summary>
            internal DatiCassaPrevidenzialeType CreerElementDatiCassaPrevidenziale(TaxeCassaProfessionnale taxe)
            {
                var datiCassaPrevidenziale = new DatiCassaPrevidenzialeType
                {
                    AlCassa = SetDecimal(taxe.TaxeCassaProfessionale.Taux, nombreDecimalesParDefaut, false),
                    AliquotaIVA = SetDecimal(taxe.TaxeCassaProfessionale.TauxTVA, nombreDecimalesParDefaut, false),
                    // Les montants sont toujours positif
                    ImportoContributoCassa = SetDecimal(taxe.TaxeCassaProfessionale.Montant, nombreDecimalesParDefaut, false),
                    TipoCassa = ConvertirTipoCassa(taxe.ParamTaxeCassaProfessionale.TypeCodeCPR.Value),
                    NaturaSpecified = (taxe.TaxeCassaProfessionale.TauxTVA == decimal.Zero)
                };
                if (datiCassaPrevidenziale.NaturaSpecified)
                {
                    // controle si le param de tva de la cassa professionnelle que l'on a renseigné dans le param du doc
                    // est obligatoire car si les taux de tva de la taxe cassa prof est dans le tableau de tva alors la nature
                    // est obligatoire
                    if (taxe.ParamTvaCassaProfessionale == null)
                    {
                        // With no business result attached, the missing parameter is not reported
                        // and only the null return shows it.
                        if (_parent._businessResult != null)
                        {
                            _parent._businessResult.AddError(
                                BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                                BusinessErrorResGestionCom.ParamDocItalie.CassaPrevidenzialeTvaObligatoire);
                        }
                        // The caller still adds this null to the DatiCassaPrevidenziale array.
                        return null;
                    }
                    // The nature is read with .Value, so a VAT parameter without TypeNatureTVA
                    // throws InvalidOperationException here.
                    datiCassaPrevidenziale.Natura = ConvertirNatura(taxe.ParamTvaCassaProfessionale.TypeNatureTVA.Value);
                }
                return datiCassaPrevidenziale;
            }

            /// <summary>
            /// Always builds a discount (Tipo SC), never a surcharge. Amount and percentage are
            /// each written only when given, rounded to two decimals. For example, montant -15.456
            /// gives Importo 15.46 with ImportoSpecified true and no Percentuale.
            /// </summary>
            internal static ScontoMaggiorazioneType CreerElementScontoMaggiorazione(decimal? montant, decimal? taux)
            {
                var scontoMaggiorazioneType = new ScontoMaggiorazioneType
                {
                    Tipo = TipoScontoMaggiorazioneType.SC
                };
                if (montant.HasValue)
                {
                    scontoMaggiorazioneType.ImportoSpecified = true;
                    // Les montants sont toujours positif
                    scontoMaggiorazioneType.Importo = SetDecimal(montant.Value, nombreDecimalesParDefaut, false);
                }
                if (taux.HasValue)
                {
                    scontoMaggiorazioneType.PercentualeSpecified = true;
                    scontoMaggiorazioneType.Percentuale = SetDecimal(taux.Value, nombreDecimalesParDefaut, false);
                }
                return scontoMaggiorazioneType;
            }

            /// <summary>
            /// Article code element whose type label comes from the client's BaliseArticles
            /// setting. The caller only builds it when that setting is not blank, and article must
            /// be non-null.
            /// </summary>
            internal CodiceArticoloType CreerElementCodiceArticolo(Lanlavik.GC.GestionCom.Produits.Produit article)
            {
                return new CodiceArticoloType
                {
                    CodiceTipo = ParamClient.BaliseArticles,
                    CodiceValore = article.Code
                };
            }

            /// <summary>
            /// Builds the document-level general data. In mandate mode, NrDocument FA12 with
            /// section 3 becomes Numero FA12/3, formatted with DocumentFormatProvider. It then
            /// adds, when present, the withholding, the drained fund contributions, a global
            /// discount, the free-text reasons and the stamp duty, and finally the total including
            /// tax.
            /// </summary>
            internal DatiGeneraliDocumentoType CreerElementDatiGeneraliDocumento()
            {
                var nrDocument = _parent.ParamMandataire != null
                    ? string.Format(_parent.DocumentFormatProvider, "{0}/{1}", Document.NrDocument,
                        _parent.ParamMandataire.NrSection)
                    : Document.NrDocument;

                var datiGeneraliDocumentoType = new DatiGeneraliDocumentoType
                {
                    // Date sous la forme de xsd:date present dans le DocumentBase
                    Data = Document.Dt,
                    Divisa = "EUR",
                    Numero = nrDocument,
                    // Les codes documents sont differents :
                    // TipoDocumentoType http://www.fatturapa.gov.it/export/sdi/fatturapa/v1.2/Rappresentazione_tabellare_del_tracciato_FatturaPAV1.2.pdf
                    TipoDocumento = ConvertirTipoDocumento(ParamDocument.TypeDocAGenerer.Value)
                };
                if (TaxeRitenuta != null)
                {
                    datiGeneraliDocumentoType.DatiRitenuta = CreerElementDatiRitenuta();
                }
                // Drains the fund contribution queue completely. An entry can be null when its
                // mandatory VAT nature parameter was missing.
                if (!ListeTaxeCassaProfessionale.IsEmpty())
                {
                    var datiCassaPrevidenziale = new List<DatiCassaPrevidenzialeType>();
                    while (!ListeTaxeCassaProfessionale.IsEmpty())
                    {
                        datiCassaPrevidenziale.Add(CreerElementDatiCassaPrevidenziale(ListeTaxeCassaProfessionale.Dequeue()));
                    }
                    datiGeneraliDocumentoType.DatiCassaPrevidenziale = datiCassaPrevidenziale.ToArray();
                }
                // A non-zero global discount becomes a single ScontoMaggiorazione with its amount
                // made positive, so MontantRemiseHT of -20 and of 20 are written the same way.
                if (this.Document.DocumentSynthese.MontantRemiseHT != 0)
                {
                    datiGeneraliDocumentoType.ScontoMaggiorazione = new[]
                    {
                        CreerElementScontoMaggiorazione(this.Document.DocumentSynthese.MontantRemiseHT, null)
                    };
                }
                // The Causale array is sized from the queue count before draining, so index i
                // fills it exactly. Empty designations never get here because
                // AjouterLigneCommentaireAutre drops them.
                if (!ListeCommentaireAutre.IsNullOrEmpty())
                {
                    var i = 0;
                    datiGeneraliDocumentoType.Causale = new string[ListeCommentaireAutre.Count];
                    while (!ListeCommentaireAutre.IsNullOrEmpty())
                    {
                        datiGeneraliDocumentoType.Causale[i] = ListeCommentaireAutre.Dequeue();
                        i++;
                    }
                }
                // Any value set through SetMontantBollo adds the block, zero included. Only null
                // omits it.
                if (MontantBollo != null)
                {
                    datiGeneraliDocumentoType.DatiBollo = CreerElementDatiBollo();
                }
                // Les montants sont toujours positif sauf si le doc est un avoir
                // Le signe indiquera si le doc est un avoir par le tag TD01 ou TD04
                datiGeneraliDocumentoType.ImportoTotaleDocumento = SetDecimal(this.Document.DocumentSynthese.MontantTTC, nombreDecimalesParDefaut, !EstDocumentAvoir);
                datiGeneraliDocumentoType.ImportoTotaleDocumentoSpecified = true;
                return datiGeneraliDocumentoType;
            }

            /// <summary>
            /// CIG purchase order reference. IdDocumento is the current document's own number, and
            /// the comment's designation becomes CodiceCIG.
            /// </summary>
            internal DatiDocumentiCorrelatiType CreerElementDatiOrdineAcquisto(DocumentCommentaire commentaireCIG)
            {
                return new DatiDocumentiCorrelatiType
                {
                    IdDocumento = Document.NrDocument,
                    CodiceCIG = commentaireCIG.Designation
                };
            }

            /// <summary>
            /// EDI purchase order reference built from the customer's order reference and date. The
            /// caller builds it only when both exist, since DtCmdClient.Value would throw
            /// otherwise.
            /// </summary>
            internal DatiDocumentiCorrelatiType CreerElementDatiOrdineAcquistoEDI()
            {
                return new DatiDocumentiCorrelatiType
                {
                    IdDocumento = Document.DocumentInformationEDI.RefClient,
                    Data = Document.DocumentInformationEDI.DtCmdClient.Value,
                    DataSpecified = true
                };
            }

            internal DatiDocumentiCorrelatiType CreerElementDatiFattureCollegate(DocumentCommentaire commentaireFattureCollegate)
            {
                // Expects the designation as word characters, a hyphen, then a dd/MM/yyyy date.
                // The pattern is anchored at both ends, so surrounding spaces or extra text fail
                // the match.
                var template = new System.Text.RegularExpressions.Regex("^(?<IdDocumento>\\w+)-(?<Data>\\d{2}/\\d{2}/\\d{4})$");
                var match = template.Match(commentaireFattureCollegate.Designation);
                DateTime date;
                // The date must also be a real calendar date under the invariant culture. Text
                // that fits the pattern but names an impossible day still fails.
                if (match.Success && DateTime.TryParseExact(match.Groups["Data"].Value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    var nrDocument = match.Groups["IdDocumento"].Value;
                    return new DatiDocumentiCorrelatiType
                    {
                        IdDocumento = nrDocument,
                        Data = date,
                        DataSpecified = true
                    };
                }
                // On failure, an error quoting the comment's code and designation is recorded when
                // a business result exists, and null is returned. The caller places that null into
                // DatiFattureCollegate.
                if (_parent._businessResult != null)
                {
                    _parent._businessResult.AddError(BusinessErrorKindsCommon.ErreurGenerique, BusinessErrorResGestionCom.ParamDocItalie.FormatCommentaireInvalide, commentaireFattureCollegate.Code,
                        commentaireFattureCollegate.Designation);
                }
                return null;
            }

            /// <summary>
            /// Delivery note reference. The line numbers given to AjouterLivraisonOrigine become
            /// RiferimentoNumeroLinea unchanged.
            /// </summary>
            internal static DatiDDTType CreerElementDatiDDT(DocumentLivraisonOrigine documentLivraison)
            {
                return new DatiDDTType
                {
                    DataDDT = documentLivraison.Dt,
                    NumeroDDT = documentLivraison.Nr,
                    RiferimentoNumeroLinea = documentLivraison.NumerosLignesConcernees
                };
            }

            /// <summary>
            /// Carrier identity. The fiscal id needs a two-character head-office country or
            /// CreerElementIdFiscale throws ArgumentException. The name is the company Denomination
            /// for a company-type entity, otherwise its Nom.
            /// </summary>
            internal DatiAnagraficiVettoreType CreerElementDatiAnagraficiVettore()
            {
                return new DatiAnagraficiVettoreType
                {
                    // CodiceFiscale obligatoire 
                    IdFiscaleIVA = CreerElementIdFiscale(Transporteur.Entreprise.Description.AdresseSiegeSocial.Pays, Transporteur.Entreprise.NrTvaIntracommunautaire),
                    CodiceFiscale = Transporteur.Entreprise.TiersExport.NrIdentification,
                    // DatiAnagraficiVettoreTypeAnagrafica.Denominazione obligatoire
                    Anagrafica = CreerElementAnagrafica(DonnerAnagraficaType(Transporteur.Entreprise.Description))
                };
            }

            /// <summary>
            /// The company GLN takes precedence over the customer delivery GLN; each queued entry
            /// carries only one of them. When both are blank, the element comes back with neither
            /// IdDocumento nor NumItem set.
            /// </summary>
            internal DatiDocumentiCorrelatiType CreerElementDatiRicezione(DocumentGln documentGln)
            {
                var datiDocumentiCorrelatiType = new DatiDocumentiCorrelatiType();
                if (!documentGln.GlnSociete.IsNullOrEmptyWithTrim())
                {
                    datiDocumentiCorrelatiType.IdDocumento = ParamClient.BaliseFournisseur;
                    datiDocumentiCorrelatiType.NumItem = documentGln.GlnSociete;
                }
                else if (!documentGln.GlnLivraisonClient.IsNullOrEmptyWithTrim())
                {
                    datiDocumentiCorrelatiType.IdDocumento = ParamClient.BaliseLieuLivraison;
                    datiDocumentiCorrelatiType.NumItem = documentGln.GlnLivraisonClient;
                }
                return datiDocumentiCorrelatiType;
            }

            /// <summary>
            /// Gross and net weights are always written, positive with two decimals, even when
            /// zero. The parcel count is written only when non-zero, as its absolute value in the
            /// current culture, so -4 gives "4".
            /// </summary>
            internal DatiTrasportoType CreerElementDatiTrasporto()
            {
                var datiTrasportoType = new DatiTrasportoType
                {
                    DatiAnagraficiVettore = CreerElementDatiAnagraficiVettore(),
                    PesoLordoSpecified = true,
                    PesoLordo = SetDecimal(this.Document.DocumentSynthese.PoidsBrut, nombreDecimalesParDefaut, false),
                    PesoNettoSpecified = true,
                    PesoNetto = SetDecimal(this.Document.DocumentSynthese.PoidsNet, nombreDecimalesParDefaut, false),
                };
                if (this.Document.DocumentSynthese.NbColis != default(int))
                {
                    datiTrasportoType.NumeroColli = Math.Abs(this.Document.DocumentSynthese.NbColis).ToString(CultureInfo.CurrentCulture);
                }
                return datiTrasportoType;
            }

            /// <summary>
            /// Assembles the general block in this order: document data, order references, receipt
            /// references, linked invoices, delivery notes, then transport. Each part is taken from
            /// its queue or setting.
            /// </summary>
            internal DatiGeneraliType CreerElementDatiGenerali()
            {
                var datiGeneraliType = new DatiGeneraliType
                {
                    DatiGeneraliDocumento = CreerElementDatiGeneraliDocumento()
                };
                // DatiOrdineAcquisto is always assigned, possibly as an empty array. CIG
                // references come first in queue order, followed by at most one EDI reference.
                var datiDocumentosCorrelatiType = new List<DatiDocumentiCorrelatiType>();
                if (!ListeCommentaireCIG.IsEmpty())
                {
                    var datiEndouble = new List<DatiDocumentiCorrelatiType>();
                    while (!ListeCommentaireCIG.IsEmpty())
                    {
                        datiEndouble.Add(CreerElementDatiOrdineAcquisto(ListeCommentaireCIG.Dequeue()));
                    }
                    datiDocumentosCorrelatiType.AddRange(datiEndouble);
                }
                if (Document.DocumentInformationEDI != null)
                {
                    if (Document.DocumentInformationEDI.DtCmdClient.HasValue && Document.DocumentInformationEDI.RefClient != null)
                    {
                        datiDocumentosCorrelatiType.Add(CreerElementDatiOrdineAcquistoEDI());
                    }
                }
                datiGeneraliType.DatiOrdineAcquisto = datiDocumentosCorrelatiType.ToArray();
                // GLN receipt references are emitted here only when the client defines a
                // delivery-place label. This block leaves the queue empty, so the next block is
                // skipped.
                if (!ListeGlnDatiRicezione.IsEmpty() && ParamClient.BaliseLieuLivraison.IsNullOrEmptyWithTrim() == false)
                {
                    var datiDocumentiCorrelatiType = new List<DatiDocumentiCorrelatiType>();
                    while (!ListeGlnDatiRicezione.IsEmpty())
                    {
                        datiDocumentiCorrelatiType.Add(CreerElementDatiRicezione(ListeGlnDatiRicezione.Dequeue()));
                    }
                    datiGeneraliType.DatiRicezione = datiDocumentiCorrelatiType.ToArray();
                }
                // When the block above was skipped because BaliseLieuLivraison is blank, this
                // block still drains the GLN queue. Any queued GLN therefore ends up in
                // DatiRicezione either way.
                if (!ListeGlnDatiRicezione.IsEmpty())
                {
                    var dd = new List<DatiDocumentiCorrelatiType>();
                    while (!ListeGlnDatiRicezione.IsEmpty())
                    {
                        dd.Add(CreerElementDatiRicezione(ListeGlnDatiRicezione.Dequeue()));
                    }
                    datiGeneraliType.DatiRicezione = dd.ToArray();
                }
                // Each linked-invoice comment is parsed. An entry with a bad format contributes
                // null after recording an error.
                if (!ListeCommentaireFattureCollegate.IsEmpty())
                {
                    var datiEndouble = new List<DatiDocumentiCorrelatiType>();
                    while (!ListeCommentaireFattureCollegate.IsEmpty())
                    {
                        datiEndouble.Add(CreerElementDatiFattureCollegate(ListeCommentaireFattureCollegate.Dequeue()));
                    }
                    datiGeneraliType.DatiFattureCollegate = datiEndouble.ToArray();
                }
                if (!ListeLivraisonOrigine.IsEmpty())
                {
                    var datiDdt = new List<DatiDDTType>();
                    while (!ListeLivraisonOrigine.IsEmpty())
                    {
                        datiDdt.Add(CreerElementDatiDDT(ListeLivraisonOrigine.Dequeue()));
                    }
                    datiGeneraliType.DatiDDT = datiDdt.ToArray();
                }
                // Transport data is written only when SetTransporteur supplied a non-null carrier
                // for this document.
                if (Transporteur != null)
                {
                    datiGeneraliType.DatiTrasporto = CreerElementDatiTrasporto();
                }
                return datiGeneraliType;
            }
            /// <summary>
            /// Maps a comment's code to TipoDato and its designation to RiferimentoTesto,
            /// unchanged.
            /// </summary>
            internal static AltriDatiGestionaliType CreerElementAltriDatiGestionali(DocumentCommentaire commentaire)
            {
                return new AltriDatiGestionaliType
                {
                    TipoDato = commentaire.Code,
                    RiferimentoTesto = commentaire.Designation
                };
            }

            /// <summary>
            /// Lazily yields one entry per enum field whose value is not null or empty, in enum
            /// order. After those comes a point-of-sale entry holding the delivery third party's
            /// code. The caller materialises the sequence with ToArray while the line is being
            /// built.
            /// </summary>
            internal IEnumerable<AltriDatiGestionaliType> CreerElementsAltriDatiGestionali(DocumentDetailAutre entite, Lanlavik.GC.GestionCom.Tiers.Tiers tiersLiv)
            {
                foreach (AltriDatiGestionaliEnum champ in Enum.GetValues(typeof(AltriDatiGestionaliEnum)))
                {
                    var valeur = DonnerValeurAltriDatiGestionali(champ, entite);
                    if (!string.IsNullOrEmpty(valeur))
                    {
                        yield return new AltriDatiGestionaliType
                        {
                            TipoDato = EnumHelper.GetResourceString(champ),
                            RiferimentoTesto = valeur
                        };

                    }
                }
                // The point-of-sale entry needs the body writer's ParamClient with a non-blank
                // BalisePointVente and a delivery third party with a code. Its TipoDato is the
                // configured label, not a resource text.
                if (ParamClient != null && ParamClient.BalisePointVente.IsNullOrEmptyWithTrim() == false && tiersLiv != null && !string.IsNullOrEmpty(tiersLiv.Code))
                {
                    yield return new AltriDatiGestionaliType
                    {
                        TipoDato = ParamClient.BalisePointVente,
                        RiferimentoTesto = tiersLiv.Code
                    };
                }
            }

            /// <summary>
            /// Returns the text for one field, or null to skip it. Numeric fields are skipped when
            /// zero or negative and formatted with DocumentFormatProvider, whose decimal separator
            /// is a dot: PoidsBrut 12.5 gives "12.500" and NbColis 3 gives "3.00". Text fields are
            /// returned as stored, and the caller drops null or empty ones.
            /// </summary>
            private string DonnerValeurAltriDatiGestionali(AltriDatiGestionaliEnum champ, DocumentDetailAutre entite)
            {
                switch (champ)
                {
                    case AltriDatiGestionaliEnum.NbColis:
                        if (entite.NbColis > 0)
                        {
                            return entite.NbColis.ToString("F2", _parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.Emballage:
                        return entite.DesignationEmballage;
                    case AltriDatiGestionaliEnum.Conditionnement:
                        return entite.DesignationConditionnement;
                    case AltriDatiGestionaliEnum.Lot:
                        return entite.CodeLot;
                    case AltriDatiGestionaliEnum.PoidsBrut:
                        if (entite.PoidsBrut > 0)
                        {
                            return entite.PoidsBrut.ToString("F3", _parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.PoidsNet:
                        if (entite.PoidsNet > 0)
                        {
                            return entite.PoidsNet.ToString("F3", _parent.DocumentFormatProvider);
                        }
                        break;
                    case AltriDatiGestionaliEnum.Tare:
                        if (entite.Tare > 0)
                        {
                            return entite.Tare.ToString("F3", _parent.DocumentFormatProvider);
                        }
                        break;
                    // Enum.GetValues yields only declared members, so this is reached only by a
                    // direct call with an undeclared value.
                    default:
                        throw new ArgumentOutOfRangeException("champ");
                }
                return null;
            }

            /// <summary>
            /// Shipping costs become a line with quantity 1 whose unit and total prices are both
            /// the line's HT amount, made positive and keeping its own precision (15.5 becomes
            /// 15.50, 12.345 stays 12.345). The unit is the stock quantity code. The line number is
            /// one past the highest article line number seen so far, and this method does not
            /// advance the counter, so two shipping lines in a row get the same number.
            /// </summary>
            internal DettaglioLineeType CreerElementDettaglioLineeFraisTransport(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva)
            {
                var prixTotalUnitaire = SetDecimal(ligne.DocumentDetailSynthese.MontantHT,
                    DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailSynthese.MontantHT), false);
                var dLineeType = new DettaglioLineeType
                {
                    NumeroLinea = (dernierNumeroLigne + 1).ToString(_parent.DocumentFormatProvider),
                    Descrizione = ligne.DocumentDetailInformation.DesignationLongueLigne,
                    PrezzoTotale = prixTotalUnitaire,
                    PrezzoUnitario = prixTotalUnitaire,
                    // https://sdi.fatturapa.it/stand_art/30-01-2015_codifica_tabelle.pdf
                    UnitaMisura = StockCst.UniteStockCode.Quantite,
                    Quantita = SetDecimal(1, nombreDecimalesParDefaut, false),
                    QuantitaSpecified = true
                };
                // Attention à la gestion des taux dans le cas ou il y en a plusieurs
                if (tva != null && tva.Identification != null && !(tva.Identification.ListeValeurTauxTVA.IsNullOrEmpty()))
                {
                    // Only the first rate of the VAT identification is used, and its Taux is
                    // converted with the current culture.
                    var valeurTauxTva = tva.Identification.ListeValeurTauxTVA.FirstOrDefault();
                    if (valeurTauxTva != null)
                        dLineeType.AliquotaIVA = SetDecimal(Convert.ToDecimal(valeurTauxTva.Taux, CultureInfo.CurrentCulture), nombreDecimalesParDefaut, false);
                }
                // Unlike the VAT summary, the nature is written here whenever it is configured,
                // whatever the rate.
                if (paramTva.TypeNatureTVA.HasValue)
                {
                    dLineeType.NaturaSpecified = true;
                    dLineeType.Natura = ConvertirNatura(paramTva.TypeNatureTVA.Value);
                }
                return dLineeType;
            }

            /// <summary>
            /// Common data for article lines. It raises dernierNumeroLigne to the highest NrLigne
            /// seen, which later shipping lines follow. Prices keep their own precision. The sign
            /// is kept for ordinary documents and removed for credit notes, so a credit-note line
            /// at -40.125 gives PrezzoTotale 40.125.
            /// </summary>
            private DettaglioLineeType CreerElementDettaglioLineeInternal(DocumentDetailBase ligne, TaxeValeurAjoutee tva)
            {
                // Tracks the maximum rather than the last value, so lines added out of order never
                // lower the counter.
                if (ligne.NrLigne > dernierNumeroLigne)
                {
                    dernierNumeroLigne = ligne.NrLigne;
                }
                var dLineeType = new DettaglioLineeType
                {
                    // Le numerotationLigne doit être une sequence à +1 sur chaque ligne
                    NumeroLinea = ligne.NrLigne.ToString(_parent.DocumentFormatProvider),
                    Descrizione = ligne.DocumentDetailInformation.DesignationLongueLigne,
                    PrezzoTotale = SetDecimal(ligne.DocumentDetailSynthese.MontantHT, DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailSynthese.MontantHT), !EstDocumentAvoir),
                    PrezzoUnitario = SetDecimal(ligne.DocumentDetailInformation.PrixUnitaireHT, DonnerNombreDecimalesPourFormattage(ligne.DocumentDetailInformation.PrixUnitaireHT), !EstDocumentAvoir)
                };
                // Attention à la gestion des taux dans le cas ou il y en a plusieurs
                if (tva != null && tva.Identification != null && !(tva.Identification.ListeValeurTauxTVA.IsNullOrEmpty()))
                {
                    var valeurTauxTva = tva.Identification.ListeValeurTauxTVA.FirstOrDefault();
                    if (valeurTauxTva != null)
                        dLineeType.AliquotaIVA = SetDecimal(Convert.ToDecimal(valeurTauxTva.Taux, CultureInfo.CurrentCulture), nombreDecimalesParDefaut, false);
                }
                return dLineeType;
            }

            /// <summary>
            /// Completes an article line with the quantity, sale unit code, optional article code,
            /// VAT nature, line discount percentage, withholding flag, transfer type and management
            /// data. article must be non-null because its Code is always read.
            /// </summary>
            internal DettaglioLineeType CreerElementDettaglioLinee(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva, Lanlavik.GC.GestionCom.Produits.Produit article, DocumentDetailAutre detailAutre, Lanlavik.GC.GestionCom.Tiers.Tiers tiersLiv)
            {
                var dettaglioLineeType = CreerElementDettaglioLineeInternal(ligne, tva);
                var quantitiUnitaire = Convert.ToDecimal(ligne.DocumentDetailInformation.QuantiteUnitaire);
                if (this.ParamClient != null && !ParamClient.BaliseArticles.IsNullOrEmptyWithTrim())
                {
                    dettaglioLineeType.CodiceArticolo = new[] { CreerElementCodiceArticolo(article) };
                }
                // The quantity is made positive and keeps its own precision: 2.5 is written as
                // 2.50, while 0.125 keeps three decimals.
                dettaglioLineeType.Quantita = SetDecimal(quantitiUnitaire, DonnerNombreDecimalesPourFormattage(quantitiUnitaire), false);
                dettaglioLineeType.QuantitaSpecified = true;
                dettaglioLineeType.UnitaMisura = ligne.DocumentDetailInformation.UniteVenteCode;
                if (paramTva.TypeNatureTVA.HasValue)
                {
                    dettaglioLineeType.NaturaSpecified = true;
                    dettaglioLineeType.Natura = ConvertirNatura(paramTva.TypeNatureTVA.Value);
                }
                // A non-zero line discount becomes a percentage-only discount, positive with two
                // decimals, so 12.5 gives 12.50.
                if (ligne.DocumentDetailSynthese.PourcentageRemise != 0)
                {
                    dettaglioLineeType.ScontoMaggiorazione = new[] { CreerElementScontoMaggiorazione(null, SetDecimal(Convert.ToDecimal(ligne.DocumentDetailSynthese.PourcentageRemise), nombreDecimalesParDefaut, false)) };
                }
                if (EstRitenuta)
                {
                    dettaglioLineeType.Ritenuta = RitenutaType.SI;
                    dettaglioLineeType.RitenutaSpecified = true;
                }
                TipoCessionePrestazioneType tipoCessionePrestazione;
                // Articles whose code is one of the reserved words handled by
                // TryConvertirTipoCessionePrestazione get the matching transfer type. Other codes
                // leave it unset.
                if (TryConvertirTipoCessionePrestazione(article.Code, out tipoCessionePrestazione))
                {
                    dettaglioLineeType.TipoCessionePrestazione = tipoCessionePrestazione;
                    dettaglioLineeType.TipoCessionePrestazioneSpecified = true;
                }

                // ToArray runs the lazy iterator now, so detailAutre and tiersLiv are read while
                // the line is added, not later.
                dettaglioLineeType.AltriDatiGestionali = CreerElementsAltriDatiGestionali(detailAutre, tiersLiv).ToArray();
                return dettaglioLineeType;
            }

            /// <summary>
            /// Builds one VAT summary row from a document VAT bucket. Rate, taxable base and tax
            /// are all made positive with two decimals, and RiferimentoNormativo is copied from the
            /// parameter as it is.
            /// </summary>
            internal static DatiRiepilogoType CreerElementDatiRiepilogo(DocumentTVA tva, ParamDocItalieTVA paramTva)
            {
                var datiRiepilogoType = new DatiRiepilogoType
                {
                    AliquotaIVA = SetDecimal(tva.Taux, nombreDecimalesParDefaut, false),
                    // Les montants sont toujours positif sauf si le doc est un avoir
                    // Le signe indiquera si le doc est un avoir par le tag TD01 ou TD04
                    ImponibileImporto = SetDecimal(tva.MtHT, nombreDecimalesParDefaut, false),
                    Imposta = SetDecimal(tva.MtTVA, nombreDecimalesParDefaut, false),
                    RiferimentoNormativo = paramTva.RefNorme
                };
                if (paramTva.TypeEligibiliteTVA.HasValue)
                {
                    datiRiepilogoType.EsigibilitaIVASpecified = true;
                    datiRiepilogoType.EsigibilitaIVA = ConvertirEsigibilitaIVA(paramTva.TypeEligibiliteTVA.Value);
                }
                // Natura is written only for a zero rate, and only when the parameter provides
                // one. A zero-rate row without a configured nature gets none.
                if (tva.Taux == decimal.Zero)
                {
                    // Naturale è obbligatorio se la Tassa o Imposta sul Valore Aggiunto  esigile utile è assente
                    // da la code 05 documentation de la norme de fatturapa ( http://www.fatturapa.gov.it/export/sdi/fatturapa/v1.2/Rappresentazione_tabellare_del_tracciato_FatturaPAV1.2.pdf )
                    if (paramTva.TypeNatureTVA.HasValue)
                    {
                        datiRiepilogoType.NaturaSpecified = true;
                        datiRiepilogoType.Natura = ConvertirNatura(paramTva.TypeNatureTVA.Value);
                    }
                }
                return datiRiepilogoType;
            }

            /// <summary>
            /// Moves the already-built lines and summaries out of their queues into arrays, in
            /// insertion order. When a queue is empty, the matching array stays null.
            /// </summary>
            internal DatiBeniServiziType CreerElementDatiBeniServizi()
            {
                var datiBeniServiziType = new DatiBeniServiziType();
                if (!ListeDettaglioLinee.IsEmpty())
                {
                    var dettaglioLineeTypes = new List<DettaglioLineeType>(ListeDettaglioLinee.Count);
                    while (!ListeDettaglioLinee.IsEmpty())
                    {
                        dettaglioLineeTypes.Add(ListeDettaglioLinee.Dequeue());
                    }
                    datiBeniServiziType.DettaglioLinee = dettaglioLineeTypes.ToArray();
                }

                if (!ListeDatiRiepilogo.IsEmpty())
                {
                    var datiRiepilogoTypes = new List<DatiRiepilogoType>(ListeDatiRiepilogo.Count);
                    while (!ListeDatiRiepilogo.IsEmpty())
                    {
                        datiRiepilogoTypes.Add(ListeDatiRiepilogo.Dequeue());
                    }
                    datiBeniServiziType.DatiRiepilogo = datiRiepilogoTypes.ToArray();
                }

                return datiBeniServiziType;
            }

            /// <summary>
            /// One payment instalment. Under split payment, the amount is the HT share of the
            /// instalment, HT total × instalment / TTC total: HT 100, TTC 122 and an instalment of
            /// 61 give 50.00. A zero TTC total throws DivideByZeroException. Otherwise the
            /// instalment amount is written positive. ParamReglement must have ModalitePaiement
            /// set.
            /// </summary>
            internal DettaglioPagamentoType CreerElementDettaglioPagamento(ReglementEcheance montant)
            {
                var dettaglioPagamentoType = new DettaglioPagamentoType
                {
                    ModalitaPagamento = ConvertirModalitaPagamento(ParamReglement.ModalitePaiement.Value),
                    DataScadenzaPagamentoSpecified = true,
                    IBAN = this.IBAN,
                    BIC = this.BIC,
                    ImportoPagamento = _parent.EstDocumentSplitPaiement
                        ? SetDecimal(this.Document.DocumentSynthese.MontantHT * (montant.Montant / this.Document.DocumentSynthese.MontantTTC), nombreDecimalesParDefaut, false)
                        : SetDecimal(montant.Montant, nombreDecimalesParDefaut, false)
                };

                // The flag is set to true in the initializer above, so every instalment carries
                // its due date.
                if (dettaglioPagamentoType.DataScadenzaPagamentoSpecified)
                {
                    dettaglioPagamentoType.DataScadenzaPagamento = montant.DateEcheance;
                }
                return dettaglioPagamentoType;
            }
            /// <summary>
            /// All instalments go into a single DatiPagamento. More than one instalment selects
            /// TP01, and a single one selects TP02.
            /// </summary>
            internal DatiPagamentoType CreerElementDatiPagamento(IList<ReglementEcheance> montantsEcheances)
            {
                return new DatiPagamentoType
                {
                    CondizioniPagamento = ConvertirCondizioniPagamento(montantsEcheances.Count > 1),
                    DettaglioPagamento = montantsEcheances.Select(d => CreerElementDettaglioPagamento(d)).ToArray()
                };
            }
            #endregion

            /// <summary>
            /// Called by EnregistrerDocument. It builds the general data before goods and services,
            /// and both drain their queues. Payment data is added only when a non-empty instalment
            /// list was supplied.
            /// </summary>
            internal FatturaElettronicaBodyType CreerElementFatturaElettronicaBody()
            {
                var fatturaElettronicaBodyType = new FatturaElettronicaBodyType
                {
                    DatiGenerali = CreerElementDatiGenerali(),
                    DatiBeniServizi = CreerElementDatiBeniServizi()
                };
                // Les montants d'echeances peut être superieure à 1 
                // car ils peuvent être plusieurs reglements plusieurs reglements seront detectés si le nb de montants est supperieur à 1
                // Il n'ya pas de cas ou le nb de reglements echeance est à 0
                if (!ListeMontantReglement.IsNullOrEmpty())
                {
                    // On met plusieurs detail de paiement DatiPagamentoType si plusieurs echeances sont generées
                    fatturaElettronicaBodyType.DatiPagamento = new[] {
                        CreerElementDatiPagamento(ListeMontantReglement)
                    };
                }
                return fatturaElettronicaBodyType;
            }
        }
    }
}
