// GC's own view (Lanlavik GC client), missing from the first commit and written from its callers (EntrepriseFacturanteUIView
// lists the invoicing company's production towns through it, sets a new one's defaults on its instance property and reads
// the town of a line to delete): the view of a CommuneProductionUI, its town shown through CommuneProductionView.
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    public class CommuneProductionUIView : EntityViewBase<CommuneProductionUI>
    {
        public static readonly EntityInstanceProperty<CommuneProductionUI, CommuneProductionUIView> CommuneProductionUIViewInstance
            = new EntityInstanceProperty<CommuneProductionUI, CommuneProductionUIView>();

        public static readonly EntityReferenceProperty<CommuneProductionUI, CommuneProductionUIView, CommuneProduction, CommuneProductionView> CommuneProductionProperty
            = new EntityReferenceProperty<CommuneProductionUI, CommuneProductionUIView, CommuneProduction, CommuneProductionView>("CommuneProduction");

        public CommuneProductionView CommuneProduction
        {
            get { return GetValue(CommuneProductionProperty); }
        }
    }
}
