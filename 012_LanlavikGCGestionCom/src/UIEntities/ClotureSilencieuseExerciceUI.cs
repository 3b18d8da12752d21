// GC's own UI entity (Lanlavik GC client): the silent year closing's module (015, ClotureSilencieuseExerciceModule) is a
// custom module over it and edits nothing; its module reads no member of it.
namespace Lanlavik.GC.GestionCom.Compta
{
    public partial class ClotureSilencieuseExerciceUI
    {
    }
}
