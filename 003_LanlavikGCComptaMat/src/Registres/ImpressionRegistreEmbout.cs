using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Informations pour demande d'impression du registre embouteillage
    /// </summary>
    [DataContract]
    public class ImpressionRegistreEmbout
    {
        #region Attributs privés    
        /// <summary>
        /// Created with the owner, so the common block is always present on a new instance.
        /// </summary>
        private ImpressionRegistreCommun _impressionRegistreCommun = new ImpressionRegistreCommun();
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Indique si il faut filtrer sur un vinAlc
        /// </summary>
        [DataMember]
        public bool SelectionAvanceeVinAlc
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des Identifiants des VinAlc
        /// </summary>
        [DataMember]
        public List<Guid> ListVinAlc
        {
            get;
            set;
        }


        /// <summary>
        /// Les informations pour demande d'impression du registre
        /// </summary>
        [DataMember]
        public RegistreCst.TypeRegistreEmbou TypeRegistreEmbout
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
