// The GC's description of one column that a grid with dynamic columns adds at run time (one per price zone,
// free zone...): what the column shows as header. Only the members the built screens set.
namespace Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn
{
    public partial class DynamicColumnDescription
    {
        /// <summary>Texte d'en-tête de la colonne.</summary>
        public string Caption { get; set; }
    }
}
