// Missing from the first commit, named by the clearance entry module (SaisieApurementModule), which implements it; no
// file calls a member of it.
namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>The clearance (apurement) entry module.</summary>
    public interface ISaisieApurementModule
    {
    }
}
