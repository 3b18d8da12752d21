// Stands in for the maker's report engine (Lanlavik.Reporting.*): the iteration a field request belongs to, which
// part 005's DAI print reads for the fields of an iteration.
namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    public partial class NeedFieldDataCommandArgs
    {
        /// <summary>The iteration whose current row the field is asked of (fields of kind Iteration).</summary>
        public ReportIteration Iteration { get; set; }
    }
}
