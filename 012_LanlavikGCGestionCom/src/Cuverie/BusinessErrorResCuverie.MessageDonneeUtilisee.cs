// Missing from the first commit, written from its callers (part 006 ContenuDAL1270.AnalyserContraintesContenu, BDDAnalyseurTableContenu):
// the resource keys naming the kind of container that still uses a content whose deletion is refused (pattern of the file
// BusinessErrorResCuverie.cs: "Cuverie.Erreur.<Area>.<Name>").
namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static partial class MessageDonneeUtilisee
    {
        public static readonly string Barrique = "Cuverie.Erreur.MessageDonneeUtilisee.Barrique";
        public static readonly string Cuve = "Cuverie.Erreur.MessageDonneeUtilisee.Cuve";
        public static readonly string PileBarriques = "Cuverie.Erreur.MessageDonneeUtilisee.PileBarriques";
        public static readonly string LotBouteilles = "Cuverie.Erreur.MessageDonneeUtilisee.LotBouteilles";
        public static readonly string Contenant = "Cuverie.Erreur.MessageDonneeUtilisee.Contenant";
    }
}
