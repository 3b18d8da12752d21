// GC's own enum, missing from the first commit, written from its callers (the commercial-action statistics' synthesis
// view and its comparative chart): the values a curve of the chart can show.
namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    public enum ChoixGraphiqueStatistiqueActionCommercialeEnum
    {
        NombreClients,
        MontantHT,
        MontantTTC,
        NombreAnciensClients,
        NombreNouveauxClients,
        NombreClientsContactes,
        NombreClientsNonContactes,
        CoutRevient,
        CoutRevientClient,
        PourcentageClient,
        NombreArticles,
        NombreArticlesClient,
        NombreColis,
        NombreDocument,
        PoidsNet,
        Volume,
        Quantite,
        Quantite2,
        QuantiteUnitaire,
        Equivalent75,
        PanierMoyen,
        MargeActionCommercialeHT,
        MargeActionCommercialeCliente,
    }
}
