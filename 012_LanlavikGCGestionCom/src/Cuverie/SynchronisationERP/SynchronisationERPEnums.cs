// Missing from the first commit, written from their callers (part 006 SynchronisationERPService/DAL, part 013 SynchroERPRules,
// ImportApportsRules): the enums of the ERP synchronisation. Members are those the callers name; where the DAL reads a value
// from a code column, the code is the one the files show (stock directions E/S, movement natures DOCAC/DOCVT/TRFDP).
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    /// <summary>What to do with an element to synchronise.</summary>
    public enum ActionSynchroEnum
    {
        Creation,
        Ignorer,
        Validation,
        Synchroniser,
        Mettre_De_Cote
    }

    /// <summary>The kind of commercial movement an element to synchronise comes from.</summary>
    public enum TypeMouvementEnum
    {
        MiseBt,
        Coupage,
        Degustation,
        DocumentAchat,
        DocumentVente,
        TransfertDepot,
        Inventaire,
        Perte,
        TravailAFacon,
        Document,
        Entree,
        ExpeScpUtilisateur,
        ImportApport,
        Apport
    }

    /// <summary>Direction of a stock line (column MvtStockSensId: StockCst.MvtStockSensCode).</summary>
    public enum EntreeSortieEnum
    {
        [EnumValueDescription("Entree", "E")]
        Entree = 1,
        [EnumValueDescription("Sortie", "S")]
        Sortie,
        // No file shows its code.
        [EnumValueDescription("EntreeSortie", "EntreeSortie")]
        EntreeSortie
    }

    /// <summary>The kind of synchronised document, read from its stock movement nature (StockCst.MvtStockNatureCode).</summary>
    public enum TypeDocumentEnum
    {
        [EnumValueDescription("DocAchat", "DOCAC")]
        DocAchat = 1,
        [EnumValueDescription("DocVente", "DOCVT")]
        DocVente,
        [EnumValueDescription("DocTransfert", "TRFDP")]
        DocTransfert
    }

    /// <summary>The kind of a synchronised custom work (column TypeMvtTravailAFaconId).</summary>
    public enum TypeTravailAFaconEnum
    {
        // No file shows its code; 0 stays for codes that match no member.
        [EnumValueDescription("Bouteilles", "Bouteilles")]
        Bouteilles = 1
    }
}
