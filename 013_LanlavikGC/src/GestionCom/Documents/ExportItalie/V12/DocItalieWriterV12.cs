using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entites;
using Lanlavik.GC.Common.Parametres.Divers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Vente;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.Rules;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Tools.IW.GC;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.V12
{
    public partial class DocItalieWriterV12 : IDisposable
    {
        #region Constantes

        /// <summary>
        /// Default precision for amounts and rates. DonnerNombreDecimalesPourFormattage also falls
        /// back to it.
        /// </summary>
        private const int nombreDecimalesParDefaut = 2;
        /// <summary>
        /// Upper bound applied by SetDecimal, so a request for 9 or more decimals is rounded to 8.
        /// </summary>
        private const int nombreDecimalesMaximum = 8;
        /// <summary>
        /// Optional. When it is null, builders that detect invalid data return null without
        /// reporting anything, and EnregistrerDocument keeps every body.
        /// </summary>
        private readonly BusinessResult _businessResult;
        /// <summary>
        /// Root folder under which Complete creates one subfolder per client.
        /// </summary>
        private readonly string _dossier;
        /// <summary>
        /// Five-character base-36 counter set by SetCompteur. It is used both as ProgressivoInvio
        /// and in the file name, and stays null until SetCompteur is called.
        /// </summary>
        private string _compteur;
        const string _prefixResourceAltriDatiGestionali = "AltriDatiGestionali";

        #endregion

        /// <summary>
        /// Starts from the culture created for the code "it-B", then forces dates to yyyy-MM-dd and
        /// the decimal separator to a dot. Numbers and dates formatted through
        /// DocumentFormatProvider therefore use these separators whatever the machine's culture.
        /// </summary>
        private DocItalieWriterV12()
        {
            var formatProvider = CultureInfo.CreateSpecificCulture("it-B");
            formatProvider.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            formatProvider.DateTimeFormat.DateSeparator = "-";
            formatProvider.NumberFormat.NumberDecimalSeparator = ".";
            DocumentFormatProvider = formatProvider;
        }

        /// <summary>
        /// Creates the first body writer; later ones come from EnregistrerDocument.
        /// </summary>
        public DocItalieWriterV12(string dossier, BusinessResult businessResult)
            : this()
        {
            _businessResult = businessResult;
            _dossier = dossier;
            BodyWriter = new DocItalieBodyWriter(this);
        }

        /// <summary>
        /// Rounds by formatting with "F" and the requested decimals, then parsing the text back,
        /// both in the current culture. For example, -12.347 with 2 decimals becomes "-12.35",
        /// returned as -12.35 when negatives are allowed and 12.35 otherwise. The parsed decimal
        /// keeps the trailing zeros of that scale, so 5 with 2 decimals becomes 5.00.
        /// </summary>
        internal static decimal SetDecimal(IFormattable d, int nombreDecimales, bool estValeurNegativePossible)
        {
            if (nombreDecimales > nombreDecimalesMaximum)
            {
                nombreDecimales = nombreDecimalesMaximum;
            }
            decimal valeurCalculee;
            // Both branches round the same way and differ only in whether Math.Abs removes the
            // sign afterwards.
            if (estValeurNegativePossible)
            {
                valeurCalculee = decimal.Parse(d.ToString("F" + nombreDecimales.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
                return valeurCalculee;
            }
            valeurCalculee = decimal.Parse(d.ToString("F" + nombreDecimales.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
            return Math.Abs(valeurCalculee);
        }

        /// <summary>
        /// Picks the precision to keep for a value. It uses the number of fractional digits in the
        /// invariant "G" form when there are at least two, otherwise the default 2. So 12.5 gives
        /// 2, 3.14159 gives 5 and 10 gives 2, while the decimal 4.500 gives 3 because its G form
        /// keeps trailing zeros.
        /// </summary>
        private static int DonnerNombreDecimalesPourFormattage(IFormattable d)
        {
            var valeurAnalyse = d.ToString("G", CultureInfo.InvariantCulture).Split(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.ToArray());
            if (valeurAnalyse.Length > 1 && valeurAnalyse[1].Length > 1)
            {
                return valeurAnalyse[1].Length;
            }
            return nombreDecimalesParDefaut;
        }

        /// <summary>
        /// Current body writer. It is replaced after each EnregistrerDocument, so setters only
        /// affect the document being prepared.
        /// </summary>
        internal DocItalieBodyWriter BodyWriter { get; private set; }
        /// <summary>
        /// Bodies kept by EnregistrerDocument, written in this order by
        /// CreerElementFatturaElettronica.
        /// </summary>
        private readonly List<FatturaElettronicaBodyType> _listeBody = new List<FatturaElettronicaBodyType>();

        /// <summary>
        /// Used for numbered sections in document numbers, management data numbers, the file name
        /// and the client folder name. Dispose sets it to null.
        /// </summary>
        public CultureInfo DocumentFormatProvider { get; set; }

        public ClientListe ClientDocument { get; set; }

        /// <summary>
        /// Client parameters for the header, the version attribute and the folder name. This is
        /// separate from the body writer's ParamClient, which SetParamClient sets.
        /// </summary>
        public ParamDocItalieClient ParamClient { get; set; }

        public EntrepriseFacturante SocieteDocument { get; set; }

        public ParamDocItalieSociete ParamSociete { get; set; }

        /// <summary>
        /// Together with ParamSocieteMandataire, it switches the header to mandate mode, where this
        /// client becomes the supplier and the company becomes an intermediary. Both must be set,
        /// or both must be null.
        /// </summary>
        public ClientListe ClientMandataire { get; set; }

        public ParamDocItalieSociete ParamSocieteMandataire { get; set; }

        /// <summary>
        /// When set, its NrSection is appended after a slash to every document number.
        /// </summary>
        public ParamDocItalieMandataire ParamMandataire { get; set; }

        /// <summary>
        /// When true, each instalment amount is scaled to its HT share instead of using the
        /// instalment amount itself.
        /// </summary>
        public bool EstDocumentSplitPaiement
        {
            get; set;
        }

        #region Création des éléments

        #region Internal

        /// <summary>
        /// The enum converters share one pattern: one case per supported value, and
        /// ArgumentOutOfRangeException for anything else. A new application value throws until a
        /// case is added here.
        /// </summary>
        internal static RegimeFiscaleType ConvertirRegimeFiscale(ITATypeRegimeFiscalEnum regimeFiscale)
        {
            switch (regimeFiscale)
            {
                case ITATypeRegimeFiscalEnum.RF01:
                    return RegimeFiscaleType.RF01;
                case ITATypeRegimeFiscalEnum.RF02:
                    return RegimeFiscaleType.RF02;
                case ITATypeRegimeFiscalEnum.RF04:
                    return RegimeFiscaleType.RF04;
                case ITATypeRegimeFiscalEnum.RF05:
                    return RegimeFiscaleType.RF05;
                case ITATypeRegimeFiscalEnum.RF06:
                    return RegimeFiscaleType.RF06;
                case ITATypeRegimeFiscalEnum.RF07:
                    return RegimeFiscaleType.RF07;
                case ITATypeRegimeFiscalEnum.RF08:
                    return RegimeFiscaleType.RF08;
                case ITATypeRegimeFiscalEnum.RF09:
                    return RegimeFiscaleType.RF09;
                case ITATypeRegimeFiscalEnum.RF10:
                    return RegimeFiscaleType.RF10;
                case ITATypeRegimeFiscalEnum.RF11:
                    return RegimeFiscaleType.RF11;
                case ITATypeRegimeFiscalEnum.RF12:
                    return RegimeFiscaleType.RF12;
                case ITATypeRegimeFiscalEnum.RF13:
                    return RegimeFiscaleType.RF13;
                case ITATypeRegimeFiscalEnum.RF14:
                    return RegimeFiscaleType.RF14;
                case ITATypeRegimeFiscalEnum.RF15:
                    return RegimeFiscaleType.RF15;
                case ITATypeRegimeFiscalEnum.RF16:
                    return RegimeFiscaleType.RF16;
                case ITATypeRegimeFiscalEnum.RF17:
                    return RegimeFiscaleType.RF17;
                case ITATypeRegimeFiscalEnum.RF18:
                    return RegimeFiscaleType.RF18;
                case ITATypeRegimeFiscalEnum.RF19:
                    return RegimeFiscaleType.RF19;
                default:
                    throw new ArgumentOutOfRangeException("regimeFiscale");
            }
        }

        internal static SocioUnicoType ConvertirSocioUnico(ITANombreMembreDirecteurEnum nbreMembreDirecteur)
        {
            switch (nbreMembreDirecteur)
            {
                case ITANombreMembreDirecteurEnum.SM:
                    return SocioUnicoType.SM;
                case ITANombreMembreDirecteurEnum.SU:
                    return SocioUnicoType.SU;
                default:
                    throw new ArgumentOutOfRangeException("nbreMembreDirecteur");
            }
        }

        internal static StatoLiquidazioneType ConvertirStatoLiquidazione(ITATypeLiquidationEnum typeLiquidation)
        {
            switch (typeLiquidation)
            {
                case ITATypeLiquidationEnum.NonEnLiquidation:
                    return StatoLiquidazioneType.LN;
                case ITATypeLiquidationEnum.Liquidation:
                    return StatoLiquidazioneType.LS;
                default:
                    throw new ArgumentOutOfRangeException("typeLiquidation");
            }
        }

        /// <summary>
        /// Also supplies the root versione attribute in CreerElementFatturaElettronica.
        /// </summary>
        internal static FormatoTrasmissioneType ConvertirFormatoTrasmissioneType(ITATypeFormatTransmissionEnum typeTransmission)
        {
            switch (typeTransmission)
            {
                case ITATypeFormatTransmissionEnum.FPA12:
                    return FormatoTrasmissioneType.FPA12;
                case ITATypeFormatTransmissionEnum.FPR12:
                    return FormatoTrasmissioneType.FPR12;
                default:
                    throw new ArgumentOutOfRangeException("typeTransmission");
            }
        }

        /// <summary>
        /// Only TD04, TD01 and TD06 are mapped; any other requested document type throws.
        /// </summary>
        internal static TipoDocumentoType ConvertirTipoDocumento(ITATypeDocumentAGenererEnum typeDocument)
        {
            switch (typeDocument)
            {
                case ITATypeDocumentAGenererEnum.TD04:
                    return TipoDocumentoType.TD04;
                case ITATypeDocumentAGenererEnum.TD01:
                    return TipoDocumentoType.TD01;
                case ITATypeDocumentAGenererEnum.TD06:
                    return TipoDocumentoType.TD06;
                default:
                    throw new ArgumentOutOfRangeException("typeDocument");
            }
        }

        internal static CausalePagamentoType ConvertirCausalePagamento(ITATypeCodeRITEnum codeRit)
        {
            switch (codeRit)
            {
                case ITATypeCodeRITEnum.A:
                    return CausalePagamentoType.A;
                case ITATypeCodeRITEnum.B:
                    return CausalePagamentoType.B;
                case ITATypeCodeRITEnum.C:
                    return CausalePagamentoType.C;
                case ITATypeCodeRITEnum.D:
                    return CausalePagamentoType.D;
                case ITATypeCodeRITEnum.E:
                    return CausalePagamentoType.E;
                case ITATypeCodeRITEnum.G:
                    return CausalePagamentoType.G;
                case ITATypeCodeRITEnum.H:
                    return CausalePagamentoType.H;
                case ITATypeCodeRITEnum.I:
                    return CausalePagamentoType.I;
                case ITATypeCodeRITEnum.L:
                    return CausalePagamentoType.L;
                case ITATypeCodeRITEnum.M:
                    return CausalePagamentoType.M;
                case ITATypeCodeRITEnum.N:
                    return CausalePagamentoType.N;
                case ITATypeCodeRITEnum.O:
                    return CausalePagamentoType.O;
                case ITATypeCodeRITEnum.P:
                    return CausalePagamentoType.P;
                case ITATypeCodeRITEnum.Q:
                    return CausalePagamentoType.Q;
                case ITATypeCodeRITEnum.R:
                    return CausalePagamentoType.R;
                case ITATypeCodeRITEnum.S:
                    return CausalePagamentoType.S;
                case ITATypeCodeRITEnum.T:
                    return CausalePagamentoType.T;
                case ITATypeCodeRITEnum.U:
                    return CausalePagamentoType.U;
                case ITATypeCodeRITEnum.V:
                    return CausalePagamentoType.V;
                case ITATypeCodeRITEnum.W:
                    return CausalePagamentoType.W;
                case ITATypeCodeRITEnum.X:
                    return CausalePagamentoType.X;
                case ITATypeCodeRITEnum.Y:
                    return CausalePagamentoType.Y;
                case ITATypeCodeRITEnum.Z:
                    return CausalePagamentoType.Z;
                default:
                    throw new ArgumentOutOfRangeException("codeRit");
            }
        }

        internal static TipoRitenutaType ConvertirTipoRitenuta(ITATypeTaxeEnum typeTaxeRitenuta)
        {
            switch (typeTaxeRitenuta)
            {
                case ITATypeTaxeEnum.RT01:
                    return TipoRitenutaType.RT01;
                case ITATypeTaxeEnum.RT02:
                    return TipoRitenutaType.RT02;
                default:
                    throw new ArgumentOutOfRangeException("typeTaxeRitenuta");
            }
        }

        internal static TipoCassaType ConvertirTipoCassa(ITATypeCodeCPREnum codeCassa)
        {
            switch (codeCassa)
            {
                case ITATypeCodeCPREnum.TC01:
                    return TipoCassaType.TC01;
                case ITATypeCodeCPREnum.TC02:
                    return TipoCassaType.TC02;
                case ITATypeCodeCPREnum.TC03:
                    return TipoCassaType.TC03;
                case ITATypeCodeCPREnum.TC04:
                    return TipoCassaType.TC04;
                case ITATypeCodeCPREnum.TC05:
                    return TipoCassaType.TC05;
                case ITATypeCodeCPREnum.TC06:
                    return TipoCassaType.TC06;
                case ITATypeCodeCPREnum.TC07:
                    return TipoCassaType.TC07;
                case ITATypeCodeCPREnum.TC08:
                    return TipoCassaType.TC08;
                case ITATypeCodeCPREnum.TC09:
                    return TipoCassaType.TC09;
                case ITATypeCodeCPREnum.TC10:
                    return TipoCassaType.TC10;
                case ITATypeCodeCPREnum.TC11:
                    return TipoCassaType.TC11;
                case ITATypeCodeCPREnum.TC12:
                    return TipoCassaType.TC12;
                case ITATypeCodeCPREnum.TC13:
                    return TipoCassaType.TC13;
                case ITATypeCodeCPREnum.TC14:
                    return TipoCassaType.TC14;
                case ITATypeCodeCPREnum.TC15:
                    return TipoCassaType.TC15;
                case ITATypeCodeCPREnum.TC16:
                    return TipoCassaType.TC16;
                case ITATypeCodeCPREnum.TC17:
                    return TipoCassaType.TC17;
                case ITATypeCodeCPREnum.TC18:
                    return TipoCassaType.TC18;
                case ITATypeCodeCPREnum.TC19:
                    return TipoCassaType.TC19;
                case ITATypeCodeCPREnum.TC20:
                    return TipoCassaType.TC20;
                case ITATypeCodeCPREnum.TC21:
                    return TipoCassaType.TC21;
                case ITATypeCodeCPREnum.TC22:
                    return TipoCassaType.TC22;
                default:
                    throw new ArgumentOutOfRangeException("codeCassa");
            }
        }

        /// <summary>
        /// Only natures N1 to N7 are mapped.
        /// </summary>
        internal static NaturaType ConvertirNatura(ITATypeNatureTVAEnum nature)
        {
            switch (nature)
            {
                case ITATypeNatureTVAEnum.N1:
                    return NaturaType.N1;
                case ITATypeNatureTVAEnum.N2:
                    return NaturaType.N2;
                case ITATypeNatureTVAEnum.N3:
                    return NaturaType.N3;
                case ITATypeNatureTVAEnum.N4:
                    return NaturaType.N4;
                case ITATypeNatureTVAEnum.N5:
                    return NaturaType.N5;
                case ITATypeNatureTVAEnum.N6:
                    return NaturaType.N6;
                case ITATypeNatureTVAEnum.N7:
                    return NaturaType.N7;
                default:
                    throw new ArgumentOutOfRangeException("nature");
            }
        }

        /// <summary>
        /// Compares the article code with four reserved words, ignoring case. For any other code,
        /// null included, it returns false and the out value is SC, which the caller in this code
        /// ignores when false.
        /// </summary>
        internal static bool TryConvertirTipoCessionePrestazione(string code, out TipoCessionePrestazioneType tipoCessionePrestazione)
        {
            if (string.Equals(code, "SCONTO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.SC;
            }
            else if (string.Equals(code, "ABBUONO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.AB;
            }
            else if (string.Equals(code, "SPESAACC", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.AC;
            }
            else if (string.Equals(code, "PREMIO", StringComparison.OrdinalIgnoreCase))
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.PR;
            }
            else
            {
                tipoCessionePrestazione = TipoCessionePrestazioneType.SC;
                return false;
            }
            return true;
        }

        internal static EsigibilitaIVAType ConvertirEsigibilitaIVA(ITATypeEligibiliteTVAEnum eligibiliteTva)
        {
            switch (eligibiliteTva)
            {
                case ITATypeEligibiliteTVAEnum.D:
                    return EsigibilitaIVAType.D;
                case ITATypeEligibiliteTVAEnum.I:
                    return EsigibilitaIVAType.I;
                case ITATypeEligibiliteTVAEnum.S:
                    return EsigibilitaIVAType.S;
                default:
                    throw new ArgumentOutOfRangeException("eligibiliteTva");
            }
        }

        /// <summary>
        /// true, meaning several instalments, gives TP01; false gives TP02.
        /// </summary>
        internal static CondizioniPagamentoType ConvertirCondizioniPagamento(bool estPlusieursEcheance)
        {
            return estPlusieursEcheance ? CondizioniPagamentoType.TP01 : CondizioniPagamentoType.TP02;
        }

        /// <summary>
        /// https://sdi.fatturapa.it/stand_pag/19-06-2014_specifiche-estensioni-sepa.pdf
        /// </summary>
        internal static ModalitaPagamentoType ConvertirModalitaPagamento(ITAModalitePaiementEnum modalitePaiement)
        {
            switch (modalitePaiement)
            {
                case ITAModalitePaiementEnum.MP01:
                    // Contanti
                    return ModalitaPagamentoType.MP01;
                case ITAModalitePaiementEnum.MP02:
                    // Assegno
                    return ModalitaPagamentoType.MP02;
                case ITAModalitePaiementEnum.MP03:
                    // Assegno circolare
                    return ModalitaPagamentoType.MP03;
                case ITAModalitePaiementEnum.MP04:
                    // Contanti presso Tesoreria
                    return ModalitaPagamentoType.MP04;
                case ITAModalitePaiementEnum.MP05:
                    // Bonifico
                    return ModalitaPagamentoType.MP05;
                case ITAModalitePaiementEnum.MP06:
                    // Vaglia cambiario
                    return ModalitaPagamentoType.MP06;
                case ITAModalitePaiementEnum.MP07:
                    // Bollettino bancario
                    return ModalitaPagamentoType.MP07;
                case ITAModalitePaiementEnum.MP08:
                    // Carta di pagamento
                    return ModalitaPagamentoType.MP08;
                case ITAModalitePaiementEnum.MP09:
                    // RID
                    return ModalitaPagamentoType.MP09;
                case ITAModalitePaiementEnum.MP10:
                    // RID “utenze”
                    return ModalitaPagamentoType.MP10;
                case ITAModalitePaiementEnum.MP11:
                    // RID Veloce
                    return ModalitaPagamentoType.MP11;
                case ITAModalitePaiementEnum.MP12:
                    // RIBA
                    return ModalitaPagamentoType.MP12;
                case ITAModalitePaiementEnum.MP13:
                    // MAV
                    return ModalitaPagamentoType.MP13;
                case ITAModalitePaiementEnum.MP14:
                    // Quietanza erario
                    return ModalitaPagamentoType.MP14;
                case ITAModalitePaiementEnum.MP15:
                    // Giroconto su conti di Contabilita’ speciale
                    return ModalitaPagamentoType.MP15;
                case ITAModalitePaiementEnum.MP16:
                    // Domiciliazione bancaria
                    return ModalitaPagamentoType.MP16;
                case ITAModalitePaiementEnum.MP17:
                    // Domiciliazione postale
                    return ModalitaPagamentoType.MP17;
                case ITAModalitePaiementEnum.MP18:
                    // Bollettino di c/c postale
                    return ModalitaPagamentoType.MP18;
                case ITAModalitePaiementEnum.MP19:
                    // SEPA Direct Debit
                    return ModalitaPagamentoType.MP19;
                case ITAModalitePaiementEnum.MP20:
                    // SEPA Direct Debit CORE
                    return ModalitaPagamentoType.MP20;
                case ITAModalitePaiementEnum.MP21:
                    // SEPA Direct Debit B2B
                    return ModalitaPagamentoType.MP21;
                case ITAModalitePaiementEnum.MP22:
                    // Trattenuta su somme gia’ riscosse
                    return ModalitaPagamentoType.MP22;
                default:
                    throw new ArgumentOutOfRangeException("modalitePaiement");
            }
        }

        /// <summary>
        /// The country code must be exactly two characters or ArgumentException is thrown, and a
        /// null country throws NullReferenceException on Length. The tax number is copied as given,
        /// even when null or empty.
        /// </summary>
        internal static IdFiscaleType CreerElementIdFiscale(string paysId, string nrTva)
        {
            if (paysId.Length != 2)
            {
                throw new ArgumentException("Le code ISO de pays doit avoir une longueur de 2 caractères");
            }
            return new IdFiscaleType { IdPaese = paysId, IdCodice = nrTva };
        }

        /// <summary>
        /// Company fiscal id built from its head-office country and its intra-community VAT number.
        /// </summary>
        internal static IdFiscaleType CreerElementIdFiscale(EntrepriseFacturante societe)
        {
            return CreerElementIdFiscale(societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, societe.Dossier.Entreprise.NrTvaIntracommunautaire);
        }

        /// <summary>
        /// Client fiscal id built from its country and identification number.
        /// </summary>
        internal static IdFiscaleType CreerElementIdFiscale(ClientListe client)
        {
            return CreerElementIdFiscale(client.Pays, client.NrIdentification);
        }

        /// <summary>
        /// Transmission data for direct invoicing. The recipient is the client's SDI code, and
        /// PECDestinatario is filled only when that code is the literal "0000000" and a PEC address
        /// is set. The transmitter id prefers the company's export identification number, then its
        /// intra-community VAT number, then an empty string. It is left unset when the company, its
        /// dossier or its entity is missing.
        /// </summary>
        internal DatiTrasmissioneType CreerElementDatiTrasmissione(EntrepriseFacturante societe, ParamDocItalieClient param)
        {
            var datiTrasmissione = new DatiTrasmissioneType
            {
                CodiceDestinatario = param.CodeSDI,
                ContattiTrasmittente = null, // optionnel
                FormatoTrasmissione = ConvertirFormatoTrasmissioneType(param.FormatTransmission.Value),
                PECDestinatario = (string.Equals(param.CodeSDI, "0000000", StringComparison.OrdinalIgnoreCase) && !StringHelper.IsNullOrEmpty(param.AdressePEC)) ? param.AdressePEC : null, // optionnel
                ProgressivoInvio = _compteur
            };

            if (societe != null && societe.Dossier != null && societe.Dossier.Entreprise != null)
            {
                string strNrIdentification = string.Empty;
                if (societe.Dossier.Entreprise.TiersExport != null
                    && !StringHelper.IsNullOrEmpty(societe.Dossier.Entreprise.TiersExport.NrIdentification))
                    strNrIdentification = societe.Dossier.Entreprise.TiersExport.NrIdentification;
                else if (!StringHelper.IsNullOrEmpty(societe.Dossier.Entreprise.NrTvaIntracommunautaire))
                    strNrIdentification = societe.Dossier.Entreprise.NrTvaIntracommunautaire;

                datiTrasmissione.IdTrasmittente = DocItalieWriterV12
                    .CreerElementIdFiscale(societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays,
                        strNrIdentification);
            }

            return datiTrasmissione;
        }

        /// <summary>
        /// Transmission data in mandate mode. The recipient and PEC rule are the same, but the
        /// transmitter id comes from the mandate client.
        /// </summary>
        internal DatiTrasmissioneType CreerElementDatiTrasmissione(ClientListe client, ParamDocItalieClient param)
        {
            var datiTrasmissione = new DatiTrasmissioneType
            {
                CodiceDestinatario = param.CodeSDI,
                ContattiTrasmittente = null, // optionnel
                FormatoTrasmissione = ConvertirFormatoTrasmissioneType(param.FormatTransmission.Value),
                IdTrasmittente = CreerElementIdFiscale(client),
                PECDestinatario = (string.Equals(param.CodeSDI, "0000000", StringComparison.OrdinalIgnoreCase) && !StringHelper.IsNullOrEmpty(param.AdressePEC)) ? param.AdressePEC : null, // optionnel
                ProgressivoInvio = _compteur
            };
            return datiTrasmissione;
        }

        /// <summary>
        /// Items and ItemsElementName are parallel arrays: the name at each index tells the
        /// serializer which element the value at the same index becomes, here a single
        /// Denominazione.
        /// </summary>
        internal static AnagraficaType CreerElementAnagrafica(string denomination)
        {
            var anagraficaType = new AnagraficaType
            {
                CodEORI = null,
                Titolo = null
            };
            anagraficaType.Items = new[] { denomination };
            anagraficaType.ItemsElementName = new[] { ItemsChoiceType.Denominazione };
            return anagraficaType;
        }

        /// <summary>
        /// Same pairing with two entries, first name as Nome and then surname as Cognome. Swapping
        /// the order in only one array would swap the elements.
        /// </summary>
        internal static AnagraficaType CreerElementAnagrafica(string nom, string prenom)
        {
            var anagraficaType = new AnagraficaType
            {
                CodEORI = null,
                Titolo = null
            };
            anagraficaType.Items = new[] { prenom, nom };
            anagraficaType.ItemsElementName = new[] { ItemsChoiceType.Nome, ItemsChoiceType.Cognome };
            return anagraficaType;
        }

        /// <summary>
        /// Supplier data for a mandate client, always written as a person's first name and surname.
        /// RegimeFiscal must be set or .Value throws.
        /// </summary>
        internal static DatiAnagraficiCedenteType CreerElementDatiAnagrificiCedente(ClientListe client, ParamDocItalieSociete param)
        {
            return new DatiAnagraficiCedenteType
            {
                IdFiscaleIVA = CreerElementIdFiscale(client),
                Anagrafica = CreerElementAnagrafica(client.Nom, client.Prenom),
                RegimeFiscale = ConvertirRegimeFiscale(param.RegimeFiscal.Value)
            };
        }

        /// <summary>
        /// Supplier data for the invoicing company. CodiceFiscale is added only when the export
        /// identification number is not blank.
        /// </summary>
        internal static DatiAnagraficiCedenteType CreerElementDatiAnagrificiCedente(EntrepriseFacturante societe, ParamDocItalieSociete param)
        {
            var datiAnagraficiCedenteType = new DatiAnagraficiCedenteType
            {
                IdFiscaleIVA = CreerElementIdFiscale(societe),
                Anagrafica = CreerElementAnagrafica(
                    DonnerAnagraficaType(societe.Dossier.Entreprise.Description)),
                RegimeFiscale = ConvertirRegimeFiscale(param.RegimeFiscal.Value)
            };
            if (societe.Dossier != null && societe.Dossier.Entreprise != null && societe.Dossier.Entreprise.TiersExport != null && !(societe.Dossier.Entreprise.TiersExport.NrIdentification.IsNullOrEmptyWithTrim()))
            {
                datiAnagraficiCedenteType.CodiceFiscale = societe.Dossier.Entreprise.TiersExport.NrIdentification;
            }
            return datiAnagraficiCedenteType;
        }

        /// <summary>
        /// Donner Denomination si l'entreprise est une societe sinon le nom
        /// </summary>
        private static string DonnerAnagraficaType(EntrepriseDescription entrepriseDescription)
        {
            string denomination;
            switch (entrepriseDescription.TypeEntreprise)
            {
                case TypeDenomination.Societe:
                    denomination = entrepriseDescription.Denomination;
                    break;
                // Any type other than Societe, including unset or unknown ones, falls back to Nom.
                default:
                    denomination = entrepriseDescription.Nom;
                    break;
            }
            return denomination;
        }

        /// <summary>
        /// Client address copied field by field, including its province.
        /// </summary>
        internal static IndirizzoType CreerElementIndirizzoAPartirClient(ClientListe clientListe)
        {
            return new IndirizzoType
            {
                CAP = clientListe.CodePostal,
                Comune = clientListe.Commune,
                Indirizzo = clientListe.Adresse,
                Nazione = clientListe.Pays,
                Provincia = clientListe.Province
            };
        }

        /// <summary>
        /// Company address, using LibelleAdresse as the street line and Departement as Provincia.
        /// </summary>
        internal static IndirizzoType CreerElementIndirizzoAPartirSociete(Adresse adresse)
        {
            return new IndirizzoType
            {
                CAP = adresse.CodePostal,
                Comune = adresse.Commune,
                Indirizzo = adresse.LibelleAdresse,
                Nazione = adresse.Pays,
                Provincia = adresse.Departement
            };
        }

        /// <summary>
        /// REA registration. Capital and single-member status are written only when given and
        /// allowed by the caller, and the liquidation state only when configured. Capital is made
        /// positive with two decimals, so 10000 becomes 10000.00.
        /// </summary>
        internal static IscrizioneREAType CreerElementIscrizioneREA(ParamDocItalieSociete paramSociete, decimal? capitalSocial, bool doitRenseignerSocioUnico)
        {
            var iscrizioneREAType = new IscrizioneREAType
            {
                CapitaleSocialeSpecified = capitalSocial.HasValue,
                Ufficio = paramSociete.ProvinceOfficeRegistre,
                SocioUnicoSpecified = paramSociete.NombreMembreDirecteur.HasValue && doitRenseignerSocioUnico,
                NumeroREA = paramSociete.NrEnregistrementRegistre
            };
            if (iscrizioneREAType.SocioUnicoSpecified)
            {
                iscrizioneREAType.SocioUnico = ConvertirSocioUnico(paramSociete.NombreMembreDirecteur.Value);
            }
            if (iscrizioneREAType.CapitaleSocialeSpecified)
            {
                iscrizioneREAType.CapitaleSociale = SetDecimal(capitalSocial.Value, nombreDecimalesParDefaut, false);
            }
            if (paramSociete.TypeLiquidation.HasValue)
            {
                iscrizioneREAType.StatoLiquidazione = ConvertirStatoLiquidazione(paramSociete.TypeLiquidation.Value);
            }
            return iscrizioneREAType;
        }

        internal static CedentePrestatoreType CreerElementCedentePrestatore(EntrepriseFacturante societe, ParamDocItalieSociete paramSociete)
        {
            var cedentePrestatoreType = new CedentePrestatoreType
            {
                Sede = CreerElementIndirizzoAPartirSociete(societe.Dossier.Entreprise.Description.AdresseSiegeSocial),
                DatiAnagrafici = CreerElementDatiAnagrificiCedente(societe, paramSociete)
            };
            // Registered companies get REA data. Capital and SocioUnico are filled only for the
            // legal forms SA, SCAAC or SARL, compared ignoring case.
            if (paramSociete.EstInscritRegistreSociete)
            {
                var categorieJuridique = societe.Dossier.Entreprise.Description.CategorieJuridique;
                var estSocieteACapital = string.Equals(categorieJuridique, CommonCst.FormeJuridique.SA, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(categorieJuridique, CommonCst.FormeJuridique.SCAAC, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(categorieJuridique, CommonCst.FormeJuridique.SARL, StringComparison.OrdinalIgnoreCase);
                cedentePrestatoreType.IscrizioneREA = CreerElementIscrizioneREA(paramSociete,
                    estSocieteACapital ? societe.Dossier.Entreprise.Description.MontantCapital : (decimal?)null,
                    estSocieteACapital);

            }
            return cedentePrestatoreType;
        }

        /// <summary>
        /// Mandate client as supplier. Its REA data never carries capital or single-member status.
        /// </summary>
        internal static CedentePrestatoreType CreerElementCedentePrestatore(ClientListe client, ParamDocItalieSociete paramSociete)
        {
            var cedentePrestatoreType = new CedentePrestatoreType
            {
                Sede = CreerElementIndirizzoAPartirClient(client),
                DatiAnagrafici = CreerElementDatiAnagrificiCedente(client, paramSociete)
            };
            if (paramSociete.EstInscritRegistreSociete)
            {
                cedentePrestatoreType.IscrizioneREA = CreerElementIscrizioneREA(paramSociete, null, false);
            }
            return cedentePrestatoreType;
        }

        /// <summary>
        /// Customer identity. Tax code and VAT id are each added only when ParamsDocItalieRules
        /// returns a non-blank value, and the VAT id needs a two-character client country. A
        /// natural person gets first and last names; anyone else gets a single Denominazione from
        /// Nom.
        /// </summary>
        internal static DatiAnagraficiCessionarioType CreerElementDatiAnagraficiCessionario(ClientListe client)
        {
            var datiAnagraficiCessionarioType = new DatiAnagraficiCessionarioType();
            var nrCodeFiscal = ParamsDocItalieRules.DonnerNrCodeFiscal(client);
            if (!nrCodeFiscal.IsNullOrEmptyWithTrim())
            {
                datiAnagraficiCessionarioType.CodiceFiscale = nrCodeFiscal;
            }

            var nrCodeIdentificationFiscal = ParamsDocItalieRules.DonnerCodeIdentificationFiscal(client);
            if (!nrCodeIdentificationFiscal.IsNullOrEmptyWithTrim())
            {
                datiAnagraficiCessionarioType.IdFiscaleIVA = CreerElementIdFiscale(client.Pays, nrCodeIdentificationFiscal);
            }

            if (client.TypeTiers == TypeDenomination.PersonnePhysique)
            {
                datiAnagraficiCessionarioType.Anagrafica = CreerElementAnagrafica(client.Nom, client.Prenom);
            }
            else
            {
                datiAnagraficiCessionarioType.Anagrafica = CreerElementAnagrafica(client.Nom);
            }

            return datiAnagraficiCessionarioType;
        }

        internal static CessionarioCommittenteType CreerElementCessionarioCommitente(ClientListe client)
        {
            return new CessionarioCommittenteType
            {
                DatiAnagrafici = CreerElementDatiAnagraficiCessionario(client),
                Sede = CreerElementIndirizzoAPartirClient(client)
            };
        }

        /// <summary>
        /// The invoicing company presented as third-party intermediary in mandate mode.
        /// </summary>
        internal static DatiAnagraficiTerzoIntermediarioType CreerElementDatiAnagraficiTerzoIntermediario(EntrepriseFacturante societe)
        {
            return new DatiAnagraficiTerzoIntermediarioType
            {
                Anagrafica = CreerElementAnagrafica(DonnerAnagraficaType(societe.Dossier.Entreprise.Description)),
                IdFiscaleIVA = CreerElementIdFiscale(societe)
            };
        }

        internal static TerzoIntermediarioSoggettoEmittenteType CreerElementTerzoIntermediarioSogettoEmittente(EntrepriseFacturante societe)
        {
            return new TerzoIntermediarioSoggettoEmittenteType
            {
                DatiAnagrafici = CreerElementDatiAnagraficiTerzoIntermediario(societe)
            };
        }
        #endregion

        /// <summary>
        /// Without a mandate, the company transmits and supplies. With one, the company becomes the
        /// intermediary (SoggettoEmittente TZ) while the mandate client transmits and supplies.
        /// ClientDocument is the customer in both cases.
        /// </summary>
        internal FatturaElettronicaHeaderType CreerElementFatturaElettronicaHeader()
        {
            var fatturaElettronicaHeaderType = new FatturaElettronicaHeaderType();
            if (ClientMandataire == null || ParamSocieteMandataire == null)
            {
                fatturaElettronicaHeaderType.DatiTrasmissione = CreerElementDatiTrasmissione(SocieteDocument, ParamClient);
                fatturaElettronicaHeaderType.CedentePrestatore = CreerElementCedentePrestatore(SocieteDocument, ParamSociete);
            }
            else
            {
                fatturaElettronicaHeaderType.TerzoIntermediarioOSoggettoEmittente = CreerElementTerzoIntermediarioSogettoEmittente(SocieteDocument);
                fatturaElettronicaHeaderType.DatiTrasmissione = CreerElementDatiTrasmissione(ClientMandataire, ParamClient);
                fatturaElettronicaHeaderType.CedentePrestatore = CreerElementCedentePrestatore(ClientMandataire, ParamSocieteMandataire);
                fatturaElettronicaHeaderType.SoggettoEmittenteSpecified = true;
                fatturaElettronicaHeaderType.SoggettoEmittente = SoggettoEmittenteType.TZ;
            }

            fatturaElettronicaHeaderType.CessionarioCommittente = CreerElementCessionarioCommitente(ClientDocument);
            return fatturaElettronicaHeaderType;
        }

        /// <summary>
        /// Checks the header inputs, then assembles the root from the version, the header and a
        /// copy of the kept bodies. When no body was kept, the body array is empty.
        /// </summary>
        internal FatturaElettronicaType CreerElementFatturaElettronica()
        {
            if (SocieteDocument == null || ParamSociete == null || ClientDocument == null || ParamClient == null)
            {
                throw new ArgumentException("la société, le paramétrage de société, le client ou le paramétrage de client vaut null. Il est impossible de générer un FatturaElettronicaType sans ces propriétés.");
            }

            // Enforces that the mandate client and the mandate parameters come as a pair, which
            // the header's mode choice relies on.
            if ((ClientMandataire != null && ParamSocieteMandataire == null) || (ClientMandataire == null && ParamSocieteMandataire != null))
            {
                throw new ArgumentException("Le client mandataire et le paramétrage du client mandataire doivent soit être tous les deux renseignés, soit tous les deux null.");
            }

            var fatturaElettronicaType = new FatturaElettronicaType
            {
                versione = ConvertirFormatoTrasmissioneType(ParamClient.FormatTransmission.Value),
                FatturaElettronicaHeader = CreerElementFatturaElettronicaHeader(),
                FatturaElettronicaBody = _listeBody.ToArray()
            };
            return fatturaElettronicaType;
        }


        #region Dispose

        /// <summary>
        /// Makes repeated Dispose calls do nothing.
        /// </summary>
        private bool disposedValue = false; // Pour détecter les appels redondants

        /// <summary>
        /// Only managed state exists here. Disposing clears DocumentFormatProvider, which body
        /// building and file naming read.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // supprimer l'état géré (objets managés).
                    DocumentFormatProvider = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
        #endregion

        /// <summary>
        /// Enregistrer le dernier document de sorte qu'il soit inclu dans l'export, ajout les éléments fixes pour le prochain document à générer
        /// </summary>
        public void EnregistrerDocument()
        {
            // Building the body drains all of the current body writer's queues, so this happens
            // once per document, before the writer is replaced.
            var fatturaElettronicaBodyType = BodyWriter.CreerElementFatturaElettronicaBody();
            // En mode batchdoc il est necessaire de ne pas ajouter des entrées à vide
            // Ainsi en mode batchdoc nous vérifions que la regle sur la limite a été un succés
            if (_businessResult == null || _businessResult.IsSuccess)
            {
                _listeBody.Add(fatturaElettronicaBodyType);
            }

            // on recrée un élément d'impression pour le prochain document à enregistrer
            BodyWriter = new DocItalieBodyWriter(this);
        }

        /// <summary>
        /// Terminer l'écriture et générer le fichier xml dans le dossier
        /// </summary>
        /// <returns>Le chemin du fichier généré</returns>
        public string Complete()
        {
            // Validation and header construction happen here, so a missing company, client or
            // parameter only surfaces when Complete is called.
            var fatturaElettronica = CreerElementFatturaElettronica();
            var fatturaXmlSerializer = new XmlSerializer(typeof(FatturaElettronicaType));
            string nomFichierGenere;
            // In mandate mode, the file is named after the mandate client's country and VAT
            // number. Otherwise it uses the company's head-office country with its export
            // identification number, else its intra-community VAT number, else an empty string.
            if (ClientMandataire != null)
            {
                nomFichierGenere = DonnerNomFichierGenere(ClientMandataire.Pays, ClientMandataire.InfosEntreprise.NrTva);
            }
            else
            {
                var strTVAIntracommunautaire = string.Empty;
                if (SocieteDocument != null
                    && SocieteDocument.Dossier != null
                    && SocieteDocument.Dossier.Entreprise != null)
                {

                    if (SocieteDocument.Dossier.Entreprise.TiersExport != null
                        && !StringHelper.IsNullOrEmpty(
                            SocieteDocument.Dossier.Entreprise.TiersExport.NrIdentification))
                    {
                        strTVAIntracommunautaire = SocieteDocument.Dossier.Entreprise.TiersExport.NrIdentification;
                    }
                    else if (!StringHelper.IsNullOrEmpty(SocieteDocument.Dossier.Entreprise
                        .NrTvaIntracommunautaire))
                    {
                        strTVAIntracommunautaire = SocieteDocument.Dossier.Entreprise.NrTvaIntracommunautaire;
                    }
                }
                nomFichierGenere = DonnerNomFichierGenere(SocieteDocument.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, strTVAIntracommunautaire);
            }
            // Files go into a subfolder named from the client code and the header ParamClient's
            // PEC address. CreateDirectory does nothing when the folder exists, and File.Create
            // overwrites a file with the same name, as happens when a counter value is reused.
            var dossierClientPath = Path.Combine(_dossier, DonnerNomSousDossierClient(ClientDocument.Code, ParamClient.AdressePEC));
            Directory.CreateDirectory(dossierClientPath);
            var cheminFichierGenere = Path.Combine(dossierClientPath, nomFichierGenere);
            using (Stream stream = File.Create(cheminFichierGenere))
            {
                fatturaXmlSerializer.Serialize(stream, fatturaElettronica);
            }
            return cheminFichierGenere;
        }

        /// <summary>
        /// The name joins country, identifier and counter: IT, 123 and counter 10 give
        /// IT123_0000A.xml.
        /// </summary>
        internal string DonnerNomFichierGenere(string codePays, string identifiantFiscal)
        {
            return string.Format(DocumentFormatProvider, "{0}{1}_{2}.xml", codePays,
                identifiantFiscal,
                _compteur);
        }

        /// <summary>
        /// Client code and PEC address separated by a space; a null address leaves a trailing
        /// space.
        /// </summary>
        internal string DonnerNomSousDossierClient(string code, string adresseMail)
        {
            return string.Format(DocumentFormatProvider, "{0} {1}", code, adresseMail);
        }

        #region Méthodes d'encodage (publiques parce qu'utiles dans la preview de paramétrage)

        /// <summary>
        /// Writes i in base 36 into five characters padded on the left with '0', filling from the
        /// right. For example, 1000 is 27×36+28, giving "000RS". Zero or negative input stays
        /// "00000". Values of 36^5 (60,466,176) or more need a sixth digit, so the index goes below
        /// zero and IndexOutOfRangeException is thrown.
        /// </summary>
        internal static string FormaterBase36(int i)
        {
            // exemple whikopedia : https://fr.wikipedia.org/wiki/Base_36
            // Exemple :  (compteur)
            //  1000000   =>   LFLS
            //   100000   =>    255S
            //    10000   =>     7PS
            //     1000   =>      RS
            //      100   =>       2S
            //       10   =>        A
            //        1   =>        1

            var chiffreEnLettres = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            var sb = "00000".ToCharArray();
            var curPos = sb.Length;
            while (i > 0)
            {
                sb[--curPos] = chiffreEnLettres[i % chiffreEnLettres.Length];
                i /= chiffreEnLettres.Length;
            }
            return new string(sb);
        }

        /// <summary>
        /// Must be called before Complete, because both the header and the file name read the
        /// encoded value.
        /// </summary>
        public void SetCompteur(int compteur)
        {
            _compteur = FormaterBase36(compteur);
        }

        /// <summary>
        /// These setters store on the current body writer only. They must be repeated for every
        /// document because EnregistrerDocument replaces that writer.
        /// </summary>
        public void SetTaxeRitenuta(DocumentTaxe taxeRitenuta)
        {
            BodyWriter.TaxeRitenuta = taxeRitenuta;
        }

        public void SetParamTaxeRitenuta(ParamDocItalieTaxe paramTaxeRitenuta)
        {
            BodyWriter.ParamTaxeRitenuta = paramTaxeRitenuta;
        }

        /// <summary>
        /// Null omits DatiBollo, while zero still writes a stamp duty block.
        /// </summary>
        public void SetMontantBollo(decimal? montantBollo)
        {
            BodyWriter.MontantBollo = montantBollo;
        }

        public void SetDocument(DocumentBase document)
        {
            BodyWriter.Document = document;
        }

        public void SetParamDocument(ParamDocItalieDocument paramDocument)
        {
            BodyWriter.ParamDocument = paramDocument;
        }

        /// <summary>
        /// A null carrier omits the transport data.
        /// </summary>
        public void SetTransporteur(Transporteur transporteur)
        {
            BodyWriter.Transporteur = transporteur;
        }

        public void SetIBAN(string iBAN)
        {
            BodyWriter.IBAN = iBAN;
        }

        public void SetBIC(string bIC)
        {
            BodyWriter.BIC = bIC;
        }

        public void SetParamReglement(ParamDocItalieReglement paramReglement)
        {
            BodyWriter.ParamReglement = paramReglement;
        }

        /// <summary>
        /// Sets only the body writer's client parameters: the article, delivery-place, supplier and
        /// point-of-sale labels. The header's ParamClient property is separate. Call this before
        /// adding article lines, which read it immediately.
        /// </summary>
        public void SetParamClient(ParamDocItalieClient paramClient)
        {
            BodyWriter.ParamClient = paramClient;
        }

        /// <summary>
        /// A null or empty list omits the payment data for this document.
        /// </summary>
        public void SetListeMontantReglement(IList<ReglementEcheance> listeMontantReglement)
        {
            BodyWriter.ListeMontantReglement = listeMontantReglement;
        }

        /// <summary>
        /// Queued contributions are converted when the document is saved. A contribution with a
        /// zero VAT rate needs paramTva with a nature.
        /// </summary>
        public void AjouterTaxeCassaProfessionale(DocumentTaxe taxe, ParamDocItalieTaxe paramTaxe, ParamDocItalieTVA paramTva)
        {
            BodyWriter.ListeTaxeCassaProfessionale.Enqueue(new TaxeCassaProfessionnale
            {
                ParamTaxeCassaProfessionale = paramTaxe,
                ParamTvaCassaProfessionale = paramTva,
                TaxeCassaProfessionale = taxe
            });
        }

        /// <summary>
        /// A CIG comment carries only a designation, which becomes CodiceCIG.
        /// </summary>
        public void AjouterCommentaireCIG(string designation)
        {
            BodyWriter.ListeCommentaireCIG.Enqueue(new DocumentCommentaire
            {
                Designation = designation
            });
        }

        /// <summary>
        /// The designation must follow the identifier-hyphen-dd/MM/yyyy pattern parsed at save
        /// time. The code only appears in the error raised for a bad format.
        /// </summary>
        public void AjouterCommentaireFattureCollate(string code, string designation)
        {
            BodyWriter.ListeCommentaireFattureCollegate.Enqueue(new DocumentCommentaire
            {
                Code = code,
                Designation = designation
            });
        }

        /// <summary>
        /// Company and customer GLNs share one queue and keep their relative order in
        /// DatiRicezione.
        /// </summary>
        public void AjouterGlnSocieteDatiRicezione(string gln)
        {
            var gLn = new DocumentGln { GlnSociete = gln };
            BodyWriter.ListeGlnDatiRicezione.Enqueue(gLn);
        }

        public void AjouterGlnClientDatiRicezione(string gln)
        {
            var gLn = new DocumentGln { GlnLivraisonClient = gln };
            BodyWriter.ListeGlnDatiRicezione.Enqueue(gLn);
        }

        /// <summary>
        /// numerosLignesConcernees is stored by reference and later written as
        /// RiferimentoNumeroLinea.
        /// </summary>
        public void AjouterLivraisonOrigine(string nrDoc, DateTime dtLivraison, string[] numerosLignesConcernees)
        {
            BodyWriter.ListeLivraisonOrigine.Enqueue(new DocumentLivraisonOrigine
            {
                Nr = nrDoc,
                Dt = dtLivraison,
                NumerosLignesConcernees = numerosLignesConcernees
            });
        }

        /// <summary>
        /// Converted immediately, so Document, the body ParamClient and any withholding tax must
        /// already be set for this document.
        /// </summary>
        public void AjouterLigneArticleCommercialisable(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva, Lanlavik.GC.GestionCom.Produits.Produit article, DocumentDetailAutre detailAutre, Lanlavik.GC.GestionCom.Tiers.Tiers tiersLiv)
        {
            BodyWriter.ListeDettaglioLinee.Enqueue(BodyWriter.CreerElementDettaglioLinee(ligne, tva, paramTva, article, detailAutre, tiersLiv));
        }

        /// <summary>
        /// Also converted immediately. Its line number depends on the article lines added before
        /// it.
        /// </summary>
        public void AjouterLigneFraisTransport(DocumentDetailBase ligne, TaxeValeurAjoutee tva, ParamDocItalieTVA paramTva)
        {
            BodyWriter.ListeDettaglioLinee.Enqueue(BodyWriter.CreerElementDettaglioLineeFraisTransport(ligne, tva, paramTva));
        }

        /// <summary>
        /// Null or empty designations are dropped, so Causale never holds empty entries.
        /// </summary>
        public void AjouterLigneCommentaireAutre(string designation)
        {
            if (!string.IsNullOrEmpty(designation))
            {
                BodyWriter.ListeCommentaireAutre.Enqueue(designation);
            }
        }

        /// <summary>
        /// VAT summary rows are converted immediately and do not depend on other per-document
        /// settings.
        /// </summary>
        public void AjouterDocumentTva(DocumentTVA tva, ParamDocItalieTVA paramTva)
        {
            BodyWriter.ListeDatiRiepilogo.Enqueue(DocItalieBodyWriter.CreerElementDatiRiepilogo(tva, paramTva));
        }
        #endregion

        #region Has

        /// <summary>
        /// Retourne true si un document existe
        /// </summary>
        public bool HasDocument()
        {
            // Counts only bodies kept by EnregistrerDocument, not the document still being
            // prepared.
            return _listeBody.Any();
        }


        #endregion

        #region Classes internes

        /// <summary>
        /// Delivery note reference waiting in the body writer's queue until the document is saved.
        /// </summary>
        internal class DocumentLivraisonOrigine
        {
            internal string Nr { get; set; }

            internal DateTime Dt { get; set; }

            internal string[] NumerosLignesConcernees { get; set; }
        }

        /// <summary>
        /// Groups a fund contribution with its tax parameter and the VAT parameter that supplies
        /// its nature.
        /// </summary>
        internal class TaxeCassaProfessionnale
        {
            internal DocumentTaxe TaxeCassaProfessionale { get; set; }

            internal ParamDocItalieTaxe ParamTaxeCassaProfessionale { get; set; }

            internal ParamDocItalieTVA ParamTvaCassaProfessionale { get; set; }
        }

        /// <summary>
        /// Comment carrier for CIG and linked-invoice entries.
        /// </summary>
        internal class DocumentCommentaire
        {
            public string Code { get; set; }

            public decimal Montant { get; set; }

            public string Designation { get; set; }
        }

        /// <summary>
        /// Each Ajouter*DatiRicezione method sets only one of these two GLNs.
        /// </summary>
        internal class DocumentGln
        {
            public string GlnLivraisonClient { get; set; }

            public string GlnSociete { get; set; }
        }

        #endregion
    }
}
