// Stand-in for the maker's framework (Lanlavik.CFGIP.Common.StreamingSQL): the streamed comment service's
// contract. A comment set (field name -> text) travels serialized in the stream; the parameters name the
// table, its schema and the key columns of the row the comment belongs to.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.CFGIP.Common.StreamingSQL
{
    /// <summary>The comment set sent to the service: comment column name -> text.</summary>
    [DataContract]
    public partial class Commentaires
    {
        [DataMember]
        public Dictionary<string, string> ValeursCommentaires { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>The comment set the service sends back in its answer's stream.</summary>
    [DataContract]
    public partial class CommentairesResponse
    {
        [DataMember]
        public Dictionary<string, string> ValeursCommentaires { get; set; } = new Dictionary<string, string>();
    }

    [MessageContract]
    public partial class CommentaireStreamParameters
    {
        [MessageHeader]
        public Dictionary<string, object> IdentifiantsDescriptions { get; set; }

        [MessageHeader]
        public string NomTable { get; set; }

        [MessageHeader]
        public string SchemaBdd { get; set; }

        [MessageBodyMember]
        public Stream InStream { get; set; }
    }

    [ServiceContract]
    public partial interface ICommentaireStreamingService
    {
        [OperationContract]
        StreamResponse ChargerCommentaire(CommentaireStreamParameters parameters);

        [OperationContract]
        ResponseBase EnregistrerCommentaire(CommentaireStreamParameters parameters);

        [OperationContract]
        ResponseBase SupprimerCommentaire(CommentaireStreamParameters parameters);
    }

    public static partial class CommentairesStreamingHelper
    {
        /// <summary>Reads the comment set that the service wrote into its answer's stream.</summary>
        public static CommentairesResponse LireReponse(Stream stream)
        {
            return (CommentairesResponse)new DataContractSerializer(typeof(CommentairesResponse)).ReadObject(stream);
        }
    }
}
