// GC's own enum (Lanlavik GC client), written from the customer/supplier import wizard of part 015: what the wizard
// imports from, a CSV file mapped by hand, or a file in the default CSV or XML layout.
namespace Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers
{
    public enum ChoixActionEnum
    {
        Csv = 0,
        ParDefaut = 1,
        ParDefautXML = 2,
    }
}
