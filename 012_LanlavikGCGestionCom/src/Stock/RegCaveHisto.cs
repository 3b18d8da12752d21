/*
 * Item type of RegistreCaveUI.Historique: a keyed entry with file name, comment, NrLiaison and
 * EntrFiscId; Dt and DtFin are non-nullable, so an unset date holds DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class RegCaveHisto
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string NomFichier { get; set; }
        [DataMember]
        public int NrLiaison { get; set; }
        [DataMember]
        public DateTime DtFin { get; set; }
        [DataMember]
        public Guid EntrFiscId { get; set; }
    }
}
