using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Batch sent to save the result of a document transfer: destination documents, updated origin
    /// documents and the ids of locks the caller must release.
    /// </summary>
    [DataContract]
    public class DocumentEnregTransfert
    {
        /// <summary>
        /// Document de destination devant être enregistré
        /// </summary>
        [DataMember]
        public List<Document> DocumentsDestinationAEnregistrer
        {
            // The setter is private so callers add to the list rather than replace it;
            // DataContractSerializer can still assign it.
            get { return _DocumentsDestinationAEnregistrer; }
            private set { _DocumentsDestinationAEnregistrer = value; }
        }

        /// <summary>
        /// Document utilisé comme document d'origine  devant être enregistré
        /// </summary>
        [DataMember]
        public List<Document> DocumentsOrigineAEnregistrer
        {
            get { return _DocumentsOrigineAEnregistrer; }
            private set { _DocumentsOrigineAEnregistrer = value; }
        }

        /// <summary>
        /// Identifiant des documents d'origines partiellement transférés ou transférés totalement mais n'apparaissant plus 
        /// dans la liste des documents en cours de transfert. 
        /// Cette liste permet au COM ("appelant" le webservice) de savoir quels documents lock à supprimer suite à l'enregistrement. 
        /// </summary>
        [DataMember]
        public List<Guid> IdDocumentsASupprimer
        {
            get { return _IdDocumentsASupprimer; }
            private set { _IdDocumentsASupprimer = value; }
        }

        /// <summary>
        /// Transfert total
        /// </summary>
        [DataMember]
        public bool EnTransfertTotal { get; set; }

        /// <summary>
        /// Création Avoir Depuis Facture
        /// </summary>
        [DataMember]
        public bool EnCreationAvoirDepuisFacture { get; set; }

        /// <summary>
        /// Transférer Colisage ou Produit.
        /// </summary>
        [DataMember]
        public bool TransfererColisage { get; set; }

        [DataMember]
        public bool EnDuplication { get; set; }

        /// <summary>
        /// DataContractSerializer does not run the constructor, so after deserialisation these
        /// lists come from the message; a member absent from the message leaves its list null.
        /// </summary>
        private List<Document> _DocumentsDestinationAEnregistrer;
        private List<Document> _DocumentsOrigineAEnregistrer;
        private List<Guid> _IdDocumentsASupprimer;

        /// <summary>
        /// Every list starts empty, never null, for objects created in code.
        /// </summary>
        public DocumentEnregTransfert()
        {          
            _DocumentsDestinationAEnregistrer=new List<Document>();
            _DocumentsOrigineAEnregistrer=new List<Document>();
            _IdDocumentsASupprimer=new List<Guid>();
        }
	        
    }
}
