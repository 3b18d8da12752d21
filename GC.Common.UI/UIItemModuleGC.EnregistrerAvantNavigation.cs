using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView>
    {
        /// <summary>
        /// Enregistre le travail en cours avant que le module n'aille ailleurs (un autre élément, un ajout) : vrai quand
        /// rien n'est en cours ou que l'enregistrement a réussi.
        /// </summary>
        public bool EnregistrerAvantNavigation()
        {
            if (CurrentItem == null || !(CurrentItem.IsEditing || CurrentItem.IsModified))
            {
                return true;
            }
            return Manager.Save();
        }
    }
}
