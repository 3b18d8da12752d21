// Missing from the first commit, written from its callers (part 006 PlanCaveDAL): a shape on a layer of a
// cellar plan, its geometry (well-known binary), label and look, and the equipment, building, container group
// or container it stands for.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    [DataContract]
    public partial class Figure
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? MaterielId { get; set; }

        [DataMember]
        public Guid? BatimentId { get; set; }

        [DataMember]
        public Guid? GroupeContenantsId { get; set; }

        [DataMember]
        public Guid? ContenantId { get; set; }

        [DataMember]
        public TypeFigureEnum TypeFigure { get; set; }

        [DataMember]
        public byte[] Wkb { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public PositionEtiquetteEnum PositionEtiquette { get; set; }

        [DataMember]
        public Aspect Aspect { get; set; }
    }

    /// <summary>
    /// Kind of a shape, stored as a text code (Cuverie.Figure.TypeFigureId, at most 10 characters, a key of
    /// Cuverie.TypeFigure). No file of the first commit shows its values or codes, so none is declared.
    /// </summary>
    public enum TypeFigureEnum
    {
    }

    /// <summary>
    /// Where a shape's label stands, stored as a number (Cuverie.Figure.PositionEtiquette). No file of the first
    /// commit shows its values, so none is declared: a stored number reads back as itself.
    /// </summary>
    public enum PositionEtiquetteEnum
    {
    }
}
