// Stand-in for the maker's framework (Lanlavik.Runtime.Reflection.RessourceHelper): the text of a script embedded in a DLL of
// the service's directory.
using System;
using System.IO;
using System.Reflection;

namespace Lanlavik.Runtime.Reflection
{
    public static class RessourceHelper
    {
        public static string GetContentOfScriptFile(string nomDll, string nomRessource)
        {
            Assembly assemblage = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nomDll));
            using (Stream flux = assemblage.GetManifestResourceStream(nomRessource))
            {
                if (flux == null)
                {
                    throw new FileNotFoundException("Ressource introuvable dans " + nomDll, nomRessource);
                }
                using (var lecteur = new StreamReader(flux))
                {
                    return lecteur.ReadToEnd();
                }
            }
        }
    }
}
