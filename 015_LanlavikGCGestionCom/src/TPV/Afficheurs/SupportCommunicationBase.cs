using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    /// <summary>
    /// Base pour les supports de communication
    /// </summary>
    public abstract class SupportCommunicationBase : ISupportCommunication, IDisposable
    {
        /// <summary>
        /// Nom de ce que l'on utilise pour la communication: COM1, LPT1...
        /// </summary>
        public abstract string NomSupport { get; set; }

        /// <summary>
        /// This base only stores the flag. ManagerAfficheur reads and writes it through
        /// ISupportCommunication.
        /// </summary>
        public bool EstEnvoiCommandeDesactive { get; set; }

        /// <summary>
        /// Envoyer une commande
        /// </summary>
        /// <param name="commande">commandes à envoyer</param>
        /// <returns>BusinessResult avec le résultat de l'opération</returns>
        public abstract BusinessResult EnvoyerCommande(byte[] commande);

        /// <summary>
        /// Envoyer les commandes
        /// </summary>
        /// <param name="commandes">commandes à envoyer</param>
        /// <returns>BusinessResult avec le résultat de l'opération</returns>
        public abstract BusinessResult EnvoyerCommandes(List<byte[]> commandes);

        /// <summary>
        /// Envoyer la commande de test si la liaison entre le clayons et l'afficheur est défini
        /// </summary>
        /// <param name="commande">commande à envoyer</param>
        /// <returns>BusinessResult avec le résultat de l'opération</returns>
        public abstract BusinessResult EnvoyerCommandeTest(byte[] commande);

        /// <summary>
        /// Lire la réponse attendue d'une commande envoyée
        /// </summary>
        /// <param name="finReception">Octets de fin de mesurage</param>
        /// <param name="nombreByteMax">Nombre d'octets à lire</param>
        /// <returns>Le résultat de l'opération</returns>
        public abstract BusinessResult<List<byte>> LireReponseAttendue(List<byte> finReception, int nombreByteMax);

        /// <summary>
        /// Lire la réponse d'une commande envoyée
        /// </summary>
        /// <param name="finReception">Octets de fin de mesurage</param>
        /// <param name="nombreByteMax">Nombre d'octets à lire</param>
        /// <returns>Le résultat de l'opération</returns>
        public abstract BusinessResult<List<byte>> LireReponse(List<byte> finReception, int nombreByteMax);

        /// <summary>
        /// permet de libérer les ressources uilisées
        /// </summary>
        /// <param name="disposing">si false, le port n'est pas libéré, il sera libéré au garbage collector</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// permet de fermer la communication
        /// </summary>
        public virtual void FermerCommunication()
        {
        }

        /// <summary>
        /// Non-virtual entry point. Derived supports release their port by overriding
        /// Dispose(bool), which does nothing here, like FermerCommunication.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
