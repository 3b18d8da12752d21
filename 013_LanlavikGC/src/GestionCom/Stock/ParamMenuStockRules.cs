/*
 * Builds stock-menu visibility settings and exposes them as feature flags. Initialiser turns a
 * PreferenceMenuStockEnum choice into a new ParamMenuStock that carries one of two fixed sets of
 * visibility flags. DonnerDicoFonctionnaliteParamStockVisibiliteRegistreDeCave then maps those
 * flags onto feature identifiers from IdentifiantsFonctionnalites.Stocks. The class keeps no
 * state, so each call reads only its argument and returns a new object. A flag added to
 * ParamMenuStock is set by neither preset, and appears in no dictionary, unless it is listed in
 * each place.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ParamMenuStockRules
    {

        /// <summary>
        /// On initialise paramètres de menu stock selon le profil sélectionné
        /// </summary>
        public static ParamMenuStock Initialiser(PreferenceMenuStockEnum preferenceMenuStock)
        {
            // Both presets set the same 26 flags explicitly, so the returned object does not rely
            // on ParamMenuStock's own initial values for any of them.
            switch (preferenceMenuStock)
            {
                // The default profile shows 12 flags, among them EstMiseBtVisible,
                // EstDegustationVisible and EstPerteVisible. It hides 14, among them
                // EstRecolteVisible, EstAchatCinqPourCentVisible, EstMutageVisible and
                // EstMvtProduitOenoVisible.
                case PreferenceMenuStockEnum.VisibiliteParDefaut:
                    return new ParamMenuStock()
                    {
                        PreferenceMenuStock = preferenceMenuStock,
                        EstVentesRCAVisible = true,
                        EstMiseBtVisible = true,
                        EstDeconditionnementVisible = true,
                        EstReconditionnementVisible = true,
                        EstRecolteVisible = false,
                        EstDegustationVisible = true,
                        EstPerteVisible = true,
                        EstReintegrationCooperativeVisible = true,
                        EstVinBloqueVisible = true,
                        EstCapsuleDestructionVisible = true,
                        EstReintegrationVisible = true,
                        EstMouvementDiversVisible = true,
                        EstDegorgementVisible = false,
                        EstCapsuleAchatVisible = true,
                        EstHabillageVisible = false,
                        EstReceptionFournitureVisible = false,
                        EstAchatCinqPourCentVisible = false,
                        EstReceptionSucreVisible = false,
                        EstChaptalisationVisible = false,
                        EstFonteSucreVisible = false,
                        EstCoupageVisible = false,
                        EstMutageVisible = false,
                        EstDistillerieVisible = false,
                        EstTravailAFaconVisible = false,
                        EstDeclassementRepliVisible = false,
                        EstMvtProduitOenoVisible = false
                    };

                // The per-menu profile sets every flag to true except
                // EstReintegrationCooperativeVisible. That is the only flag shown by the default
                // profile yet hidden here.
                case PreferenceMenuStockEnum.VisibiliteParMenus:
                    return new ParamMenuStock()
                    {
                        PreferenceMenuStock = preferenceMenuStock,
                        EstVentesRCAVisible = true,
                        EstMiseBtVisible = true,
                        EstDeconditionnementVisible = true,
                        EstReconditionnementVisible = true,
                        EstDegorgementVisible = true,
                        EstCapsuleAchatVisible = true,
                        EstHabillageVisible = true,
                        EstReceptionFournitureVisible = true,
                        EstRecolteVisible = true,
                        EstAchatCinqPourCentVisible = true,
                        EstDegustationVisible = true,
                        EstReceptionSucreVisible = true,
                        EstChaptalisationVisible = true,
                        EstFonteSucreVisible = true,
                        EstCoupageVisible = true,
                        EstMutageVisible = true,
                        EstPerteVisible = true,
                        EstDistillerieVisible = true,
                        EstTravailAFaconVisible = true,
                        EstReintegrationCooperativeVisible = false,
                        EstDeclassementRepliVisible = true,
                        EstVinBloqueVisible = true,
                        EstCapsuleDestructionVisible = true,
                        EstReintegrationVisible = true,
                        EstMvtProduitOenoVisible = true,
                        EstMouvementDiversVisible = true
                    };

                default:
                    // Any PreferenceMenuStockEnum value other than the two handled above ends
                    // here, so a new enum member needs its own case before Initialiser can be
                    // called with it.
                    throw new NotImplementedException("preference d'affichage des menus de stock");

            }
        }
        /// <summary>
        /// Permet de distinuer les fonctionnalité à utiliser pour la visibilité des menus de registre de cave
        /// </summary>
        public static Dictionary<string, bool> DonnerDicoFonctionnaliteParamStockVisibiliteRegistreDeCave(ParamMenuStock paramMenuStock)
        {
            Requires.NotNull(paramMenuStock, "paramMenuStock");

            // Each key is a feature identifier and each value is the matching flag, giving 25
            // entries. EstVentesRCAVisible has no entry. The collection initializer calls Add, so
            // two identifiers with the same string value would throw ArgumentException while the
            // dictionary is built, and a null identifier would throw as well.
            Dictionary<string, bool> dico = new Dictionary<string, bool>{
            {IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteille, paramMenuStock.EstMiseBtVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnement, paramMenuStock.EstDeconditionnementVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnement, paramMenuStock.EstReconditionnementVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDegorgement, paramMenuStock.EstDegorgementVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsule, paramMenuStock.EstCapsuleAchatVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockHabillage, paramMenuStock.EstHabillageVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockAchatFourniture, paramMenuStock.EstReceptionFournitureVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockRecoltes, paramMenuStock.EstRecolteVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcent, paramMenuStock.EstAchatCinqPourCentVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDegustation, paramMenuStock.EstDegustationVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucre, paramMenuStock.EstReceptionSucreVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisation, paramMenuStock.EstChaptalisationVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucre, paramMenuStock.EstFonteSucreVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockCoupage, paramMenuStock.EstCoupageVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockMutage, paramMenuStock.EstMutageVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockPertes, paramMenuStock.EstPerteVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDistiPD, paramMenuStock.EstDistillerieVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFacon, paramMenuStock.EstTravailAFaconVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperative, paramMenuStock.EstReintegrationCooperativeVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDelclassement, paramMenuStock.EstDeclassementRepliVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockVinBloques, paramMenuStock.EstVinBloqueVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsule, paramMenuStock.EstCapsuleDestructionVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockReintegration, paramMenuStock.EstReintegrationVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOeno, paramMenuStock.EstMvtProduitOenoVisible},
            {IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDivers, paramMenuStock.EstMouvementDiversVisible}
            
            };


            // The booleans are copied when the dictionary is built, so later changes to
            // paramMenuStock do not show up in a dictionary already returned.
            return dico;
        }
    }
}
