// GC's own code, missing from the first commit, written from its caller (the customer/supplier record's GRC relations
// list, RelationsGRCControl, which prints its grid through GestionCom's Common.ImpressionExtendedDataGrid): GestionCom's
// print of a grid, the grid print of GC.Common.UI (a table of the grid's visible columns and its elements, under a title).
namespace Lanlavik.GC.GestionCom.Common
{
    /// <summary>Prints a grid's content (GC.Common.UI's grid print).</summary>
    public class ImpressionExtendedDataGrid : Lanlavik.GC.Common.ImpressionExtendedDataGrid
    {
    }
}
