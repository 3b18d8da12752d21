using Lanlavik.GC.Common;


namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Base du Service de gestion des entités avec un code et une ressource.
	/// </summary>
    public abstract partial class CodeResourceServiceBaseCV<T> : CodeResourceServiceBase<T> where T : ICodeResource, new()
    {
        /// <summary>
        /// Donner le schéma de la BDD
        /// </summary>
        /// <returns>le schéma de la BDD</returns>
        protected override string DonnerSchemaBDD()
        {
            return CommonCst.SchemaBDDGC.Cuverie;
        }
	}
}
