using System;

using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Classe de base des services d'intéropérabilité
    /// </summary>
    public abstract partial class InteropServiceBase : NativeObjectBase
    {
        /// <summary>
        /// Created on first access by Context and then kept for the object's lifetime.
        /// </summary>
        private ObjectContext _context;

        /// <summary>
        /// Méthode d'accès aux objets partagés du système.
        /// </summary>
        /// <typeparam name="T">Le type de l'objet à retourner.</typeparam>
        /// <param name="description">La description d'instanciation de l'objet.</param>
        /// <returns>Une instance de l'objet, ou <value>null</value> si l'instance n'est pas disponible.</returns>
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            // Resolution goes through the lazily created context, so the first call builds it.
            return ((IObjectProvider)this.Context).InstanceFor(description);
        }

        /// <summary>
        /// Le context de l'objet.
        /// </summary>
        /// <value>Le contexte de l'objet.</value>
        protected ObjectContext Context
        {
            get
            {
                // Lazy creation with no lock; two threads reaching this at the same time could
                // each create a context.
                if (_context == null)
                {
                    _context = new ObjectContext(this);
                }

                return _context;
            }
        }
    }

}
