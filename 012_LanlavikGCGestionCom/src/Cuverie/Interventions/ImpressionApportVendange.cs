// Missing from the first commit, written from their callers (part 006 ImpressionApportVendangeDAL and its service): the grape-delivery
// print's filter, its one-off fields (code, label, unit and "O"/"N" averaging flag of the analytic profile's 15 criteria, by sort
// order, and of the degree criterion), the names of the table parameters its queries join (@APPORTEURID...) and of the columns
// filled after the query.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions.Impression
{
    [DataContract]
    public class FiltreImpressionApportVendange
    {
        [DataMember] public DateTime? DtDebut { get; set; }
        [DataMember] public DateTime? DtFin { get; set; }
        [DataMember] public Guid ProfilAnalytiqueId { get; set; }
        [DataMember] public List<Guid> ListeApporteurId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeCepageId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeEntreprisesId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeParcelleId { get; set; } = new List<Guid>();
    }

    [DataContract]
    public class ImpressionApportVendangeChampUnique
    {
        [DataMember] public string Code1Critere { get; set; }
        [DataMember] public string Designation1Critere { get; set; }
        [DataMember] public string Unite1Critere { get; set; }
        [DataMember] public string CalculMoyenne1Critere { get; set; }
        [DataMember] public string Code2Critere { get; set; }
        [DataMember] public string Designation2Critere { get; set; }
        [DataMember] public string Unite2Critere { get; set; }
        [DataMember] public string CalculMoyenne2Critere { get; set; }
        [DataMember] public string Code3Critere { get; set; }
        [DataMember] public string Designation3Critere { get; set; }
        [DataMember] public string Unite3Critere { get; set; }
        [DataMember] public string CalculMoyenne3Critere { get; set; }
        [DataMember] public string Code4Critere { get; set; }
        [DataMember] public string Designation4Critere { get; set; }
        [DataMember] public string Unite4Critere { get; set; }
        [DataMember] public string CalculMoyenne4Critere { get; set; }
        [DataMember] public string Code5Critere { get; set; }
        [DataMember] public string Designation5Critere { get; set; }
        [DataMember] public string Unite5Critere { get; set; }
        [DataMember] public string CalculMoyenne5Critere { get; set; }
        [DataMember] public string Code6Critere { get; set; }
        [DataMember] public string Designation6Critere { get; set; }
        [DataMember] public string Unite6Critere { get; set; }
        [DataMember] public string CalculMoyenne6Critere { get; set; }
        [DataMember] public string Code7Critere { get; set; }
        [DataMember] public string Designation7Critere { get; set; }
        [DataMember] public string Unite7Critere { get; set; }
        [DataMember] public string CalculMoyenne7Critere { get; set; }
        [DataMember] public string Code8Critere { get; set; }
        [DataMember] public string Designation8Critere { get; set; }
        [DataMember] public string Unite8Critere { get; set; }
        [DataMember] public string CalculMoyenne8Critere { get; set; }
        [DataMember] public string Code9Critere { get; set; }
        [DataMember] public string Designation9Critere { get; set; }
        [DataMember] public string Unite9Critere { get; set; }
        [DataMember] public string CalculMoyenne9Critere { get; set; }
        [DataMember] public string Code10Critere { get; set; }
        [DataMember] public string Designation10Critere { get; set; }
        [DataMember] public string Unite10Critere { get; set; }
        [DataMember] public string CalculMoyenne10Critere { get; set; }
        [DataMember] public string Code11Critere { get; set; }
        [DataMember] public string Designation11Critere { get; set; }
        [DataMember] public string Unite11Critere { get; set; }
        [DataMember] public string CalculMoyenne11Critere { get; set; }
        [DataMember] public string Code12Critere { get; set; }
        [DataMember] public string Designation12Critere { get; set; }
        [DataMember] public string Unite12Critere { get; set; }
        [DataMember] public string CalculMoyenne12Critere { get; set; }
        [DataMember] public string Code13Critere { get; set; }
        [DataMember] public string Designation13Critere { get; set; }
        [DataMember] public string Unite13Critere { get; set; }
        [DataMember] public string CalculMoyenne13Critere { get; set; }
        [DataMember] public string Code14Critere { get; set; }
        [DataMember] public string Designation14Critere { get; set; }
        [DataMember] public string Unite14Critere { get; set; }
        [DataMember] public string CalculMoyenne14Critere { get; set; }
        [DataMember] public string Code15Critere { get; set; }
        [DataMember] public string Designation15Critere { get; set; }
        [DataMember] public string Unite15Critere { get; set; }
        [DataMember] public string CalculMoyenne15Critere { get; set; }
        [DataMember] public string CodeCritereDegre { get; set; }
        [DataMember] public string DesignationCritereDegre { get; set; }
        [DataMember] public string UniteCritereDegre { get; set; }
        [DataMember] public string CalculMoyenneCritereDegre { get; set; }
    }

    public static class ImpressionApportVendangeLibelleRG
    {
        public static class ApportColonneRG
        {
            public const string NomParametreListeInterventionId = "@INTERVENTIONID";
            public const string NomParametreListeApporteurId = "@APPORTEURID";
            public const string NomParametreListeCepageId = "@CEPAGEID";
            public const string NomParametreListeEntrepriseId = "@ENTREPRISEID";
            public const string NomParametreListeParcelleId = "@PARCELLEID";
            public const string NomParametreListeLotId = "@LOTID";
            public const string NomParametreListeContenantId = "@CONTENANTID";
        }
    }

    public static class ImpressionApportVendangeLibelleColonne
    {
        public static class ApportColonne
        {
            public const string ValeurCritereDegre = "ValeurCritereDegre";
            public const string CuvesDestinationApport = "CuvesDestinationApport";
        }

        public static class LotVendangeColonne
        {
            public const string ValeurCritereDegre = "ValeurCritereDegre";
        }
    }
}
