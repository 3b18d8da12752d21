/*
 * The print request for the other registers: a register type from RegistreCst, plus the date
 * range, establishment and filter settings shared with the ES and bottling register requests.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [DataContract]
    public class ImpressionRegistreAutre
    {
        #region Attributs privés    
        /// <summary>
        /// Created with the object, so ImpressionRegistreCommun is non-null right after
        /// construction. Callers set its fields rather than swap it.
        /// </summary>
        private ImpressionRegistreCommun _impressionRegistreCommun = new ImpressionRegistreCommun();
        #endregion

        #region Propriétés publiques
        /// <summary>
        /// Les informations pour demande d'impression du registre autre
        /// </summary>
        [DataMember]
        public RegistreCst.TypeRegistreAutre TypeRegistreAutre
        {
            get;
            set;
        }
        [DataMember]
        public ImpressionRegistreCommun ImpressionRegistreCommun
        {
            get { return _impressionRegistreCommun; }
            private set
            {
                _impressionRegistreCommun = value;
            }
        }
        #endregion
    }
}
