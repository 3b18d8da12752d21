using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    public static class IntegrerMajRules
    {
        /// <summary>Les fichiers de mise à jour (XML) du répertoire, par ordre de nom.</summary>
        public static List<FichierMAJ> LectureFichiers(string cheminRepertoireXml)
        {
            var serializer = new DataContractSerializer(typeof(FichierMAJ));
            var fichiers = new List<FichierMAJ>();
            foreach (var chemin in Directory.GetFiles(cheminRepertoireXml, "*.xml").OrderBy(c => c))
            {
                using (var flux = File.OpenRead(chemin))
                {
                    fichiers.Add((FichierMAJ)serializer.ReadObject(flux));
                }
            }
            return fichiers;
        }
    }
}
