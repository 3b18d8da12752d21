/*
 * Configures the generic code/label service for interlocutor functions. Code and label are both
 * mandatory and editable, and the label must also be unique. The context is pointed at the
 * FonctionInterlocuteur table in the CFGIP schema.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémente le service chargé d'accéder aux FonctionInterlocuteur.
    /// </summary>
    public class FonctionInterlocuteurService : Common.CodeLibelleServiceBase<FonctionInterlocuteur>, IFonctionInterlocuteurService
    {
        /// <summary>
        /// Méthode du service surchargée ICodeLibelleService.InitialiserContexte()
        /// <see cref="Common.CodeLibelleServiceBase&lt;T&gt;.InitialiserContexte()"/>
        /// </summary>
        protected override void InitialiserContexte(Common.CodeLibelleContexte contexte)
        {
            contexte.CodeDescription.EstObligatoire = true;
            contexte.CodeDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            // Only the label carries the uniqueness rule; the code is not marked unique here.
            contexte.LibelleDescription.EstUnique = true;

            contexte.NomTable = GC.Common.CommonCst.TablesCFGIP.CFGIP.FonctionInterlocuteur;
            contexte.SchemaBDD = GC.Common.CommonCst.SchemaBDDCFGIP.CFGIP;
        }
    }
}
