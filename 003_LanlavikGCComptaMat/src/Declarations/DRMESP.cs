/*
 * Holds the Spanish register outputs of a declaration: one byte array per customs and agriculture
 * register, plus two string paths for the wine and must declarations. It is a plain data contract,
 * filled by callers and serialized with no logic of its own.
 */
using System;

using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMEsp
    {
        /// <summary>
        /// Each register is a raw byte array with no format or length checked here; a null array
        /// simply means that register was not produced.
        /// </summary>
        [DataMember]
        public byte[] RegDouaneMatierePremiere
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegDouaneElaboration
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegDouaneProduitFini
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegAgriES
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegAgriElaboration
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegAgriPratiqueOeno
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegAgriProduitOeno
        {
            get;
            set;
        }

        [DataMember]
        public byte[] RegAgriMiseEnBouteille
        {
            get;
            set;
        }

        /// <summary>
        /// The two declarations travel as path strings rather than bytes, so the receiver reads the
        /// content from that location.
        /// </summary>
        [DataMember]
        public String DeclVinChemin
        {
            get;
            set;
        }

        [DataMember]
        public String DeclMoutChemin
        {
            get;
            set;
        }
    }
}
