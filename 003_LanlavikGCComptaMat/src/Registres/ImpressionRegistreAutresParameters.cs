/*
 * A message contract that wraps an ImpressionRegistreAutre print request and sends it as a message
 * header, on top of whatever ParametersBase carries.
 */
using System;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [System.ServiceModel.MessageContract]
    public class ImpressionRegistreAutresParameters : ParametersBase
    {
        #region Attributs privés

        /// <summary>
        /// Unlike the request's own shared settings, this starts null and is sent that way unless
        /// assigned.
        /// </summary>
        private Registres.ImpressionRegistreAutre _impressionRegistreAutres;
        #endregion

        #region Propriétés publiques
        /// <summary>
        /// Infos de la demande d'impression
        /// </summary>
        [System.ServiceModel.MessageHeader()]
        public Registres.ImpressionRegistreAutre ImpressionRegistreAutre
        {
            get { return _impressionRegistreAutres; }
            set { _impressionRegistreAutres = value; }
        }
        #endregion
    }
}
