using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.Entities;
using Consts = Lanlavik.GC.GestionCom.Entities.ClassConversionTypeDocument;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe alimentant les données pour un mvt annexe de Perte de type comptamat , de gestioncom
    /// </summary>
    public class PerteVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Mise à jour des infos pour les fournisseurs de type PERTE pour les condis et pour la MP
        /// </summary>
        public FournisseurPerteMvtComptaMat AlimenterPerteFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<System.Guid> ListProduitId, List<System.Guid> ListLotId, List<System.Guid> ListCondiId
            , System.Guid DepotId, System.Guid SocieteId, DateTime DateMvt, string PieceReference, List<Guid> listeContenantId
            , BusinessResult gestionErreur)
        {
            // Instanciation du fournisseur pour le mouvement comptamat
            FournisseurPerteMvtComptaMat fournisseurPerte = new FournisseurPerteMvtComptaMat();
            // InitialisationPourGeneration sur le fournisseur
            fournisseurPerte.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            // The single depot is wrapped in a list because AlimenterFournisseurDonnees takes
            // depots as a list as well as the lone DepotId; both are passed.
            System.Collections.Generic.List<Guid> listeDepotId = new System.Collections.Generic.List<Guid>();

            // The depot list stays empty when DepotId is null or an empty Guid, so an unset depot
            // never reaches the list as a filter value.
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                // At most one depot is ever added, so the list holds zero or one entry.
                listeDepotId.Add(DepotId);
            }

            // On alimente les donnees du fournisseur 
            AlimenterFournisseurDonnees(fournisseurPerte, ListProduitId, ListLotId, listeDepotId, DepotId, SocieteId
                    , DateMvt, PieceReference, ListCondiId, null, null, null, listeContenantId
                    , gestionErreur);

            // On retourne le fournisseur obtenu
            return fournisseurPerte;
        }
    }
}
