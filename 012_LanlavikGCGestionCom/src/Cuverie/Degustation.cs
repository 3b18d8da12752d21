// Missing from the first commit, written from its callers (part 013's DegustationRules, VisiteurMesureHistoriquesCalculees
// and import rules): the tasting note bounds, the decimals of measures, the field sizes and the field counts of import lines.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class Degustation
    {
        // no file shows this value; chosen: notes from 0 to 20
        public const double NoteMin = 0;
        // the cellar book prints a tasting note as "n / 20" (CahierCaveRules)
        public const double NoteMax = 20;
    }

    public static class AnalyseDegustationFermentation
    {
        // no file shows this value; chosen: 2 decimals, as NbDecimales.FORMAT_PAR_DEFAUT
        public const int NbDecimalesMesureNumerique = NbDecimales.FORMAT_PAR_DEFAUT;
        // no file shows this value; chosen: 2 decimals, as NbDecimales.FORMAT_PAR_DEFAUT
        public const int NbDecimalesMesureCalculeePourcentage = NbDecimales.FORMAT_PAR_DEFAUT;
        // no file shows this value; chosen: a computed measure of the info sheet counts from 50 % of the content
        public const double FicheInfoPourcentageMinimumMesureCalculeeAnalyse = 50;
    }

    /// <summary>Field sizes (characters) checked by the imports. No file shows these values; chosen: the size of the
    /// SQL parameter of the same column where one shows it (codes 14, building names 180, grape kinds 5), else
    /// plain sizes (company codes as CommonCst.TailleDonnees.CODE_TIERS_TAILLE, labels as its LIBELLE_TAILLE).</summary>
    public static class TailleDonnees
    {
        public static readonly int CODE_BATIMENT_TAILLE = 14;
        public static readonly int CODE_CONTENANT_TAILLE = 14;
        public static readonly int CODE_INTERNE_CV_TAILLE = 14;
        public static readonly int CODE_INTERNE_LONG_CV_TAILLE = 20;
        public static readonly int CODE_ENTREPRISE_TAILLE = 7;
        public static readonly int CODE_FAMART = 15;
        public static readonly int CODE_CUVEE = 15;
        public static readonly int CODE_CONDI_TAILLE = 15;
        public static readonly int CODE_TYPE_RAISIN = 5;
        public static readonly int CODE_COULEUR = 5;
        public static readonly int CODE_CLASSIFICATION_INTERPROFESSION = 10;
        public static readonly int CODE_QUALITE_VINALCOOL = 10;
        public static readonly int UNITE_UTILISATION_TAILLE = 10;
        public static readonly int ZONE_VITICOLE = 10;
        public static readonly int NUM_EBACCHUS = 20;
        public static readonly int LIBELLE_COURT_ARTICLE_TAILLE = 30;
        public static readonly int LIBELLE_STANDARD = 90;
        public static readonly int NOM_BATIMENT = 180;
        public static readonly int DESIGNATION_MODELE_BARRIQUE_TAILLE = 90;
    }

    /// <summary>Kinds of grape (the data values of Cuverie.TypeRaisin); only SPDTS is shown by a file (ImportCepagesRules).</summary>
    public static class TypeRaisin
    {
        public static readonly string SPDTS = "SPDTS";
    }

    /// <summary>Number of fields of an import line. No file shows these values; chosen: one more than the highest
    /// field index that the entity's import rule reads.</summary>
    public static partial class NbreProprietesImport
    {
        public static readonly int ImportUnite = 2;
        public static readonly int ImportCepage = 3;
        public static readonly int ImportCuvee = 2;
        public static readonly int ImportStade = 4;
        public static readonly int ImportProfilAnalytique = 2;
        public static readonly int ImportCritereAnalytique = 9;
        public static readonly int ImportCritereDegustation = 3;
        public static readonly int ImportParcelleEncepagement = 9;
        public static readonly int ImportParamTech = 2;
        public static readonly int ImportMateriel = 9;
        public static readonly int ImportModeleBarrique = 10;
        public static readonly int ImportBarrique = 15;
        public static readonly int ImportPileBarriques = 13;
        public static readonly int ImportCuve = 16;
        public static readonly int ImportBatiment = 6;
        public static readonly int ImportGroupeContenants = 5;
        public static readonly int ImportCompositionGroupesContenants = 4;
        public static readonly int ImportIntrant = 14;
        public static readonly int ImportLotBouteilles = 8;
        public static readonly int ImportDepot = 16;
        public static readonly int ImportProduit = 8;
        public static readonly int FamArticles = 20;
        public static readonly int ImportAnalyse = 5;
        public static readonly int ImportFermentation = 5;
    }
}
