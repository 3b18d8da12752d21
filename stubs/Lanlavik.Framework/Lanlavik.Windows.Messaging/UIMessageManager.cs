// Stands in for the maker's mail window manager (Lanlavik.Windows.Messaging.UIMessageManager): it keeps the data
// providers of the mail models and signatures that the window reads, and sends a mail through the messaging service.
// The maker's mail and signature windows themselves have no stand-in: a mail that must be shown to the user before it
// leaves (not silent, or to be edited) is refused with an error, and the signature window cannot open.
using System;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.ServiceModel;

namespace Lanlavik.Windows.Messaging
{
    [ServiceContract]
    public partial interface IMessageSendingService
    {
        [OperationContract]
        BusinessResult SendMessage(Message message, SendMode sendMode);
    }

    public static partial class UIMessageManager
    {
        /// <summary>The provider of the mail models that the mail window lists.</summary>
        public static object MessageModelDataProviderDescription { get; private set; }

        /// <summary>The provider of the signatures that the mail and signature windows read.</summary>
        public static object MessageSignatureDataProviderDescription { get; private set; }

        public static void RegisterMessageModelDataProvider<T>(BusinessDataProviderDescription<T> description) where T : MessageModelDataProvider, new()
        {
            Requires.NotNull(description, "description");
            MessageModelDataProviderDescription = description;
        }

        public static void RegisterMessageSignatureDataProvider<T>(BusinessDataProviderDescription<T> description) where T : MessageSignatureDataProvider, new()
        {
            Requires.NotNull(description, "description");
            MessageSignatureDataProviderDescription = description;
        }

        /// <summary>Opens the signature window (the maker's, which has no stand-in).</summary>
        public static void OpenMessageSignature(object owner)
        {
            if (MessageSignatureDataProviderDescription == null)
            {
                throw new InvalidOperationException("No signature data provider is registered.");
            }
            throw new NotSupportedException("The signature window is the maker's and has no stand-in.");
        }

        /// <summary>
        /// Sends the mail: with showWindow, the maker's mail window would open first (refused here); otherwise the mail
        /// leaves through the messaging service. The value is the mail as sent.
        /// </summary>
        public static BusinessResult<Message> SendMessage(Message message, SendMode sendMode, bool showWindow)
        {
            Requires.NotNull(message, "message");
            var result = new BusinessResult<Message>();
            if (showWindow || sendMode == SendMode.EditOne)
            {
                result.Violations.Add(0, BusinessViolationLevel.Error, "La fenêtre d'envoi de mail n'est pas disponible.");
                return result;
            }
            if (message.To.Count == 0 && message.CarbonCopy.Count == 0 && message.BlindCarbonCopy.Count == 0)
            {
                result.Violations.Add(0, BusinessViolationLevel.Error, "Le mail n'a aucun destinataire.");
                return result;
            }
            result.Merge(ServiceProviderHelper<IMessageSendingService>.Instance.SendMessage(message, sendMode));
            if (result.IsSuccess)
            {
                result.Value = message;
            }
            return result;
        }
    }
}
