using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Extensions;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.Services.Common.Divers;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class ClientDAL
    {
        /// <summary>
        /// Classe de d'initialisation des paramètres du DataAccessCommand pour le filte <see cref="TravauxClientFournisseurFiltre"/>
        /// </summary>
        private partial class BDDConvertisseurTravauxClientFournisseurFiltre : BDDConvertisseurTravauxClientFournisseurFiltreBase
        {
            /// <summary>
            ///  Classe permettant d'initialiser le connecteur de filtre lié au travaux client fournisseur
            /// </summary>
            private class JointureDeclarationClientFournisseurFiltreConnecteur : BDDConvertisseurTravauxClientFournisseurFiltreBase.IJointureDeclarationClientFournisseurFiltreConnecteur
            {
                /// <summary>
                /// Donner la liste des jointures pour le nom de la table temporaire
                /// </summary>
                /// <param name="nomCTE">Nom de la CTE</param>
                /// <returns>La liste des jointures</returns>
                public IEnumerable<Jointure> DonnerJointurePourCorrespondanceTiers(string nomCTE)
                {
                    // The join is a left join so rows of the CTE are kept even when no matching
                    // Tiers row exists; switching to an inner join would drop those rows from the
                    // filtered result. Tiers.Id is matched against the TiersId column of the CTE
                    // named by nomCTE.
                    yield return new Jointure("[CFGIP].[Tiers]", "Id", nomCTE, "TiersId") { JointureType = TypeJointure.Left };
                }
            }
        }
    }
}
