using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// </summary>
    public interface ISignatureNumeriqueInteropService
    {
        /// <summary>
        /// Méthode permettant d'appeler le service de signature numérique.
        /// </summary>
        /// <param name="arguments">L'ensemble des paramètres à passer au service de génération PDF.</param>
        BusinessResult<bool> SignerPDF(string arguments);
    }
}
