/*
 * Accounting settings per entreprise, keyed by EntrepriseId: the client and supplier root codes
 * plus two length settings, all carried as plain data contract members.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Compta
{
    [DataContract]
    public class ComptaDossierParam
    {
        [DataMember]
        public string CodeRadicalClient { get; set; }
        [DataMember]
        public string CodeRadicalFournisseur { get; set; }

        [Key]
        [DataMember]
        public Guid EntrepriseId { get; set; }
        [DataMember]
        public int LongueurCompte { get; set; }
        [DataMember]
        public int NbCaracRadicalTiers { get; set; }
    }
}
