/*
 * WCF message contract carrying a list of exercise ids as a message header.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [MessageContract]
    public class ArchiveExerciceParameters: ParametersBase
    {
        /// <summary>
        /// Starts empty on a new instance, and the private setter means callers add ids rather than
        /// replace the list.
        /// </summary>
        private List<Guid> _listExerciceId = new List<Guid>();
        [MessageHeader]
        public List<Guid> ListeExerciceId
        {
            get { return _listExerciceId; }
            private set { _listExerciceId = value; }
        }
    }
}
