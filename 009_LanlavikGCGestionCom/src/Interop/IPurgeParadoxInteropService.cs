using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Purge of the native (Paradox) history, run as one purge concept (its members are those of IPurgeConcept and
    /// IPurgeConceptOneWay, as PurgeParadoxInteropService implements them).
    /// </summary>
    public interface IPurgeParadoxInteropService : IPurgeConcept, IPurgeConceptOneWay
    {
    }
}
