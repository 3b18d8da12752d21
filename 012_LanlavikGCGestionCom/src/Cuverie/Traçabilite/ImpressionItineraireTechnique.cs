// Missing from the first commit, written from its caller (part 006 ImpressionItineraireTechniqueDAL): the technical-route (ITK) print's
// settings (Cuverie.ParamITK: the analytic profiles of the harvest, ripeness and analyses, and which parts are printed), its one-off
// fields (the profiles' 15 criteria by sort order, the content's container, product and packaging) and the names of the columns and
// table parameters its queries use (as their SQL writes them; the degree criterion's code is "DEGRE", as the grape-delivery print reads it).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    [DataContract]
    public partial class FiltreItineraireTechnique
    {
        [DataMember] public Guid ProfilAnalytiqueId { get; set; }
        [DataMember] public Guid ProfilAnalytiqueMaturiteId { get; set; }
        [DataMember] public Guid ProfilAnalytiqueAnalyseId { get; set; }
        [DataMember] public bool JournalVendange { get; set; }
        [DataMember] public bool AnalyseVendange { get; set; }
        [DataMember] public bool DetailVendange { get; set; }
        [DataMember] public bool MaturiteVendange { get; set; }
        [DataMember] public bool BilanParCepage { get; set; }
        [DataMember] public bool BilanParParcelle { get; set; }
        [DataMember] public bool RecapOperation { get; set; }
        [DataMember] public bool DetailOperation { get; set; }
        [DataMember] public bool Observations { get; set; }
        [DataMember] public bool RecapEntretien { get; set; }
        [DataMember] public bool DetailEntretien { get; set; }
        [DataMember] public bool ObservationsEntretien { get; set; }
        [DataMember] public bool DerniereAnalyse { get; set; }
        [DataMember] public bool DetailAnalyse { get; set; }
        [DataMember] public bool RecapSortie { get; set; }
        [DataMember] public bool DetailSortie { get; set; }
        [DataMember] public bool EditionTempsPassage { get; set; }
    }

    [DataContract]
    public class ImpressionITKChampsUnique
    {
        [DataMember] public string BarriqueModele { get; set; }
        [DataMember] public string CalculMoyenne1 { get; set; }
        [DataMember] public string CalculMoyenne2 { get; set; }
        [DataMember] public string CalculMoyenne3 { get; set; }
        [DataMember] public string CalculMoyenne4 { get; set; }
        [DataMember] public string CalculMoyenne5 { get; set; }
        [DataMember] public string CalculMoyenne6 { get; set; }
        [DataMember] public string CalculMoyenne7 { get; set; }
        [DataMember] public string CalculMoyenne8 { get; set; }
        [DataMember] public string CalculMoyenne9 { get; set; }
        [DataMember] public string CalculMoyenne10 { get; set; }
        [DataMember] public string CalculMoyenne11 { get; set; }
        [DataMember] public string CalculMoyenne12 { get; set; }
        [DataMember] public string CalculMoyenne13 { get; set; }
        [DataMember] public string CalculMoyenne14 { get; set; }
        [DataMember] public string CalculMoyenne15 { get; set; }
        [DataMember] public string Code1 { get; set; }
        [DataMember] public string Code2 { get; set; }
        [DataMember] public string Code3 { get; set; }
        [DataMember] public string Code4 { get; set; }
        [DataMember] public string Code5 { get; set; }
        [DataMember] public string Code6 { get; set; }
        [DataMember] public string Code7 { get; set; }
        [DataMember] public string Code8 { get; set; }
        [DataMember] public string Code9 { get; set; }
        [DataMember] public string Code10 { get; set; }
        [DataMember] public string Code11 { get; set; }
        [DataMember] public string Code12 { get; set; }
        [DataMember] public string Code13 { get; set; }
        [DataMember] public string Code14 { get; set; }
        [DataMember] public string Code15 { get; set; }
        [DataMember] public string CodeSociete { get; set; }
        [DataMember] public string ConditionnementCode { get; set; }
        [DataMember] public string ConditionnementLibelle { get; set; }
        [DataMember] public string ContenantCode { get; set; }
        [DataMember] public string ContenantType { get; set; }
        [DataMember] public decimal ContenantVolume { get; set; }
        [DataMember] public string CuveType { get; set; }
        [DataMember] public string CuveeCode { get; set; }
        [DataMember] public string CuveeLibelle { get; set; }
        [DataMember] public string Designation1 { get; set; }
        [DataMember] public string Designation2 { get; set; }
        [DataMember] public string Designation3 { get; set; }
        [DataMember] public string Designation4 { get; set; }
        [DataMember] public string Designation5 { get; set; }
        [DataMember] public string Designation6 { get; set; }
        [DataMember] public string Designation7 { get; set; }
        [DataMember] public string Designation8 { get; set; }
        [DataMember] public string Designation9 { get; set; }
        [DataMember] public string Designation10 { get; set; }
        [DataMember] public string Designation11 { get; set; }
        [DataMember] public string Designation12 { get; set; }
        [DataMember] public string Designation13 { get; set; }
        [DataMember] public string Designation14 { get; set; }
        [DataMember] public string Designation15 { get; set; }
        [DataMember] public string FamilleCode { get; set; }
        [DataMember] public string FamilleLibelle { get; set; }
        [DataMember] public string MaturiteCalculMoyenne1 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne2 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne3 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne4 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne5 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne6 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne7 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne8 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne9 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne10 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne11 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne12 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne13 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne14 { get; set; }
        [DataMember] public string MaturiteCalculMoyenne15 { get; set; }
        [DataMember] public string MaturiteCode1 { get; set; }
        [DataMember] public string MaturiteCode2 { get; set; }
        [DataMember] public string MaturiteCode3 { get; set; }
        [DataMember] public string MaturiteCode4 { get; set; }
        [DataMember] public string MaturiteCode5 { get; set; }
        [DataMember] public string MaturiteCode6 { get; set; }
        [DataMember] public string MaturiteCode7 { get; set; }
        [DataMember] public string MaturiteCode8 { get; set; }
        [DataMember] public string MaturiteCode9 { get; set; }
        [DataMember] public string MaturiteCode10 { get; set; }
        [DataMember] public string MaturiteCode11 { get; set; }
        [DataMember] public string MaturiteCode12 { get; set; }
        [DataMember] public string MaturiteCode13 { get; set; }
        [DataMember] public string MaturiteCode14 { get; set; }
        [DataMember] public string MaturiteCode15 { get; set; }
        [DataMember] public string MaturiteDesignation1 { get; set; }
        [DataMember] public string MaturiteDesignation2 { get; set; }
        [DataMember] public string MaturiteDesignation3 { get; set; }
        [DataMember] public string MaturiteDesignation4 { get; set; }
        [DataMember] public string MaturiteDesignation5 { get; set; }
        [DataMember] public string MaturiteDesignation6 { get; set; }
        [DataMember] public string MaturiteDesignation7 { get; set; }
        [DataMember] public string MaturiteDesignation8 { get; set; }
        [DataMember] public string MaturiteDesignation9 { get; set; }
        [DataMember] public string MaturiteDesignation10 { get; set; }
        [DataMember] public string MaturiteDesignation11 { get; set; }
        [DataMember] public string MaturiteDesignation12 { get; set; }
        [DataMember] public string MaturiteDesignation13 { get; set; }
        [DataMember] public string MaturiteDesignation14 { get; set; }
        [DataMember] public string MaturiteDesignation15 { get; set; }
        [DataMember] public string MaturiteUnite1 { get; set; }
        [DataMember] public string MaturiteUnite2 { get; set; }
        [DataMember] public string MaturiteUnite3 { get; set; }
        [DataMember] public string MaturiteUnite4 { get; set; }
        [DataMember] public string MaturiteUnite5 { get; set; }
        [DataMember] public string MaturiteUnite6 { get; set; }
        [DataMember] public string MaturiteUnite7 { get; set; }
        [DataMember] public string MaturiteUnite8 { get; set; }
        [DataMember] public string MaturiteUnite9 { get; set; }
        [DataMember] public string MaturiteUnite10 { get; set; }
        [DataMember] public string MaturiteUnite11 { get; set; }
        [DataMember] public string MaturiteUnite12 { get; set; }
        [DataMember] public string MaturiteUnite13 { get; set; }
        [DataMember] public string MaturiteUnite14 { get; set; }
        [DataMember] public string MaturiteUnite15 { get; set; }
        [DataMember] public string MillesimeLibelle { get; set; }
        [DataMember] public string NombreBouteilles { get; set; }
        [DataMember] public string ProduitCode { get; set; }
        [DataMember] public string ProduitCouleur { get; set; }
        [DataMember] public string ProduitLib { get; set; }
        [DataMember] public string Unite1 { get; set; }
        [DataMember] public string Unite2 { get; set; }
        [DataMember] public string Unite3 { get; set; }
        [DataMember] public string Unite4 { get; set; }
        [DataMember] public string Unite5 { get; set; }
        [DataMember] public string Unite6 { get; set; }
        [DataMember] public string Unite7 { get; set; }
        [DataMember] public string Unite8 { get; set; }
        [DataMember] public string Unite9 { get; set; }
        [DataMember] public string Unite10 { get; set; }
        [DataMember] public string Unite11 { get; set; }
        [DataMember] public string Unite12 { get; set; }
        [DataMember] public string Unite13 { get; set; }
        [DataMember] public string Unite14 { get; set; }
        [DataMember] public string Unite15 { get; set; }
        [DataMember] public string VolumeUnite { get; set; }
    }

    public static partial class ImpressionITKLibelleColonne
    {
        public static class NomColonneCommun
        {
            public const string Id = "Id";
            public const string Degre = "DEGRE";
            public const string CodesCollaborateur = "CodesCollaborateur";
            public const string OperationDetailId = "@OPERATIONDETAILID";
        }

        public static class VendangeColonne
        {
            public const string CodesCollaborateur = "CodesCollaborateur";
            public const string ValeurCritereDegre = "ValeurCritereDegre";
        }

        public static class SuiviMaturiteColonne
        {
            public const string ValeurCritereDegre = "ValeurCritereDegre";
        }

        public static class OperationColonne
        {
            public const string OpeDetailId = "OpeDetailId";
            public const string Collaborateur = "Collaborateur";
        }

        public static partial class SortieColonne
        {
            public const string Collaborateurs = "Collaborateurs";
            public const string InterventionId = "InterventionId";
            public const string CodeContenant = "CodeContenant";
        }
    }

    public static class ImpressionITKLibelleRG
    {
        public static class VendangeColonneRG
        {
            public const string NomParametreMvtId = "@MVTID";
        }

        public static class RecapOpeColonneRG
        {
            public const string ParametreContenuId = "@CONTENUID";
        }
    }
}
