// Generated-code stand-in: the types that xsd.exe generates from the public FatturaPA invoice schema
// (namespace v1.2), limited to the types and members that DocItalieWriterV12 sets and reads; 1.cs holds the rest.
using System;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.V12
{
    using static FatturaPANamespace;

    internal static class FatturaPANamespace
    {
        internal const string Ns = "http://ivaservizi.agenziaentrate.gov.it/docs/xsd/fatture/v1.2";
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    [XmlRoot("FatturaElettronica", Namespace = Ns, IsNullable = false)]
    public partial class FatturaElettronicaType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public FatturaElettronicaHeaderType FatturaElettronicaHeader { get; set; }
        [XmlElement("FatturaElettronicaBody", Form = XmlSchemaForm.Unqualified)] public FatturaElettronicaBodyType[] FatturaElettronicaBody { get; set; }
        [XmlAttribute] public FormatoTrasmissioneType versione { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class FatturaElettronicaHeaderType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiTrasmissioneType DatiTrasmissione { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public CedentePrestatoreType CedentePrestatore { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public CessionarioCommittenteType CessionarioCommittente { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TerzoIntermediarioSoggettoEmittenteType TerzoIntermediarioOSoggettoEmittente { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public SoggettoEmittenteType SoggettoEmittente { get; set; }
        [XmlIgnore] public bool SoggettoEmittenteSpecified { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiTrasmissioneType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IdFiscaleType IdTrasmittente { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string ProgressivoInvio { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public FormatoTrasmissioneType FormatoTrasmissione { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceDestinatario { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public ContattiTrasmittenteType ContattiTrasmittente { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string PECDestinatario { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class IdFiscaleType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string IdPaese { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string IdCodice { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class ContattiTrasmittenteType
    {
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class CedentePrestatoreType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiAnagraficiCedenteType DatiAnagrafici { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IndirizzoType Sede { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IscrizioneREAType IscrizioneREA { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiAnagraficiCedenteType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IdFiscaleType IdFiscaleIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceFiscale { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public AnagraficaType Anagrafica { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public RegimeFiscaleType RegimeFiscale { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class AnagraficaType
    {
        [XmlElement("Cognome", typeof(string), Form = XmlSchemaForm.Unqualified), XmlElement("Denominazione", typeof(string), Form = XmlSchemaForm.Unqualified), XmlElement("Nome", typeof(string), Form = XmlSchemaForm.Unqualified), XmlChoiceIdentifier("ItemsElementName")] public string[] Items { get; set; }
        [XmlElement("ItemsElementName"), XmlIgnore] public ItemsChoiceType[] ItemsElementName { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Titolo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodEORI { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns, IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        Cognome, Denominazione, Nome,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class IndirizzoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Indirizzo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CAP { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Comune { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Provincia { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Nazione { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class IscrizioneREAType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Ufficio { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string NumeroREA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal CapitaleSociale { get; set; }
        [XmlIgnore] public bool CapitaleSocialeSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public SocioUnicoType SocioUnico { get; set; }
        [XmlIgnore] public bool SocioUnicoSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public StatoLiquidazioneType StatoLiquidazione { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class CessionarioCommittenteType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiAnagraficiCessionarioType DatiAnagrafici { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IndirizzoType Sede { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiAnagraficiCessionarioType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IdFiscaleType IdFiscaleIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceFiscale { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public AnagraficaType Anagrafica { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class TerzoIntermediarioSoggettoEmittenteType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiAnagraficiTerzoIntermediarioType DatiAnagrafici { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiAnagraficiTerzoIntermediarioType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IdFiscaleType IdFiscaleIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public AnagraficaType Anagrafica { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class FatturaElettronicaBodyType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiGeneraliType DatiGenerali { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiBeniServiziType DatiBeniServizi { get; set; }
        [XmlElement("DatiPagamento", Form = XmlSchemaForm.Unqualified)] public DatiPagamentoType[] DatiPagamento { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiGeneraliType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiGeneraliDocumentoType DatiGeneraliDocumento { get; set; }
        [XmlElement("DatiOrdineAcquisto", Form = XmlSchemaForm.Unqualified)] public DatiDocumentiCorrelatiType[] DatiOrdineAcquisto { get; set; }
        [XmlElement("DatiRicezione", Form = XmlSchemaForm.Unqualified)] public DatiDocumentiCorrelatiType[] DatiRicezione { get; set; }
        [XmlElement("DatiFattureCollegate", Form = XmlSchemaForm.Unqualified)] public DatiDocumentiCorrelatiType[] DatiFattureCollegate { get; set; }
        [XmlElement("DatiDDT", Form = XmlSchemaForm.Unqualified)] public DatiDDTType[] DatiDDT { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiTrasportoType DatiTrasporto { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiGeneraliDocumentoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TipoDocumentoType TipoDocumento { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Divisa { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")] public System.DateTime Data { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Numero { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiRitenutaType DatiRitenuta { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiBolloType DatiBollo { get; set; }
        [XmlElement("DatiCassaPrevidenziale", Form = XmlSchemaForm.Unqualified)] public DatiCassaPrevidenzialeType[] DatiCassaPrevidenziale { get; set; }
        [XmlElement("ScontoMaggiorazione", Form = XmlSchemaForm.Unqualified)] public ScontoMaggiorazioneType[] ScontoMaggiorazione { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImportoTotaleDocumento { get; set; }
        [XmlIgnore] public bool ImportoTotaleDocumentoSpecified { get; set; }
        [XmlElement("Causale", Form = XmlSchemaForm.Unqualified)] public string[] Causale { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiRitenutaType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TipoRitenutaType TipoRitenuta { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImportoRitenuta { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal AliquotaRitenuta { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public CausalePagamentoType CausalePagamento { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiBolloType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public BolloVirtualeType BolloVirtuale { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImportoBollo { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiCassaPrevidenzialeType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TipoCassaType TipoCassa { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal AlCassa { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImportoContributoCassa { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal AliquotaIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public NaturaType Natura { get; set; }
        [XmlIgnore] public bool NaturaSpecified { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class ScontoMaggiorazioneType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TipoScontoMaggiorazioneType Tipo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal Percentuale { get; set; }
        [XmlIgnore] public bool PercentualeSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal Importo { get; set; }
        [XmlIgnore] public bool ImportoSpecified { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiDocumentiCorrelatiType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string IdDocumento { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")] public System.DateTime Data { get; set; }
        [XmlIgnore] public bool DataSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string NumItem { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceCIG { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiDDTType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string NumeroDDT { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")] public System.DateTime DataDDT { get; set; }
        [XmlElement("RiferimentoNumeroLinea", Form = XmlSchemaForm.Unqualified, DataType = "integer")] public string[] RiferimentoNumeroLinea { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiTrasportoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public DatiAnagraficiVettoreType DatiAnagraficiVettore { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "integer")] public string NumeroColli { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal PesoLordo { get; set; }
        [XmlIgnore] public bool PesoLordoSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal PesoNetto { get; set; }
        [XmlIgnore] public bool PesoNettoSpecified { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiAnagraficiVettoreType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public IdFiscaleType IdFiscaleIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceFiscale { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public AnagraficaType Anagrafica { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiBeniServiziType
    {
        [XmlElement("DettaglioLinee", Form = XmlSchemaForm.Unqualified)] public DettaglioLineeType[] DettaglioLinee { get; set; }
        [XmlElement("DatiRiepilogo", Form = XmlSchemaForm.Unqualified)] public DatiRiepilogoType[] DatiRiepilogo { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DettaglioLineeType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "integer")] public string NumeroLinea { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public TipoCessionePrestazioneType TipoCessionePrestazione { get; set; }
        [XmlIgnore] public bool TipoCessionePrestazioneSpecified { get; set; }
        [XmlElement("CodiceArticolo", Form = XmlSchemaForm.Unqualified)] public CodiceArticoloType[] CodiceArticolo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string Descrizione { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal Quantita { get; set; }
        [XmlIgnore] public bool QuantitaSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string UnitaMisura { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal PrezzoUnitario { get; set; }
        [XmlElement("ScontoMaggiorazione", Form = XmlSchemaForm.Unqualified)] public ScontoMaggiorazioneType[] ScontoMaggiorazione { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal PrezzoTotale { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal AliquotaIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public RitenutaType Ritenuta { get; set; }
        [XmlIgnore] public bool RitenutaSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public NaturaType Natura { get; set; }
        [XmlIgnore] public bool NaturaSpecified { get; set; }
        [XmlElement("AltriDatiGestionali", Form = XmlSchemaForm.Unqualified)] public AltriDatiGestionaliType[] AltriDatiGestionali { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class CodiceArticoloType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceTipo { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string CodiceValore { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class AltriDatiGestionaliType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string TipoDato { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string RiferimentoTesto { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiRiepilogoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal AliquotaIVA { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public NaturaType Natura { get; set; }
        [XmlIgnore] public bool NaturaSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImponibileImporto { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal Imposta { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public EsigibilitaIVAType EsigibilitaIVA { get; set; }
        [XmlIgnore] public bool EsigibilitaIVASpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string RiferimentoNormativo { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DatiPagamentoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public CondizioniPagamentoType CondizioniPagamento { get; set; }
        [XmlElement("DettaglioPagamento", Form = XmlSchemaForm.Unqualified)] public DettaglioPagamentoType[] DettaglioPagamento { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public partial class DettaglioPagamentoType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public ModalitaPagamentoType ModalitaPagamento { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")] public System.DateTime DataScadenzaPagamento { get; set; }
        [XmlIgnore] public bool DataScadenzaPagamentoSpecified { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public decimal ImportoPagamento { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string IBAN { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)] public string BIC { get; set; }
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum SoggettoEmittenteType
    {
        TZ,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum RegimeFiscaleType
    {
        RF01, RF02, RF04, RF05, RF06, RF07, RF08, RF09, RF10, RF11, RF12, RF13, RF14, RF15, RF16, RF17, RF18, RF19,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum SocioUnicoType
    {
        SU, SM,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum StatoLiquidazioneType
    {
        LS, LN,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum TipoRitenutaType
    {
        RT01, RT02,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum TipoCassaType
    {
        TC01, TC02, TC03, TC04, TC05, TC06, TC07, TC08, TC09, TC10, TC11, TC12, TC13, TC14, TC15, TC16, TC17, TC18, TC19, TC20, TC21, TC22,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum NaturaType
    {
        N1, N2, N3, N4, N5, N6, N7,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum TipoDocumentoType
    {
        TD01, TD04, TD06,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum ModalitaPagamentoType
    {
        MP01, MP02, MP03, MP04, MP05, MP06, MP07, MP08, MP09, MP10, MP11, MP12, MP13, MP14, MP15, MP16, MP17, MP18, MP19, MP20, MP21, MP22,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum TipoScontoMaggiorazioneType
    {
        SC,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum TipoCessionePrestazioneType
    {
        SC, PR, AB, AC,
    }

    [GeneratedCode("xsd", "4.0.30319.33440"), Serializable, XmlType(Namespace = Ns)]
    public enum RitenutaType
    {
        SI,
    }
}
