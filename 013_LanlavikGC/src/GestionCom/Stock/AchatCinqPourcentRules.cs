/*
 * Holds the business rules for an AchatCinqPourcent and its detail lines. Initialiser stamps a new
 * purchase. ControlerAchatCinqPourcent and ControlerDetail gather validation errors into a
 * BusinessResult instead of throwing. The other helpers look up Millesime data, compare volumes or
 * test a family. Every method is static and keeps no state, and the caller supplies the lookup
 * lists and delegates. Validation works on two levels: the header check only demands at least one
 * detail, and each detail is checked on its own.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using Lanlavik.Data;
using System.Linq.Expressions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Commercial;
using System.Globalization;
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe comportant les règles de gestion de l'entité AchatCinqPourcent
    /// </summary>
    public static class AchatCinqPourcentRules
    {
        /// <summary>
        /// Dt takes the caller's working date while DtSysteme records the machine clock, so the two
        /// may differ. Each call also draws a new Id, empties Commentaire and sets the volume unit
        /// to HL.
        /// </summary>
        public static void Initialiser(AchatCinqPourcent achatAInitialiser, DateTime dateTravail)
        {
            Requires.NotNull(achatAInitialiser, "achatAInitialiser");

            achatAInitialiser.Id = Guid.NewGuid();
            achatAInitialiser.Dt = dateTravail;
            achatAInitialiser.DtSysteme = DateTime.Now;
            achatAInitialiser.Commentaire = string.Empty;
            achatAInitialiser.UniteVolume = StockCst.UnitesVolEnum.HL;
        }

        public static BusinessResult ControlerAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent)
        {
            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");

            BusinessResult result = new BusinessResult();

            // Only the presence of at least one detail is checked here, since ControlerDetail
            // checks each detail's contents. ListeDetails must not be null, because Enumerable.Any
            // throws on a null source.
            if (!achatCinqPourcent.ListeDetails.Any())
            {
                result.AddError<List<AchatCinqPourcentDetail>>(() => achatCinqPourcent.ListeDetails,
                        BusinessErrorKindsGestionCom.AchatCinqPourcent.DetailObligatoire,
                        BusinessErrorResGestionCom.AchatCinqPourcent.DetailObligatoire);
            }     

            return result;
        }

    
        public static BusinessResult ControlerDetail(AchatCinqPourcentDetail achatCinqPourcentDetail, FamArt famArt)
        {
            Requires.NotNull(achatCinqPourcentDetail, "achatCinqPourcentDetail");

            // The checks below are independent, so one call can report several errors and the
            // caller receives them all in one result.
            BusinessResult result = new BusinessResult();

            if (GuidHelper.IsNullOrEmpty(achatCinqPourcentDetail.ProduitId))
            {
                result.AddError<Guid>(() => achatCinqPourcentDetail.ProduitId,
                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResGestionCom.AchatCinqPourcent.ProduitObligatoire);
            }

            // Only an exact zero is rejected here.
            if (achatCinqPourcentDetail.Volume == 0)
            {
                result.AddError<decimal>(() => achatCinqPourcentDetail.Volume,
                       BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                       BusinessErrorResGestionCom.AchatCinqPourcent.AucunVolumeRenseigne);
            }         

            // Because of &&, LotRules is consulted only when LotId is empty, and the error is
            // raised only when that rule returns true for famArt.
            if (GuidHelper.IsNullOrEmpty(achatCinqPourcentDetail.LotId) && LotRules.EstLotObligatoirePourVrac(famArt))
            {
                result.AddError<Guid?>(() => achatCinqPourcentDetail.LotId,
                       BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                       BusinessErrorResGestionCom.AchatCinqPourcent.LotObligatoire);
            }         
   

            return result;
        }

        /// <summary>
        /// Vérifie que le volume lié est inférieur ou égal au volume
        /// </summary>
        public static bool VerifierVolumeAchete(AchatCinqPourcentDetail detail)
        {
            // A null detail gives false and an unset Lies counts as 0. For example, Volume 10 with
            // no Lies gives true, Volume 10 with Lies 12 gives false, and equal values pass.
            return detail != null && detail.Volume >= detail.Lies.GetValueOrDefault();
        }

        /// <summary>
        /// Retourne code de millesime associé à l'achat 5% s'il est trouvé dans la liste
        /// </summary>
        public static string ChercherCodeMillesime(AchatCinqPourcent achatCinqPourcent, IEnumerable<Millesime> listeMillesime)
        {
            // A null list gives an empty string, a matching Id gives that Millesime's Code, and no
            // match falls back to the year of Dt written with invariant-culture digits. If several
            // entries share the Id, the first one wins.
            if (listeMillesime != null)
            {
                var millesime = listeMillesime.FirstOrDefault(mille => GuidHelper.IsEqual(mille.Id, achatCinqPourcent.MillesimeId));

                if (millesime != null)
                {
                    return millesime.Code; 
                }
                else
                {
                    return achatCinqPourcent.Dt.Year.ToString(CultureInfo.InvariantCulture);
                }               
            }

            return string.Empty;
        }

        /// <summary>
        /// Retourne le millésime de la récolte en fonction de l'achatCinqPourcent
        /// </summary>
        /// <param name="achatCinqPourcent">L'achat 5% </param>
        /// <param name="listeMillesime">La liste des millesimes</param>
        public static Guid ChercherMillesimeId(AchatCinqPourcent achatCinqPourcent, IEnumerable<Millesime> listeMillesime)
        {

            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");
            if (listeMillesime != null)
            {
                // The year comes from RecolteRules rather than straight from Dt, and is then
                // matched to Code as an invariant-culture string, ignoring case. Guid.Empty means
                // either a null list or no match.
                int millesimeRecolte = RecolteRules.DonnerAnneeMillesimeRecolte(achatCinqPourcent.Dt);
                Millesime millesimeDate = listeMillesime.FirstOrDefault(mille => string.Equals(mille.Code, millesimeRecolte.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));

                if (millesimeDate != null)
                {
                    return millesimeDate.Id;
                }
            }
            return Guid.Empty;


        }
        /// <summary>
        /// Teste si le produit permet d'identifier la famille sur un achat à 5 %o
        /// </summary>
        public static BusinessResult<bool> EstFamillePresenteSurAchatCinqPourcent(FamArtListe famArt, Func<Guid, Produit> donnerProduit, Func<Guid, VinAlc> donnerVinAlcDuProduit)
        {
            Requires.NotNull(famArt, "famArt");

            BusinessResult<bool> result = new BusinessResult<bool>();

            // The family's Id is what gets passed to donnerProduit, and a null product skips the
            // second lookup.
            Produit produitAutorisePourAchatCinqPourcent = donnerProduit(famArt.Id);

            if (!result.IsSuccess)
            {
                return result;
            }

            if (produitAutorisePourAchatCinqPourcent != null)
            {
                VinAlc vinAlcFamilleARenseigner = donnerVinAlcDuProduit(produitAutorisePourAchatCinqPourcent.Id);

                // Value is assigned true only when both lookups return an object and
                // UniquementAcquittes equals false. Every other path returns the result without
                // assigning Value.
                if (vinAlcFamilleARenseigner != null && vinAlcFamilleARenseigner.UniquementAcquittes == false)
                {
                    result.Value = true;
                }
            }

            return result;
        }
    }
}
