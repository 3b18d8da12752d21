/*
 * Base for pluggable rights checks: one test per function code, plus an optional reset that does
 * nothing by default.
 */
using System;

namespace Lanlavik.GC.Common.Droits
{
    public abstract class DroitsExtensionBase
    {
        public abstract bool EstDroitDisponible(string fonctionnaliteCode);

        /// <summary>
        /// Réinitialise l'extension de droits.
        /// </summary>
        public virtual void Reinitialiser()
        {
        }
    }
}
