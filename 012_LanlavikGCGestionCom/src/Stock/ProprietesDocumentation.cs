// The documentation entries of the stock UI entities' properties that their views' [DependOnDocumentation] names
// (no file of the first commit holds these classes): each entry is the text naming the entity property it describes.
// No file shows these values; chosen: the property's name.
namespace Lanlavik.GC.GestionCom.Stock
{
    public static class VinDebloqueUIProperty
    {
        public static class Documentation
        {
            public const string DepEntrFiscId = "EntrFiscId";
            public const string DepDtEcheance = "DtEcheance";
            public const string DepDebLignes = "Lignes";
        }
    }

    public static class VinDebloqueUILigneProperty
    {
        public static class Documentation
        {
            public const string DepVinBloqueId = "VinBloqueId";
            public const string DepVolumeBloqueRestant = "VolumeBloqueRestant";
            public const string DepADebloquer = "ADebloquer";
        }
    }

    public static class RegCaveHistoProperty
    {
        public static class Documentation
        {
            public const string DepId = "Id";
            public const string DepDt = "Dt";
            public const string DepCommentaire = "Commentaire";
            public const string DepNomFichier = "NomFichier";
            public const string DepNrLiaison = "NrLiaison";
            public const string DepDtFin = "DtFin";
            public const string DepEntrFiscId = "EntrFiscId";
        }
    }

    public static class RegCaveDemarqueUIProperty
    {
        public static class Documentation
        {
            public const string DepIntegres = "FicIntegres";
            public const string DepNonIntegre = "FicNonIntegres";
        }
    }
}

namespace Lanlavik.GC.GestionCom
{
    public static class MsgNePlusVoirUIProperty
    {
        public static class Documentation
        {
            public const string DepNePlusVoirMessage = "NePlusVoir";
        }
    }
}
