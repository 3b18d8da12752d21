using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe regroupant les Règles de Gestion associées à l'édition de la Declaration de Stock des Produits.
    /// </summary>
    /// <remarks>Ces Règles de Gestion sont propres à la Gestion Commerciale.</remarks>
    public class ImpressionDeclarationStockRules : ImpressionMouvementMetierRules
    {
        /// <summary>
        /// Retourne le dictionnaire de correspondance (clé différente du nom de la colonne du résultat de la RG  -> valeur du nom de cette même colonne)
        /// </summary>
        /// <param name="typeFichierRG">Type du fichier RG dont doit être retourné le dictionnaire.</param>
        /// <returns>Dictionnaire de correspondance.</returns>
        protected override Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG)
        {
            // The null test below is redundant after Requires, but it is harmless.
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            if (typeFichierRG != null)
            {
                // IsAssignableFrom here is true when the RG class is the requested type or derives
                // from it. A type that matches neither case gets an empty mapping.
                if (typeFichierRG.IsAssignableFrom(typeof(ImpressionDeclarationStockLibelleRG.StockVinAlcRG)))
                {
                    return DonnerDictionnaireAssociationStockVinAlc();
                }

                if (typeFichierRG.IsAssignableFrom(typeof(ImpressionDeclarationStockLibelleRG.StockProduitDeriveRG)))
                {
                    return DonnerDictionnaireAssociationStockProduitDerive();
                }
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Retourne le dictionnaire de correspondance des libellés des colonnes entre les RG et le DataTable de la déclaration de stock de vin-alc
        /// </summary>
        /// <returns> dictionnaire de correspondance des libellés des colonnes entre les RG et le DataTable de la déclaration de stock de vin-alc </returns>
        private static Dictionary<string, string> DonnerDictionnaireAssociationStockVinAlc()
        {
            // Keys are the RG result column names and values are the DataTable column names. Both
            // sides must stay in step with the printout's table schema.
            return new Dictionary<string, string>
                {
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Centilisation, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Centilisation },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.CodeCouleurFamille, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.CodeCouleurFamille },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.CodeProduitChampenois, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.CodeProduitChampenois },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.DateTirage, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.DateTirage },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Millesime, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Millesime },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Quantite, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Quantite },
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.Volume, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.Volume},
                    { ImpressionDeclarationStockLibelleRG.StockVinAlcRG.EstReserve, ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.EstReserve}
                };
        }
        
        /// <summary>
        /// Retourne le dictionnaire de correspondance des libellés des colonnes entre les RG et le DataTable de la déclaration de stock des produit dérivés 
        /// </summary>
        /// <returns> dictionnaire de correspondance des libellés des colonnes entre les RG et le DataTable de la déclaration de stock des produit dérivés </returns>
        private static Dictionary<string, string> DonnerDictionnaireAssociationStockProduitDerive()
        {
            return new Dictionary<string, string>
                {
                    { ImpressionDeclarationStockLibelleRG.StockProduitDeriveRG.TypeProduitDerive, ImpressionDeclarationStockLibelleColonne.StockProduitDeriveColonne.TypeProduitDerive },
                    { ImpressionDeclarationStockLibelleRG.StockProduitDeriveRG.Volume, ImpressionDeclarationStockLibelleColonne.StockProduitDeriveColonne.Volume }
                };
        }

        /// <summary>
        /// Valorisation du code produit champenois
        /// </summary>
        /// <param name="dataTable">le datatable contenant les résultats de l'edition</param>
        /// <param name="dtFinCpg">la date de clôture de campagne</param>
        /// <param name="cacheVinAlc">le cache renseignant sur le produit </param>
        public static void ValoriserCodeProduitChampenois(DataTable dataTable, DateTime dtFinCpg, Cache<Guid, VinAlc> cacheVinAlc)
        {
            // Rows are updated in place. A row with a null VinAlcId is left untouched.
            Requires.NotNull(dataTable, "dataTable");
            Requires.NotNull(cacheVinAlc, "cacheVinAlc");

            //pour chaque ligne du résultat
            foreach (DataRow ligne in dataTable.Rows)
            {
                //est présent dans la base de donnée
                if (ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.VinAlcId] != DBNull.Value)
                {
                    var vinAlcId = (Guid)ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.VinAlcId];

                    var codeChampenois = string.Empty;

                    // A product missing from the cache still gets its code set to an empty string,
                    // so the column never keeps a stale value.
                    VinAlc vinAlcTrouve = cacheVinAlc.GetByTechnicalKey(vinAlcId);

                    if (vinAlcTrouve != null)
                    {
                        codeChampenois = DonnerCodeProduitChampenois(ligne, vinAlcTrouve, dtFinCpg);
                    }
                    
                    // BeginEdit and EndEdit wrap the single write, so row-change events fire once
                    // for the committed value.
                    ligne.BeginEdit();
                    ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.CodeProduitChampenois] = codeChampenois;
                    ligne.EndEdit();
                }
            }
        }

        /// <summary>
        /// retourne le code produit champenois
        /// </summary>
        /// <param name="ligne">la ligne qui contient les informations à valoriser</param>
        /// <param name="vinAlc">le produit contenu dans la ligne</param>
        /// <param name="dtFinCpg">la date de cloture de campagne</param>
        /// <returns>Retourne le code produit champenois</returns>
        private static string DonnerCodeProduitChampenois(DataRow ligne, VinAlc vinAlc, DateTime dtFinCpg)
        {
            //l'article est il un contenant ?
            bool estContenant = false;
            // A null container type counts as "not a container". The comparison ignores case.
            if (ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.TypeContenant] != DBNull.Value)
            {
                estContenant = String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeContenant.CONTENANT), (string)ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.TypeContenant], StringComparison.OrdinalIgnoreCase);
            }

            TypeCommercialisationEnum typeLigne = TypeCommercialisationEnum.Aucun;
            // The column holds a short, so it is unboxed as short before being widened to int.
            // Unboxing directly to int would throw.
            if (ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.TypeCommercialisation] != DBNull.Value)
            {
                //typeCommercialisation
                typeLigne = EnumHelper.GetValueOfEnum<TypeCommercialisationEnum>((int)(short)ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.TypeCommercialisation]);

                //est ce un x20 ?
                if (typeLigne == TypeCommercialisationEnum.X20)
                {
                    // date le tirage
                    DateTime? dateTirage = ligne[ImpressionDeclarationStockLibelleColonne.StockVinAlcColonne.DateTirage] as DateTime?;
                    // An X20 line whose marketable reference date is after the campaign end stays
                    // X20. If that date is on or before the campaign end, the line is reported as
                    // X20Transffortag.
                    if (dateTirage.HasValue)
                    {
                        //dateCommerciabilité
                        if (VinAlcRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(dateTirage.Value).CompareTo(dtFinCpg) > 0)
                        {
                            typeLigne = TypeCommercialisationEnum.X20;
                        }
                        else
                        {
                            typeLigne = TypeCommercialisationEnum.X20Transffortag;
                        }
                    }
                }
            }

            // Only strong spirits that are subject to, or undetermined for, the security vignette
            // are flagged OUI. A null type id is treated as the type's default value.
            var estSoumisVignetteFiscale = CommonCst.CODE_NON;
            if (VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(vinAlc.TypeVinAlcId.GetValueOrDefault()) || VinAlcRules.EstAlcoolFortSoumisVignetteSecu(vinAlc.TypeVinAlcId.GetValueOrDefault()))
            {
                estSoumisVignetteFiscale = CommonCst.CODE_OUI;
            }

            //retourne le code champenois
            return ImpressionRegistreRules.DonnerTypeRegistreESChampagne(vinAlc.InaoAppelationId,
                                                                              estContenant,
                                                                              typeLigne,
                                                                              estSoumisVignetteFiscale);
        }

        #region Calcul de champs uniques

        /// <summary>
        /// Donner le dictionnaire d'association des calculs depuis le résultat paramétrable de RG dans les données saisies par l'utilisateur
        /// </summary>
        /// <returns>Dictionaire associant les champs uniques du résultat de la RG à la déclaration de stock à leur valeurs</returns>
        public static Dictionary<string, Func<ImpressionDeclarationStockChampsUniques, object>> DonnerDicoAssociationChampsUniques()
        {
            // Each header field of the declaration maps to a getter on the one-off field bag. The
            // keys must match the RG field names.
            return new Dictionary<string, Func<ImpressionDeclarationStockChampsUniques, object>> 
                {
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.AdresseEntrFisc, GetAdresseEntrFisc },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.AnneeDeclaration, GetAnneeDeclaration },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.DtDuJour, GetDtDuJour },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.DtDebutCampagne, GetDtDebutCampagne },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.DtFinCampagne, GetDtFinCampagne },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.LibelleSociete, GetLibelleSociete },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.NrCVI, GetNrCVI },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.NrInterpro, GetNrInterpro },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.VolumeReintegrationBtChampagne, GetVolumeReintegrationBtChampagne },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.VolumeReintegrationBtCoteaux, GetVolumeReintegrationBtCoteaux },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.VolumeReintegrationCercleChampagne, GetVolumeReintegrationCercleChampagne },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.VolumeReintegrationCercleCoteaux, GetVolumeReintegrationCercleCoteaux },
                    { ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.VolumeRemiseCercle, GetVolumeRemiseCercle }
                };
        }

        /// <summary>
        /// Constuire un libellé de l'adresse de l'entreprise fiscale.
        /// </summary>
        /// <param name="libelle">Libellé de l'adresse.</param>
        /// <param name="codePostal">Code postal de l'adresse.</param>
        /// <param name="ville">Ville de l'adresse</param>
        /// <param name="pays">Pays de l'adresse</param>
        /// <returns>Adresse complète de l'entreprise fiscale.</returns>
        public static string ConstruireLibelleAdresseEntrFisc(string libelle, string codePostal, string ville, string pays)
        {
            // Each part present is added after one space, and the accumulated text is trimmed
            // first. For example, "1 rue X " with "51100" and "Reims" gives "1 rue X 51100 Reims".
            // Empty parts are skipped, and a null libelle throws once a later part is added.
            var libelleAdresse = libelle;

            if (!string.IsNullOrEmpty(codePostal))
            {
                libelleAdresse = libelleAdresse.Trim() + " " + codePostal;
            }

            if (!string.IsNullOrEmpty(ville))
            {
                libelleAdresse = libelleAdresse.Trim() + " " + ville;
            }

            if (!string.IsNullOrEmpty(pays))
            {
                libelleAdresse = libelleAdresse.Trim() + " " + pays;
            }

            return libelleAdresse;
        }

        private static string GetAdresseEntrFisc(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.AdresseEntrFisc;
        }

        private static object GetDtDuJour(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.DtDuJour;
        }

        private static object GetDtDebutCampagne(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.DtDebutCampagne;
        }

        private static object GetDtFinCampagne(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.DtFinCampagne;
        }

        /// <summary>
        /// The declaration year is taken from the campaign end date. This returns the full date,
        /// and the report is left to show just its year.
        /// </summary>
        private static object GetAnneeDeclaration(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.DtFinCampagne;
        }

        private static string GetLibelleSociete(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.LibelleSociete;
        }

        private static string GetNrCVI(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.NrCVI;
        }

        private static string GetNrInterpro(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.NrInterpro;
        }

        private static object GetVolumeReintegrationBtChampagne(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.VolumeReintegrationBtChampagne;
        }

        private static object GetVolumeReintegrationBtCoteaux(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.VolumeReintegrationBtCoteaux;
        }

        private static object GetVolumeReintegrationCercleChampagne(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.VolumeReintegrationCercleChampagne;
        }

        private static object GetVolumeReintegrationCercleCoteaux(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.VolumeReintegrationCercleCoteaux;
        }

        private static object GetVolumeRemiseCercle(ImpressionDeclarationStockChampsUniques champsUniques)
        {
            return champsUniques.VolumeRemiseCercle;
        }

        #endregion


        #region Déclaration de stock des produits dérivés

        /// <summary>
        /// Ajouter des colonnes à un datatable pour l'edition des stocks leurs valeurs sont sont de type volume.
        /// </summary>
        /// <param name="liste">Liste d'item stock produit dérivé</param>
        /// <returns>Nouveau datatable</returns>
        public static DataTable ConvertListeImpressionStockIterationARTICLEToDataTable(List<ImpressionStockIterationARTICLE> liste)
        {
            //Transcodification de la liste vers un DataTable
            DataTable dt = new DataTable();
            // The invariant culture keeps decimal volumes independent of the user's locale.
            dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
            dt.Columns.Add("TypeProduitDerive", typeof(string));
            dt.Columns.Add("Volume", typeof(decimal));

            // A null or empty list still gives an empty table with both columns and the table name
            // set.
            if (liste.IsNotNullOrEmpty())
            {
                DataRow row;
                foreach (ImpressionStockIterationARTICLE stock in liste)
                {
                    row = dt.NewRow();
                    // The column indexes follow the column order added above: 0 is the short label
                    // and 1 is the end stock.
                    row[0] = stock.LibCourt;
                    row[1] = stock.StockFin;
                    dt.Rows.Add(row);
                }
            }
            

            //Affecte un nom de table à notre DataTable
            dt.TableName = "TableDeclarationStockProduitDerive";

            return dt;
        }

        /// <summary>
        /// Retourner la liste des colonne à éditer pour le type d'état Stock produit dérivé 
        /// </summary>
        /// <returns>L'objet de type `List&lt;ImpressionStockAvanceColonneAEditer&gt;` contenant les colonnes à éditer pour le type d'état Stock produits dérivés</returns>
        public static List<ImpressionStockAvanceColonneAEditer> InitialiserListeColonnePourDeclarationStockProduitDerive()
        {
            var listeColonneSelect = new List<ImpressionStockAvanceColonneAEditer>();

            ImpressionStockAvanceColonneAEditer col1 = new ImpressionStockAvanceColonneAEditer();
            col1.NomColonne = "ArtLibCourt";
            col1.LibelleColonne = "Libellé court article";
            col1.LargeurColonne = 200;
            col1.VisibiliteColonne = true;
            // "A" marks an alphanumeric column and "N" a numeric one, following the values used by
            // the stock editing columns.
            col1.DataTypeColonne = "A";
            listeColonneSelect.Add(col1);

            ImpressionStockAvanceColonneAEditer col2 = new ImpressionStockAvanceColonneAEditer();
            col2.NomColonne = "StockFin";
            col2.LibelleColonne = "Stock fin";
            col2.LargeurColonne = 65;
            col2.VisibiliteColonne = true;
            col2.DataTypeColonne = "N";
            listeColonneSelect.Add(col2);

            return listeColonneSelect;
        }

        /// <summary>
        /// Initialiser les critères du filtre pour l'état du stock avancé de type analytique
        /// </summary>
        /// <param name="entrFisc">Identifiant de l'entreprise fiscale </param>
        /// <param name="date">date choisi pour l'impression</param>
        /// <param name="listeProduitDeriveId">Liste des produits dérivés</param>
        /// <param name="listeDepotSociete">Liste des dépots ainsi que leur entreprise fiscale associée</param>
        /// <returns>L'objet de type `ImpressionStockCritereFiltre` qui permet d'imprimer le stock de produit dérivé d'une entreprise fiscale selon une certaine date</returns>
        public static ImpressionStockCritereFiltre InitialiserCritereFiltrePourDeclarationStockProduitDerive(Guid entrFisc, DateTime date, List<Guid> listeProduitDeriveId, List<DepotSociete> listeDepotSociete)
        {
            var critereFiltre = new ImpressionStockCritereFiltre();

            // DateFin is the next day, so movements made during the chosen day itself are counted.
            // For example, choosing 31/07 gives 01/08.
            critereFiltre.DateFin = date.AddDays(1);
            critereFiltre.TypeArtAutre = true;
            
            if (listeDepotSociete.IsNotNullOrEmpty())
            {
                // Only depots of the requested fiscal company are kept. Without any depot, the
                // depot criterion stays as the constructor built it.
                critereFiltre.Depots.AddRange(listeDepotSociete.Where(depotSociete => GuidHelper.IsEqual(depotSociete.EntrFiscId,entrFisc)).Select(depotSociete => depotSociete.DepotId));
            }

            critereFiltre.Produits = new List<Guid>();
            // listeProduitDeriveId must not be null, because AddRange throws on null.
            critereFiltre.Produits.AddRange(listeProduitDeriveId);
            // Every kind of movement is included so that the end stock reflects the full
            // commercial history up to the date.
            critereFiltre.MvtEntrees = true;
            critereFiltre.MvtSorties = true;
            critereFiltre.BLVente = true;
            critereFiltre.FactureVente = true;
            critereFiltre.BLAchat = true;
            critereFiltre.FactureAchat = true;
            critereFiltre.DecondiBt = true;
            critereFiltre.Inventaires = true;
            critereFiltre.TransfertsDepots = true;
            critereFiltre.VoirFamilleNonVisible = true;
            critereFiltre.RefPieceStockHorsInventaire = null;
            // Products with zero end stock are kept, so every requested derived product shows on
            // the declaration.
            critereFiltre.ExclureStockFinZero = StockCst.ImpressionStockExclusionStockFinZero.Aucune;
            critereFiltre.NatureMouvementStock = NatureMouvementStockEnum.Commercial;

            return critereFiltre;
        }
        
        /// <summary>
        /// Initialiser les options pour l'état du stock avancé de type analytique
        /// </summary>
        /// <returns>L'objet de type `ImpressionStockOptions` qui permet d'imprimer le stock de produit dérivé d'une entreprise fiscale selon une certaine date</returns>
        public static ImpressionStockOptions InitialiserOptionsPourDeclarationStockProduitDerive()
        {
            // Volumes are in litres with no valuation. Unmoved and hidden articles are included so
            // that the list is complete.
            return new ImpressionStockOptions
                {
                    TypeEdition = StockCst.TypeEditionSimplifieeStockEnum.SimplifieLigne,
                    VolAExprimer = StockCst.VolAExprimerEnum.EnLitre,
                    Valorisation = StockCst.ValorisationEnum.SansValorisation,
                    StockArtAExprimer = StockCst.VolAExprimerEnum.Betteraves,
                    TypeEditionAvanceeStock = StockCst.TypeEditionAvanceeStockEnum.LignesIntervention,
                    AfficherArtNonVisibles = true,
                    SelectionnerArtNonMouvementes = true,
                    ChoixLibArticles = StockCst.ChoixLibelleEditionEnum.Court,
                    ChoixLibDepots = StockCst.ChoixLibelleEditionEnum.Court
                };
        }
        #endregion Déclaration de stock des produits dérivés
    }

}
