namespace Lanlavik.GC.Common.Compta
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Information des paramétrages de réouverture du grand livre.
    /// </summary>
    [DataContract()]
    public class ParamOuvertureGrandLivre
    {
        /// <summary>
        /// Both lists start empty and can only be replaced by deserialization.
        /// </summary>
        private List<short> _intervallesAutorises = new List<short>();
        private List<short> _intervallesInterdits = new List<short>();

        /// <summary>
        /// Date de consultation à transmettre à GA3.
        /// </summary>
        [DataMember()]
        public DateTime DateConsultation { get; set; }

        /// <summary>
        /// Indique si le compte est bridé.
        /// </summary>
        [DataMember()]
        public bool EstCompteBride { get; set; }

        /// <summary>
        /// Liste des intervalles autorisés pour la date de consultation
        /// </summary>
        [DataMember()]
        public List<short> IntervallesAutorises
        {
            get
            {
                return _intervallesAutorises;
            }
            private set
            {
                _intervallesAutorises = value;
            }
        }

        /// <summary>
        /// Liste des intervalles interdits pour la date de consultation
        /// </summary>
        [DataMember()]
        public List<short> IntervallesInterdits
        {
            get
            {
                return _intervallesInterdits;
            }
            private set
            {
                _intervallesInterdits = value;
            }

        }

        /// <summary>
        /// N° de compte comptable associé
        /// </summary>
        [DataMember()]
        public string NrCompte { get; set; }
    }
}
