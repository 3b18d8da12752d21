// Stands in for the maker's messaging framework (Lanlavik.Messaging): a mail model (its title and content), read
// through the message model service, and the kinds of mail accounts of the messaging settings.
using System;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Messaging
{
    public partial class MessageModel
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }

    public partial interface IMessageModelService
    {
        [OperationContract]
        BusinessResult<MessageModel> GetMessageModel(Guid id);
    }

    public partial class MessageModelDataProvider
    {
        public static readonly BusinessDataProviderDescription<MessageModelDataProvider> DefaultDescription = new BusinessDataProviderDescription<MessageModelDataProvider>(ObjectScope.Application);

        /// <summary>Reads the mail model through the messaging service.</summary>
        public virtual BusinessResult<MessageModel> GetMessageModel(Guid id)
        {
            return ServiceProviderHelper<IMessageModelService>.Instance.GetMessageModel(id);
        }
    }

    /// <summary>How the user's mails leave: through a mail client installed on the machine, or an account of the settings.</summary>
    public enum AccountType
    {
        MailAccount = 0,
        MailClientInstallation = 1,
    }
}
