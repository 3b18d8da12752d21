// Missing from the first commit (GC's own interop contract, which no file holds), written from its implementation and proxy.
namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>Print-form interop service; it answers the native side only, no .NET caller names a member.</summary>
    public interface IImpressionInteropService
    {
    }
}
