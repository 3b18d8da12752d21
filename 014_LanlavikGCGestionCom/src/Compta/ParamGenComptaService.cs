using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Compta.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Service de gestion des paramètres généraux de comptabilité.
    /// </summary>
    public class ParamGenComptaService : ServiceBase, IParamGenComptaService
    {
        /// <summary>
        /// Chargement des Paramètres Généraux Comptables sur la table GCGestCom.ParamGenCompta
        /// </summary>
        /// <returns>Le BusinessResult contenant les paramètres généraux comptables chargés.</returns>
	    public BusinessResult<ParamGenCompta> ChargerParamGenCompta()
        {
            // The DAL result is kept as it is, and any error from it passes straight through to
            // the caller.
            BusinessResult<ParamGenCompta> retour = ParamGenComptaDAL.ChargerParamGenCompta();

            // Par défaut, la valeur est modifiable.
            if (retour.IsSuccess)
            {
                // Editable is the default, and it stays that way whenever no radical is stored
                // yet.
                retour.Value.EstModifiableRadicalComptesClientsPrimeurs = true;
            }
            
            // Si la valeur du radical comptable des clients primeur existe déjà, on vérifie s'il n'y a pas de lignes dans GCGestCom.Client afin de savoir si la valeur est modifiable.
            if (retour.IsSuccess && retour.Value.RadicalComptesClientsPrimeurs != null)
            {
                // Once a radical exists, it can be changed only while GCGestCom.Client has no
                // rows. Changing it afterwards would break consistency with accounts already
                // created for clients.
                var serviceTiers = new TiersService();
                var resultat = serviceTiers.ExisteTiersParNomTable(NomTableTiersEnum.Client);
                // The merge carries any failure from the client check into retour, so the flag is
                // left alone when that check fails.
                retour.Merge(resultat);

                if (retour.IsSuccess)
                {
                    // Example: if one or more clients exist, resultat.Value is true and the flag
                    // becomes false.
                    retour.Value.EstModifiableRadicalComptesClientsPrimeurs = !resultat.Value;
                }
            }

            return retour;
	    }

        /// <summary>
        /// Sauvegarde des Paramètres Généraux Comptables sur la table GCGestCom.ParamGenCompta
        /// </summary>
        /// <param name="paramGenCompta">Paramètres généraux de comptabilité.</param>
        /// <returns>Résultat de la sauvegarde.</returns>
        public BusinessResult SauverParamGenCompta(ParamGenCompta paramGenCompta)
        {
            return ParamGenComptaDAL.SauverParamGenCompta(paramGenCompta);
        }

        /// <summary>
        /// Sauvegarder les paramètres comptables d'une entreprise.
        /// </summary>
        /// <param name="paramComptaEntreprise">Paramètres comptables d'une entreprise.</param>
        /// <returns>Résultat de la sauvegarde.</returns>
        public BusinessResult SauverParamComptaEntreprise(ParamComptaEntreprise paramComptaEntreprise)
        {
            return ParamGenComptaDAL.SauverParamComptaEntreprise(paramComptaEntreprise);
        }

        /// <summary>
        /// Sauvegarder les paramètres comptables pour une nouvelle entreprise
        /// en fonction des paramètres d'une entreprise existante. 
        /// </summary>
        /// <param name="paramComptaEntreprise">Paramètres comptables d'une entreprise existante.</param>
        /// <param name="idNouvelleEntreprise">Id de la nouvelle entreprise à créer.</param> 
        /// <returns>Résultat de la sauvegarde.</returns> 
        public static BusinessResult SauverParamComptaPourNouvelleEntreprise(ParamComptaEntreprise paramComptaEntreprise, Guid idNouvelleEntreprise)
        {
            // Copies an existing company's accounting settings to a newly created company. The DAL
            // stores NumeroDossier + 1 for the new company.
            return ParamGenComptaDAL.SauverParamComptaPourNouvelleEntreprise(paramComptaEntreprise, idNouvelleEntreprise);
        }

        /// <summary>
        /// Chargement de tous les paramètres comptables par entreprise
        /// </summary>
        /// <returns>Listes des paramètres comptables par entreprise.</returns>
        public BusinessResult<List<ParamComptaEntreprise>> ChargerParamComptaEntreprise()
        {
            return ParamGenComptaDAL.ChargerParamComptaEntreprise();
        }
    }
}
