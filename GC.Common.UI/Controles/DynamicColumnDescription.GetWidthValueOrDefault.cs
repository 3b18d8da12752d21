// The GC's description of a dynamic column: its width, or the width given when the description sets none (the works
// modules build a grid layout from their columns' descriptions, TravauxClientFournisseurModule.CreerFormatState).
namespace Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn
{
    public partial class DynamicColumnDescription
    {
        public double GetWidthValueOrDefault(double largeurParDefaut)
        {
            return Width.IsAbsolute && Width.Value > 0 ? Width.Value : largeurParDefaut;
        }
    }
}
