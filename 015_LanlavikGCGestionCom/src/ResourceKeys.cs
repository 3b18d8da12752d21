namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Les clés des ressources texte des écrans de la gestion commerciale (lues par ApplicationResources), rangées comme elles.
    /// </summary>
    public static class ResourceKeys
    {
        public static class GestionCom
        {
            public static class Divers
            {
                public static class ConsultationListeArchiveExerciceForm
                {
                    public const string TraitementManuel = "GestionCom.Divers.ConsultationListeArchiveExerciceForm.TraitementManuel";
                    public const string Succes = "GestionCom.Divers.ConsultationListeArchiveExerciceForm.Succes";
                }
            }
        }
    }
}
