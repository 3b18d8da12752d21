/*
 * Declares the streaming parameters for a dematerialised file, adding a fiscal entity Guid, a
 * comment and a journal context as message headers.
 */
using System;
using System.ServiceModel;

using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [MessageContract]
    public class DRMDematFichierStreamParameters : StreamParameters
    {
        /// <summary>
        /// Marked MessageHeader, so these values travel in the header beside the streamed body.
        /// </summary>
        [MessageHeader]
        public Guid EntrFiscId
        {
            get;
            set;
        }

        [MessageHeader]
        public String Commentaire
        {
            get;
            set;
        }

        [MessageHeader]
        public ContexteJournal ContexteJournal
        {
            get;
            set;
        }
    }
}
