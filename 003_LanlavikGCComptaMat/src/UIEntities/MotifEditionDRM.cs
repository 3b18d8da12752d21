// GC's own enum (Lanlavik GC client): why a DRM is printed, as the DRM print screens of parts 005 and 015 name it.
// No file shows the members' codes.
namespace Lanlavik.GC.ComptaMat.Declarations
{
    public enum MotifEditionDRM
    {
        EditionDRMNormal,
        DRM,
        DRMVersCli,
        DRMPortail,
        AideDRM,
        TableauEnregistrement,
        Duplicata,
        AccuseReception
    }
}
