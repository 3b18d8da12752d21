namespace Lanlavik.GC.Common.Interop
{
    public abstract partial class InteropServiceBase
    {
        /// <summary>Nom de la classe native servant de cible à l'interopérabilité (TXxxInteropManager pour XxxInteropService).</summary>
        protected virtual string ClassNameInterop
        {
            get { return "T" + GetType().Name.Replace("InteropService", "InteropManager"); }
        }
    }
}
