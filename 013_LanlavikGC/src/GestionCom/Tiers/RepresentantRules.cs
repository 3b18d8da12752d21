using System;
using Lanlavik.Data;
using Lanlavik.Data.Security;
using Lanlavik.Gamma.Common;
using Lanlavik.GC.Common;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe contenant les règles liées aux représentants.
    /// </summary>
    public static class RepresentantRules
    {
        /// <summary>
        /// Initialise un représentant.
        /// </summary>
        /// <param name="representant">Représentant à initialiser.</param>
        public static void InitialiserRepresentant(Representant representant)
        {
            Lanlavik.Requires.NotNull(representant, "representant");
            TiersRules.Initialiser(representant);
            representant.GestionRolesTiers.EstRepresentant = true;
            representant.PersonnePhysique = new Lanlavik.CFGIP.General.Tiers.PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(representant.PersonnePhysique);
            representant.ParamCommi = new RepresentantParamCommi();
            representant.Id = representant.PersonnePhysique.Id;
        }

        /// <summary>
        /// Initialise les paramètres de commissions du représentant.
        /// </summary>
        /// <param name="parametres">Paramètres à initialiser.</param>
        public static void InitialiserParametresCommission(RepresentantParamCommi parametres)
        {
            Lanlavik.Requires.NotNull(parametres, "parametres");
            parametres.DeduireRistourne = true;
            parametres.VersementCommissionId = TiersCst.VersementCommission.IdSurLesVentes;
        }
    }
}
