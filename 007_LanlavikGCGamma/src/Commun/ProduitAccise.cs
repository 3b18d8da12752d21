/*
 * Pairs an excise product code with its label; InfoAccise lists these as authorised products.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Gamma.Commun
{
    [DataContract]
    public class ProduitAccise
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
