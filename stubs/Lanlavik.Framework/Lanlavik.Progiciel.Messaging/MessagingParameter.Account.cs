// Stands in for the maker's messaging settings (Lanlavik.Progiciel.Messaging.MessagingParameter): the kind of account
// a user's mails leave through and the name of the mail client installed on the machine, and the settings of the
// signed-in user, read through the messaging settings service.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Messaging;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Messaging
{
    public partial class MessagingParameter
    {
        [DataMember] public AccountType AccountType { get; set; }
        [DataMember] public string MessagingClient { get; set; }
    }

    public partial interface IMessagingParametersService
    {
        [OperationContract]
        BusinessResult<MessagingParameter> GetUserMessagingParameter(Guid userId);
    }

    public partial class MessagingParametersDataProvider
    {
        /// <summary>The mail settings given to the user (see UtilisateurParametreMailAjouterPourUtilisateur).</summary>
        public BusinessResult<MessagingParameter> GetUserMessagingParameter(Guid userId)
        {
            return ServiceProviderHelper<IMessagingParametersService>.Instance.GetUserMessagingParameter(userId);
        }
    }
}
