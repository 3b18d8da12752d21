// The GC entry modules without a navigation list built with base(true) (the customer/supplier record, part 015): the
// flag says, as for the modules with a navigation list, whether the screen keeps the state of its window.
namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView>
    {
        protected UIItemModuleGC(bool sauverEtatFenetre)
        {
            EtatFenetreSauve = sauverEtatFenetre;
        }

        /// <summary>Vrai quand l'écran garde l'état de sa fenêtre.</summary>
        public bool EtatFenetreSauve { get; private set; }
    }
}
