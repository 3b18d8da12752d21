using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les services de gestion des structures CodeResource.
    /// </summary>
    /// <typeparam name="T">Type de l'entité.</typeparam>
    public abstract class CodeResourceServiceBaseGC<T> : CodeResourceServiceBase<T> where T: ICodeResource, new()
    {
        /// <summary>
        /// Fixe le schéma de la base de données GC.
        /// </summary>
        /// <returns>Schéma de la BDD en cours.</returns>
        protected override string DonnerSchemaBDD()
        {
            // Every CodeResource service built on this base reads and writes in the GC schema, not
            // the CFGIP one.
            return CommonCst.SchemaBDDGC.GCGestCom;
        }
    }
}
