// Written from its caller (the invoicing company's identification control, IdentificationControl.xaml, which places a
// CoordonneesControl of this namespace under the company's address): the company's telephones, fax, e-mail and web site,
// which are the third parties' coordinates block (Lanlavik.GC.GestionCom.Tiers.CoordonneesControl) with nothing added.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    public class CoordonneesControl : Lanlavik.GC.GestionCom.Tiers.CoordonneesControl
    {
    }
}
