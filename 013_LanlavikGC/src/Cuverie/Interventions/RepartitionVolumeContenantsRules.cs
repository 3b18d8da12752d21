/*
 * Spreads a movement volume over the selected containers and reports whether the user must be
 * shown the distribution window. RepartirVolumeContenant first removes the addition volume, then
 * branches. With more than one container, RecupererVolumeContenantSiContenus checks the total room
 * and fills the containers in code order. With a single container, RecupererVolumeContenants
 * checks that one container and assigns the whole volume to it. The sensMvt string decides what
 * "room" means in both paths: for an outgoing movement it is the volume a container already holds,
 * and otherwise it is the container's free space. When room is short, RecupererErreur picks the
 * error that matches the movement label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Rules pour <see cref="RepartitionVolumeContenants"/>
    /// </summary>
    public static class RepartitionVolumeContenantsRules
    {
        /// <summary>
        /// Récupérer les volumes contenants et ou ouvrir la fenêtre de répartition dans un inventaire
        /// </summary>
        /// <param name="listeContenuId">Liste des contenus sélectionnés</param>        
        /// <param name="volumeMvt">Volume du mouvement</param>
        /// <param name="volumeEcart">Volume écart</param>
        /// <param name="listeContenus">Liste des contenus du lot</param>
        /// <param name="libelleMvtEnum">Contient le type de répartition à faire : écart,avancement entrée ou avancement sortie</param>
        /// <param name="ouvrirFenetreRepartition">Indique s'il faut ouvrir la fenêtre de répartition</param>
        /// <param name="volumeAddition">Volume d'addition la sortie du chai</param>
        /// <param name="titreForm">Le titre du form de répartition</param>
        /// <param name="sensMvt">le sens du mouvement</param>
        /// <returns>Les volumes répartis</returns>
        public static BusinessResult<RepartitionVolumeContenants> RepartirVolumeContenant(List<Guid> listeContenuId, Decimal volumeMvt, Decimal volumeEcart, IEnumerable<ContenuListe> listeContenus, LibelleMvtRepartitionEnum libelleMvtEnum, TitreRepartitionVolumeContenantEnum titreForm, string sensMvt, out bool ouvrirFenetreRepartition, decimal volumeAddition = 0)
        {
            // The addition volume is taken off first, so every later check and assignment uses the
            // reduced volume. For example, 1000 with an addition of 200 leaves 800.
            volumeMvt -= volumeAddition;
            // Only the multi-container path can set this to true.
            ouvrirFenetreRepartition = false;
            BusinessResult<RepartitionVolumeContenants> repartitionVolumeCont = new BusinessResult<RepartitionVolumeContenants> { Value = new RepartitionVolumeContenants { SensMouvement = sensMvt, LibelleVolume = libelleMvtEnum, TitreForm = titreForm } };

            // With a null list, the result carries only the header values (direction, label,
            // title) and no error.
            if (listeContenuId != null)
            {
                // A count of 0 or 1 takes the single-container path, where an empty list does
                // nothing.
                if (listeContenuId.Count > 1)
                {
                    repartitionVolumeCont.Merge(RecupererVolumeContenantSiContenus(repartitionVolumeCont.Value, listeContenuId, listeContenus, sensMvt, volumeMvt, volumeEcart, libelleMvtEnum, out ouvrirFenetreRepartition));
                }
                else
                {
                    repartitionVolumeCont.Merge(RecupererVolumeContenants(repartitionVolumeCont.Value, listeContenuId, listeContenus, sensMvt, volumeMvt, volumeEcart, libelleMvtEnum));
                }
            }

            return repartitionVolumeCont;
        }

        private static BusinessResult<RepartitionVolumeContenants> RecupererVolumeContenantSiContenus(RepartitionVolumeContenants repartition, List<Guid> listeContenuId, IEnumerable<ContenuListe> listeContenus, string sensMvt, decimal volumeMvt, Decimal volumeEcart, LibelleMvtRepartitionEnum libelleMvtEnum, out bool ouvrirFenetreRepartition)
        {
            BusinessResult<RepartitionVolumeContenants> brRepartition = new BusinessResult<RepartitionVolumeContenants>();
            ouvrirFenetreRepartition = false;
            // VolumeMise records the volume after the addition has been removed.
            repartition.VolumeMise = volumeMvt;
            List<VolumeContenant> listeContenantsAjoutes = new List<VolumeContenant>();
            decimal capaciteOuVolumeGlobal = default(decimal);

            foreach (Guid contenuId in listeContenuId)
            {
                // Ids that match no loaded container are skipped without an error. An id listed
                // twice is added twice.
                ContenuListe contenu = listeContenus.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, contenuId));

                if (contenu != null)
                {
                    // Capacite here holds the free space, that is, capacity minus current
                    // quantity, and not the container's full size.
                    VolumeContenant volumeContenant = new VolumeContenant
                    {
                        CodeContenant = contenu.ContenantListe.Code,
                        ContenuId = contenu.Id,
                        ContenantId = contenu.ContenantId.GetValueOrDefault(Guid.Empty),                        
                        VolumeInitial = contenu.CalculerQuantiteCourante(),
                        Capacite = contenu.ContenantListe.Capacite - contenu.CalculerQuantiteCourante()
                    };

                    // For an outgoing movement the room counted is the volume already held.
                    // Otherwise it is the free space.
                    if (Equals(sensMvt, StockCst.MvtStockSensCode.Sortie))
                    {
                        capaciteOuVolumeGlobal += volumeContenant.VolumeInitial;
                    }
                    else
                    {
                        capaciteOuVolumeGlobal += volumeContenant.Capacite;
                    }

                    listeContenantsAjoutes.Add(volumeContenant);
                }
            }

            // Containers are sorted by code, so they are filled in alphabetical order of code.
            listeContenantsAjoutes = listeContenantsAjoutes.OrderBy(contenu => contenu.CodeContenant).ToList();
            repartition.Contenants = listeContenantsAjoutes;
            //si le volume ou l'espace libre des contenants est inférieur au volume en récupérant l'écart alors renvoi fonction erreur paramétrée
            if (capaciteOuVolumeGlobal < volumeMvt + volumeEcart)
            {
                // The containers together cannot take the volume plus the gap, so no distribution
                // is made and the label-specific error is returned.
                brRepartition.Merge(RecupererErreur(listeContenuId, libelleMvtEnum));
            }
            else if (capaciteOuVolumeGlobal >= volumeMvt + volumeEcart)
            {
                // Tracks how much of the movement volume is still to be placed.
                decimal volumeRestant = repartition.VolumeMise;

                // The total initial volume is the weight used to share the gap between containers
                // in proportion to what each one holds.
                decimal volumeAEpandre = listeContenantsAjoutes.Sum(f => f.VolumeInitial);

                foreach (VolumeContenant volumeAEpandreDansContenant in listeContenantsAjoutes)
                {
                    decimal volumeASortir = volumeAEpandreDansContenant.VolumeInitial;

                    if (volumeEcart != decimal.Zero && volumeAEpandre != decimal.Zero)
                    {
                        // The gap is shared pro rata and rounded to 4 decimals. For example, a gap
                        // of 10 over containers holding 300 and 700 takes 3 and 7, leaving 297 and
                        // 693 to draw.
                        decimal ajoutAuVolumeSortir = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Wine, volumeEcart * volumeAEpandreDansContenant.VolumeInitial / volumeAEpandre, 4);
                        volumeASortir -= ajoutAuVolumeSortir;
                    }

                    // For an outgoing movement, each container gives the smaller of what remains
                    // and its own share. For an incoming movement, the share is ignored and the
                    // container takes the smaller of its free space and what remains.
                    BusinessResult<decimal> brVolumeAffecte = AffecterVolumeSuivantEntreeOuSortie(sensMvt, volumeRestant, volumeASortir, volumeAEpandreDansContenant.ContenuId, listeContenus);
                    brRepartition.Merge(brVolumeAffecte);

                    // A container's Volume is written only while the accumulated result holds no
                    // error.
                    if (brRepartition.IsSuccess && brVolumeAffecte != null)
                    {
                        volumeAEpandreDansContenant.Volume = brVolumeAffecte.Value;
                    }

                    // Example for an outgoing movement of 800 with no gap: A holds 300 and gives
                    // 300, leaving 500. B holds 700 and gives 500, leaving 0.
                    volumeRestant -= volumeAEpandreDansContenant.Volume;

                    // Once the whole volume is placed, the remaining containers are left with no
                    // volume assigned.
                    if (volumeRestant == decimal.Zero)
                    {
                        break;
                    }
                }

                // The window opens unless the room exactly equals the volume plus the gap. An
                // exact fit leaves nothing to choose, while 1000 of room for 800 opens it.
                ouvrirFenetreRepartition = capaciteOuVolumeGlobal != (repartition.VolumeMise + volumeEcart);
            }

            return brRepartition;
        }

        private static BusinessResult<RepartitionVolumeContenants> RecupererVolumeContenants(RepartitionVolumeContenants repartition, List<Guid> listeContenuId, IEnumerable<ContenuListe> listeContenus, string sensMvt, decimal volumeMvt, Decimal volumeEcart, LibelleMvtRepartitionEnum libelleMvtEnum)
        {
            BusinessResult<RepartitionVolumeContenants> brRepartition = new BusinessResult<RepartitionVolumeContenants>();
            decimal capaciteOuVolumeGlobal = default(decimal);

            // An empty list returns a success with nothing added.
            if (listeContenuId.Count > 0)
            {
                ContenuListe contenu = listeContenus.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, listeContenuId[0]));

                // If the container is not found, the room stays 0, so the check below fails for
                // any positive volume.
                if (contenu != null)
                {
                    if (Equals(sensMvt, StockCst.MvtStockSensCode.Sortie))
                    {
                        capaciteOuVolumeGlobal += contenu.CalculerQuantiteCourante();
                    }
                    else
                    {
                        capaciteOuVolumeGlobal = contenu.ContenantListe.Capacite - contenu.CalculerQuantiteCourante();
                    }
                }

                // The check includes the gap, but only the movement volume is assigned to the
                // container.
                if (capaciteOuVolumeGlobal >= volumeMvt + volumeEcart)
                {
                    repartition.Contenants.Add(new VolumeContenant
                    {
                        ContenuId = listeContenuId[0],
                        Volume = volumeMvt
                    });
                }
                else
                {
                    brRepartition.Merge(RecupererErreur(listeContenuId, libelleMvtEnum));
                }
            }

            return brRepartition;
        }

        private static BusinessResult<decimal> AffecterVolumeSuivantEntreeOuSortie(string sensMvt, decimal volumeRestant, decimal volumeASortir, Guid? contenuId, IEnumerable<ContenuListe> listeContenus)
        {
            BusinessResult<decimal> brVolumeAffecte = new BusinessResult<decimal>();
            decimal volumeAAjouterAuContenu = default(decimal);

            // The draw is capped at what is still to be placed.
            if (Equals(sensMvt, StockCst.MvtStockSensCode.Sortie))
            {
                volumeAAjouterAuContenu = volumeRestant > volumeASortir ? volumeASortir : volumeRestant;
            }
            else
            {
                // A missing id, or a container that is not found, gets 0.
                if (!contenuId.IsNullOrEmpty())
                {
                    ContenuListe contenu = listeContenus.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, contenuId.Value));

                    if (contenu != null)
                    {
                        // Free space is capacity minus the current quantity. The container
                        // receives the smaller of this and the volume still to be placed.
                        decimal espaceRestantDansLeContenu = contenu.ContenantListe.Capacite - contenu.CalculerQuantiteCourante();

                        if (espaceRestantDansLeContenu < volumeRestant)
                        {
                            volumeAAjouterAuContenu = espaceRestantDansLeContenu;
                        }
                        else
                        {
                            volumeAAjouterAuContenu = volumeRestant;
                        }
                    }
                }
            }

            // Nothing in this method adds an error to the result, so the value is written whenever
            // the result is a success.
            if (brVolumeAffecte.IsSuccess)
            {
                brVolumeAffecte.Value = volumeAAjouterAuContenu;
            }

            return brVolumeAffecte;
        }

        private static BusinessResult RecupererErreur(List<Guid> listeContenuId, LibelleMvtRepartitionEnum libelleMvtEnum)
        {
            BusinessResult br = new BusinessResult();
            switch (libelleMvtEnum)
            {
                // A gap shares its error kind and message with the outgoing and default cases.
                case LibelleMvtRepartitionEnum.Ecart:
                    br.AddError(() => listeContenuId, BusinessErrorKindsGestionCom.Repartition.VolumeContenantInferieurVolumeMise, BusinessErrorResGestionCom.Repartition.VolumeContenantInferieurVolumeMise);
                    return br;
                // Only an incoming movement reports that capacity is below the volume to bring in.
                case LibelleMvtRepartitionEnum.AvancementEntree:
                    br.AddError(() => listeContenuId, BusinessErrorKindsGestionCom.Repartition.CapaciteInferieurVolumeEntree, BusinessErrorResGestionCom.Repartition.CapaciteInferieurVolumeEntree);
                    return br;
                // Outgoing movements and bottled products report that the tanks hold less than the
                // volume to draw.
                case LibelleMvtRepartitionEnum.AvancementSortie:
                default:
                    br.AddError(() => listeContenuId, BusinessErrorKindsGestionCom.Repartition.VolumeContenantInferieurVolumeMise, BusinessErrorResGestionCom.Repartition.VolumeContenantInferieurVolumeMise);
                    return br;
            }
        }
    }
}
