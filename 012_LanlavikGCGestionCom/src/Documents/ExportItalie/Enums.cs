/*
 * Declares int-backed enums for the ExportItalie namespace: one plain enum of settings steps, and
 * value sets whose members mostly carry EnumMember and an EnumValueDescription with two equal
 * strings, most often the member name. Every enum but the first also has an EnumDescription naming
 * a key under ReferenceResources.GCGestCom. In every enum the values run contiguously from zero:
 * members without a number take the previous value plus one, and the members given a number
 * continue that count. Inserting or moving a member shifts every implicit value after it, and C#
 * accepts two members with the same value, so a shifted member can silently land on a numbered one
 * and become its alias.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Tools.IP.GC;
using Lanlavik.GC.GestionCom.Documents.GSD_Document;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
  #region ExportItalie - ServiceFiscaleItalie.Tables

  #region AIT_PARAM_XML_ITALIE

  /// <summary>
  /// This enum has no EnumDescription or EnumValueDescription, so its members are known only by
  /// name and position. ParamArticles is 0 and each following member adds one, which makes
  /// SelectionArticles 35, just before the numbered EtapePFormatFichierXmlItalie = 36. Inserting a
  /// member above SelectionArticles would push it to 36 and make it an alias of
  /// EtapePFormatFichierXmlItalie.
  /// </summary>
  public enum EtapeCreationParamDocItalieEnum
  {
    ParamArticles,
    ParamClients,
    ParamDocuments,
    ParamGenerationXml,
    ParamMandataires,
    ParamReglements,
    ParamSocietes,
    ParamTaxes,
    ParamTVA,
    // no file shows its code
    ParamArticleCommentaire,
    ParamDocumentAGenererAuMandataire,
    ListeDocumentAGenerer,
    ParamSocieteEtape1,
      // named by callers; no file shows its code
      ClientArticle,
      ClientPayeur,
      CreationMandataire,
      CreationTVA,
      DocumentTaxe,
      Etape2,
      Etape6,
      Etape8,
      GenererFichierXml,
      /// <summary>
      /// IDLE takes 22 by position like the members around it. Because it is not zero, a
      /// default-initialized field of this type reads as ParamArticles, not IDLE.
      /// </summary>
      IDLE,
      Mandataires,
      ModeReglement,
      ParamDocGenerale,
      ParamDocReenvoi,
      ParamDocTVA,
      ParametrageArticles,
      ParametrageClients,
      ParametrageDocuments,
      ParametrageEtablissements,
      ParametrageSocietes,
      ParametrageTVA,
      ReglementTaxe,
      SelectionArticles,
      // named by the settings screen as its first step (the XML file's format); no file shows its code
      EtapePFormatFichierXmlItalie = 36,
  }

  #endregion AIT_PARAM_XML_ITALIE

  #endregion ExportItalie - ServiceFiscaleItalie.Tables

  #region ExportItalie - Fichier XML
  /// <summary>
  /// Type de modalité de paiement enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITAModalitePaiement")]
  public enum ITAModalitePaiementEnum
  {
    /// <summary>
    /// Values run from 0 for MP01 up to 22 for MP23, each one below the number in the member's
    /// name. MP01 is therefore the value a default-initialized field holds.
    /// </summary>
    [EnumMember][EnumValueDescription("MP01", "MP01")]
    MP01 = 0,

    [EnumMember][EnumValueDescription("MP02", "MP02")]
    MP02 = 1,

    [EnumMember][EnumValueDescription("MP03", "MP03")]
    MP03 = 2,

    [EnumMember][EnumValueDescription("MP04", "MP04")]
    MP04 = 3,

    [EnumMember][EnumValueDescription("MP05", "MP05")]
    MP05 = 4,

    [EnumMember][EnumValueDescription("MP06", "MP06")]
    MP06 = 5,

    [EnumMember][EnumValueDescription("MP07", "MP07")]
    MP07 = 6,

    [EnumMember][EnumValueDescription("MP08", "MP08")]
    MP08 = 7,

    [EnumMember][EnumValueDescription("MP09", "MP09")]
    MP09 = 8,

    [EnumMember][EnumValueDescription("MP10", "MP10")]
    MP10 = 9,

    [EnumMember][EnumValueDescription("MP11", "MP11")]
    MP11 = 10,

    [EnumMember][EnumValueDescription("MP12", "MP12")]
    MP12 = 11,

    [EnumMember][EnumValueDescription("MP13", "MP13")]
    MP13 = 12,

    [EnumMember][EnumValueDescription("MP14", "MP14")]
    MP14 = 13,

    [EnumMember][EnumValueDescription("MP15", "MP15")]
    MP15 = 14,

    [EnumMember][EnumValueDescription("MP16", "MP16")]
    MP16 = 15,

    [EnumMember][EnumValueDescription("MP17", "MP17")]
    MP17 = 16,

    [EnumMember][EnumValueDescription("MP18", "MP18")]
    MP18 = 17,

    [EnumMember][EnumValueDescription("MP19", "MP19")]
    MP19 = 18,

    [EnumMember][EnumValueDescription("MP20", "MP20")]
    MP20 = 19,

    [EnumMember][EnumValueDescription("MP21", "MP21")]
    MP21 = 20,

    [EnumMember][EnumValueDescription("MP22", "MP22")]
    MP22 = 21,

    /// <summary>
    /// PP2, listed below without a number, takes 23 from this member; any member inserted between
    /// them would move PP2 to 24.
    /// </summary>
    [EnumMember][EnumValueDescription("MP23", "MP23")]
    MP23 = 22,
    // no file shows its code
    [EnumMember][EnumValueDescription("PP2", "PP2")]
    PP2
  }

  /// <summary>
  /// Type de nombre au membre directeur enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITANombreMembreDirecteur")]
  public enum ITANombreMembreDirecteurEnum
  {
    /// <summary>
    /// SM is 0, so a default-initialized field of this type reads as SM.
    /// </summary>
    [EnumMember][EnumValueDescription("SM", "SM")]
    SM = 0,

    [EnumMember][EnumValueDescription("SU", "SU")]
    SU = 1
  }

  /// <summary>
  /// Type d'action à réaliser enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeActionARealiser")]
  public enum ITATypeActionARealiserEnum
  {
    /// <summary>
    /// DETRA to NONGE are numbered 0 to 3. The three members after NONGE have no number and take 4,
    /// 5 and 6 in order, and the numbered AEnvoyer = 7 continues right after them.
    /// </summary>
    [EnumMember][EnumValueDescription("DETRA", "DETRA")]
    DETRA = 0,

    [EnumMember][EnumValueDescription("GENOM", "GENOM")]
    GENOM = 1,

    [EnumMember][EnumValueDescription("TTARD", "TTARD")]
    TTARD = 2,

    // Dans les XSD, NONGE (état "Nothing to completed") à été mise en obligatoire dans le choix d'un type d'action à réaliser,
    // donc choix obligatoire dans le logiciel pour éviter soucis hors AIS
    // ATTENTION ! - Valeur masquée dans le lookup - La saisir uniquement par le bouton de génération en masse
    [EnumMember][EnumValueDescription("NONGE", "NONGE", VisibleInLookup = false)]
    NONGE = 3,
    // no file shows its code
    [EnumMember][EnumValueDescription("JamaisGenerer", "JamaisGenerer")]
    JamaisGenerer,
    /// <summary>
    /// This member takes 5 as the second implicit value after NONGE. Its code string is its full
    /// name, unlike the five-letter codes above.
    /// </summary>
    [EnumMember][EnumValueDescription("ResendreEtErreurEnteteEn3", "ResendreEtErreurEnteteEn3")]
    ResendreEtErreurEnteteEn3,
    [EnumMember][EnumValueDescription("ExporterImagesDejaEnvoyees", "ExporterImagesDejaEnvoyees")]
    ExporterImagesDejaEnvoyees,
      // named by callers; no file shows its code
      AEnvoyer = 7,
      /// <summary>
      /// The numbered members from AEnvoyer to TelechargerXML carry neither EnumMember nor
      /// EnumValueDescription, so code that reads those attributes finds nothing on them.
      /// </summary>
      ANonTraiter = 8,
      ATraiter = 9,
      NePasGenerer = 10,
      /// <summary>
      /// C# allows the accented letters in this identifier, but a lookup by name such as Enum.Parse
      /// must match them exactly. TelechargerXML below is spelled without accents.
      /// </summary>
      TéléchargerImprimer = 11,
      // named by callers; no file shows its code
      TelechargerXML = 12,
  }

  /// <summary>
  /// Type de code CPR enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeCodeCPR")]
  public enum ITATypeCodeCPREnum
  {
    /// <summary>
    /// Values run from 0 for TC01 to 21 for TC22, each one below the number in the member's name.
    /// </summary>
    [EnumMember][EnumValueDescription("TC01", "TC01")]
    TC01 = 0,

    [EnumMember][EnumValueDescription("TC02", "TC02")]
    TC02 = 1,

    [EnumMember][EnumValueDescription("TC03", "TC03")]
    TC03 = 2,

    [EnumMember][EnumValueDescription("TC04", "TC04")]
    TC04 = 3,

    [EnumMember][EnumValueDescription("TC05", "TC05")]
    TC05 = 4,

    [EnumMember][EnumValueDescription("TC06", "TC06")]
    TC06 = 5,

    [EnumMember][EnumValueDescription("TC07", "TC07")]
    TC07 = 6,

    [EnumMember][EnumValueDescription("TC08", "TC08")]
    TC08 = 7,

    [EnumMember][EnumValueDescription("TC09", "TC09")]
    TC09 = 8,

    [EnumMember][EnumValueDescription("TC10", "TC10")]
    TC10 = 9,

    [EnumMember][EnumValueDescription("TC11", "TC11")]
    TC11 = 10,

    [EnumMember][EnumValueDescription("TC12", "TC12")]
    TC12 = 11,

    [EnumMember][EnumValueDescription("TC13", "TC13")]
    TC13 = 12,

    [EnumMember][EnumValueDescription("TC14", "TC14")]
    TC14 = 13,

    [EnumMember][EnumValueDescription("TC15", "TC15")]
    TC15 = 14,

    [EnumMember][EnumValueDescription("TC16", "TC16")]
    TC16 = 15,

    [EnumMember][EnumValueDescription("TC17", "TC17")]
    TC17 = 16,

    [EnumMember][EnumValueDescription("TC18", "TC18")]
    TC18 = 17,

    [EnumMember][EnumValueDescription("TC19", "TC19")]
    TC19 = 18,

    [EnumMember][EnumValueDescription("TC20", "TC20")]
    TC20 = 19,

    [EnumMember][EnumValueDescription("TC21", "TC21")]
    TC21 = 20,

    [EnumMember][EnumValueDescription("TC22", "TC22")]
    TC22 = 21
  }

  /// <summary>
  /// Type de code RIT enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeCodeRIT")]
  public enum ITATypeCodeRITEnum
  {
    /// <summary>
    /// Member names double as their code strings. The letters skip F, J and K, so from G on the
    /// value no longer follows the letter's place in the alphabet: G is 5.
    /// </summary>
    [EnumMember][EnumValueDescription("A", "A")]
    A = 0,

    [EnumMember][EnumValueDescription("B", "B")]
    B = 1,

    [EnumMember][EnumValueDescription("C", "C")]
    C = 2,

    [EnumMember][EnumValueDescription("D", "D")]
    D = 3,

    [EnumMember][EnumValueDescription("E", "E")]
    E = 4,

    [EnumMember][EnumValueDescription("G", "G")]
    G = 5,

    [EnumMember][EnumValueDescription("H", "H")]
    H = 6,

    [EnumMember][EnumValueDescription("I", "I")]
    I = 7,

    [EnumMember][EnumValueDescription("L", "L")]
    L = 8,

    /// <summary>
    /// Suffixed members such as L1, M1, M2, O1 and V1 each hold their own value, placed right after
    /// their base letter, so every later letter moves up: M follows L1 at 10.
    /// </summary>
    [EnumMember][EnumValueDescription("L1", "L1")]
    L1 = 9,

    [EnumMember][EnumValueDescription("M", "M")]
    M = 10,

    [EnumMember][EnumValueDescription("M1", "M1")]
    M1 = 11,

    [EnumMember][EnumValueDescription("M2", "M2")]
    M2 = 12,

    [EnumMember][EnumValueDescription("N", "N")]
    N = 13,

    [EnumMember][EnumValueDescription("O", "O")]
    O = 14,

    [EnumMember][EnumValueDescription("O1", "O1")]
    O1 = 15,

    [EnumMember][EnumValueDescription("P", "P")]
    P = 16,

    [EnumMember][EnumValueDescription("Q", "Q")]
    Q = 17,

    [EnumMember][EnumValueDescription("R", "R")]
    R = 18,

    [EnumMember][EnumValueDescription("S", "S")]
    S = 19,

    [EnumMember][EnumValueDescription("T", "T")]
    T = 20,

    [EnumMember][EnumValueDescription("U", "U")]
    U = 21,

    [EnumMember][EnumValueDescription("V", "V")]
    V = 22,

    [EnumMember][EnumValueDescription("V1", "V1")]
    V1 = 23,

    [EnumMember][EnumValueDescription("W", "W")]
    W = 24,

    [EnumMember][EnumValueDescription("X", "X")]
    X = 25,

    [EnumMember][EnumValueDescription("Y", "Y")]
    Y = 26,

    /// <summary>
    /// Z closes the numbered run at 27. The five members below have no number and take 28 for
    /// Art18_Ordinaria through 32 for AltriRedditi_PF, with their names as their code strings.
    /// </summary>
    [EnumMember][EnumValueDescription("Z", "Z")]
    Z = 27,
    // no file shows its code
    [EnumMember][EnumValueDescription("Art18_Ordinaria", "Art18_Ordinaria")]
    Art18_Ordinaria,
    [EnumMember][EnumValueDescription("Art17_Retribative", "Art17_Retribative")]
    Art17_Retribative,
    [EnumMember][EnumValueDescription("Art17_Consulenza", "Art17_Consulenza")]
    Art17_Consulenza,
    [EnumMember][EnumValueDescription("Art16_Pensioni", "Art16_Pensioni")]
    Art16_Pensioni,
    [EnumMember][EnumValueDescription("AltriRedditi_PF", "AltriRedditi_PF")]
    AltriRedditi_PF
  }

  /// <summary>
  /// Type de commentaire enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeCommentaire")]
  public enum ITATypeCommentaireEnum
  {
    /// <summary>
    /// The seven three-letter members take 0 to 6. The members numbered from Acconto = 7 on carry
    /// no attributes and continue the count up to OtherLignes = 16.
    /// </summary>
    [EnumMember][EnumValueDescription("ACC", "ACC")]
    ACC = 0,

    [EnumMember][EnumValueDescription("ALT", "ALT")]
    ALT = 1,

    [EnumMember][EnumValueDescription("BIC", "BIC")]
    BIC = 2,

    [EnumMember][EnumValueDescription("BOL", "BOL")]
    BOL = 3,

    [EnumMember][EnumValueDescription("CIG", "CIG")]
    CIG = 4,

    [EnumMember][EnumValueDescription("CON", "CON")]
    CON = 5,

    [EnumMember][EnumValueDescription("IBA", "IBA")]
    IBA = 6,
      // named by callers; no file shows its code
      Acconto = 7,
      /// <summary>
      /// Bollo = 8 is a separate value from BOL = 3, as IBAN = 13 is from IBA = 6, so a comparison
      /// against one member of such a pair never matches the other.
      /// </summary>
      Bollo = 8,
      CommandeEnTete = 9,
      CommandePied = 10,
      Commentaire = 11,
      DocumentComection = 12,
      IBAN = 13,
      InformazioniBOLLO = 14,
      Other = 15,
      OtherLignes = 16,
  }

  /// <summary>
  /// Type de document à générer enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeDocumentAGenerer")]
  public enum ITATypeDocumentAGenererEnum
  {
    /// <summary>
    /// TD01 is 0 and so is the value a default-initialized field holds.
    /// </summary>
    [EnumMember][EnumValueDescription("TD01", "TD01")]
    TD01 = 0,

    [EnumMember][EnumValueDescription("TD02", "TD02")]
    TD02 = 1,

    [EnumMember][EnumValueDescription("TD03", "TD03")]
    TD03 = 2,

    [EnumMember][EnumValueDescription("TD04", "TD04")]
    TD04 = 3,

    [EnumMember][EnumValueDescription("TD05", "TD05")]
    TD05 = 4,

    [EnumMember][EnumValueDescription("TD06", "TD06")]
    TD06 = 5,

    /// <summary>
    /// Values follow declaration order, not the digits in the name: TD06 is 5 and TD16 comes next
    /// at 6, so a value cannot be computed from its code.
    /// </summary>
    [EnumMember][EnumValueDescription("TD16", "TD16")]
    TD16 = 6,

    [EnumMember][EnumValueDescription("TD17", "TD17")]
    TD17 = 7,

    [EnumMember][EnumValueDescription("TD18", "TD18")]
    TD18 = 8,

    [EnumMember][EnumValueDescription("TD19", "TD19")]
    TD19 = 9,

    [EnumMember][EnumValueDescription("TD20", "TD20")]
    TD20 = 10,

    [EnumMember][EnumValueDescription("TD21", "TD21")]
    TD21 = 11,

    [EnumMember][EnumValueDescription("TD22", "TD22")]
    TD22 = 12,

    [EnumMember][EnumValueDescription("TD23", "TD23")]
    TD23 = 13,

    [EnumMember][EnumValueDescription("TD24", "TD24")]
    TD24 = 14,

    [EnumMember][EnumValueDescription("TD25", "TD25")]
    TD25 = 15,

    [EnumMember][EnumValueDescription("TD26", "TD26")]
    TD26 = 16,

    [EnumMember][EnumValueDescription("TD27", "TD27")]
    TD27 = 17,

    // ATTENTION ! - Valeur masquée dans le lookup - La saisir uniquement par le bouton de génération en masse
    [EnumMember][EnumValueDescription("AU", "AU", VisibleInLookup = false)]
    AU = 18,
    // no file shows its code
    [EnumMember][EnumValueDescription("Rien", "Rien")]
    Rien,
    /// <summary>
    /// Rien has no number and follows AU = 18 at 19, so ActiveInvoice is 20. The implicit count
    /// runs from here to BarCode at 37, and the numbered Aucun = 38 continues it.
    /// </summary>
    [EnumMember][EnumValueDescription("ActiveInvoice", "ActiveInvoice")]
    ActiveInvoice,
    [EnumMember][EnumValueDescription("ActiveNote", "ActiveNote")]
    ActiveNote,
    [EnumMember][EnumValueDescription("ActiveInvoiceIntegration", "ActiveInvoiceIntegration")]
    ActiveInvoiceIntegration,
    [EnumMember][EnumValueDescription("ActiveNoteIntegration", "ActiveNoteIntegration")]
    ActiveNoteIntegration,
    [EnumMember][EnumValueDescription("SelfInvoice", "SelfInvoice")]
    SelfInvoice,
    [EnumMember][EnumValueDescription("SelfInvoiceReverseCharge", "SelfInvoiceReverseCharge")]
    SelfInvoiceReverseCharge,
    [EnumMember][EnumValueDescription("SelfInvoiceIntegration", "SelfInvoiceIntegration")]
    SelfInvoiceIntegration,
    [EnumMember][EnumValueDescription("Receipt", "Receipt")]
    Receipt,
    /// <summary>
    /// Like every implicit member here, PaSocialData uses its own name for both description
    /// strings; it sits at 28 by position.
    /// </summary>
    [EnumMember][EnumValueDescription("PaSocialData", "PaSocialData")]
    PaSocialData,
    [EnumMember][EnumValueDescription("PaSchedule", "PaSchedule")]
    PaSchedule,
    [EnumMember][EnumValueDescription("PaProfile", "PaProfile")]
    PaProfile,
    [EnumMember][EnumValueDescription("PaPersonStatus", "PaPersonStatus")]
    PaPersonStatus,
    [EnumMember][EnumValueDescription("PaPersonFile", "PaPersonFile")]
    PaPersonFile,
    [EnumMember][EnumValueDescription("PaPayrollRun", "PaPayrollRun")]
    PaPayrollRun,
    [EnumMember][EnumValueDescription("PaPayrollResult", "PaPayrollResult")]
    PaPayrollResult,
    [EnumMember][EnumValueDescription("PaPayrollNote", "PaPayrollNote")]
    PaPayrollNote,
    [EnumMember][EnumValueDescription("HTGeneric", "HTGeneric")]
    HTGeneric,
    /// <summary>
    /// BarCode at 37 is the last implicit value. Inserting any member above it would move it onto
    /// 38 and make it an alias of Aucun.
    /// </summary>
    [EnumMember][EnumValueDescription("BarCode", "BarCode")]
    BarCode,
      // named by callers; no file shows its code
      Aucun = 38,
      DocumentFactice = 39,
      /// <summary>
      /// The identifier is accented, so a match by name must use the é exactly.
      /// </summary>
      RelevéDeCompteCompta = 40,
  }

  /// <summary>
  /// Type de modalité d'éligibilité TVA enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeEligibiliteTVA")]
  public enum ITATypeEligibiliteTVAEnum
  {
    [EnumMember][EnumValueDescription("D", "D")]
    D = 0,

    [EnumMember][EnumValueDescription("I", "I")]
    I = 1,

    [EnumMember][EnumValueDescription("S", "S")]
    S = 2,
      // named by callers; no file shows its code
      SplitPaiement = 3,
  }

  /// <summary>
  /// Type de format de transmission enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeFormatTransmission")]
  public enum ITATypeFormatTransmissionEnum
  {
    /// <summary>
    /// Only two values exist. FPA12 is 0 and so is the default for a field of this type.
    /// </summary>
    [EnumMember][EnumValueDescription("FPA12", "FPA12")]
    FPA12 = 0,

    [EnumMember][EnumValueDescription("FPR12", "FPR12")]
    FPR12 = 1
  }


  /// <summary>
  /// Type de liquidation enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeLiquidation")]
  public enum ITATypeLiquidationEnum
  {
    /// <summary>
    /// Here the member names differ from their codes: NonEnLiquidation carries LN and Liquidation
    /// carries LS. Enum.Parse on "LN" therefore fails, since no member has that name, and a code
    /// must be matched through the attribute.
    /// </summary>
    [EnumMember][EnumValueDescription("LN", "LN")]
    NonEnLiquidation = 0,

    [EnumMember][EnumValueDescription("LS", "LS")]
    Liquidation = 1
  }

  /// <summary>
  /// Type de nature TVA enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeNatureTVA")]
  public enum ITATypeNatureTVAEnum
  {
    /// <summary>
    /// N1 to N7 take 0 to 6, and the two-digit codes follow from N21 = 7, so the values do not
    /// track the codes' digits.
    /// </summary>
    [EnumMember][EnumValueDescription("N1", "N1")]
    N1 = 0,

    [EnumMember][EnumValueDescription("N2", "N2")]
    N2 = 1,

    [EnumMember][EnumValueDescription("N3", "N3")]
    N3 = 2,

    [EnumMember][EnumValueDescription("N4", "N4")]
    N4 = 3,

    [EnumMember][EnumValueDescription("N5", "N5")]
    N5 = 4,

    [EnumMember][EnumValueDescription("N6", "N6")]
    N6 = 5,

    [EnumMember][EnumValueDescription("N7", "N7")]
    N7 = 6,

    [EnumMember][EnumValueDescription("N21", "N21")]
    N21 = 7,

    [EnumMember][EnumValueDescription("N22", "N22")]
    N22 = 8,

    [EnumMember][EnumValueDescription("N31", "N31")]
    N31 = 9,

    [EnumMember][EnumValueDescription("N32", "N32")]
    N32 = 10,

    [EnumMember][EnumValueDescription("N33", "N33")]
    N33 = 11,

    [EnumMember][EnumValueDescription("N34", "N34")]
    N34 = 12,

    [EnumMember][EnumValueDescription("N35", "N35")]
    N35 = 13,

    [EnumMember][EnumValueDescription("N36", "N36")]
    N36 = 14,

    [EnumMember][EnumValueDescription("N61", "N61")]
    N61 = 15,

    [EnumMember][EnumValueDescription("N62", "N62")]
    N62 = 16,

    [EnumMember][EnumValueDescription("N63", "N63")]
    N63 = 17,

    [EnumMember][EnumValueDescription("N64", "N64")]
    N64 = 18,

    [EnumMember][EnumValueDescription("N65", "N65")]
    N65 = 19,

    [EnumMember][EnumValueDescription("N66", "N66")]
    N66 = 20,

    [EnumMember][EnumValueDescription("N67", "N67")]
    N67 = 21,

    [EnumMember][EnumValueDescription("N68", "N68")]
    N68 = 22,

    /// <summary>
    /// N69 ends the numbered run at 23. Rien below has no number and takes 24.
    /// </summary>
    [EnumMember][EnumValueDescription("N69", "N69")]
    N69 = 23,
    // no file shows its code
    [EnumMember][EnumValueDescription("Rien", "Rien")]
    Rien
  }

  /// <summary>
  /// Type de régime fiscal enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeRegimeFiscal")]
  public enum ITATypeRegimeFiscalEnum
  {
    /// <summary>
    /// RF03 has no member, so from RF04 = 2 on each value is two below the number in the name,
    /// ending at RF19 = 17.
    /// </summary>
    [EnumMember][EnumValueDescription("RF01", "RF01")]
    RF01 = 0,

    [EnumMember][EnumValueDescription("RF02", "RF02")]
    RF02 = 1,

    [EnumMember][EnumValueDescription("RF04", "RF04")]
    RF04 = 2,

    [EnumMember][EnumValueDescription("RF05", "RF05")]
    RF05 = 3,

    [EnumMember][EnumValueDescription("RF06", "RF06")]
    RF06 = 4,

    [EnumMember][EnumValueDescription("RF07", "RF07")]
    RF07 = 5,

    [EnumMember][EnumValueDescription("RF08", "RF08")]
    RF08 = 6,

    [EnumMember][EnumValueDescription("RF09", "RF09")]
    RF09 = 7,

    [EnumMember][EnumValueDescription("RF10", "RF10")]
    RF10 = 8,

    [EnumMember][EnumValueDescription("RF11", "RF11")]
    RF11 = 9,

    [EnumMember][EnumValueDescription("RF12", "RF12")]
    RF12 = 10,

    [EnumMember][EnumValueDescription("RF13", "RF13")]
    RF13 = 11,

    [EnumMember][EnumValueDescription("RF14", "RF14")]
    RF14 = 12,

    [EnumMember][EnumValueDescription("RF15", "RF15")]
    RF15 = 13,

    [EnumMember][EnumValueDescription("RF16", "RF16")]
    RF16 = 14,

    [EnumMember][EnumValueDescription("RF17", "RF17")]
    RF17 = 15,

    [EnumMember][EnumValueDescription("RF18", "RF18")]
    RF18 = 16,

    [EnumMember][EnumValueDescription("RF19", "RF19")]
    RF19 = 17
  }

  /// <summary>
  /// Type de taxe enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.ITATypeTaxe")]
  public enum ITATypeTaxeEnum
  {
    /// <summary>
    /// RT01 to RT06 take 0 to 5 and CPR is 6. The members below without a number take 7 for NON
    /// through 13 for ALTRO, and Cassa = 14 continues after them.
    /// </summary>
    [EnumMember][EnumValueDescription("RT01", "RT01")]
    RT01 = 0,

    [EnumMember][EnumValueDescription("RT02", "RT02")]
    RT02 = 1,

    [EnumMember][EnumValueDescription("RT03", "RT03")]
    RT03 = 2,

    [EnumMember][EnumValueDescription("RT04", "RT04")]
    RT04 = 3,

    [EnumMember][EnumValueDescription("RT05", "RT05")]
    RT05 = 4,

    [EnumMember][EnumValueDescription("RT06", "RT06")]
    RT06 = 5,

    [EnumMember][EnumValueDescription("CPR", "CPR")]
    CPR = 6,
    // no file shows its code
    [EnumMember][EnumValueDescription("NON", "NON")]
    NON,
    [EnumMember][EnumValueDescription("IMPONIBILE", "IMPONIBILE")]
    IMPONIBILE,
    [EnumMember][EnumValueDescription("IMPOSTA", "IMPOSTA")]
    IMPOSTA,
    [EnumMember][EnumValueDescription("RITENUTA", "RITENUTA")]
    RITENUTA,
    [EnumMember][EnumValueDescription("SANZIONI", "SANZIONI")]
    SANZIONI,
    [EnumMember][EnumValueDescription("INTERESSI", "INTERESSI")]
    INTERESSI,
    [EnumMember][EnumValueDescription("ALTRO", "ALTRO")]
    ALTRO,
      // named by callers; no file shows its code
      Cassa = 14,
      ContributoAutriTasseOutel = 15,
      ContributoBenEssere = 16,
      ContributoIntegrativoOutel = 17,
      EmessaRestituzioneImpostaOutel = 18,
      EnasarcoPortoFranco = 19,
      EnasarcoRPFVeritas = 20,
      EnasarcoResa = 21,
      EnasarcoReti = 22,
      /// <summary>
      /// TaxaParticolare = 23 is the highest value. Like the other numbered members from Cassa on,
      /// it carries no EnumMember or EnumValueDescription.
      /// </summary>
      TaxaParticolare = 23,
  }
  #endregion ExportItalie - Fichier XML
}
