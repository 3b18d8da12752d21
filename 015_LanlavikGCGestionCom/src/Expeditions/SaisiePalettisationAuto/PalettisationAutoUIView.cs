using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePalettisationAuto
{
    /// <summary>View of the automatic palletisation's choice of pallet (PalettisationAutoUI).</summary>
    public class PalettisationAutoUIView : EntityViewBase<PalettisationAutoUI>
    {
        public static readonly EntityInstanceProperty<PalettisationAutoUI, PalettisationAutoUIView> PalettisationAutoUIViewInstance = new EntityInstanceProperty<PalettisationAutoUI, PalettisationAutoUIView>();
    }
}
