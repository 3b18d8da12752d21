// Missing from the first commit, written from its caller (InterventionDAL1270's reader), modelled on Operation: an operation of a
// 1270 intervention with its lines and collaborators.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Operation1270
    {
        public Guid Id { get; set; }
        public DateTime Dt { get; set; }
        public DateTime? Heure { get; set; }
        public Guid? TypeOperationId { get; set; }
        public Guid? JustificationOperationId { get; set; }
        public Guid? LieuDestockageId { get; set; }
        public Guid? LotId { get; set; }
        public Guid? MaterielId { get; set; }
        public Guid? PdtOenoId { get; set; }
        public double? QuantitePerte { get; set; }
        public string Observations { get; set; }
        private List<OpeDetail1270> _Details = new List<OpeDetail1270>();
        public List<OpeDetail1270> Details { get { return _Details ?? (_Details = new List<OpeDetail1270>()); } set { _Details = value; } }
        private List<Guid> _Collaborateurs = new List<Guid>();
        public List<Guid> Collaborateurs { get { return _Collaborateurs ?? (_Collaborateurs = new List<Guid>()); } set { _Collaborateurs = value; } }
    }
}
