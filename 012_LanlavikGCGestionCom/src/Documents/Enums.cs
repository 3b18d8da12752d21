using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Tools.IP.GC;

namespace Lanlavik.GC.GestionCom.Documents
{
  /// <summary>
  /// Type historique dernière modification enum
  /// </summary>
  [EnumDescription("ReferenceResources.GCGestCom.TypeHistoriqueOperation")]
  public enum TypeHistoriqueOperationEnum
  {

    /// <summary>
    /// The second argument of EnumValueDescription is a stored code and can differ from the first,
    /// as with INITTK and INITK here; keep existing codes unchanged once data has been written with
    /// them.
    /// </summary>
    [EnumValueDescription("INITTK", "INITK")]
    InitialisationTicket = 0,

    [EnumValueDescription("MODIF", "MODIF")]
    Modification = 1,

    [EnumValueDescription("SUPPR", "SUPP")]
    Suppression = 2,

    [EnumValueDescription("INITLG", "INILG")]
    InitialisationLigne = 3,

    [EnumValueDescription("EDIT", "EDIT")]
    Edition = 4,
    // named by callers; no file shows its code
    [EnumValueDescription("DocumentEnregistre", "DocumentEnregistre")] DocumentEnregistre = 5,
    // Named by the till ticket and its "other actions" screen, under the stored codes above: the ticket's creation (its
    // initialisation), a line cancelled (deleted) and a document printed (edited).
    Creation = InitialisationTicket,
    Annulation = Suppression,
    ImpressionDocument = Edition,
  }
  /// <summary>
  /// Values are single bits, so both kinds can be combined in one value; a new kind must take the
  /// next free bit, not the next integer.
  /// </summary>
  [Flags]
  public enum TypeTaxeEnum
  {
    [EnumMember]
    [EnumValueDescription("Article", "ARTIC")]
    Article = 1 << 0,

    [EnumMember]
    [EnumValueDescription("ArticleTiers", "ARTTI")]
    ArticleTiers = 1 << 1,

    // The two members below: no file shows their codes (their names stand as codes).
    [EnumMember]
    [EnumValueDescription("Accise", "Accise")]
    Accise = 1 << 2,

    [EnumMember]
    [EnumValueDescription("Redevance", "Redevance")]
    Redevance = 1 << 3,

    // Named by the import of third parties (part 013); no file shows its code.
    [EnumMember]
    [EnumValueDescription("Pourcentage", "Pourcentage")]
    Pourcentage = 1 << 4,
      // named by callers; no file shows its code
      AvecPercussion = 32,
      // named by the customer/supplier record (015), the taxes it proposes; no file shows their codes: the taxes of items
      // and of items per third party (the plain ones)
      Standard = Article | ArticleTiers,
      Facturation = Article | ArticleTiers,
      // named by the customer and supplier records' modules (015), the taxes they propose: the plain ones, as Standard
      TVA = Article | ArticleTiers,
      TvaSuureHautOrigine = Article | ArticleTiers,
      // named by the customer/supplier import wizard (015), the taxes it proposes to the imported third parties: the plain ones, as Standard
      Client = Article | ArticleTiers,
      // named by the third-party families' entry (015) and the grouped update of customers/suppliers (015), the taxes they
      // propose to a family or carry over to third parties: the plain ones, as Standard
      PourTiers = Article | ArticleTiers,
      Acquise = Article | ArticleTiers,
      AReporter = Article | ArticleTiers,
  }
}
