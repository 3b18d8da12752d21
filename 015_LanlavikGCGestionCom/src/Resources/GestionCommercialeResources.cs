namespace GC.File.GestionCom.Resources
{
    /// <summary>
    /// Les ressources de la gestion commerciale, nommées par l'alias de la saisie des achats 5 % ; ses appelants n'en
    /// lisent aucun membre (les textes des écrans passent par ApplicationResources).
    /// </summary>
    public static class GestionCommercialeResources
    {
    }
}
