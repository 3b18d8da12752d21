using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// </summary>
    public interface IQrCodeInteropService
    {
        /// <summary>
        /// Service pour généerer un QrCode d'une chaine de caractère dans un repertoire
        /// </summary>
        /// <param name="chaine">Chaine à mettre dans le QrCode</param>
        /// <param name="repertoire">Repertoire cible du fichier</param>
        void GenererQrCode(string chaine, string repertoire);
    }
}
