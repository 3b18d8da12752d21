/*
 * Builds supplier objects from database reader rows, and tells a shared filter converter how to
 * join the supplier tables when supplier work is filtered. Two private mappers copy named reader
 * columns into a mailing record and into a connector record. The nested converter subclass hands
 * its base class three join providers, created once for each converter instance. Any provider for
 * sales, documents or connectors throws NotSupportedException when it is read. Each provider
 * method yields the Jointure chain needed to reach the tables behind one filter criterion,
 * starting from [CFGIP].[Tiers] and going through [CFGIP].[Fournisseur] to the [GCGestCom] tables.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Entities.Dossier;
using Lanlavik.GC.Common.Entities.Enums;
using Lanlavik.GC.Common.Entities.Filters.Tiers;
using Lanlavik.GC.Common.Entities.Filters.Commun;
using Lanlavik.GC.Common.Entities.Tiers;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Filters.Resume;
using Lanlavik.GC.GestionCom.Entities.GRC;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.Divers;
using Lanlavik.GC.Common.Services.Divers;
using Lanlavik.GC.GestionCom.Rules.GRC;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Dossier;
using Lanlavik.GC.Common.Resources;
using Lanlavik.GC.Divers.DAL;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Entities.Descriptors;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.Common.Entities.Enum;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
	/// <summary>
	/// FournisseurDAL
	/// Gère l'accès aux procédures stockées concernant le tiers Fournisseur.
	/// </summary>
	public static partial class FournisseurDAL
	{

		#region Méthode(s) privée(s)

		/// <summary>
		/// Maps the current reader row to a TiersPublipostage with a single GetStringValue or
		/// GetGuidValue call for each property. The reader must already be positioned on a row.
		/// Columns ending in "Liv" fill the delivery fields, and columns ending in "ContactRF" fill
		/// the billing contact fields. For the "ContactRL" contact only title, last name and first
		/// name are read, so the other fields for that contact keep their default values. Id is
		/// read from the "TiersId" column rather than from an "Id" column.
		/// </summary>
		private static TiersPublipostage CreationFournisseurPublipostageAPartirdeReader(DataAccessReaderResult dataReader)
		{
			// Every column named here must be present in the result set that the caller reads
			// from.
			return new TiersPublipostage()
			{
				Code = DataReaderHelper.GetStringValue(dataReader, "CodeTiers"),
				Titre = DataReaderHelper.GetStringValue(dataReader, "TitreTiers"),
				Nom = DataReaderHelper.GetStringValue(dataReader, "NomTiers"),
				Prenom = DataReaderHelper.GetStringValue(dataReader, "PrenomTiers"),
				Adresse = DataReaderHelper.GetStringValue(dataReader, "AdresseTiers"),
				Complement = DataReaderHelper.GetStringValue(dataReader, "ComplementTiers"),
				CodePostal = DataReaderHelper.GetStringValue(dataReader, "CPTiers"),
				Commune = DataReaderHelper.GetStringValue(dataReader, "CommuneTiers"),
				Pays = DataReaderHelper.GetStringValue(dataReader, "PaysTiers"),
				Telephone = DataReaderHelper.GetStringValue(dataReader, "TelTiers"),
				Fax = DataReaderHelper.GetStringValue(dataReader, "FaxTiers"),
				Id = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
				CodePostalBureauDistibution = DataReaderHelper.GetStringValue(dataReader, "CPDistribTiers"),
				CommuneBureauDistribution = DataReaderHelper.GetStringValue(dataReader, "CommuneDistribTiers"),
				BoitePostal = DataReaderHelper.GetStringValue(dataReader, "BPTiers"),
				Cedex = DataReaderHelper.GetStringValue(dataReader, "CedexTiers"),
				TitreLivraison = DataReaderHelper.GetStringValue(dataReader, "TitreTiersLiv"),
				NomLivraison = DataReaderHelper.GetStringValue(dataReader, "NomTiersLiv"),
				PrenomLivraison = DataReaderHelper.GetStringValue(dataReader, "PrenomTiersLiv"),
				AdresseLivraison = DataReaderHelper.GetStringValue(dataReader, "AdresseTiersLiv"),
				ComplementLivraison = DataReaderHelper.GetStringValue(dataReader, "ComplementTiersLiv"),
				CodePostalLivraison = DataReaderHelper.GetStringValue(dataReader, "CPTiersLiv"),
				CommuneLivraison = DataReaderHelper.GetStringValue(dataReader, "CommuneTiersLiv"),
				PaysLivraison = DataReaderHelper.GetStringValue(dataReader, "PaysTiersLiv"),
				CodePostalBureauDistributionLivraison = DataReaderHelper.GetStringValue(dataReader, "CPDistribTiersLiv"),
				CommuneBureauDistributionLivraison = DataReaderHelper.GetStringValue(dataReader, "CommuneDistribTiersLiv"),
				BoitePostalLivraison = DataReaderHelper.GetStringValue(dataReader, "BPTiersLiv"),
				Email = DataReaderHelper.GetStringValue(dataReader, "EmailTiers"),
				TitreResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "TitreContactRF"),
				NomResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "NomContactRF"),
				PrenomResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "PrenomContactRF"),
				ComplementResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "ComplementContactRF"),
				AdresseResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "AdresseContactRF"),
				CodePostalResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "CPContactRF"),
				CodeInseeCommuneResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "InseeContactRF"),
				CommuneResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "CommuneContactRF"),
				TitreResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "TitreContactRL"),
				NomResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "NomContactRL"),
				PrenomResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "PrenomContactRL"),
				NomCommercial = DataReaderHelper.GetStringValue(dataReader, "NomCommercial"),
			};
		}

		/// <summary>
		/// Permet de pouvoir creer un objet TiersConnecteur à partir de la data reader passée en paramètre.
		/// </summary>
		/// <param name="dataReader">Data reader contenant les données</param>
		/// <returns>Objet TiersConnecteur à partir de la data reader passée en paramètre</returns>
		private static TiersConnecteur CreerTiersConnecteurDepuisDataReader(DataAccessReaderResult dataReader)
		{
			// TiersIdMaj comes from the row's "TiersId" column. TypeTiers is always set to
			// TypeTiersEnum.Four, whatever the row contains, because this mapper serves only the
			// supplier queries.
			return new TiersConnecteur
			{
				TiersIdMaj = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
				Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
				Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
				Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
				CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
				Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
				TelFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
				TelMobile = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable"),
				Email = DataReaderHelper.GetStringValue(dataReader, "Email"),
				TypeTiers = TypeTiersEnum.Four,
			};
		}

		#endregion Méthode(s) privée(s)
		#region Classes privées

		/// <summary>
		/// Convertisseur de filtre pour Travaux ↔ ClientFournisseur
		/// </summary>
		private class BDDConvertisseurTravauxClientFournisseurFiltre : BDDConvertisseurTravauxClientFournisseurFiltreBase
		{
			/// <summary>
			/// The three join providers keep no state. They are created once per converter, and the
			/// matching property overrides below return them.
			/// </summary>
			private readonly IJointureDeclarationClientFournisseurFiltre _jointureProviderClientFournisseurFiltre = new JointureDeclarationClientFournisseurFiltre();
			private readonly IJointureDeclarationClientFournisseurGRCFiltre _jointureProviderClientFournisseurGRCFiltre = new JointureDeclarationClientFournisseurGRCFiltre();
			private readonly IJointureDeclarationClientFournisseurFiltrePersonnalise _jointureProviderClientFournisseurFiltrePersonnalise = new JointureDeclarationClientFournisseurFiltrePersonnalise();

			/// <summary>
			/// Passes the command and the field names straight to the base converter and adds
			/// nothing of its own.
			/// </summary>
			public BDDConvertisseurTravauxClientFournisseurFiltre(DataAccessCommand commande, params string[] champs) : base(commande, champs) { }

			protected override IJointureDeclarationClientFournisseurFiltre JointureProviderClientFournisseurFiltre
			{
				get { return _jointureProviderClientFournisseurFiltre; }
			}

			/// <summary>
			/// Reading this provider throws, so any filter that needs sales joins fails with
			/// NotSupportedException instead of building a query on the supplier tables.
			/// </summary>
			protected override IJointureDeclarationClientVentesFiltre JointureProviderClientVentesFiltre
			{
				get { throw new NotSupportedException("Pas de filtres sur ventes en travaux fournisseur"); }
			}

			/// <summary>
			/// Document filters are turned down the same way as sales filters, and with the same
			/// message.
			/// </summary>
			protected override IJointureDeclarationClientDocumentFiltre JointureProviderClientDocumentFiltre
			{
				get { throw new NotSupportedException("Pas de filtres sur ventes en travaux fournisseur"); }
			}

			protected override IJointureDeclarationClientFournisseurGRCFiltre JointureProviderClientFournisseurGRCFiltre
			{
				get { return _jointureProviderClientFournisseurGRCFiltre; }
			}

			protected override IJointureDeclarationClientFournisseurFiltrePersonnalise JointureProviderClientFournisseurFiltrePersonnalise
			{
				get { return _jointureProviderClientFournisseurFiltrePersonnalise; }
			}

			/// <summary>
			/// Connector filters have no supplier joins, so reading this provider always throws.
			/// </summary>
			protected override IJointureDeclarationClientFournisseurFiltreConnecteur JointureProviderClientFournisseurFiltreConnecteur
			{
				get { throw new NotSupportedException("Pas de filtres sur connecteur en travaux fournisseur"); }
			}

			/// <summary>
			/// Jointures sur fournisseurs
			/// </summary>
			private class JointureDeclarationClientFournisseurFiltre : IJointureDeclarationClientFournisseurFiltre
			{
				/// <summary>
				/// The active flag lives on [GCGestCom].[Fournisseur], so this criterion uses the
				/// shared two-step chain from Tiers to that table.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourActif()
				{
					return DonnerJointureEntreCFGIPTiersEtCFGIPFournisseurEtGCGestComFournisseur();
				}

				/// <summary>
				/// Visibility needs only [CFGIP].[Fournisseur], so this chain stops after the first
				/// join.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourEstVisible()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
				}

				/// <summary>
				/// The email check needs the contact details table, which is reached from Tiers
				/// through its CoordonneesId column. No supplier table is joined here.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourPossedeMail()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "CoordonneesId", "[CFGIP].[Coordonnees]", "Id");
				}

				/// <summary>
				/// CE, sponsor, sales representative and price category criteria all throw here. A
				/// filter that sets any of them cannot be turned into supplier SQL.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeCEId()
				{
					throw new NotSupportedException("Filtrage sur CE non supporté en travaux fournisseurs");
				}

				/// <summary>
				/// Depot and family criteria both use the shared Tiers to GCGestCom.Fournisseur
				/// chain, like the active flag does.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeDepotId()
				{
					return DonnerJointureEntreCFGIPTiersEtCFGIPFournisseurEtGCGestComFournisseur();
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeFamilleId()
				{
					return DonnerJointureEntreCFGIPTiersEtCFGIPFournisseurEtGCGestComFournisseur();
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeParrainId()
				{
					throw new NotSupportedException("Filtrage sur parrain non supporté en travaux fournisseurs");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeRepresentantId()
				{
					throw new NotSupportedException("Filtrage sur représentant non supporté en travaux fournisseurs");
				}

				/// <summary>
				/// Yields an empty sequence, so no extra table is joined for the tiers id list.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeTiersId()
				{
					yield break;
				}

				/// <summary>
				/// Carrier filtering takes four joins. It goes from Tiers to the two supplier
				/// tables, then through the FournisseurAdresseLivraison link table to
				/// AdresseLivraison, matched on AdresseLivraisonId = AdresseId.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeTransporteurId()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurAdresseLivraison]", "FournisseurId");
					yield return new Jointure("[GCGestCom].[FournisseurAdresseLivraison]", "AdresseLivraisonId", "[GCGestCom].[AdresseLivraison]", "AdresseId");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeCategorieTarifaire()
				{
					throw new NotSupportedException("Filtrage sur catégorie tarifaire non supporté en travaux fournisseurs");
				}

				/// <summary>
				/// Helper used by the Actif, depot and family criteria. Because it uses yield, each
				/// enumeration creates new Jointure objects, so no caller shares instances with
				/// another.
				/// </summary>
				private static IEnumerable<Jointure> DonnerJointureEntreCFGIPTiersEtCFGIPFournisseurEtGCGestComFournisseur()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
				}

			}

			/// <summary>
			/// GRC criteria for suppliers. Commercial actions and commercial profiles throw
			/// NotSupportedException. Events and preferred contact method are joined, and the TPV
			/// mail criterion needs no join.
			/// </summary>
			private class JointureDeclarationClientFournisseurGRCFiltre : IJointureDeclarationClientFournisseurGRCFiltre
			{
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeActionCommercialeId()
				{
					throw new NotSupportedException("Filtrage sur actions commerciales non supporté en travaux fournisseurs");
				}

				/// <summary>
				/// Events are reached through the FournisseurFoireSalon link table, matched on
				/// FournisseurId after the shared two-step chain.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeEvenementielsId()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurFoireSalon]", "FournisseurId");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeProfilCommercialId()
				{
					throw new NotSupportedException("Filtrage sur profils commerciaux non supporté en travaux fournisseurs");
				}

				/// <summary>
				/// The preferred contact method sits on [GCGestCom].[Fournisseur], so the same two
				/// joins as the shared helper are written out here.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourMoyenContactPreferentiel()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
				}

				/// <summary>
				/// Yields no joins for the TPV document mail criterion.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourEnvoyerMailDocTPV()
				{
					yield break;
				}
			}

			/// <summary>
			/// Jointures sur fournisseurs pour filtre personnalisé
			/// </summary>
			private class JointureDeclarationClientFournisseurFiltrePersonnalise : IJointureDeclarationClientFournisseurFiltrePersonnalise
			{
				/// <summary>
				/// Each free-zone type (date, list, numeric, text) has its own supplier table. Each
				/// one is joined by FournisseurId after the same Tiers to GCGestCom.Fournisseur
				/// chain, so only the last table differs between the four methods.
				/// </summary>
				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreDate()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurZoneLibreDate]", "FournisseurId");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreListe()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurZoneLibreListe]", "FournisseurId");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreNumerique()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurZoneLibreNumerique]", "FournisseurId");
				}

				IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreTexte()
				{
					yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Fournisseur]", "TiersId");
					yield return new Jointure("[CFGIP].[Fournisseur]", "TiersId", "[GCGestCom].[Fournisseur]", "Id");
					yield return new Jointure("[GCGestCom].[Fournisseur]", "Id", "[GCGestCom].[FournisseurZoneLibreTexte]", "FournisseurId");
				}

			}
		}
		#endregion Classes privées
	}
}
