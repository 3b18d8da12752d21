using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Proxy vers la classe du fichier .hpp côté VFP
	/// </summary>
	public class LotInteropService : InteropServiceBase, ILotInteropService
	{
		#region Constantes
        
		// Nom de la classe interop
		private const string ClassNameInterop = "TLotInteropManager";

		// commande exécutée depuis la partie VFP pour appeler cette classe C#
		private const string CommandSupprimerListeIdLot = "SupprimerListeLotGuid"; 
		/// <summary>
		/// Arguments carry two GUIDs in a fixed order: the lot id first, then the article id.
		/// </summary>
		private const string CommandVerifierStockPourLotEtArtic = "VerifierStockPourLotEtArtic";
		private const string CommandPassageEnGestionStockLot = "PassageEnGestionStockLot";
		private const string CommandPassageEnNonGestionStockLot = "PassageEnNonGestionStockLot";
		private const string CommandDonnerListeLot = "DonnerListeLot";
		private const string CommandDonnerListeLotAssocieArtic = "DonnerListeLotAssocieArtic";
		private const string CommandRenseignerInfosLots = "RenseignerInfosLots";
		/// <summary>
		/// The command text must match, ignoring case, the string the native side sends or expects;
		/// renaming it breaks the call.
		/// </summary>
		private const string CommandDonnerListeArticlesIdAssociesACodeLot = "CommandDonnerListeArticlesIdAssociesACodeLot";
		private const string CommandInscrireLotComptaMatiere = "InscrireLotComptaMatiere";
		private const string CommandRendreLotInutilisable = "RendreLotInutilisable";
		private const string CommandSupprimerLots = "SupprimerLots";

		#endregion

		#region Call back

		/// <summary>
		/// Méthode appelée par défaut lorsqu'on appelle une commande faisant référence à ce service.
		/// </summary>		
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			// Every branch reads e.Command and e.Arguments, so a null event is rejected before any
			// dispatch.
			Requires.NotNull(e, "e");

			BusinessResult gestionErreur;

			// Commands are matched without regard to case, so the native side may send any casing.
			if (e.Command.Equals(CommandSupprimerListeIdLot, StringComparison.OrdinalIgnoreCase))
			{
				var lotIds = InteropHelper.DeserializeListeGuid(e.Arguments);

				ILotService lotService = ServiceProviderHelper<ILotService>.Instance;
				lotService.SupprimerListeIdLot(lotIds, out gestionErreur);

				if (gestionErreur.HasViolations())
				{
					// Only the first violation's message goes back to the native caller; any
					// further violations are not passed on.
					e.Result = gestionErreur.Violations[0].Message; //"Non succès";
				}
				else
				{
					// Success is reported with the shared yes code, which the native side compares
					// against; no other success text is sent.
					e.Result = CommonCst.CODE_OUI; //"Succès";
				}
			}
			else if (e.Command.Equals(CommandVerifierStockPourLotEtArtic, StringComparison.OrdinalIgnoreCase))
			{
				// Index 0 is the lot id and index 1 is the article id; fewer than two GUIDs throws
				// here.
				var lotIdArticId = InteropHelper.DeserializeListeGuid(e.Arguments);

				gestionErreur = new BusinessResult();
				IStockService stockService = ServiceProviderHelper<IStockService>.Instance;
				var result = stockService.ExisterStockPourLotEtArtic(lotIdArticId[0], lotIdArticId[1]);		
				// The stock check result is merged into a fresh result so that its violations
				// decide the reply below.
				gestionErreur.Merge(result);

				if (!gestionErreur.IsSuccess)
				{
					e.Result = gestionErreur.Violations[0].Message; //"Non succès";				
				}
				else
				{
					// The reply is a three-way answer: a violation message, the yes code when
					// stock exists, or the no code.
					if (result.Value)
					{
						e.Result = CommonCst.CODE_OUI; //"Oui";				
					}
					else
					{
						e.Result = CommonCst.CODE_NON; //"Non";				
					}
				}
			}
			else if (e.Command.Equals(CommandPassageEnGestionStockLot, StringComparison.OrdinalIgnoreCase))
			{
				ParamLotInteropEntite paramLotInterop;

				// The payload is a parameter object rather than a bare GUID list, because the
				// viticulture software flag travels with the product ids.
				InteropHelper.DeserialiseString(e.Arguments, out paramLotInterop);
				
				foreach (GuidContainer  produitId in paramLotInterop.ListeProduitId.Items)
				{
					// Each product is switched separately. Only the error result of the last
					// product stays in gestionErreur, and this branch leaves e.Result unset.
					ServiceProviderHelper<IStockService>.Instance.ActiverProduitGestionStockLot(produitId.GuidId, false, paramLotInterop.LogicielViticol, out gestionErreur);					
				}

			}
			else if (e.Command.Equals(CommandPassageEnNonGestionStockLot, StringComparison.OrdinalIgnoreCase))
			{
				var listeProduitId = InteropHelper.DeserializeListeGuid(e.Arguments);

				foreach (Guid produitId in listeProduitId)
				{
					// Each product is switched separately, with all three flags false. No result
					// is sent back to the native caller.
					ServiceProviderHelper<IStockService>.Instance.DesactiverGestionStockLot(produitId, false, false, false, out gestionErreur);
				}
			}
		}

		#endregion

		#region ILotInteropService membres

		/// <summary>
		/// Ouvrir la liste des lots dans le VFP
		/// </summary>
		/// <param name="listeLotParam">Filtre à appliquer à la liste</param>
		/// <returns>Lot choisi par l'utilisateur</returns>
		public Guid OuvrirListeLot(ListeLotParam listeLotParam)
		{
			GuidContainer lotIdNewWorld = null;
			var serialize = InteropHelper.SerializerObjet(listeLotParam);

			var serializableBusinessResult = ExecuteToNativeWorld("OuvrirListeLot", serialize);

			// An empty reply means nothing was chosen, so deserialisation is skipped and the
			// method returns Guid.Empty.
			if (!StringHelper.IsNullOrEmpty(serializableBusinessResult))
			{
				InteropHelper.DeserialiseString(serializableBusinessResult, out lotIdNewWorld);
			}

			// A null container and an empty GUID both become Guid.Empty, so callers only need to
			// test for one "no selection" value.
			return (lotIdNewWorld == null || GuidHelper.IsNullOrEmpty(lotIdNewWorld.GuidId)) ? Guid.Empty : lotIdNewWorld.GuidId;
		}

		/// <summary>
		/// Ouvrir la liste des lots dans le VFP
		/// </summary>
		/// <returns>List des ids des lots sélectionnés</returns>
		public List<Guid> OuvrirListeLotMultiSelect(List<Guid> listeLotId)
		{

			// The ids passed in are sent as the preselection; the reply is the user's final
			// selection.
			var listeLotIdPreselectionne = ExecuteToNativeWorld("OuvrirListeLotMultiSelect", InteropHelper.SerializeListeGuid(listeLotId));
			return InteropHelper.DeserializeListeGuid(listeLotIdPreselectionne);
		}

		/// <summary>
		/// Service de chargement du lot à partir de son code
		/// </summary>
		/// <param name="codeLot">code du lot</param>
		/// <returns>lot trouvé</returns>
		public Lot ChargerLotParCode(string codeLot, out BusinessResult gestionErreur)
		{
			Lot lot = null;
			gestionErreur = new BusinessResult();
			// The native side only resolves the code to an id. The full lot is then loaded by the
			// .NET lot service.
			var lotNewWorldId = ExecuteToNativeWorld("DonnerLotIdParCode", codeLot);

			if (!StringHelper.IsNullOrEmpty(lotNewWorldId))
			{
				GuidContainer lotIdContainer;
				InteropHelper.DeserialiseString(lotNewWorldId, out lotIdContainer);

				// If no id is found, the method returns null and gestionErreur is left without
				// violations.
				if (lotIdContainer != null && !GuidHelper.IsNullOrEmpty(lotIdContainer.GuidId))
				{
					lot = ServiceProviderHelper<ILotService>.Instance.Charger(lotIdContainer.GuidId, out gestionErreur);
				}
			}

			return lot;
		}

		/// <summary>
		/// Service pour obtenir les informations principales d'un lot à partir de son id
		/// </summary>
		/// <param name="lotId">id du lot</param>
		/// <returns>Lot Interop</returns>
		public LotInterop DonnerLotInteropParId(Guid lotId, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();
			var lotIdContrainer = new GuidContainer ();
			lotIdContrainer.GuidId = lotId;

			LotInterop lotInterop;

			var result = ExecuteToNativeWorld("DonnerLotInteropParId", InteropHelper.SerializerObjet(lotIdContrainer));
			InteropHelper.DeserialiseString(result, out lotInterop);

			// An empty id in the reply means no lot was found, so the method returns null instead
			// of an empty object.
			if (GuidHelper.IsNullOrEmpty(lotInterop.Id))
			{
				lotInterop = null;
			}
			else if (lotInterop.FournisseurId != null && GuidHelper.IsNullOrEmpty(lotInterop.FournisseurId))
			{
				lotInterop.FournisseurId = null;
			}

			return lotInterop;
		}

		/// <summary>
		/// Méthode pour créer un lot libre sur le logiciel Viti
		/// </summary>
		/// <param name="lotInterop">caractéristiques du lot</param>
		/// <param name="gestionErreurs">remontée d'erreurs du VFP ou C#</param>
		public void CreerLotLibre(ListeLotParam lotInterop, out BusinessResult gestionErreurs)
		{
			Requires.NotNull(lotInterop, "lotInterop");

			gestionErreurs = new BusinessResult();
			// A date that SQL cannot store, such as DateTime.MinValue, is replaced with now before
			// the lot is sent to the native side.
			lotInterop.DateCreation = DateHelper.SqlDateTimeValidate(lotInterop.DateCreation) ? lotInterop.DateCreation : DateTime.Now;
		
			BusinessResult businessResult;
			string result = ExecuteToNativeWorld("CreerLotLibre", InteropHelper.SerializerObjet(lotInterop), out businessResult);

			
			// The lot is added on the .NET side only when the native side answers with the yes
			// code.
			if (string.Equals(result, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) && gestionErreurs.IsSuccess)
			{
				Lot lot = new Lot();
				lot.Id = lotInterop.LotId;
				lot.NrLot = lotInterop.CodeLot;
				lot.DateCreation = DateHelper.SqlDateTimeValidate(lotInterop.DateCreation) ? lotInterop.DateCreation : DateTime.Now;
				lot.TypeCommercialisation = EnumHelper.GetValueOfEnum<StockCst.TypeCommercialisation>(lotInterop.TypeCommercialisation);
				// Draw dates from 1900 or earlier count as unset and are left off the lot.
				if (lotInterop.DtTirage.Year > 1900)
				{
					lot.DtTirage = lotInterop.DtTirage;
				}
				// New free lots are created with visibility 0.
				lot.Visibilite = 0;

				ServiceProviderHelper<ILotService>.Instance.AjouterLot(lot, out gestionErreurs);

				// On success the native business result is not merged; only the .NET add result is
				// returned.
				return;
			}

			// When creation fails, the native side's errors are what the caller receives.
			gestionErreurs.Merge(businessResult);
		}

		/// <summary>
		/// Sends the lot and article link to the native side. The native reply is not read, so the
		/// returned result never has violations.
		/// </summary>
		public void AssocierLotArtic(ListeLotParam lotInterop, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();

			ExecuteToNativeWorld("AssocierLotArtic", InteropHelper.SerializerObjet(lotInterop));

		}

		/// <summary>
		/// Donner la liste complète des lots
		/// </summary>
		/// <returns>Collection de lots</returns>
		public List<LotInterop> DonnerListeLotComplete()
		{
			// An empty argument asks for every lot with no filter.
			var result = ExecuteToNativeWorld(CommandDonnerListeLot, "");
			LotCollectionContainer lotCollectionDate;

			// String sérialisée qui va contenir le résultat final
			InteropHelper.DeserialiseString(result, out lotCollectionDate);

			// Création d'un objet liste qui, une fois rempli, va contenir les données qui doivent être renvoyées au VFP
			List<LotInterop> listeLotInterop = new List<LotInterop>();

			if (lotCollectionDate != null)
			foreach (LotInterop lot in lotCollectionDate.Items)
			{
				listeLotInterop.Add(lot);
			}

			// An empty native reply gives null, while a reply with no lots gives an empty list;
			// callers must handle both.
			return string.IsNullOrEmpty(result) ? null : listeLotInterop;
		}

		/// <summary>
		/// Donner la liste des lots assoicés a l'article passé en paramètre
		/// </summary>
		/// <param name="code">code Article</param>
		/// <returns>Collection de lots</returns>
		public List<LotInterop> DonnerListeLotAssocieArtic(string code)
		{
			var result = ExecuteToNativeWorld(CommandDonnerListeLotAssocieArtic, code);
			LotCollectionContainer lotCollectionDate;

			// String sérialisée qui va contenir le résultat final
			InteropHelper.DeserialiseString(result, out lotCollectionDate);

			// Création d'un objet liste qui, une fois rempli, va contenir les données qui doivent être renvoyées au VFP
			List<LotInterop> listeLotInterop = new List<LotInterop>();

			if (lotCollectionDate != null)
			foreach (LotInterop lot in lotCollectionDate.Items)
			{
				listeLotInterop.Add(lot);
			}

			// An empty native reply gives null, while a reply with no lots gives an empty list.
			return string.IsNullOrEmpty(result) ? null : listeLotInterop;
		}

		/// <summary>
		/// Renseigner la collection envoyée avec les champs des lots correspondant à l'Id
		/// </summary>
		/// <param name="listeLotId">Collection d'Id de lot</param>
		/// <returns>Collection de lots</returns>
		public List<LotInterop> RenseignerInfosLots(List<Guid> listeLotId)
		{
			var result = ExecuteToNativeWorld(CommandRenseignerInfosLots, InteropHelper.SerializeListeGuid(listeLotId));
			LotCollectionContainer lotCollectionDate;

			// String sérialisée qui va contenir le résultat final
			InteropHelper.DeserialiseString(result, out lotCollectionDate);

			// Création d'un objet liste qui, une fois rempli, va contenir les données qui doivent être renvoyées au VFP
			List<LotInterop> listeLotInterop = new List<LotInterop>();

			if (lotCollectionDate != null)
			foreach (LotInterop lot in lotCollectionDate.Items)
			{
				listeLotInterop.Add(lot);
			}

			// An empty native reply gives null, while a reply with no lots gives an empty list.
			return string.IsNullOrEmpty(result) ? null : listeLotInterop;
		}

		/// <summary>
		/// Donner la liste des ids des articles associés au code lot passé en paramètre
		/// </summary>
		/// <param name="codeLot">codeLot</param>
		/// <returns>Collection d'ids d'articles</returns>
		public List<Guid> DonnerListeArticlesIdAssociesACodeLot (string codeLot)
		{
			var result = ExecuteToNativeWorld(CommandDonnerListeArticlesIdAssociesACodeLot, codeLot);

			var guids = new List<Guid>();

			// An empty reply gives an empty list, never null.
			if (!StringHelper.IsNullOrEmpty(result))
			{
				GuidCollectionContainer artProdIdsSurLotCollectionContainer;

				InteropHelper.DeserialiseString(result, out artProdIdsSurLotCollectionContainer);

				foreach (GuidContainer guidContainer in artProdIdsSurLotCollectionContainer.Items)
				{
					guids.Add(guidContainer.GuidId);
				}
			}
			return guids;
		}

		/// <summary>
		/// Inscrit les lots envoyées en comptabilité matière
		/// </summary>
		/// <param name="listeLotId">Collection d'id de lot</param>
		public BusinessResult InscrireLotComptaMatiere(List<Guid> listeLotId)
		{
			Requires.NotNull(listeLotId, "listeLotId");
			var gestionErreur = new BusinessResult();

			var guidCollectionContainer = new GuidNullableCollectionContainer();

			foreach (var guid in listeLotId)
			{
				// Ids are sent as strings in nullable containers, the format this native command
				// reads.
				guidCollectionContainer.Items.Add(new GuidNullableContainer { GuidString = guid.ToString() });
			}

			BusinessResult result;

			// The payload is serialised with SerializeHelper, unlike SupprimerLots, which uses the
			// SOAP formatter.
			ExecuteToNativeWorld(CommandInscrireLotComptaMatiere, Runtime.InteropServices.Serialization.SerializeHelper.Serialize(guidCollectionContainer), out result);
			gestionErreur.Merge(result);
			return gestionErreur;
		}

		/// <summary>
		/// Rend inutilisables les lots envoyés
		/// </summary>
		/// <param name="listeLotId">Collection d'id de lot</param>
		public BusinessResult RendreLotInutilisable(List<Guid> listeLotId)
		{
			if (listeLotId == null)
				throw new ArgumentNullException("listeLotId");

			var gestionErreur = new BusinessResult();

			var guidCollectionContainer = new GuidNullableCollectionContainer();

			foreach (var guid in listeLotId)
			{
				// Ids are sent as strings in nullable containers, matching the format used for
				// InscrireLotComptaMatiere.
				guidCollectionContainer.Items.Add(new GuidNullableContainer { GuidString = guid.ToString() });
			}

			BusinessResult result;

			ExecuteToNativeWorld(CommandRendreLotInutilisable, Runtime.InteropServices.Serialization.SerializeHelper.Serialize(guidCollectionContainer), out result);
			gestionErreur.Merge(result);
			return gestionErreur;
		}

		/// <summary>
		/// Supprimer les lots
		/// </summary>
		/// <param name="listeLotId">Liste d'id de lot</param>
		public BusinessResult SupprimerLots(List<Guid> listeLotId)
		{
			if (listeLotId == null)
				throw new ArgumentNullException("listeLotId");

			BusinessResult gestionErreur = new BusinessResult();

			// An empty list skips the native call entirely and returns a result with no
			// violations.
			if (listeLotId.Count > 0)
			{
				GuidCollectionContainer guidCollection = new GuidCollectionContainer();
				foreach (Guid id in listeLotId)
				{
					guidCollection.Items.Add(new GuidContainer { GuidId = id });
				}

				BusinessResult result;
				// This command receives a SOAP-formatted GuidCollectionContainer, not the
				// SerializeHelper format used by the two commands above.
				ExecuteToNativeWorld(CommandSupprimerLots, Runtime.InteropServices.Serialization.SoapFormater.Serialize(guidCollection), out result);
				gestionErreur.Merge(result);
			}

			return gestionErreur;
		}

		#endregion


	}
}
