/*
 * Gathers the single-value header fields of a tirage declaration. These are the fiscal entity
 * address and town, current date, company name, declarant status, phone, and three identification
 * numbers.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ImpressionDeclarationTirageChampsUniques
    {
        [DataMember]
        public string AdresseEntrFisc
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateDuJour
        {
            get;
            set;
        }

        /// <summary>
        /// NumeroAccise, NumeroCIVC and NumeroEVV are kept as strings, so leading zeros and letters
        /// are preserved as given.
        /// </summary>
        [DataMember]
        public string NumeroAccise
        {
            get;
            set;
        }
        [DataMember]
        public string NumeroCIVC
        {
            get;
            set;
        }
        [DataMember]
        public string NumeroEVV
        {
            get;
            set;
        }

        [DataMember]
        public string RaisonSociale
        {
            get;
            set;
        }

        [DataMember]
        public string StatutDeclarant
        {
            get;
            set;
        }

        [DataMember]
        public string Telephone
        {
            get;
            set;
        }

        [DataMember]
        public string VilleEntrFisc
        {
            get;
            set;
        }
    }
}
