namespace Lanlavik.GC
{
    /// <summary>Module lancé sans fenêtre propre : Execute fait le traitement avec les paramètres donnés et rend son résultat.</summary>
    public partial interface IModuleProxy
    {
        object Execute(object param);
    }
}
