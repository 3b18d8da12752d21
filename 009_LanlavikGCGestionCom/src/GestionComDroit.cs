using System;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom
{
	/// <summary>
	/// Informations droit sur l'application Gestion Commerciale.
	/// </summary>
	public class GestionComDroit : IDroitApplication
	{
		/// <summary>
		/// Instance.
		/// </summary>
		private static GestionComDroit _instance;

		/// <summary>
		/// Retourne l'unique instance de la sécurité pour la gestion commerciale
		/// </summary>
		public static GestionComDroit Instance
		{
			get
			{
				if (null == _instance)
				{
					_instance = new GestionComDroit();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Constructeur protected pour le singleton.
		/// </summary>
		protected GestionComDroit()
		{
		}

		/// <summary>
		/// Donner la fonction correspondant à l'idFonction sinon l'ajouter au FunctionManager.
		/// </summary>
		/// <param name="idFonction">Id de la fonction</param>
		/// <returns>Fonction présente dans le gestionnaire</returns>
		private static Function DonnerFonctionDansManager(string idFonction)
		{
			// The function is created and registered on first request, so later lookups reuse the
			// same instance.
			Function fonction = FunctionManager.Instance.GetFunction(idFonction);
			if (null == fonction)
			{
				fonction = AjouterFonctionAuManager(idFonction);
			}
			return fonction;
		}

		/// <summary>
		/// Ajouter la fonction passée au FunctionManager.
		/// </summary>
		/// <param name="idFonction">Fonction ayant le droit d'être accédé par l'utilisateur en cours</param>
		private static Function AjouterFonctionAuManager(string idFonction)
		{
			Function fonction = new Function();
			GestionComDroitRules.InitilaliserFonction(fonction, idFonction);
			FunctionManager.Instance.AddFunction(fonction);
			return fonction;
		}

		/// <summary>
		/// Charger le droit de la fonction
		/// </summary>
		/// <param name="idFonction">Identifiant de la fonction</param>
		/// <returns>Retourne vrai si la fonction a été traitée</returns>
		public bool ChargerFonction(string idFonction)
		{
			bool retour = false;

			// The vat window is settled from context alone and counts as handled; any other id
			// falls through to the two checks below, and unknown ids return false.
			if (!InitialiserFonctionSuivantContext(idFonction))
			{
				if (idFonction.Equals(GestionComDroitCst.MouvementCuveeFenetre, StringComparison.OrdinalIgnoreCase))
				{
					Function fonctionMouvCuvee = DonnerFonctionDansManager(idFonction);
					// Reset to NoRight first: ChargerVisibiliteCuvee only ever raises the right to
					// Crud, so the window stays closed when the software is not for wineries,
					// stocks are inactive, the service fails or the vat is not visible.
					fonctionMouvCuvee.RightType = RightType.NoRight;
					ChargerVisibiliteCuvee(fonctionMouvCuvee);
					retour = true;
				}

				if (idFonction.Equals(GestionComDroitCst.TPVCaisseOuvertureFenetre, StringComparison.OrdinalIgnoreCase))
				{
					// This branch creates no function in the manager; it only records the till
					// state.
					BusinessResult result;
					TPVJourneeCaisse jourCaisse = ServiceProviderHelper<ICaisseService>.Instance.ChargerDerniereJourneeCaisseParSiteId(
																InfosDossierUIContext.DefaultContext.SiteId,
																out result);

					// With no cash day found for the site, the till is treated as closed.
					bool caisseOuverte = false;
					if (null != jourCaisse)
					{
						caisseOuverte = jourCaisse.EstOuverte;
					}

					// The state is stored before the notification so the reload sees the new
					// value.
					InfosDossierUIContext.DefaultContext.MettreAJourEtatCaisse(caisseOuverte);
					// Demande de rechargement pour avoir la visibilité à jour
					InfosDossierUIContext.NotifierDroitsModifies();

					retour = true;
				}
			}
			else
			{
				retour = true;
			}

			return retour;
		}

		/// <summary>
		/// Vérifier la visibilité sur la cuvée
		/// </summary>
		private static void ChargerVisibiliteCuvee(Function fonction)
		{
			// Both conditions must hold; otherwise the service is not called and the cached vat
			// flag keeps its previous value.
			if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && EstModuleStockActif)
			{
				BusinessResult<VisibiliteGestionCom> result = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(
					VisibiliteGestionComEnum.Cuvee);
				// On a failed call or a null value nothing is updated, neither the right nor the
				// cached vat flag.
				if (result.IsSuccess && null != result.Value)
				{
					if (result.Value.Visible)
					{
						fonction.RightType = RightType.Crud;
					}
					// The flag is stored even when false, so a vat that has become hidden clears
					// the earlier state.
					InfosDossierUIContext.DefaultContext.MettreAJourPossedeCuvee(result.Value.Visible);
					// Demande de rechargement pour avoir la visibilité à jour
					InfosDossierUIContext.NotifierDroitsModifies();
				}
			}
		}

		/// <summary>
		/// Retourne vrai si le module des Stocks est actif
		/// </summary>
		private static bool EstModuleStockActif
		{
			get
			{
				// Stocks count as active only outside GEDAGRI, on a central site, with the stocks
				// module enabled.
				return InfosAppliUIContext.DefaultContext.ApplicationGC != CommonCst.LogicielGC.GEDAGRI
					&& InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral
					&& InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif;
			}
		}

		#region Gestion liée au droit

		/// <summary>
		/// Initialiase la fonction suivant le contexte
		/// </summary>
		/// <param name="idFonction">Identifiant de la fonction</param>
		/// <returns>Retourne vrai si la fonction a été initilialisée</returns>
		private static bool InitialiserFonctionSuivantContext(string idFonction)
		{
			bool recupereFonction = false;

			// Visualiser la fonction de visualiser les cuvées uniquement pour les logiciels viticoles
			if (idFonction.Equals(GestionComDroitCst.CuveeFenetre, StringComparison.OrdinalIgnoreCase))
			{
				if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
				{
					// Overwrites any right already on the function each time it is called.
					DonnerFonctionDansManager(idFonction).RightType = RightType.Crud;
				}
				else
				{
					DonnerFonctionDansManager(idFonction).RightType = RightType.NoRight;
				}

				recupereFonction = true;
			}
			return recupereFonction;
		}

		/// <summary>
		/// Initialiser les fonctions suivant le contexte
		/// </summary> 
		private static void InitialiserFonctionsSuivantContext()
		{
			InitialiserFonctionSuivantContext(GestionComDroitCst.CuveeFenetre);
		}

		/// <summary>
		/// Chargement des fonctions pour les nouveaux droits (pas sur abonnement).
		/// </summary>
		public void ChargerFonctions()
		{
			InitialiserFonctionsSuivantContext();
			ChargerFonctionsInterop();
		}

		/// <summary>
		/// Chargement des fonctions pour les nouveaux droits (pas sur abonnement) concernant les Interop.
		/// </summary>
		private void ChargerFonctionsInterop()
		{
			ChargerFonction(GestionComDroitCst.MouvementCuveeFenetre);
			ChargerFonction(GestionComDroitCst.TPVCaisseOuvertureFenetre);
		}

		/// <summary>
		/// Méthode qui permet d'enregister les droits du module
		/// </summary>
		public void Register()
		{
			// Chargement des fonctions.
			AjouterFonctionAuManager(GestionComDroitCst.CuveeFenetre);
			AjouterFonctionAuManager(GestionComDroitCst.MouvementCuveeFenetre);
			AjouterFonctionAuManager(GestionComDroitCst.FactureAchatFenetre);
			AjouterFonctionAuManager(GestionComDroitCst.BonCommandeAchatFenetre);
		}

		/// <summary>
		/// Invalider les données du module
		/// </summary>
		public void InvaliderDonnees()
		{
			VisibiliteGestionComUIService.InvaliderDonnees();
			VisibiliteComptaMatUIService.InvaliderDonnees();
			VisibiliteCommunUIService.InvaliderDonnees();
		}

		#endregion
	}
}
