// Written from its caller (the carrier's coordinates control, TransporteurCoordonneesControl.xaml, which places a
// CoordonneesControl of this namespace under the company's name): the carrier's telephones, fax, e-mail and web site,
// which are the third parties' coordinates block (Lanlavik.GC.GestionCom.Tiers.CoordonneesControl) with nothing added.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public class CoordonneesControl : Lanlavik.GC.GestionCom.Tiers.CoordonneesControl
    {
    }
}
