/*
 * Base class of the four message services: subclasses supply Creer for their message type, and
 * CreerFichierDTIPlusCommun wraps a message in a MessageXmlGamma envelope, serializes it,
 * validates it and returns the serialized bytes. T is limited to MessageXmlGammaBody so the
 * message can be set as the envelope body.
 */
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.Messages;
using Lanlavik.GC.Gamma.Serialization;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Classe abstraite pour implementer le contrat IMessagesServices
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MessageServices<T> : ServiceBase, IMessagesServices<T> where T : MessageXmlGammaBody
    {
        /// <summary>
        /// Créer un message typé et l'initialise avec des valeurs par défaut
        /// </summary>
        /// <returns>Message typé</returns>
        public abstract T Creer();

        /// <summary>
        /// Créer le flux du fichier XML DTIPlus
        /// </summary>
        /// <param name="msg">Le message à sérialiser</param>
        /// <param name="typeMessage">Le type du message à sérialiser</param>
        /// <param name="br">Le résultat métier</param>
        /// <returns>le stream XML</returns>
        protected virtual byte[] CreerFichierDTIPlusCommun(T msg, TypeMessageGamma typeMessage, out BusinessResult br)
        {
            // br is always new, so it holds only this call's validation results.
            br = new BusinessResult();
            byte[] retour = null;
            MessageXmlGamma xmlGamma = new MessageXmlGamma() { Body = msg };
            // The stream returned is positioned at 0; the using block disposes it once the bytes
            // are copied out.
            using (Stream stream = SerialiseurMessages.SerialiseMessage(xmlGamma))
            {
                // Both XSD and reference-data checks are requested; the boolean result is not
                // used, so the bytes come back even when violations were recorded.
                MessageGammaManager.ValiderMessage(new MessageGamma
                {
                    Contenu = xmlGamma,
                    ContenuStream = stream,
                    TypeMessage = typeMessage
                }, true, true, br);

                // The cast to int limits the file to int.MaxValue bytes.
                int iFileLength = (int)stream.Length;
                retour = new byte[iFileLength];
                // The validation reader consumed the stream without closing it, since CloseInput
                // defaults to false, so it is rewound before the copy.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(retour, 0, iFileLength);
            }
            return retour;
        }
    }
}
