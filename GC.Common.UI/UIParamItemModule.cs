// GC's own base module (the GC's common screen layer), missing from the first commit and written from its caller
// (part 015's SaisieParamMenuStockModule, the stock menu settings): a settings screen shows one entity, not picked from a
// list. The screen gives that entity through LoadEntity; the module loads it when it is built and again on the Load
// command, and shows it in its current item, where it is edited in place and saved by the screen's SaveExecuted handler.
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>Item module of a settings screen: one entity, loaded by <see cref="LoadEntity"/>.</summary>
    public abstract class UIParamItemModule<TEntity, TView> : UIItemModuleGC<TEntity, TView>
        where TEntity : class where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
    {
        protected UIParamItemModule()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            ChargerEntite();
        }

        /// <summary>Loads the entity the screen edits; <paramref name="br"/> tells what went wrong.</summary>
        public abstract TEntity LoadEntity(out BusinessResult br);

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            e.Success = ChargerEntite();
        }

        /// <summary>Shows the loaded entity; a failed load is shown and leaves the current entity as it was.</summary>
        private bool ChargerEntite()
        {
            BusinessResult br;
            TEntity entite = LoadEntity(out br);
            if (br != null && br.HasViolations() && !CheckBusinessResult(br))
            {
                return false;
            }
            if (entite != null)
            {
                CurrentEntity = entite;
            }
            return entite != null;
        }
    }
}
