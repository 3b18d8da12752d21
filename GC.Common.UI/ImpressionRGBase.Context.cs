using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    public partial class ImpressionRGBase
    {
        /// <summary>Le contexte où l'impression trouve ses services (caches, fournisseurs de données).</summary>
        public ObjectContext Context
        {
            get { return _contexte; }
        }

        /// <summary>
        /// Fait travailler l'impression dans le contexte d'une autre (une impression construite pour une autre, comme les
        /// articles associés d'un bordereau) : elle en partage les services.
        /// </summary>
        public void SetContext(ObjectContext context)
        {
            if (context != null)
            {
                _contexte = context;
            }
        }
    }
}
