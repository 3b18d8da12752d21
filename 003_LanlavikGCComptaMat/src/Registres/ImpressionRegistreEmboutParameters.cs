/*
 * A message contract that carries an ImpressionRegistreEmbout bottling-register print request as a
 * single message header, added to the members of ParametersBase.
 */
using System;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [System.ServiceModel.MessageContract]
    public class ImpressionRegistreEmboutParameters : ParametersBase
    {
        #region Attributs privés

        /// <summary>
        /// Starts null, and the header holds whatever request is assigned before the call.
        /// </summary>
        private ImpressionRegistreEmbout _impressionRegistreEmbout;

        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Infos de la demande d'impression
        /// </summary>
        [System.ServiceModel.MessageHeader()]
        public ImpressionRegistreEmbout ImpressionRegistreEmbout
        {
            get { return _impressionRegistreEmbout; }
            set { _impressionRegistreEmbout = value; }
        }

        #endregion
    }
}
