// Missing from the first commit, written from its callers (part 005's DRM print settings): the GC's check of a reference
// that must be found, which stops with the name of what was looked for.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class ExceptionHelper
    {
        /// <summary>The value itself; a missing value (null) stops with the given name of what was looked for.</summary>
        public static T CheckNullRef<T>(this T valeur, string libelle) where T : class
        {
            if (valeur == null)
            {
                throw new NullReferenceException(libelle);
            }
            return valeur;
        }
    }
}
