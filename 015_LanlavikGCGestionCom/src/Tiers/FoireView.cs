namespace Lanlavik.GC.GestionCom.Tiers
{
    using Lanlavik.GC.Common;

    /// <summary>
    /// Vue d'une foire.
    /// </summary>
    public class FoireView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FoireView"/> class.
        /// </summary>
        public FoireView()
        {
        }
    }
}
