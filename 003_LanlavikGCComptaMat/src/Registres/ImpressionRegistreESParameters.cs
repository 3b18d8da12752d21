using System;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// This is a message contract, so every property below travels as a SOAP header rather than in
    /// the body.
    /// </summary>
    [System.ServiceModel.MessageContract]
    public class ImpressionRegistreESParameters : ParametersBase
    {
        #region Attributs privés

        /// <summary>
        /// The fields have no initializers, so each header is null or false until the caller sets
        /// it.
        /// </summary>
        private ImpressionRegistreES _impressionRegistreES;
        private Common.ExoComptaMat _exoComptaMat;
        private bool _contexteAideDematDRM;

        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Infos de la demande d'impression
        /// </summary>
        [System.ServiceModel.MessageHeader()]
        public ImpressionRegistreES ImpressionRegistreES
        {
            get { return _impressionRegistreES; }
            set { _impressionRegistreES = value; }
        }

        /// <summary>
        /// Infos exercice ComptaMat
        /// </summary>
        [System.ServiceModel.MessageHeader()]
        public Common.ExoComptaMat ExoComptaMat
        {
            get { return _exoComptaMat; }
            set { _exoComptaMat = value; }
        }

        /// <summary>
        /// Informe sur le contexte d'appel du registre. Si = true, on est en cours d'utilisation de l'aide à la dématérialisation des DRM.
        /// </summary>
        [System.ServiceModel.MessageHeader()]
        public bool ContexteAideDematDRM
        {
            get { return _contexteAideDematDRM; }
            set { _contexteAideDematDRM = value; }
        }

        #endregion

    }
}
