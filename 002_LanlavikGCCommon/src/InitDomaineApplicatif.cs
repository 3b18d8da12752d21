using System.Collections.Generic;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>Initialisation d'un domaine applicatif (GestionCom...), lancée par le client.</summary>
    public abstract class InitDomaineApplicatifBase
    {
        public abstract void Initialiser();
    }

    /// <summary>Les initialisations des domaines applicatifs, inscrites par les initialiseurs des assemblies.</summary>
    public static class InitDomaineApplicatifManager
    {
        private static readonly List<InitDomaineApplicatifBase> _domaines = new List<InitDomaineApplicatifBase>();

        public static void Register(InitDomaineApplicatifBase domaine)
        {
            lock (_domaines)
            {
                if (!_domaines.Contains(domaine))
                    _domaines.Add(domaine);
            }
        }

        /// <summary>Lance l'initialisation de chaque domaine inscrit (le client, au démarrage).</summary>
        public static void InitialiserDomaines()
        {
            lock (_domaines)
            {
                _domaines.ForEach(domaine => domaine.Initialiser());
            }
        }
    }

    /// <summary>Aides de sérialisation propres au GC.</summary>
    public static class SerializeHelperGC
    {
        /// <summary>Sérialise puis désérialise une instance neuve de T, pour préparer son sérialiseur.</summary>
        public static T SerialiserDeserialiser<T>() where T : new()
        {
            return SerializeHelper.Deserialize<T>(SerializeHelper.Serialize(new T()));
        }
    }
}
