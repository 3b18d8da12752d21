// GC's own view (Lanlavik GC client), missing from the first commit under this namespace and written from its caller
// (EntrFiscView, the invoicing company's tax warehouses, shows a warehouse's Spanish data through it): the view of
// EntrFiscEsp that part 005 holds (Lanlavik.GC.ComptaMat.EntrFiscEspView), under the invoicing company's namespace.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    public class EntrFiscEspView : Lanlavik.GC.ComptaMat.EntrFiscEspView
    {
    }
}
