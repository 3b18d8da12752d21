// Missing from the first commit, written from their callers (part 006 EntretienDAL/EntretienService): the last maintenance of
// an element (content, vat group, equipment, building) before a date, and the maintenance as entered with them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public abstract partial class ElementEntretenu
    {
        [DataMember] public Guid EntretienId { get; set; }
        [DataMember] public DateTime DateDernierEntretien { get; set; }
        [DataMember] public Guid? TypeEntretienId { get; set; }
        [DataMember] public Guid? MaterielUtiliseId { get; set; }
    }

    [DataContract]
    public partial class ContenuEntretenu : ElementEntretenu
    {
        [DataMember] public Guid ContenuId { get; set; }
    }

    [DataContract]
    public partial class GroupeContenantEntretenu : ElementEntretenu
    {
        [DataMember] public Guid GroupeContenantId { get; set; }
    }

    [DataContract]
    public partial class MaterielEntretenu : ElementEntretenu
    {
        [DataMember] public Guid MaterielId { get; set; }
    }

    [DataContract]
    public partial class BatimentEntretenu : ElementEntretenu
    {
        [DataMember] public Guid BatimentId { get; set; }
    }

    [DataContract]
    public partial class EntretienElementsEntretenu
    {
        [DataMember] public List<ContenuEntretenu> Contenus { get; set; } = new List<ContenuEntretenu>();
        [DataMember] public List<GroupeContenantEntretenu> GroupeContenants { get; set; } = new List<GroupeContenantEntretenu>();
        [DataMember] public List<MaterielEntretenu> Materiels { get; set; } = new List<MaterielEntretenu>();
        [DataMember] public List<BatimentEntretenu> Batiments { get; set; } = new List<BatimentEntretenu>();
    }

    [DataContract]
    public partial class EntretienSaisie : EntretienElementsEntretenu
    {
        [DataMember] public Entretien Entretien { get; set; }
        [DataMember] public List<ContenuListe> ContenusListe { get; set; } = new List<ContenuListe>();
    }
}
