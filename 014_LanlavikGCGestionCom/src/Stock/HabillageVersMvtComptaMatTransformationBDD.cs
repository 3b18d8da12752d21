using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Transformation;
using Lanlavik.GC.ComptaMat.Mouvement;
using IW.Data;
using Lanlavik.GC.Stock;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using IW.Data.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat;
using IW;
using Lanlavik.GC.ComptaMat.Documentaire;
using Lanlavik.GC.ComptaMat.Fiscalite;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Fills a packaging supplier movement object for the material accounting books by passing the
    /// caller's lists to the generic fill method of the base class.
    /// </summary>
    public class HabillageVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
    {
        /// <summary>
        /// Alimente l'objet FournisseurHabillageMvtComptaMat avec les données de l'instance
        /// </summary>
        /// <param name="exoComptaSocieNegociant">Exercice comptable de la société</param>
        /// <param name="ListProduitId">Liste des produits</param>
        /// <param name="ListLotId">Liste des lots </param>
        /// <param name="listeDepotId">Liste des dépôts</param>
        /// <param name="DepotId">Dépôt</param>
        /// <param name="SocieteId">Société</param>
        /// <param name="DateMvt">Date du mouvement</param>
        /// <param name="PieceReference">Réference de la pièce</param>
        /// <param name="ListCondiId">Liste des id de la table condi</param>
        /// <param name="ListCapsuleId">Liste des id de la table capsule</param>
        /// <param name="gestionErreur">Gestion des erreurs</param>
        /// <returns>Objet FournisseurHabillageMvtComptaMat alimenté</returns>
        public FournisseurHabillageMvtComptaMat AlimenterHabillageFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<Guid> ListLotId, List<Guid> ListCondiId, List<Guid> ListCapsuleId, List<Guid> listeDepotId, Guid DepotId, Guid SocieteId, DateTime DateMvt, string PieceReference, BusinessResult gestionErreur)
        {
            // Alimentation de l'instance de la classe FournisseurHabillageMvtComptaMat
            FournisseurHabillageMvtComptaMat fournisseurMvt = new FournisseurHabillageMvtComptaMat();
            // The exercise is set before the generic call, so it is already on the object while
            // that call fills it.
            fournisseurMvt.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            // Appel de la méthode générique
            AlimenterFournisseurDonnees(fournisseurMvt, ListProduitId, ListLotId, listeDepotId, DepotId, SocieteId, DateMvt, PieceReference, ListCondiId, ListCapsuleId, DepotId, SocieteId, (List<Guid>)null, gestionErreur);

            // The returned object is always the new instance created here and is never null,
            // whatever the generic call recorded in gestionErreur.
            return fournisseurMvt;
        }
    }
}
