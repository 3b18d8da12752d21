namespace Lanlavik.GC.Common
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Requetes permettant de mettre en cache plusieurs enregistrements pendant la durée de la session GC
    /// </summary>
    [DataContract]
    public abstract class RequetesCacheBase
    {
    }
}
