using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    /// <summary>
    /// Support de communication d'un afficheur client (port COM, LPT...), tel que SupportCommunicationBase
    /// l'implémente et que les afficheurs et ManagerAfficheur l'utilisent.
    /// </summary>
    public interface ISupportCommunication
    {
        string NomSupport { get; set; }

        bool EstEnvoiCommandeDesactive { get; set; }

        BusinessResult EnvoyerCommande(byte[] commande);

        BusinessResult EnvoyerCommandes(List<byte[]> commandes);

        BusinessResult EnvoyerCommandeTest(byte[] commande);

        BusinessResult<List<byte>> LireReponse(List<byte> finReception, int nombreByteMax);

        void FermerCommunication();
    }
}
