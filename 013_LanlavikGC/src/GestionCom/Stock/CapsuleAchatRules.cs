/*
 * Validates a capsule purchase. ControlerCapsuleAchat runs four independent checks: depot and
 * company are present, at least one line has a positive quantity, each counted line has a taxable
 * category when that setting is on, and a date is set. It merges all of their errors into one
 * BusinessResult. No check stops the others, so a single call reports every problem it finds. Only
 * the public entry point checks its argument for null; the internal checks assume a non-null
 * entity.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using SocieteKind = Lanlavik.GC.Common.BusinessErrorKindsCommon.Societe;
    using ErreursCommunesKind = Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes;
    using SocieteRes = Lanlavik.GC.Common.BusinessErrorResCommon.Societe;
    using ErreursCommunesRes = Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes;
    using CategPdtImposableKind = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.CategPdtImposable;
    using CategPdtImposableRes = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.CategPdtImposable;
    using DepotKind = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Depot;
    using DepotRes = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Depot;
    using CapsuleAchatRes = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.CapsuleAchat;
    
    /// <summary>
    /// Class assurant les traitement autours des CapsuleAchat
    /// </summary>
    public static class CapsuleAchatRules
    {
        /// <summary>
        /// The merge order sets the order in which errors appear in the result: depot and company,
        /// then quantities, then category, then date.
        /// </summary>
        public static BusinessResult ControlerCapsuleAchat(CapsuleAchat entiteAValider, bool gestionCatImposable)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult businessResult = new BusinessResult();

            businessResult.Merge(ControlerDepotEtSociete(entiteAValider));
            businessResult.Merge(ControlerDetailsQuantite(entiteAValider));
            businessResult.Merge(ControlerCategorieImposable(entiteAValider, gestionCatImposable));
            businessResult.Merge(ControlerDate(entiteAValider));

            return businessResult;
        }

        /// <summary>
        /// Controle l'existence d'un dépot et d'une société.
        /// </summary>
        /// <param name="capsuleAchat">Capsule à controler</param>
        /// <returns>retourne le businessResult</returns>
        internal static BusinessResult ControlerDepotEtSociete(CapsuleAchat capsuleAchat)
        {
            BusinessResult businessResult = new BusinessResult();

            // Depot and company are checked separately, so a purchase missing both gets two
            // errors, each bound to its own property.
            if (GuidHelper.IsNullOrEmpty(capsuleAchat.DepotId))
            {
                businessResult.AddError(() => capsuleAchat.DepotId,
                            DepotKind.DepotObligatoire, DepotRes.DepotObligatoire);
            }
            if (GuidHelper.IsNullOrEmpty(capsuleAchat.SocieteId))
            {
                businessResult.AddError(() => capsuleAchat.SocieteId,
                            SocieteKind.SocieteObligatoire, SocieteRes.SocieteObligatoire);
            }
            return businessResult;
        }

        /// <summary>
        /// Controle qu'il y a au moins une quantité saisie.
        /// </summary>
        /// <param name="capsuleAchat">Capsule à controler</param>
        /// <returns>retourne le businessResult</returns>
        internal static BusinessResult ControlerDetailsQuantite(CapsuleAchat capsuleAchat)
        {
            BusinessResult businessResult = new BusinessResult();

            // Any returns false both on an empty Details list and when every quantity is zero or
            // negative. For example, quantities 0 and 5 pass, while 0 and -2 fail. Details itself
            // must not be null.
            if (!capsuleAchat.Details.Any(capsuleDetail => capsuleDetail.Quantite > 0))
            {
                businessResult.AddError(() => capsuleAchat.Details,
                    ErreursCommunesKind.QuantiteObligatoire,
                    CapsuleAchatRes.PasDeQuantiteDetail);
            }

            return businessResult;
        }

        /// <summary>
        /// Controle la catégorie imposable en fonction du paramètre.
        /// </summary>
        /// <param name="capsuleAchat">Entité à controler</param>
        /// <param name="gestionCategorieImposable">Si le paramètre est actif ou non</param>
        /// <returns>retourne le businessResult</returns>
        internal static BusinessResult ControlerCategorieImposable(CapsuleAchat capsuleAchat, bool gestionCategorieImposable)
        {
            BusinessResult businessResult = new BusinessResult();

            // With the setting off, the check returns an empty result without reading the lines.
            if (!gestionCategorieImposable)
            {
                return businessResult;
            }

            foreach (CapsuleAchatDetail capsuleDetail in capsuleAchat.Details)
            {
                // Lines without a positive quantity are skipped, just as the transformations drop
                // them. Each offending line adds its own error, attached to the whole purchase
                // rather than to the line, so two such lines give two errors.
                if (string.IsNullOrEmpty(capsuleDetail.CategPdtImposableCode) && capsuleDetail.Quantite > 0)
                {
                    businessResult.AddError(
                        () => capsuleAchat,
                        CategPdtImposableKind.CategPdtImposableObligatoire,
                        CategPdtImposableRes.CategPdtImposableObligatoire);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Controle que la date soit renseignée.
        /// </summary>
        /// <param name="capsuleAchat">Entité à controler</param>
        /// <returns>retourne le businessResult</returns>
        internal static BusinessResult ControlerDate(CapsuleAchat capsuleAchat)
        {

            BusinessResult businessResult = new BusinessResult();
            // No DateTime is earlier than MinValue, so this check fires only on exactly MinValue,
            // which is the default value of an unset DateTime.
            if (DateTime.Compare(capsuleAchat.Dt, DateTime.MinValue) <= 0)
            {
                businessResult.AddError(
                  () => capsuleAchat.Dt,
                  ErreursCommunesKind.DateObligatoire, ErreursCommunesRes.DateObligatoire);
            }
            return businessResult;
        }

    }
}
