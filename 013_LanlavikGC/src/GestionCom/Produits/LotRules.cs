using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Entities.Parametre;
using LanlavikRog = Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Edition.RG;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Règles métier des <see cref="Lot"/>.
    /// </summary>
    public static class LotRules
    {
        /// <summary>
        /// This date is treated as "no date" in incoming interop data; matching dates are not
        /// copied, leaving the target property at its default.
        /// </summary>
        private static DateTime _dELPHI_DATETIME_NULL = new DateTime(1899, 12, 30);

        /// <summary>
        /// Transforme une liste de <see cref="LotInterop"/> en une liste de <see cref="LotListe"/>.
        /// </summary>
        /// <param name="listeLotATransformer">La liste des <see cref="LotInterop"/> à transformer.</param>
        /// <returns>Une liste de <see cref="LotListe"/>.</returns>
        public static List<LotListe> ListeLotInteropVersListeLotListe(List<LotInterop> listeLotATransformer)
        {
            // A null input list gives an empty list, never null.
            List<LotListe> result = new List<LotListe>();

            if (listeLotATransformer != null)
            {
                foreach (LotInterop lotATransformer in listeLotATransformer)
                {
                    LotListe lot = LotInteropVersLotListe(lotATransformer);
                    result.Add(lot);
                }
            }
            return result;
        }

        /// <summary>
        /// Transforme un <see cref="LotInterop"/> en une instance de l'entité <see cref="LotListe"/>.
        /// </summary>
        /// <param name="lotATransformer">Le <see cref="LotInterop"/> à transformer.</param>
        /// <returns>Une instance de <see cref="LotListe"/>.</returns>
        public static LotListe LotInteropVersLotListe(LotInterop lotATransformer)
        {
            LotListe lotListe = new LotListe();
            // A null source gives an empty LotListe rather than null.
            if (lotATransformer != null)
            {
                lotListe.Id = lotATransformer.Id;
                lotListe.NrLot = lotATransformer.Code;
                lotListe.LibLot = lotATransformer.Libelle;
                if (!DateTime.Equals(lotATransformer.Date, _dELPHI_DATETIME_NULL))
                {
                    lotListe.DateCreation = lotATransformer.Date;
                }
                if (!DateTime.Equals(lotATransformer.DLC, _dELPHI_DATETIME_NULL))
                {
                    lotListe.DLC = lotATransformer.DLC;
                }
                if (!DateTime.Equals(lotATransformer.DLUO, _dELPHI_DATETIME_NULL))
                {
                    lotListe.DLUO = lotATransformer.DLUO;
                }
                lotListe.Fournisseur = lotATransformer.Fournisseur != null ? lotATransformer.Fournisseur.Code : string.Empty;
                if (!DateTime.Equals(lotATransformer.DtTirage, _dELPHI_DATETIME_NULL))
                {
                    lotListe.DtTirage = lotATransformer.DtTirage;
                }
                // fix issue n°16000 : Deux codes supres qui traduisent l'état du lot comme etant definitivement inutilisable (si supres =1 lot visible par defaut )
                // on garde ce dernier code car 'état d'un lot mis à 0 en base par l'utilisateur, ne pas le montrer comme lot inutilisable en saisie.
                if (lotATransformer.Sup == 2)
                {
                    lotListe.Inutilisable = true;
                }
                else
                {
                    lotListe.Inutilisable = false;
                }
                StockCst.TypeCommercialisation typeCmr;
                // An unparsable commercialisation type is ignored and the property keeps its
                // default.
                if (EnumHelper.Parse<StockCst.TypeCommercialisation>(lotATransformer.TypeCommercialisation, out typeCmr))
                {
                    lotListe.TypeCommercialisation = typeCmr;
                }
            }
            return lotListe;
        }
        /// <summary>
        /// Convertir un type de commercialisation d'un lot de GC en type de commercialisation de C3Perf.
        /// </summary>
        /// <param name="typeCommercialisationLot">Type de commercialisation provenant d'un lot GC.</param>
        /// <returns>Type de commercialisation ComptaMat.</returns>
        /// <exception cref="NotImplementedException">Type de commercialisation inconnu.</exception>
        public static TypeCommercialisationEnum ConvertirTypeCommercialisationComptaMat(StockCst.TypeCommercialisation typeCommercialisationLot)
        {
            switch (typeCommercialisationLot)
            {
                case StockCst.TypeCommercialisation.Immediat:
                    {
                        return TypeCommercialisationEnum.Immediate;
                    }

                case StockCst.TypeCommercialisation.Differe:
                    {
                        return TypeCommercialisationEnum.Differee;
                    }

                case StockCst.TypeCommercialisation.Interdit:
                    {
                        return TypeCommercialisationEnum.Interdite;
                    }

                default:
                    {
                        // Any value outside the three known types throws, so a new enum member
                        // must be added here too.
                        throw new NotImplementedException("Valeur inattendue typeCommercialisationLot");
                    }
            }
        }

        /// <summary>
        /// Donner la date de référence commercialisable depuis la date de tirage.
        /// </summary>
        /// <param name="dtTirage">Date de tirage.</param>
        /// <param name="nbMoisCommercialisation">Nombre de mois de commercialisation.</param>
        /// <returns>Date de référence commercialisable.</returns>
        public static DateTime DonnerDtReferenceCommercialisableDepuisDtTirage(DateTime dtTirage, int nbMoisCommercialisation)
        {
            // The lot becomes marketable the day after the period ends: tirage on 15/03/2020 with
            // 6 months gives 16/09/2020.
            return dtTirage.AddMonths(nbMoisCommercialisation).AddDays(1);
        }

        /// <summary>
        /// Donner la date de référence commercialisable depuis la date de tirage (pour le ComptaMat).
        /// </summary>
        /// <param name="dtTirage">Date de tirage.</param>
        /// <returns>Date de référence commercialisable pour le ComptaMat.</returns>
        public static DateTime DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(DateTime dtTirage)
        {
            return dtTirage.AddMonths(ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat).AddDays(1);
        }

        /// <summary>
        /// Vérifier si les deux lots ont un type de commercialisation compatible.
        /// </summary>
        /// <param name="lot1">Lot n°1.</param>
        /// <param name="lot2">Lot n°2.</param>
        /// <returns>Ces deux lots ont un type de commercialisation compatible.</returns>
        public static bool VerifierTypeCommercialisationCompatible(Lot lot1, Lot lot2)
        {
            Requires.NotNull(lot1, "lot1");
            Requires.NotNull(lot2, "lot2");

            // Compatible only when both lots have exactly the same commercialisation type.
            return lot1.TypeCommercialisation == lot2.TypeCommercialisation;
        }

        /// <summary>
        /// Vérifier si les deux lots ont une date de tirage compatible.
        /// </summary>
        /// <param name="lot1">Lot n°1.</param>
        /// <param name="lot2">Lot n°2.</param>
        /// <returns>Ces deux lots ont une date de tirage compatible.</returns>
        /// <remarks>
        /// Dans certain cas lorsqu'on veut commercialiser un lot (lot 1) avec un autre (lot 2), 
        /// il peut se trouver que le n°2 de ce lot n'a pas la même date de tirage que l'origine (lot 1), ce qui entraine que le ComptaMat 
        /// déduise les quantités incorrectement, ceci cause un préjudice au niveau fiscalité: les quantités d'une cave ne peuvent pas etre passées à une autre.
        /// </remarks>
        public static bool VerifierDateTirageCompatible(Lot lot1, Lot lot2)
        {
            Requires.NotNull(lot1, "lot1");
            Requires.NotNull(lot2, "lot2");

            bool dateTirageCompatible = false;
            // Dates are compared only when both lots are deferred; any other pair is compatible
            // whatever its dates.
            if (lot1.TypeCommercialisation == StockCst.TypeCommercialisation.Differe &&
                lot2.TypeCommercialisation == StockCst.TypeCommercialisation.Differe)
            {
                // For two deferred lots, a missing tirage date on either side makes them
                // incompatible.
                if (lot1.DtTirage != null)
                {
                    if (lot2.DtTirage != null)
                    {
                        // Only day, month and year are compared, so two tirage times on the same
                        // day still match.
                        dateTirageCompatible = DateHelper.ComparesDates(lot1.DtTirage.Value,
                            lot2.DtTirage.Value, DateComparisonType.DayMonthYear) == 0;
                    }
                }
            }
            else
            {
                dateTirageCompatible = true;
            }

            return dateTirageCompatible;
        }
        #region Analyse

        /// <summary>
        /// Contrôle sur l'Obligation d'un <see cref="Lot"/> en fonction des paramétrages entré dans l'aplication.
        /// </summary>
        /// <param name="produit">Le <see cref="Produit"/> sur lequel,contrôler.</param>
        /// <param name="donnerFamArt">Une fonction pour retourner la <see cref="FamArt" /> associée à la ligne.</param>
        /// <param name="donnerConditionnement">Une fonction pour retourner l'entité <see cref="Conditionnement"/> concernée par la ligne en cours.</param>
        /// <returns><c>true</c> Si le Stock est Obligatoire sinon<c>false</c>.</returns>
        public static BusinessResult<bool> EstLotObligatoire(Produit produit,
                                                               Func<BusinessResult<FamArt>> donnerFamArt,
                                                               Func<BusinessResult<Conditionnement>> donnerConditionnement)
        {
            Requires.NotNull(produit, "produit");
            var businessResult = new BusinessResult<bool>();

            // Non-bulk products decide from their own flags; the family and packaging loaders are
            // needed and checked only for bulk products.
            if (!String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.Value = produit.GestionStockLot || produit.IndicationLot;
            }
            else
            {
                Requires.NotNull(donnerFamArt, "donnerFamArt");
                Requires.NotNull(donnerConditionnement, "donnerConditionnement");
                // on récupére la famArt
                var reponseChargerFamArt = donnerFamArt();
                businessResult.Merge(reponseChargerFamArt);
                // A failed family load returns at once with its errors and Value false, before the
                // packaging is loaded.
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                // A successful load must carry a family; a null value is treated as a broken
                // precondition.
                Requires.NotNull(reponseChargerFamArt.Value, "Value");
                // on récupére le condi
                var reponseChargerCondi = donnerConditionnement();
                businessResult.Merge(reponseChargerCondi);
                if (businessResult.IsSuccess)
                {
                    if (reponseChargerCondi.Value != null)
                    {
                        // vrac suivant Si la gestion est en détail par lot momme; tire ou bouché
                        // Si non suivant l'obligation d'intergrer un lot.
                        if (!reponseChargerCondi.Value.Loge)
                        {
                            businessResult.Value = EstLotObligatoirePourVrac(reponseChargerFamArt.Value);
                            // vin èn bouteille suivant si le détail de stock par lot tire et bouché est paramétré.
                            // Si non suivant l'obligation d'intergrer un lot.
                        }
                        else
                        {
                            businessResult.Value = reponseChargerFamArt.Value.StockDetailTireBouche || reponseChargerFamArt.Value.LotObligatoireTireBouche;
                        }
                    }
                    else
                    {
                        // No packaging found means no lot is required.
                        businessResult.Value = false;
                    }

                }
            }
            return businessResult;
        }

        /// <summary>
        /// Détermine si le lot est obligatoire pour un produit vrac.
        /// </summary>
        /// <param name="famArt">La famille article.</param>
        /// <returns>Retourne <c>true</c> si le lot est obligatoire, sinon <c>false</c>.</returns>
        public static bool EstLotObligatoirePourVrac(FamArt famArt)
        {
            Requires.NotNull(famArt, "famArt");

            return famArt.StockDetailLotVrac || famArt.LotObligatoireVrac;
        }

        #endregion

        /// <summary>
        /// Déterminer <see cref="ListeLotParam"/> depuis le <see cref="Lot"/> pour remonter le bac à sable.
        /// </summary>
        /// <param name="lot">Le <see cref="Lot"/> à transformer.</param>
        /// <returns>Un objet <see cref="ListeLotParam"/>.</returns>
        public static ListeLotParam DonnerLotListeParam(Lot lot)
        {
            Requires.NotNull(lot, "lot");
            return new ListeLotParam
            {
                CodeLot = lot.NrLot,
                DateCreation = lot.DateCreation,
                LotId = lot.Id,
                DtTirage = lot.DtTirage.GetValueOrDefault(),
                TypeCommercialisation = lot.TypeCommercialisation.GetNumericValue(),
                SurchargerParametrage = true
            };
        }

        /// <summary>
        /// Donner le code du lot en mode automatique depuis la date de tirage.
        /// </summary>
        /// <remarks>
        /// Taille de 9 caractères (TDDMMYYYY)
        /// </remarks>
        /// <param name="dateTirage">Date de tirage.</param>
        /// <returns>Le code du lot en mode automatique.</returns>
        public static string DonnerCodeLotModeAutomatique(DateTime dateTirage)
        {
            // Tirage on 5 March 2021 gives "T05032021": T, then day, month and four-digit year.
            return string.Format(CultureInfo.CurrentCulture, "T{0:D2}{1:D2}{2:D4}", dateTirage.Day, dateTirage.Month, dateTirage.Year);
        }

        /// <summary>
        /// Donner le lot automatique non commercialisable.
        /// </summary>
        /// <param name="dateTirage">Date de tirage.</param>
        /// <returns>Le lot automatique non commercialisable.</returns>
        public static Lot DonnerLotAutomatiqueNonCommercialisable(DateTime dateTirage)
        {
            return new Lot
            {
                Id = Guid.NewGuid(),
                DateCreation = DateTime.Now,
                TypeCommercialisation = StockCst.TypeCommercialisation.Differe,
                DtTirage = dateTirage.Date,
                EstInscritComptaMatCommercialisation = false,
                NrLot = LotRules.DonnerCodeLotModeAutomatique(dateTirage)
            };
        }
    }
}
