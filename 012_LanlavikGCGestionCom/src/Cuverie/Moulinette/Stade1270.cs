// Missing from the first commit, written from its caller (StadeService1270, a code-label service over Cuverie.Stade), modelled on
// Stade: a stage of wine in the 1270 database (code, label, colour, order, visibility, system data).
using System;
using Lanlavik.GC.Common.Moulinette;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Stade1270 : ICodeLibelle1270, ICouleurEntite1270, IOrdreEntite1270, IVisibiliteEntite1270, IDonneeSystemeEntite1270
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string Couleur { get; set; }
        public int? Ordre { get; set; }
        public bool Visibilite { get; set; }
        public string DonneeSystemeId { get; set; }
    }
}
