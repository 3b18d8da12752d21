// Missing from the first commit, written from its caller (part 006 ProduitOenologiqueDAL, a SuppressMessage attribute):
// the code-analysis category and rule that other files of the suite write out ("Microsoft.Maintainability",
// "CA1502:AvoidExcessiveComplexity"). No file shows the justification's text: its name stands for it.
namespace Lanlavik.GC.Common
{
    public static partial class CommonCst
    {
        public const string MicrosoftMaintainability = "Microsoft.Maintainability";
        public const string AvoidExcessiveComplexity = "CA1502:AvoidExcessiveComplexity";
        public const string JustCodeDataAccessMaintainability = "JustCodeDataAccessMaintainability";
    }
}
