namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Service interop des ressources : le monde natif demande un texte des ressources de
    /// l'application (commande CommandRecupererRessource), .NET ne l'appelle pas.
    /// </summary>
    public interface IRessourceInteropService
    {
    }
}
