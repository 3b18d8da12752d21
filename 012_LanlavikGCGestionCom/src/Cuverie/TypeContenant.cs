// Missing from the first commit, written from their callers (part 013 ImportInventairesDepartRules, ImportGroupeContenantsRules,
// ImportApportsRules): the container kinds as an import line writes them, which the line's text is parsed back into (the data values
// of TypeContenantEnum); the field counts of the import lines (no file shows these values; chosen, as in Degustation.cs:
// one more than the highest field index the line's rule reads); the date and time formats of a grape-delivery file; the product kind of a miscellaneous product.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class TypeContenant
    {
        public const string CUVE = "CUV";
        public const string BARRIQUE = "BAR";
        public const string GROUPECUVES = CUVE;
        public const string GROUPEBARRIQUES = BARRIQUE;
        public const string PILEBARRIQUES = "PileBarriques";
        public const string LOTBOUTEILLES = "LotBouteilles";
        public const string LOTBOUTEILLESDEGORGEES = "LotBouteillesDegorgees";
    }

    public static partial class NbreProprietesImport
    {
        public static readonly int ImportInventaireDepart = 14;
        public static readonly int BonLivraisonApport = 16;
        public static readonly int ParcelleApport = 14;
        public static readonly int DestinationApport = 13;
        public static readonly int CritereAnalytiqueApport = 4;
    }

    public static partial class ImportApports
    {
        // no file shows this value; chosen: day/month/year, as the slips' dates are read in France
        public const string FormatDate = "dd/MM/yyyy";
        // the file's own example of a slip time is "14:35"
        public const string FormatHeure = "HH:mm";
    }

    public static partial class TypeProduit
    {
        public static readonly string DIV = "DIV";
    }

    /// <summary>The names of the cellar-settings import files (the files an import folder may hold). Only CUVE.CSV is shown
    /// (ImportParametresRules' own comment); no file shows the others: chosen in its form, the entity's name in capitals.</summary>
    public static partial class ImportParametres
    {
        public static readonly string NomFichierFamArt = "FAMART.CSV";
        public static readonly string NomFichierClient = "CLIENT.CSV";
        public static readonly string NomFichierFournisseur = "FOURNISSEUR.CSV";
        public static readonly string NomFichierCuvee = "CUVEE.CSV";
        public static readonly string NomFichierProduitVinAlc = "PRODUITVINALC.CSV";
        public static readonly string NomFichierPreferences = "PREFERENCES.CSV";
        public static readonly string NomFichierDepot = "DEPOT.CSV";
        public static readonly string NomFichierBatiment = "BATIMENT.CSV";
        public static readonly string NomFichierModeleBarrique = "MODELEBARRIQUE.CSV";
        public static readonly string NomFichierParamTech = "PARAMTECH.CSV";
        public static readonly string NomFichierUnite = "UNITE.CSV";
        public static readonly string NomFichierMateriel = "MATERIEL.CSV";
        public static readonly string NomFichierCritereAnalytique = "CRITEREANALYTIQUE.CSV";
        public static readonly string NomFichierCriteresDegust = "CRITERESDEGUST.CSV";
        public static readonly string NomFichierStade = "STADE.CSV";
        public static readonly string NomFichierCepage = "CEPAGE.CSV";
        public static readonly string NomFichierCollaborateurs = "COLLABORATEURS.CSV";
        public static readonly string NomFichierLotBouteilles = "LOTBOUTEILLES.CSV";
        public static readonly string NomFichierCuve = "CUVE.CSV";
        public static readonly string NomFichierBarrique = "BARRIQUE.CSV";
        public static readonly string NomFichierPileBarriques = "PILEBARRIQUES.CSV";
        public static readonly string NomFichierTypesGpeContenants = "TYPESGPECONTENANTS.CSV";
        public static readonly string NomFichierCompoGpeContenants = "COMPOGPECONTENANTS.CSV";
        public static readonly string NomFichierParcelleEncepagement = "PARCELLEENCEPAGEMENT.CSV";
        public static readonly string NomFichierProfilAnalytique = "PROFILANALYTIQUE.CSV";
        public static readonly string NomFichierProfilsDegust = "PROFILSDEGUST.CSV";
        public static readonly string NomFichierIntrant = "INTRANT.CSV";
    }

    /// <summary>The register movement kinds of the cellar's product changes (FicheInfoTransformation), as the excise
    /// accounting's own kinds.</summary>
    public static partial class TypeMvtRegistre
    {
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum TAV_Perte = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.TAV_Perte;
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum CV_PerteService17 = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.CV_PerteService17;
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum MvtCVPertePrestation = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.MvtCVPertePrestation;
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum MvCV_EntreeRP = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.MvCV_EntreeRP;
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum CV_ArriveeService17 = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.CV_ArriveeService17;
        public const Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum CV_PartielP = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.CV_PartielP;
    }
}
