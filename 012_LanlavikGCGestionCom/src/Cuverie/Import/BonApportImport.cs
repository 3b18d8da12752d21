// Missing from the first commit, written from their callers (part 013's ImportApportsRules, part 006's ImportApportsService
// and SynchronisationERPService): the rows of a grape-delivery import file: a delivery slip, its plots, its destinations
// (containers and products), its analytical criteria, and the grape variety named on a slip or a plot.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions.Import
{
    [DataContract]
    public partial class BonApportImport
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string NumeroBL { get; set; }
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public string CodeFournisseur { get; set; }
        [DataMember] public string NumeroInterprofessionnel { get; set; }
        [DataMember] public string Immatriculation { get; set; }
        [DataMember] public CepageImport Cepage { get; set; }
        [DataMember] public string Destination { get; set; }
        [DataMember] public string CodeCommune { get; set; }
        [DataMember] public string NomCommune { get; set; }
        [DataMember] public int? PoidsBrut { get; set; }
        [DataMember] public int PoidsNet { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public Guid FournisseurId { get; set; }
        [DataMember] public string DescriptionFournisseur { get; set; }
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public List<ParcelleImport> Parcelles { get; set; } = new List<ParcelleImport>();
        [DataMember] public List<DestinationImport> Destinations { get; set; } = new List<DestinationImport>();
        [DataMember] public List<CritereAnalytiqueImport> CriteresAnalytiques { get; set; } = new List<CritereAnalytiqueImport>();
    }

    [DataContract]
    public partial class CepageImport
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public string TypeRaisin { get; set; }
    }

    [DataContract]
    public partial class ParcelleImport
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Nom { get; set; }
        [DataMember] public string CodeFournisseur { get; set; }
        [DataMember] public CepageImport Cepage { get; set; }
        [DataMember] public DateTime? DatePlantation { get; set; }
        [DataMember] public decimal? Surface { get; set; }
        [DataMember] public string TypeVendange { get; set; }
        [DataMember] public decimal Quantite { get; set; }
        [DataMember] public string Unite { get; set; }
        [DataMember] public string Lot { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
    }

    [DataContract]
    public partial class DestinationImport
    {
        [DataMember] public string CodeContenant { get; set; }
        [DataMember] public string CodeProduit { get; set; }
        [DataMember] public string NomProduit { get; set; }
        [DataMember] public string TypeProduit { get; set; }
        [DataMember] public string FamilleProduit { get; set; }
        [DataMember] public string MarqueProduit { get; set; }
        [DataMember] public string CouleurProduit { get; set; }
        [DataMember] public string Millesime { get; set; }
        [DataMember] public decimal Quantite { get; set; }
        [DataMember] public string Unite { get; set; }
        [DataMember] public Guid IntervDetailId { get; set; }
        [DataMember] public DestinationApportEnum DestineA { get; set; }
        [DataMember] public Guid ContenantId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid? ProduitId { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public Guid? ContenuId { get; set; }
    }

    [DataContract]
    public partial class CritereAnalytiqueImport
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public double Valeur { get; set; }
    }
}
