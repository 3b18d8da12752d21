// Stands in for the maker's messaging settings (Lanlavik.Progiciel.Messaging.MessagingParameter): the kind of account
// a user's mails leave through, the name of the mail client installed on the machine and whether the mail client's
// windows are shown while a mail is sent, and the settings of the signed-in user or of one id, read through the
// messaging settings service.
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
        /// <summary>Whether the mail client's windows are shown while a mail is sent (the till turns them off while it mails a ticket).</summary>
        [DataMember] public bool DisplayMessagingWindows { get; set; } = true;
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

        /// <summary>The mail settings of this id, among those the service gives (none when no setting has it).</summary>
        public BusinessResult<MessagingParameter> GetMessagingParameter(Guid id)
        {
            var resultat = new BusinessResult<MessagingParameter>();
            var tous = GetMessagingParameters();
            resultat.Merge(tous);
            if (tous.IsSuccess && tous.Value != null)
            {
                resultat.Value = tous.Value.Find(p => p.Id == id);
            }
            return resultat;
        }
    }
}
