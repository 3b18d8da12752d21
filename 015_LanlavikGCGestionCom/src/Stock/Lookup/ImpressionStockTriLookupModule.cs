using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
	/// <summary>
	/// Module associé à la lookup de sélection de notion pour le tri de l'impression des stock.
	/// </summary>
	public class ImpressionStockTriLookupModule : Lanlavik.Windows.Lookups.UICustomLookupModule<ImpressionStockTriLookupModule, ImpressionStockNotionTri, Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum, ImpressionStockNotionTriLookupFilter>
	{
		/// <summary>
		/// Instance de service, fournie par le conteneur de services.
		/// Instance du service de notions.
		/// </summary>
		public Lanlavik.GC.GestionCom.Stock.NotionCuveeUIService NotionCuveeUIService
		{
			get
			{
				return InstanceFor<Lanlavik.GC.GestionCom.Stock.NotionCuveeUIService>();
			}
		}

		/// <summary>
		/// Constante du libellé Cuvée.
		/// </summary>
		public string TermeCuvee
		{
			get
			{
				Lanlavik.Data.BusinessResult result;

				string termeCuvee = NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.ImpressionSimplifieeStockForm", "TermeCuvee", Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.NotionCuvee, out result);
				ThrowBusinessResult(result);
				return termeCuvee;
			}
		}

		/// <summary>
		/// Instance de service, fournie par le conteneur de services.
		/// Instance du service de composition des codes produits.
		/// </summary>
		private Lanlavik.GC.GestionCom.Produits.CompoCodeUIService compoCode
		{
			get
			{
				return InstanceFor<Lanlavik.GC.GestionCom.Produits.CompoCodeUIService>();
			}
		}

		/// <summary>
		/// Contient la liste des libellés
		/// </summary>
		private static Lanlavik.GC.GestionCom.Produits.CaracteristiquesLibellePdt lstLib;

		/// <summary>
		/// Builds the sort options in a fixed order: start from every enum value except VINVIDE,
		/// drop the excluded ones, then add notions implied by the product code layout. Adding
		/// after the exclusion step is why the add loop must re-check the exclusion list itself.
		/// </summary>
		protected override IEnumerable<ImpressionStockNotionTri> LoadEntities()
		{
			List<ImpressionStockNotionTri> lstNotionsTriesNonFiltrees = null;

			// Génération de la liste complete
			lstNotionsTriesNonFiltrees = ChargerListeCompleteNotionsTris();

			// Chargement des caracteristiques produits
			if (lstLib == null)
			{
				lstLib = new Lanlavik.GC.GestionCom.Produits.CaracteristiquesLibellePdt();
				Lanlavik.Data.BusinessResult br;
				lstLib = Lanlavik.GC.GestionCom.Interop.CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out br);

				CheckBusinessResult(br);
			}

			// Retrait de la liste des notions à exclure
			if (Entity.Params.NotionTriAExclure.Count > 0)
			{
				foreach (Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum filtre in Entity.Params.NotionTriAExclure)
				{
					// Find returns null when the excluded value is not in the list, for example a
					// wine-only notion already removed outside the wine edition; Remove(null) then
					// does nothing.
					ImpressionStockNotionTri notionSupp = lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == filtre);
					lstNotionsTriesNonFiltrees.Remove(notionSupp);
				}
			}

			// Récupération des codificateurs produits possibles
			Lanlavik.Data.BusinessResult br1;

			IEnumerable<Lanlavik.GC.GestionCom.Produits.CompoCodeElement>
				compoCodeEltPossibles = compoCode.DonnerListe(out br1);

			ThrowBusinessResult(br1);

			// Ajout des codificateurs par rapport à la composition produit enregistrée dans le dossier actif
			foreach (Lanlavik.GC.GestionCom.Produits.CompoCodeElement compoCodeElt in compoCodeEltPossibles)
			{
				// Vérification qu'il n'existe pas déjà ce type de tri ET qu'il n'a pas été exclut dans les paramètres
				if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == RechercherImpressionStockTriNoionEnumSelonTypeCompoCodeElt(compoCodeElt)) == null &&
					Entity.Params.NotionTriAExclure.ToList().Find(notion => notion == RechercherImpressionStockTriNoionEnumSelonTypeCompoCodeElt(compoCodeElt)) == default(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum))
				{
					// Conditionnement, année/millésime et famille commerciale n'ont pas d'enum pour le moment, on fait un contrôle spécifique
					if (compoCodeElt.TypeElt == ProduitCst.CompoCodeNotion.Conditionnement)
					{
						if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.COND) == null)
						{
							ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
							notion.NotionTri = Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.COND;
							notion.Libelle = RechercheLibellePourEnumImpressionStockNotionTri(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.COND);

							lstNotionsTriesNonFiltrees.Add(notion);
						}
					}
					else if (compoCodeElt.TypeElt == ProduitCst.CompoCodeNotion.Cuvee)
					{
						if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CUVEE) == null)
						{
							ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
							notion.NotionTri = Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CUVEE;
							notion.Libelle = RechercheLibellePourEnumImpressionStockNotionTri(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CUVEE);

							lstNotionsTriesNonFiltrees.Add(notion);
						}
					}
					else if (compoCodeElt.TypeElt == ProduitCst.CompoCodeNotion.FamilleComm)
					{
						// On contrôle que ni FAMILLEVITICOLE ni FAMILLECOMMERCIALE ne soit déjà présent
						if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLEVITICOLE) == null)
						{
							if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLECOMMERCIALE) == null)
							{
								ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
								notion.NotionTri = Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLECOMMERCIALE;
								notion.Libelle = RechercheLibellePourEnumImpressionStockNotionTri(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLECOMMERCIALE);

								lstNotionsTriesNonFiltrees.Add(notion);
							}
						}
					}
					else if (compoCodeElt.TypeElt == ProduitCst.CompoCodeNotion.Annee)
					{
						// ON CONTROLE QUE ni MILLESIME ne soit déjà présent car on redirige sur le type Millesime
						if (lstNotionsTriesNonFiltrees.ToList().Find(notion => notion.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME) == null)
						{
							ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
							notion.NotionTri = Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME;
							notion.Libelle = RechercheLibellePourEnumImpressionStockNotionTri(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME);
							lstNotionsTriesNonFiltrees.Add(notion);
						}
					}
					else if (compoCodeElt.TypeElt != ProduitCst.CompoCodeNotion.FamilleComm &&
							compoCodeElt.TypeElt != ProduitCst.CompoCodeNotion.Cuvee &&
							compoCodeElt.TypeElt != ProduitCst.CompoCodeNotion.Conditionnement &&
							compoCodeElt.TypeElt != ProduitCst.CompoCodeNotion.Annee &&
							RechercheVisibiliteCaracteristique(RechercherImpressionStockTriNoionEnumSelonTypeCompoCodeElt(compoCodeElt)))
					{
						ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
						notion.NotionTri = RechercherImpressionStockTriNoionEnumSelonTypeCompoCodeElt(compoCodeElt);
						// Recuperation du libelle associé dans le fichier de langue
						notion.Libelle = compoCodeElt.Libelle;

						lstNotionsTriesNonFiltrees.Add(notion);
					}
				}
			}

			return lstNotionsTriesNonFiltrees;
		}

		/// <summary>
		/// Rebuilds the whole list on every lookup, with its service calls; returns null when the
		/// key was excluded or never added.
		/// </summary>
		protected override ImpressionStockNotionTri KeyToEntity(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum key)
		{
			return LoadEntities().ToList().Find(l => l.NotionTri == key);
		}

		/// <summary>
		/// The text is recomputed from the enum rather than taken from Libelle, so an entry added
		/// with the element's own label shows a different text here.
		/// </summary>
		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<ImpressionStockNotionTri> view)
		{

			return RechercheLibellePourEnumImpressionStockNotionTri(view.Entity.NotionTri);
		}

		/// <summary>
		/// Fonction qui génère une liste complete des notions de tri.
		/// </summary>
		public List<ImpressionStockNotionTri> ChargerListeCompleteNotionsTris()
		{
			List<ImpressionStockNotionTri> lstNotionsTriesNonFiltrees = new List<ImpressionStockNotionTri>();

			foreach (Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum val in Enum.GetValues(typeof(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum)))
			{
				if (val != Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.VINVIDE)
				{
					ImpressionStockNotionTri notion = new ImpressionStockNotionTri();
					notion.NotionTri = val;

					notion.Libelle = RechercheLibellePourEnumImpressionStockNotionTri(notion.NotionTri);
					lstNotionsTriesNonFiltrees.Add(notion);
				}
			}

			// Retrait des ENUM relatif au viticole si le dossier est en agrocentre
			if (!Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstLogicielViticole)
			{
				lstNotionsTriesNonFiltrees.RemoveAll(tri => tri.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLEVITICOLE || tri.NotionTri == Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME);
			}

			return lstNotionsTriesNonFiltrees;
		}

		/// <summary>
		/// Vérifie si l'on doit afficher la caractéristique en recherchant son visible dans la liste de caractéristique chargée.
		/// </summary>
		/// <param name="tri">ENUM de tri impression vrac à vérifier</param>
		private static bool RechercheVisibiliteCaracteristique(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum tri)
		{
			// Any notion other than CARACT1 to CARACT9 counts as visible.
			switch (tri)
			{
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT1:
					return (lstLib.Carac1.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT2:
					return (lstLib.Carac2.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT3:
					return (lstLib.Carac3.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT4:
					return (lstLib.Carac4.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT5:
					return (lstLib.Carac5.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT6:
					return (lstLib.Carac6.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT7:
					return (lstLib.Carac7.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT8:
					return (lstLib.Carac8.EstVisible);
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT9:
					return (lstLib.Carac9.EstVisible);
			}

			return true;
		}

		/// <summary>
		/// Fonction qui va chercher le libellé en fonction de l'ENUM
		/// </summary>
		/// <param name="tri">Enum de tri</param>
		/// <returns></returns>
		private string RechercheLibellePourEnumImpressionStockNotionTri(Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum tri)
		{
			Lanlavik.Data.BusinessResult br;
			// This local lstLib hides the static cache and reloads the labels on every call, once
			// for each entry built.
			Lanlavik.GC.GestionCom.Produits.CaracteristiquesLibellePdt lstLib = Lanlavik.GC.GestionCom.Interop.CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out br);

			if (!br.IsSuccess)
				ThrowBusinessResult(br);

			switch (tri)
			{
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT1:
					return lstLib.Carac1.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT2:
					return lstLib.Carac2.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT3:
					return lstLib.Carac3.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT4:
					return lstLib.Carac4.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT5:
					return lstLib.Carac5.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT6:
					return lstLib.Carac6.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT7:
					return lstLib.Carac7.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT8:
					return lstLib.Carac8.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT9:
					return lstLib.Carac9.Libelle;
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.COND:
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Conditionnement");
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CUVEE:
					return TermeCuvee; // on récupère le libellé de fichier de langue directement dans cette fonction => pas de champs desassocié
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLECOMMERCIALE:
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.FamilleAutArt");
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLEVITICOLE:
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.FamilleVA");
				case Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME:
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime");
				// AUTRE and any unmapped value get an empty label.
				default:				
					return "";
			}
		}

		/// <summary>
		/// Fonction qui va chercher l'ENUM correspondant au bon ENUM selon le type d'élément CodificateurProduitElement
		/// </summary>
		/// <param name="compoCodeElt">Elément de la composition du code produit</param>
		/// <returns>ENUM [ENUM]</returns>
		private static Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum RechercherImpressionStockTriNoionEnumSelonTypeCompoCodeElt(Lanlavik.GC.GestionCom.Produits.CompoCodeElement compoCodeElt)
		{
			switch (compoCodeElt.TypeElt)
			{
				case ProduitCst.CompoCodeNotion.Annee:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.MILLESIME;
				case ProduitCst.CompoCodeNotion.Conditionnement:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.COND;
				case ProduitCst.CompoCodeNotion.FamilleComm:
					// The same code element maps to a different notion depending on the edition,
					// so exclusion lists must name the notion that matches the running edition.
					if (Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstLogicielViticole)
						return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLEVITICOLE;
					else
						return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.FAMILLECOMMERCIALE;
				case ProduitCst.CompoCodeNotion.Caracteristique1:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT1;
				case ProduitCst.CompoCodeNotion.Caracteristique2:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT2;
				case ProduitCst.CompoCodeNotion.Caracteristique3:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT3;
				case ProduitCst.CompoCodeNotion.Caracteristique4:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT4;
				case ProduitCst.CompoCodeNotion.Caracteristique5:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT5;
				case ProduitCst.CompoCodeNotion.Caracteristique6:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT6;
				case ProduitCst.CompoCodeNotion.Caracteristique7:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT7;
				case ProduitCst.CompoCodeNotion.Caracteristique8:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT8;
				case ProduitCst.CompoCodeNotion.Caracteristique9:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CARACT9;
				case ProduitCst.CompoCodeNotion.Cuvee:
					return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.CUVEE;
				default:
					// Je retourne AUTRE quoi qu'il arrive en fonction du type
					// on utilise pas les notions suivantes:
					// NotionMilles, FamilleRayon et TypeArt
				   return Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum.AUTRE;
			}
		}
	}
}
