using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Méthodes statiques communes à la gestion du stock.
    /// </summary>
    public static class StockRules
    {
        #region Règles métiers

        /// <summary>
        /// Permet de créer un élément de stock à partir d'un mouvement de stock. 
        /// </summary>
        /// <param name="annulation">Indique s'il s'agit d'une annulation de mouvement de stock.</param>
        /// <param name="mvtStockDetail">Le détail du mouvement de stock qui a engendré la mise à jour des stocks.</param>
        /// <param name="produit"> Produit du mouvement </param>
        /// <param name="famArt"> Famille d'article du produit </param>
        /// <param name="vinAlc"> <c>Paramétrage <see cref="VinAlc"/></c> du produit </param>
        /// <param name="paramStock"> Paramétrage du stock </param>
        /// <param name="businessResult"><see cref="BusinessResult"/> résultat de la fonction.</param>
        /// <returns> La représentation de l'élément de stock.</returns>
        public static Stock MvtStockDetailVersStock(bool annulation, MvtStockDetail mvtStockDetail, Produit produit, FamArt famArt, VinAlc vinAlc, bool estLogicielViticole, bool depotGestionEmplacement, ParamStock paramStock, bool estCondiLoge, out BusinessResult businessResult)
        {
            Lanlavik.Requires.NotNull(mvtStockDetail, "mvtStockDetail");
            Lanlavik.Requires.NotNull(paramStock, "paramStock");
            Lanlavik.Requires.NotNull(produit, "produit");

            // businessResult is always assigned before any other work, so callers get a result
            // object even when the quantity type is unknown.
            businessResult = new BusinessResult();

            // Créons l'élément de stock
            Stock stock = DetermineCritereStock(mvtStockDetail, paramStock, produit, famArt, vinAlc, estCondiLoge, estLogicielViticole, depotGestionEmplacement);

            // Déterminer la quantité
            double quantite = annulation ? -mvtStockDetail.Quantite : mvtStockDetail.Quantite;
            // Volume and pure-alcohol volume stay zero for products without a VinAlc setting, so
            // the physical branch below adds nothing to them for non-alcoholic products.
            decimal volume = default(Decimal);
            decimal volumeAP = default(decimal);
            if (vinAlc != null)
            {
                // Pour les produits alcoolisé le Stock physique est géré aussi en volume 
                volume = annulation ? -mvtStockDetail.Volume : mvtStockDetail.Volume;
                // Déterminer le volume AP (alcool pur)
                if (mvtStockDetail.Degre.HasValue)
                {
                    // Pure-alcohol volume is volume × degree / 100; for example 200 L at 12.5
                    // gives 25 L of pure alcohol. The sign follows the volume, so a cancellation
                    // gives a negative pure-alcohol volume too.
                    volumeAP = ((volume * System.Convert.ToDecimal(mvtStockDetail.Degre.Value)) / 100);
                }
                else
                {
                    // Without a degree, the pure-alcohol volume stays zero while the volume itself
                    // is still counted.
                    volumeAP = default(Decimal);
                }
            }

            // Valoriser la quantité en fonction du type de stock concerné
            switch(mvtStockDetail.TypeStockQteId)
            {
                // Only the physical stock carries volume and pure-alcohol volume; ordered and
                // delivered quantities are kept in quantity only.
                case (StockCst.TypeStockQte.Physique):
                    // Any direction other than an entry, including a null or unknown one, is
                    // treated as an exit.
                    if (string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                    {
                        stock.QtPhysique += quantite;
                        stock.Volume += volume;  // Pour les produits alcoolisés
                        stock.VolumeAP += volumeAP;  // Pour les produits alcoolisés
                    }
                    else // SENS = Sortie
                    {
                        // A cancelled exit arrives here with a negated quantity, so subtracting it
                        // adds it back; for example, cancelling an exit of 6 gives quantite = -6,
                        // and QtPhysique becomes +6.
                        stock.QtPhysique -= quantite;
                        stock.Volume -= volume;  // Pour les produits alcoolisés
                        stock.VolumeAP -= volumeAP;  // Pour les produits alcoolisés
                    }
                    break;

                // Sales order quantities run the other way from physical stock: an entry lowers
                // QtBCVente and an exit raises it.
                case (StockCst.TypeStockQte.CommandeVente):
                    if (string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        stock.QtBCVente -= quantite;
                    else // SENS = Sortie
                        stock.QtBCVente += quantite;
                    break;

                case (StockCst.TypeStockQte.CommandeAchat):
                    if (string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        stock.QtBCAchat += quantite;
                    else // SENS = Sortie
                        stock.QtBCAchat -= quantite;
                    break;

                // Delivered sales quantities follow the same reversed rule as sales orders: an
                // entry lowers QtBRVente and an exit raises it.
                case (StockCst.TypeStockQte.ReservationVente):
                    if (string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        stock.QtBRVente -= quantite;
                    else // SENS = Sortie
                        stock.QtBRVente += quantite;
                    break;

                // An unknown quantity type still returns the stock line with only its criteria
                // filled, together with an inconsistency violation; callers must check
                // businessResult before using it.
                default :
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.QtInconnue, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.QtInconnue);
                    break;
            }

            return stock;
        }

        private static void ValoriserDegreStock(Stock stock, double? degre, String typeProduitId, VinAlc vinAlc, Boolean estCondiLoge)
        {
            if (EstCritereStockDegre(vinAlc, typeProduitId, estCondiLoge))
            {
                stock.Degre = degre;
            }
        }

        private static Boolean EstCritereStockDegre(VinAlc vinAlc,string typeProduitId, Boolean estCondiLoge)
        {
            // The degree is a stock criterion only for bulk wine or alcohol stored in a logé
            // condi, and only when the VinAlc setting makes it subject to pure alcohol. vinAlc
            // must not be null here; the caller checks it before this point.
            return (string.Equals(ParametreCst.TypeProduit.ProduitVinAlcVrac, typeProduitId, StringComparison.OrdinalIgnoreCase)
                    && estCondiLoge 
                    && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal));
        }

        /// <summary>
        /// Méthode permettant de valoriser les champs de la table stock par rapport aux informations venant du détail du mouvement de stock. 
        /// </summary>
        /// <param name="mvtStockDetail">Le détail du mouvement de stock qui a engendré la mise à jour des stocks.</param>
        /// <param name="produit"> Produit du mouvement </param>
        /// <param name="famArt"> Famille d'article du produit </param>
        /// <param name="vinAlc"> <c>Paramétrage <see cref="VinAlc"/></c> du produit </param>
        /// <param name="paramStock"> Paramétrage du stock </param>
        public static Stock DetermineCritereStock(MvtStockDetail mvtStockDetail, ParamStock paramStock, Produit produit, FamArt famArt, VinAlc vinAlc, Boolean estCondiLoge, Boolean estLogicielViticole, Boolean depotGestionEmplacement)
        {
            Lanlavik.Requires.NotNull(mvtStockDetail, "mvtStockDetail");
            Lanlavik.Requires.NotNull(produit, "produit");
            // famArt is required here even though MvtStockDetailVersStock does not check it,
            // because the lot and cuvée rules read it.
            Lanlavik.Requires.NotNull(famArt, "famArt");
            Lanlavik.Requires.NotNull(paramStock, "paramStock");

            // Créons l'élément de stock
            Stock stock = new Stock();
            // Valorisation des champs communs (indépendants du logiciel viticole)
            stock.SocieteId = mvtStockDetail.SocieteId;
            stock.DepotId = mvtStockDetail.DepotId;
            stock.ProduitId = mvtStockDetail.ProduitId;
            stock.UniteStockId = mvtStockDetail.UniteStockId;
            stock.DetentionDroitId = mvtStockDetail.DetentionDroitId;
            // When physical stock is not split by fiscal state, every line gets the "Aucun" state,
            // so movements in different fiscal states fall on the same stock line.
            stock.EtatFiscalLogeId = paramStock.StockPhyBtParFisca ? mvtStockDetail.EtatFiscalLogeId : ParametreCst.EtatFiscalLogeCode.Aucun;


            // Valorisation des champs viticoles
            if (estLogicielViticole && vinAlc != null && string.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, produit.TypeProduitId, StringComparison.OrdinalIgnoreCase))
            {
                // CondiProduitId 
                if (!GuidHelper.IsNullOrEmpty(mvtStockDetail.CondiId))
                {
                    stock.CondiProduitId = mvtStockDetail.CondiId;
                }

                // Millesime
                if (vinAlc.Millesime && !GuidHelper.IsNullOrEmpty(mvtStockDetail.MillesimeId))
                {
                    stock.MillesimeId = mvtStockDetail.MillesimeId;
                }

                // Cuvee
                if (famArt.StockDetailCuvee && !GuidHelper.IsNullOrEmpty(mvtStockDetail.CuveeId))
                {
                    stock.CuveeId = mvtStockDetail.CuveeId;
                }

                // Degré
                ValoriserDegreStock(stock, mvtStockDetail.Degre, produit.TypeProduitId, vinAlc, estCondiLoge);
            }

            // Au cas où le produit gère le stock par lot, ou c'est un alcool en vrac de type 3 ou 4...
            DeterminerCritereStockLot(stock, mvtStockDetail, produit, famArt);

            // Valoriser emplacement
            if (depotGestionEmplacement && produit.GestionEmplacement)
            {
                stock.EmplacementId = mvtStockDetail.EmplacementId;
            }
            return stock;
        }



        /// <summary>
        /// Méthode permettant de déterminer si les critères d'éléments de stock liés au lot doivent être valorisés. 
        /// </summary>
        /// <param name="stock">L'élément de stock que l'on va mettre à jour.</param>
        /// <param name="mvtStockDetail">Le détail du mouvement de stock qui a engendré la mise à jour des stocks.</param>
        private static void DeterminerCritereStockLot(Stock stock, MvtStockDetail mvtStockDetail, Produit produit, FamArt famArt)
        {
            if (string.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, produit.TypeProduitId, StringComparison.OrdinalIgnoreCase))
            {
                // Pour les Alcools en vrac : Si l'unité de mouvement est "Volume" on utilise le paramétrage de la famille qui indique si l'on gère le stock par "Lot sur vrac" ou non ;
                // Si l'unité de mouvement n'est pas "Volume" on utilise le paramétrage de la famille qui indique si l'on gère le stock par "Tire / Bouche" ou non.
                if (string.Equals(StockCst.UniteStockCode.Volume, mvtStockDetail.UniteStockId, StringComparison.OrdinalIgnoreCase))
                {
                    if (famArt.StockDetailLotVrac)
                        stock.LotId = mvtStockDetail.LotId;
                }
                else
                {
                    if (famArt.StockDetailTireBouche)
                        stock.LotId = mvtStockDetail.LotId;
                }
            }
            else
            {
                // Pour les produits différents de type alcool : On utilise le paramétrage spécifique au produit qui indique si l'on gère le stock par lot ou non.    
                if (produit.GestionStockLot)
                    stock.LotId = mvtStockDetail.LotId;
            }
        }

        /// <summary>
        /// Méthode permettant la conversion d'une quantité en fonction de l'unité de mouvement de stock en un volume.
        /// </summary>
        /// <param name="quantite">La quantité à convertir.</param>
        /// <param name="uniteStock">L'unité de stock permettant de connaître l'unité de la quantité.</param>
        /// <param name="condiVolume">Le volume du condi du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <param name="qtParColis">Quantité par colis du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <param name="businessResult"><see cref="BusinessResult"/> résultat de la fonction.</param>
        /// <returns>Le volume correspondant à la quantité en fonction de l'unité de mouvement.</returns>
        public static Decimal ConvQtStockVersVolume(double quantite, String uniteStock, Decimal condiVolume, String condiCode, double qtParColis, String embalCode, out BusinessResult businessResult)
        {
            Decimal volume = 0;
            businessResult = new BusinessResult();
            // A zero quantity returns zero before the unit is checked, so it never raises a
            // violation, even with an unknown unit.
            if (quantite == 0)
                return Decimal.Zero;

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                return Convert.ToDecimal(quantite);

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                // With a zero condi volume, the method returns 0 along with a violation. The code
                // is passed as an empty string when it is null.
                if (condiVolume == Decimal.Zero)
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeCondiZero, string.IsNullOrEmpty(condiCode) ? "" : condiCode);
                else
                    volume = Convert.ToDecimal(quantite) * condiVolume;
                return volume;
            }

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
            {
                // Both zero checks run before the result is tested, so a zero condi volume and a
                // zero quantity per colis are reported together.
                if (condiVolume == default(Decimal))
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeCondiZero, string.IsNullOrEmpty(condiCode) ? "" : condiCode);

                if (qtParColis == default(double))
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeEmbalZero, string.IsNullOrEmpty(embalCode) ? "" : embalCode);

                if (businessResult.IsSuccess)
                    volume = Convert.ToDecimal(quantite) * Convert.ToDecimal(qtParColis) * condiVolume;
                return volume;
            }

            // An unknown unit returns 0 with a violation.
            businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeUniteNonPrevue);
            return volume;
        }

        /// <summary>
        /// Méthode permettant la conversion d'une quantité en fonction de l'unité de mouvement de stock en un volume.
        /// </summary>
        /// <param name="quantite">La quantité à convertir.</param>
        /// <param name="uniteStock">L'unité de stock permettant de connaître l'unité de la quantité.</param>
        /// <param name="condiVolume">Le volume du condi du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <param name="qtParColis">Quantité par colis du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <returns>Le volume correspondant à la quantité en fonction de l'unité de mouvement.</returns>
        public static Decimal ConvQtStockVersVolume(double quantite, String uniteStock, Decimal condiVolume, double qtParColis)
        {
            Decimal volume = 0;

            if (quantite == 0)
                return Decimal.Zero;

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                return Convert.ToDecimal(quantite);

            // This overload reports no violation: a zero condi volume, a zero quantity per colis,
            // or an unknown unit all return 0, the same as a zero quantity.
            if (string.Equals(uniteStock, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase) && condiVolume != Decimal.Zero)
                return Convert.ToDecimal(quantite) * condiVolume;

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase) && condiVolume != Decimal.Zero && qtParColis != default(double))
                return Convert.ToDecimal(quantite) * Convert.ToDecimal(qtParColis) * condiVolume;

            return default(Decimal);
        }

        /// <summary>
        /// Méthode permettant la conversion d'un volume en une quantité en fonction de l'unité de mouvement de stock.
        /// </summary>
        /// <param name="volume">Le volume à convertir.</param>
        /// <param name="uniteStock">L'unité de stock permettant de connaître l'unité du volume.</param>
        /// <param name="condiVolume">Le volume du condi du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <param name="qtParColis">Quantité par colis du produit afin de calculer le volume correspondant à la quantité.</param>
        /// <param name="businessResult"><see cref="BusinessResult"/> résultat de la fonction.</param>
        /// <returns>La quantité correspondant au volume en fonction de l'unité de mouvement.</returns>
        public static double ConvVolumeVersQtStock(decimal volume, String uniteStock, Decimal condiVolume, String condiCode, double qtParColis, string embalCode, out BusinessResult businessResult)
        {
            double qt = 0;
            businessResult = new BusinessResult();

            // A zero volume returns 0 before the unit is checked, so it never raises a violation.
            if (volume == default(Decimal))
                return 0;

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                return Convert.ToDouble(volume);

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                if (condiVolume == default(Decimal))
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeCondiZero, string.IsNullOrEmpty(condiCode) ? "" : condiCode);
                else
                    qt = Convert.ToDouble(volume / condiVolume);
                return qt;
            }

            if (string.Equals(uniteStock, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
            {
                if (condiVolume == default(Decimal))
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeCondiZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeCondiZero, string.IsNullOrEmpty(condiCode) ? "" : condiCode);

                if (qtParColis == default(double))
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeEmbalZero, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeEmbalZero, string.IsNullOrEmpty(embalCode) ? "" : embalCode);

                if (businessResult.IsSuccess)
                    qt = Convert.ToDouble(volume / condiVolume) / qtParColis;

                return qt;
            }

            // Unlike the quantity-to-volume conversion, an unknown unit here returns the volume
            // unchanged along with the violation.
            businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ConvVolumeUniteNonPrevue, BusinessViolationLevel.Inconsistency, BusinessErrorResGestionCom.Stock.ConvVolumeUniteNonPrevue);
            return Convert.ToDouble(volume);
        }

        /// <summary>
        /// Méthode permettant la conversion d'un volume en un volume d'alcool pur en fonction du degré.
        /// </summary>
        /// <param name="volume">Le volume à convertir.</param>
        /// <param name="degre">Le degré du produit (20°).</param>
        /// <returns>Le volume d'alcool pur en litre.</returns>
        public static Decimal ConvVolumeVersVolAlcPur(Decimal volume, double degre)
        {
            // For example, 150 L at 40 gives 60 L of pure alcohol. A negative volume gives a
            // negative result.
            return ((volume * Convert.ToDecimal(degre)) / 100);
        }

        /// <summary>
        /// Convertit le volume en litres à 20°C en un volume équivalent en bouteille de 75 cl à 20°C
        /// </summary>
        public static Decimal ConvVolumeEnLVersEqu75(Decimal volume)
        {
            // For example, 1.5 L corresponds to 2 bottles of 75 cl.
            return volume / Convert.ToDecimal(0.75);
        }

        /// <summary>
        /// Méthode permettant le calcul du degré d'alcool en fonction du volume d'alcool pur et du volume total.
        /// </summary>
        /// <param name="volume">Le volume total.</param>
        /// <param name="volumeAP">Le volume d'alcool pur.</param>
        /// <returns>Le degré d'alcool.</returns>
        public static Double CalculerDegre(Decimal volume, Decimal volumeAP)
        {
            double degre = 0;

            // If either volume is zero, the degree is 0, which avoids a division by zero. For
            // example, 25 L of pure alcohol in 200 L gives 12.5.
            if (volumeAP != default(Decimal) && volume != default(Decimal))
                degre = Convert.ToDouble((volumeAP / volume) * 100);

            return degre;
        }

        /// <summary>
        /// Méthode permettant de vérifier si le stock est atteint.
        /// </summary>
        /// <param name="quantite">La quantité à vérifier.</param>
        /// <param name="volume">Le volume à vérifier.</param>
        /// <param name="entity">L'entité sur laquelle on va poster l'erreur si besoin.</param>
        /// <param name="stockDisponible">Le stock comptable disponible.</param>
        /// <param name="condiUtilise">Le condi utilisé pour savoir si l'on doit poster l'erreur sur la quantité ou le volume.</param>
        /// <param name="articleUtilise">L'article utilisé pour lequel on va tester le stock.</param>
        /// <returns><see cref="BusinessResult"/>contenant les violations éventuelles.</returns>
        public static BusinessResult VerifierStockArticle(double quantite, decimal volume, object entity, double stockDisponible, Conditionnement condiUtilise, Article articleUtilise, string nomProprieteQte, string nomProprieteVol)
        {
            BusinessResult businessResult = new BusinessResult();
            // Without an article or a stock unit, no check is made and the result is empty.
            if (articleUtilise != null && !string.IsNullOrEmpty(articleUtilise.UniteStockId))
            {
                double qteVerification;
                string proprieteEntityVerification;
                // Without a condi, or with a logé condi, the check uses the quantity; otherwise it
                // uses the volume, converted to double. The stockDisponible value must be in the
                // same unit.
                if (condiUtilise == null || condiUtilise.Loge)
                {
                    // Dans le cas d'un condi logé ou l'absence de condi on utilise la quantité du produit
                    qteVerification = quantite;
                    proprieteEntityVerification = nomProprieteQte;
                }
                else
                {
                    qteVerification = (double)volume;
                    proprieteEntityVerification = nomProprieteVol;
                }


                // 1er cas : si la quantité saisie est égale au solde comptable ou si la quantité saisie est telle que le solde obtenu est égal au seuil d'alerte (saisie de l'article), on poste
                // un avertissement de seuil d'alerte atteint.
                if ((qteVerification == stockDisponible) || (articleUtilise.SeuilAlerteGere && (stockDisponible - qteVerification) == articleUtilise.SeuilAlerte))
                    businessResult.EntitiesRef[entity].PropertiesRef[proprieteEntityVerification].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint, articleUtilise.Code);
                else
                {
                    // 2ème cas : si la quantité saisie est supérieure au solde comptable, on poste une erreur.
                    if (qteVerification > stockDisponible)
                    {
                        // Dans le cas d'un condi logé ou l'absence de condi on utilise la quantité du produit
                        if (condiUtilise == null || condiUtilise.Loge)
                            businessResult.EntitiesRef[entity].PropertiesRef[proprieteEntityVerification].Violations.Add(BusinessErrorKindsGestionCom.Stock.QuantiteSuperieurStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.QuantiteSuperieurStock, articleUtilise.Code);
                        else
                            businessResult.EntitiesRef[entity].PropertiesRef[proprieteEntityVerification].Violations.Add(BusinessErrorKindsGestionCom.Stock.VolumeSuperieurStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.VolumeSuperieurStock, articleUtilise.Code);
                    }
                    else // 3ème cas : si le seuil d'alerte est dépassé, on poste un avertissement de seuil d'alerte dépassé.
                    {
                        // This is reached only when the quantity does not exceed the stock; for
                        // example, a stock of 100, a quantity of 95 and a threshold of 10 leave 5,
                        // which is below the threshold.
                        if (articleUtilise.SeuilAlerteGere && ((stockDisponible - qteVerification) < articleUtilise.SeuilAlerte))
                            businessResult.EntitiesRef[entity].PropertiesRef[proprieteEntityVerification].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse, articleUtilise.Code); 
                    }
			    }
		    }
		    return businessResult;
	    }
        #endregion

        #region Journal de stock


        #region Consultation du stock

        public static bool TypeProduitBaseSurConsultStockCritere(ConsultStockTypeProduit typeProduit)
        {
            return (typeProduit == ConsultStockTypeProduit.Tous || typeProduit == ConsultStockTypeProduit.Unique);
        }

        public static bool EstAuMoinsUnCritereSurTableStock(ConsultStockParam parametre, ConsultStockRequete requete)
        {
            if (!requete.ConsultStockCritere.HasValue)
                return false;

            // Only the "Tous" product type is checked. Criteria are scanned in sort order up to
            // and including the requested criterion; a Lot, Tiré or Emplacement criterion in that
            // range means the stock table is needed.
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Tous)
            {
                foreach (ConsultStockCritere value in parametre.CriteresTri)
                {
                    if (EstCritereSurTableStock(value))
                        return true;

                    if (value.Equals(requete.ConsultStockCritere.Value))
                        break;
                }
            }
          
            return false;
        }

        public static bool EstCritereSurTableStock(ConsultStockCritere critere)
        {
            return (critere.Equals(ConsultStockCritere.Lot) || critere.Equals(ConsultStockCritere.Tire) || critere.Equals(ConsultStockCritere.Emplacement));
        }

        public static Boolean InclureFiltreProduitDeriveAdditionnel(ProduitListeCst.TypeProduitListeEnum filtre)
        {
            // Included when Negoce or Vracs is set and not every Elabores flag is present.
            // Elabores is compared as a whole mask because it can span several bits.
            if ((filtre.HasFlag(ProduitListeCst.TypeProduitListeEnum.Negoce) || filtre.HasFlag(ProduitListeCst.TypeProduitListeEnum.Vracs))
                && ((filtre & ProduitListeCst.TypeProduitListeEnum.Elabores) != ProduitListeCst.TypeProduitListeEnum.Elabores))
            {
                return true;
            }
            return false;
        }

        public static Boolean ExclureFiltreProduitDeriveAdditionnel(ProduitListeCst.TypeProduitListeEnum filtre)
        {
            // This is the opposite case: excluded when all of Elabores is present and neither
            // Negoce nor Vracs is set.
            if (((filtre & ProduitListeCst.TypeProduitListeEnum.Elabores) == ProduitListeCst.TypeProduitListeEnum.Elabores)
                && !filtre.HasFlag(ProduitListeCst.TypeProduitListeEnum.Negoce) && !filtre.HasFlag(ProduitListeCst.TypeProduitListeEnum.Vracs))
            {
                return true;
            }
            return false;
        }

        public static Boolean EstFiltreSurTypeProduitAdditionnel(ProduitListeCst.TypeProduitListeEnum filtre)
        {
            return ((filtre & ProduitListeCst.TypeProduitListeEnum.Negoce) == ProduitListeCst.TypeProduitListeEnum.Negoce
                || (filtre & ProduitListeCst.TypeProduitListeEnum.Vracs) == ProduitListeCst.TypeProduitListeEnum.Vracs)
                || (filtre & ProduitListeCst.TypeProduitListeEnum.Condis) == ProduitListeCst.TypeProduitListeEnum.Condis;
        }

        #endregion

        /// <summary>
        /// Méthode permettant de valoriser le volume ou la quantité de stock en fonction de l'utisation du PM.
        /// </summary>
        /// <param name="volAvantConversion"><see cref="Decimal"/>.</param>
        /// <returns><see cref="Decimal"/> représentant la quantité valorisée.</returns>
        public static Decimal ConvertirVolumeSelonUnite(Decimal volAvantConversion, StockCst.UnitesVolEnum uniteVol)
        {
            // Hectolitre values are divided by 100; for example, 250 gives 2.5. Any other unit is
            // returned unchanged.
            return uniteVol == StockCst.UnitesVolEnum.HL ? volAvantConversion / 100 : volAvantConversion;
        }

        /// <summary>
        /// Méthode permettant de déterminer si une liste de stock possède au moins une quantité non nulle.
        /// </summary>
        /// <param name="listeStock">La liste de stock.</param>
        /// <returns><c>True</c> si une quantité est présente, sinon <c>False</c>.</returns>
        public static bool EstQuantitePresente(List<Stock> listeStock)
        {
            Lanlavik.Requires.NotNull(listeStock, "listeStock");
            
            // This uses the single-stock overload, so null entries in the list count as having no
            // quantity.
            return listeStock.Exists(EstQuantitePresente);
        }

        /// <summary>
        /// Méthode permettant de déterminer si une ligne de stock possède au moins une quantité non nulle.
        /// </summary>
        /// <param name="stock">La ligne de stock.</param>
        /// <returns><c>True</c> si une quantité est présente, sinon <c>False</c>.</returns>
        public static bool EstQuantitePresente(Stock stock)
        {
            if (stock == null)
                return false;

            // Volume and pure-alcohol volume are not checked: a line with only volume counts as
            // empty.
            return stock.QtPhysique != 0 || stock.QtBCVente != 0 || stock.QtBRVente != 0 || stock.QtBCAchat != 0;
        }

        #endregion
    }
}
