// Stands in for the maker's messaging framework (Lanlavik.Messaging): the client data providers of a mail's
// receivers (each receiver is recorded through the messaging service before it is put in a mail) and of the mail
// signatures (read through the same service).
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.ServiceModel;

namespace Lanlavik.Messaging
{
    [ServiceContract]
    public partial interface IMessageReceiverService
    {
        [OperationContract]
        BusinessResult AddReceiver(Receiver receiver);
    }

    public partial class MessageReceiverDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<MessageReceiverDataProvider> DefaultDescription = new BusinessDataProviderDescription<MessageReceiverDataProvider>(ObjectScope.Application);

        /// <summary>Records the receiver through the messaging service.</summary>
        public virtual BusinessResult AddReceiver(Receiver receiver)
        {
            Requires.NotNull(receiver, "receiver");
            return ServiceProviderHelper<IMessageReceiverService>.Instance.AddReceiver(receiver);
        }
    }

    [ServiceContract]
    public partial interface IMessageSignatureService
    {
        [OperationContract]
        BusinessResult<List<string>> GetMessageSignatures();
    }

    public partial class MessageSignatureDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<MessageSignatureDataProvider> DefaultDescription = new BusinessDataProviderDescription<MessageSignatureDataProvider>(ObjectScope.Application);

        /// <summary>Reads the user's mail signatures through the messaging service.</summary>
        public virtual BusinessResult<List<string>> GetMessageSignatures()
        {
            return ServiceProviderHelper<IMessageSignatureService>.Instance.GetMessageSignatures();
        }
    }
}
