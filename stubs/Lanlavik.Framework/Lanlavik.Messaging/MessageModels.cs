// Stands in for the maker's messaging framework (Lanlavik.Messaging): the client data provider of the e-mail message
// models, which an application derives from to add its own checks, and the service that stores the models; and the
// clipboard helper of Lanlavik.Windows.Data.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Messaging
{
    [ServiceContract]
    public partial interface IMessageModelService
    {
        [OperationContract]
        BusinessResult DeleteMessageModel(Guid id);
    }

    public partial interface IMessageModelDataProviderBase
    {
        BusinessResult DeleteMessageModel(Guid id);
    }

    public partial class MessageModelDataProvider : BusinessDataProviderBase, IMessageModelDataProviderBase
    {
        /// <summary>Deletes the message model through the messaging service.</summary>
        public virtual BusinessResult DeleteMessageModel(Guid id)
        {
            return ServiceProviderHelper<IMessageModelService>.Instance.DeleteMessageModel(id);
        }
    }
}

namespace Lanlavik.Windows.Data
{
    public static partial class ClipboardCopyHelper
    {
        /// <summary>Puts the text on the clipboard (an empty text clears it).</summary>
        public static void SetText(string texte)
        {
            if (string.IsNullOrEmpty(texte))
            {
                System.Windows.Forms.Clipboard.Clear();
            }
            else
            {
                System.Windows.Forms.Clipboard.SetText(texte);
            }
        }
    }
}
