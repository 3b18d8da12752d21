using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Identification du compte comptable.
    /// </summary>
    [DataContract]
    public class IdentificationCompte
    {
        /// <summary>
        /// Libelle du compte comptable.
        /// </summary>
        [DataMember(Name = "A")]
        public string Libelle
        {
            // Plain pass-through to the backing field; no trimming or null check is applied, so a
            // null label travels as null.
            get
            {
                return _libelle;
            }
            set
            {
                _libelle = value;
            }
        }

        /// <summary>
        /// Numéro du compte comptable.
        /// </summary>
        [DataMember(Name = "B")]
        public string CodeAlpha
        {
            // Returns the stored account number unchanged; it is a string, so leading zeros in an
            // account code are kept.
            get
            {
                return _codeAlpha;
            }

            set
            {
                _codeAlpha = value;
            }
        }

        /// <summary>
        /// Serialized under the short member name "C" like the other members of this contract, so
        /// renaming the property does not change the wire format, but changing the Name value does.
        /// </summary>
        [DataMember(Name = "C")]
        public bool EstAccesColonneTVA { get; set; }

        /// <summary>
        /// Libelle du compte comptable.
        /// </summary>
        private string _libelle;

        /// <summary>
        /// Numéro du compte comptable.
        /// </summary>
        private string _codeAlpha;
    }
}
