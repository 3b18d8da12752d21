/*
 * Data contract grouping one document's ControleIntegriteDocumentInformation with its list of
 * ControleIntegriteDocumentLigneTVA entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
    [DataContract]
    public class ControleIntegriteDocument
    {
        [DataMember]
        public ControleIntegriteDocumentInformation ControleIntegriteDocumentInformation { get; set; }

        /// <summary>
        /// Starts empty, so a new instance can take lines at once; the private setter stops callers
        /// swapping the list for another one or for null.
        /// </summary>
        List<ControleIntegriteDocumentLigneTVA> _controleIntegriteDocumentLigneTVA = new List<ControleIntegriteDocumentLigneTVA>();
        [DataMember]
        public List<ControleIntegriteDocumentLigneTVA> ControleIntegriteDocumentLigneTVA
        {
            get { return _controleIntegriteDocumentLigneTVA; }
            private set { _controleIntegriteDocumentLigneTVA = value; }
        }
    }
}
