namespace Lanlavik.GC.GestionCom.Usages
{
    /// <summary>
    /// A view of the GestionCom usages. SaisieMutageModule names it through an alias (IView) and reads
    /// no member of it.
    /// </summary>
    public interface IView
    {
    }
}
