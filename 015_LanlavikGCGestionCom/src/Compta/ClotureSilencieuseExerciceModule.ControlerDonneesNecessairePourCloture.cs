// GC's own code (Lanlavik GC client): the data check that the silent year closing (ClotureSilencieuseExerciceModule.Execute)
// runs before closing when more than one year is still open, written from its caller and the checks that the module holds
// and calls nowhere else: the till days of the year being closed, its cash movements and refunds not yet posted
// (ClotureSilencieuseExerciceRules, 013, over the hosted IMvtEspeceService and IRemboursementService), and the company's
// purchase, miscellaneous and sales journals, filled for the year the closing moves to.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Compta
{
    public partial class ClotureSilencieuseExerciceModule
    {
        /// <summary>
        /// True when the first open year (the one closed) may be closed: no till day still open in it, no cash movement
        /// nor refund left unposted, and the journals of the next open year (the one moved to) filled.
        /// </summary>
        private bool ControlerDonneesNecessairePourCloture(List<ExerciceV1> listeExercice)
        {
            List<ExerciceV1> exercicesOuverts = listeExercice.Where(e => e.Etat != EtatExerciceV1.Cloture).OrderBy(e => e.DtDeb).ToList();
            ExerciceV1 premierExerciceOuvert = exercicesOuverts[0];

            bool continuer = ControlerCaisseCloturee(premierExerciceOuvert);
            if (continuer)
            {
                BusinessResult resultNonComptabilise = ClotureSilencieuseExerciceRules.ExisteMvtEspeceOuRemboursementNonComptabilise(premierExerciceOuvert,
                    ServiceProviderHelper<IMvtEspeceService>.Instance.ExisteMvtEspeceNonComptabilise,
                    ServiceProviderHelper<IRemboursementService>.Instance.ExisteRemboursementNonComptabilise);
                continuer = CheckBusinessResult(resultNonComptabilise);
            }
            if (continuer)
                continuer = CheckBusinessResult(RemplirJournauxManquantsEntrepriseCourante(exercicesOuverts[1]));
            return continuer;
        }
    }
}
