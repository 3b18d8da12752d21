namespace Lanlavik.GC.Common
{
    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        /// <summary>(Re)charge la liste de navigation.</summary>
        public void ChargerListe() { Charger(); }
    }
}
