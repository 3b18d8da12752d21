// Missing from the first commit, written from part 006's ImpressionItineraireTechniqueService: the columns it fills in the
// technical-route print's tables, as the DAL's SQL names them (ChargerDonneesAnalyseFermentation, ChargerSortieGC,
// ChargerDonneesDetailEntretien).
namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    public static partial class ImpressionITKLibelleColonne
    {
        public static class AnalyseColonne
        {
            public const string ContenuId = "ContenuId";
            public const string CodeContenant = "CodeContenant";
            public const string DtEchantillon = "DtEchantillon";
            public const string DtResultat = "DtResultat";
            public const string CodeCollaborateurs = "CodeCollaborateurs";
            public const string Observation = "Observation";
            public const string ValeurCritereDegre = "ValeurCritereDegre";
            public const string ValeurCritere1 = "ValeurCritere1";
            public const string ValeurCritere2 = "ValeurCritere2";
            public const string ValeurCritere3 = "ValeurCritere3";
            public const string ValeurCritere4 = "ValeurCritere4";
            public const string ValeurCritere5 = "ValeurCritere5";
            public const string ValeurCritere6 = "ValeurCritere6";
            public const string ValeurCritere7 = "ValeurCritere7";
            public const string ValeurCritere8 = "ValeurCritere8";
            public const string ValeurCritere9 = "ValeurCritere9";
            public const string ValeurCritere10 = "ValeurCritere10";
            public const string ValeurCritere11 = "ValeurCritere11";
            public const string ValeurCritere12 = "ValeurCritere12";
            public const string ValeurCritere13 = "ValeurCritere13";
            public const string ValeurCritere14 = "ValeurCritere14";
            public const string ValeurCritere15 = "ValeurCritere15";
        }

        public static class FermentationColonne
        {
            public const string CodeContenant = "CodeContenant";
            public const string CodeProduit = "CodeProduit";
            public const string LibelleProduit = "LibelleProduit";
            public const string MillesimeProduit = "MillesimeProduit";
            public const string Dt = "Dt";
            public const string Heure = "Heure";
            public const string CodeCollaborateurs = "CodeCollaborateurs";
            public const string Observation = "Observation";
            public const string ValeurCritereDegre = "ValeurCritereDegre";
            public const string ValeurCritere1 = "ValeurCritere1";
            public const string ValeurCritere2 = "ValeurCritere2";
            public const string ValeurCritere3 = "ValeurCritere3";
            public const string ValeurCritere4 = "ValeurCritere4";
            public const string ValeurCritere5 = "ValeurCritere5";
            public const string ValeurCritere6 = "ValeurCritere6";
            public const string ValeurCritere7 = "ValeurCritere7";
            public const string ValeurCritere8 = "ValeurCritere8";
            public const string ValeurCritere9 = "ValeurCritere9";
            public const string ValeurCritere10 = "ValeurCritere10";
            public const string ValeurCritere11 = "ValeurCritere11";
            public const string ValeurCritere12 = "ValeurCritere12";
            public const string ValeurCritere13 = "ValeurCritere13";
            public const string ValeurCritere14 = "ValeurCritere14";
            public const string ValeurCritere15 = "ValeurCritere15";
        }

        public static class RecapAnalyseColonne
        {
            public const string ValeurCritereDegre = "ValeurCritereDegre";
            public const string EstCalculeeCritereDegre = "EstCalculeeCritereDegre";
            public const string ValeurCritere1 = "ValeurCritere1";
            public const string ValeurCritere2 = "ValeurCritere2";
            public const string ValeurCritere3 = "ValeurCritere3";
            public const string ValeurCritere4 = "ValeurCritere4";
            public const string ValeurCritere5 = "ValeurCritere5";
            public const string ValeurCritere6 = "ValeurCritere6";
            public const string ValeurCritere7 = "ValeurCritere7";
            public const string ValeurCritere8 = "ValeurCritere8";
            public const string ValeurCritere9 = "ValeurCritere9";
            public const string ValeurCritere10 = "ValeurCritere10";
            public const string ValeurCritere11 = "ValeurCritere11";
            public const string ValeurCritere12 = "ValeurCritere12";
            public const string ValeurCritere13 = "ValeurCritere13";
            public const string ValeurCritere14 = "ValeurCritere14";
            public const string ValeurCritere15 = "ValeurCritere15";
            public const string EstCalculeeCritere1 = "EstCalculeeCritere1";
            public const string EstCalculeeCritere2 = "EstCalculeeCritere2";
            public const string EstCalculeeCritere3 = "EstCalculeeCritere3";
            public const string EstCalculeeCritere4 = "EstCalculeeCritere4";
            public const string EstCalculeeCritere5 = "EstCalculeeCritere5";
            public const string EstCalculeeCritere6 = "EstCalculeeCritere6";
            public const string EstCalculeeCritere7 = "EstCalculeeCritere7";
            public const string EstCalculeeCritere8 = "EstCalculeeCritere8";
            public const string EstCalculeeCritere9 = "EstCalculeeCritere9";
            public const string EstCalculeeCritere10 = "EstCalculeeCritere10";
            public const string EstCalculeeCritere11 = "EstCalculeeCritere11";
            public const string EstCalculeeCritere12 = "EstCalculeeCritere12";
            public const string EstCalculeeCritere13 = "EstCalculeeCritere13";
            public const string EstCalculeeCritere14 = "EstCalculeeCritere14";
            public const string EstCalculeeCritere15 = "EstCalculeeCritere15";
        }

        public static class DetailEntretienColonne
        {
            public const string EntretienDetailId = "EntretienDetailId";
        }

        public static partial class SortieColonne
        {
            public const string SortieGC = "SortieGC";
        }
    }
}
