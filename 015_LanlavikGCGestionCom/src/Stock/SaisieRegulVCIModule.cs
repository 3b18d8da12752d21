/*
 * Builds an editing screen for VCI regularisation volumes per bulk product, seeded from a harvest
 * (Recolte) and written back into that same harvest on save. InitialiserContexte must be called
 * first: it keeps the harvest, makes one line per visible bulk product whose wine/alcohol type
 * manages VCI, and fills volumes from the service's harvest initialisation, then from the
 * harvest's own regularisation details. The save handler then rebuilds the kept harvest's Details
 * from the edited lines. Any failed lookup or forbidden VCI volume blocks the screen instead of
 * showing it.
 */
#region Using Directives

using System;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Stock.SaisieRegulVCI;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Screen module whose current item is a RegulVCIUI; it shares the harvest passed to
    /// InitialiserContexte with its save handler.
    /// </summary>
    public class SaisieRegulVCIModule : UIItemModule<RegulVCIUI, RegulVCIUIView>
    {
        #region Variables de classe

        /// <summary>
        /// Harvest received by InitialiserContexte; it stays null until that call, and the save
        /// handler then writes the edited lines into it.
        /// </summary>
        Recolte _recolteParametre;

        #endregion

        #region Constructeur

        public SaisieRegulVCIModule()
            : base()
        {
            // The handler is attached once at construction, so every save re-runs the rebuild of
            // the harvest details.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        #endregion

        #region Gestionnaires d'évènements

        /// <summary>
        /// Changes the caller's Recolte object in place rather than returning a new one, so the
        /// caller sees the rebuilt details after the save.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (_recolteParametre != null)
            {
                // Existing details are dropped first, so only the current screen lines survive and
                // a saved line is never added twice.
                _recolteParametre.Details.Clear();
                RecolteDetail detailRecolte;
                foreach (RegulVCIDetailUIView ligneRegulVCI in CurrentItem.Lignes)
                {
                    // Untouched empty lines are skipped. A modified line is kept even at 0, so a
                    // volume cleared by the user is saved as zero, with null counted as 0.
                    if (ligneRegulVCI.Volume.GetValueOrDefault() != 0 || ligneRegulVCI.IsModified)
                    {
                        detailRecolte = new RecolteDetail();
                        detailRecolte.ProduitId = ligneRegulVCI.ProduitId;
                        detailRecolte.VolVCIARepartir = ligneRegulVCI.Volume.GetValueOrDefault();
                        detailRecolte.LotVCIARepartir = ligneRegulVCI.LotId;
                        _recolteParametre.Details.Add(detailRecolte);
                    }
                }
            }
        }

        #endregion

        #region Propriétés Publiques

        /// <summary>
        /// Column header text: the unit label is "L" when the item is in litres, otherwise "HL".
        /// </summary>
        public string ColonneVolume
        {
            get { return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieRegulVCIForm.ColonneVolumeFmt",
                                                                             System.Globalization.CultureInfo.CurrentUICulture,
                                                                             CurrentItem.UniteVol == StockCst.UnitesVolEnum.Litre ? RecolteRules.ObtenirResourceSaisieRecolte("L", null)
                                                                                                                                  : RecolteRules.ObtenirResourceSaisieRecolte("HL", null)
                                                                             ); }
        }

        public string InfoMillesime
        {
            get { return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieRegulVCIForm.InfoMillesimeFmt",
                                                                            System.Globalization.CultureInfo.CurrentUICulture,
                                                                            CurrentItem.CodeMillesime); }
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Méthode retournant un boolean pour savoir si on peut gérer le VCI sur le produit passé en paramètre
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        private BusinessResult<bool> VerifierConverneVCIDepuisProduitId(Guid produitId)
        {
            BusinessResult<bool> businessResult = new BusinessResult<bool>();
            BusinessResult<Produit> businessResultProduit = InstanceFor<ProduitUIService>().DonnerElement(produitId);
            businessResult.Merge(businessResultProduit);

            // Each lookup runs only if all earlier ones succeeded (product, then its family, then
            // its wine/alcohol type). After the first failure, Value stays at its default false
            // and the errors are carried in the result.
            if (businessResult.IsSuccess)
            {
                BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> businessResultFamArt
                    = InstanceFor<Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService>().DonnerElement(businessResultProduit.Value.FamPdtId.Value);
                businessResult.Merge(businessResultFamArt);

                if (businessResult.IsSuccess)
                {
                    BusinessResult<VinAlc> businessResultVinAlc =InstanceFor<VinAlcUIService>().DonnerElement(businessResultFamArt.Value.VinAlcId);
                    businessResult.Merge(businessResultVinAlc);

                    if (businessResult.IsSuccess)
                    {
                        businessResult.Value = businessResultVinAlc.Value.GestionVCI;
                    }
                }
            }
            return businessResult;
        }

        #endregion

        /// <summary>
        /// Converts a volume from the unit of the service-initialised harvest into the unit of the
        /// harvest being edited. For example, 250 in litres becomes 2.5 for hectolitres, and 3 in
        /// hectolitres becomes 300 for litres.
        /// </summary>
        private static void InitialiserVolumeVCI(RegulVCIDetailUI regulVCIDetailUI, StockCst.UnitesVolEnum uniteVolumeRecolteEnCours
                                       , decimal volumeARepartir, StockCst.UnitesVolEnum uniteVolumeARepartir)
        {
            decimal coefficientMultiplicateur;
            if(uniteVolumeARepartir == StockCst.UnitesVolEnum.Litre)
            {
                if(uniteVolumeRecolteEnCours == StockCst.UnitesVolEnum.Litre)
                {
					coefficientMultiplicateur = 1m; //Pour éviter les inexactitudes de calcul de VolVciARepartir par soustraction suite aux modifications faites sur l'ecran (à savoir que pour 
                                                    // la saisie il est arrondi à 2 chiffres après la virgule) 
                }
                else
                {
                    // Litres to hectolitres: divide by 100.
                    coefficientMultiplicateur = 1m / 100;
                }
            }
            else
            {
                if(uniteVolumeRecolteEnCours == StockCst.UnitesVolEnum.Litre)
                {
                    // Hectolitres to litres: multiply by 100.
                    coefficientMultiplicateur = 100m;
                }
                else
                {
					coefficientMultiplicateur = 1m;
                }
            }

            regulVCIDetailUI.Volume = volumeARepartir * coefficientMultiplicateur;
        }

        /// <summary>
        /// Must run before the screen is used. It sets the harvest the save handler writes into,
        /// and sets CurrentEntity only when every step succeeded.
        /// </summary>
        public void InitialiserContexte(Recolte recolteVCI)
        {
            _recolteParametre = recolteVCI;
            BusinessResult businessResult = new BusinessResult();

            RegulVCIUI recolteVCIUI = new RegulVCIUI();

            recolteVCIUI.Id = Guid.NewGuid();
            recolteVCIUI.UniteVol = recolteVCI.UniteVol;
            // The vintage shown is the year before the harvest date's year.
            recolteVCIUI.CodeMillesime = (recolteVCI.Dt.Year - 1).ToString();

            RegulVCIDetailUI regulVCIDetailUI;

            BusinessResult<IEnumerable<FamArtListe>> businessResultListeProduit = InstanceFor<ProduitVracVinAlcUIService>().DonnerListeVisible();
            businessResult.Merge(businessResultListeProduit);

            if (businessResult.IsSuccess && businessResultListeProduit.Value != null)
            {
                foreach (FamArtListe produitVracVinAlc in businessResultListeProduit.Value)
                {
                    // A failed check stops the loop, and the error then blocks every later step.
                    BusinessResult<bool> businessResultConverneVCI = VerifierConverneVCIDepuisProduitId(produitVracVinAlc.Id);
                    businessResult.Merge(businessResultConverneVCI);
                    
                    if(!businessResult.IsSuccess)
                    {
                        break;
                    }

                    // Only products whose wine/alcohol type manages VCI get a line; the others
                    // never appear on the screen.
                    if (businessResultConverneVCI.Value)
                    {
                        regulVCIDetailUI = new RegulVCIDetailUI();
                        regulVCIDetailUI.Id = Guid.NewGuid();
                        regulVCIDetailUI.ProduitId = produitVracVinAlc.Id;

                        recolteVCIUI.Lignes.Add(regulVCIDetailUI);
                    }
                }
            }

            if (businessResult.IsSuccess)
            {
                // Asks the service for a harvest initialised for the same depot, company and date;
                // its details give the starting VCI volumes, which may be in a different unit.
                BusinessResult<Recolte> businessResultRecolte
                    = Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieRecolteService>.Instance.InitialiserSaisieRecolte(recolteVCI.DepotId, recolteVCI.SocieteId,
                                                                                                                                recolteVCI.Dt, null);
                businessResult.Merge(businessResultRecolte);

                if (businessResult.IsSuccess && businessResultRecolte.Value != null)
                {
                    foreach (RecolteDetail detailRecolte in businessResultRecolte.Value.Details)
                    {
                        if (detailRecolte.EstRegularisationVCI)
                        {
                            // A detail whose product has no screen line is ignored; Find returns
                            // the first line with an equal product id.
                            regulVCIDetailUI = recolteVCIUI.Lignes.Find(v => GuidHelper.IsEqual(v.ProduitId, detailRecolte.ProduitId));

                            if (regulVCIDetailUI != null)
                            {
                                InitialiserVolumeVCI(regulVCIDetailUI, recolteVCI.UniteVol
                                                     , detailRecolte.VolVCIARepartir
                                                     , businessResultRecolte.Value.UniteVol);
                            }
                        }
                        else if(detailRecolte.VolVCIARepartir != decimal.Zero)
                        {
                            // A non-regularisation detail that still carries a VCI volume to
                            // distribute forbids regularisation. The error stops the loop and the
                            // screen is not filled.
                            businessResult.AddError(BusinessErrorKindsGestionCom.Recolte.VciRegulInterdite,
                                                    BusinessErrorResGestionCom.Recolte.VciRegulInterdite);
                            break;
                        }                        
                    }
                }
            }
            
            if(businessResult.IsSuccess)
            {
                // The passed harvest's own regularisation details are applied last, so they
                // override the service values for the same product. They also set the lot.
                foreach (RecolteDetail detailRecolte in recolteVCI.Details)
                {
                    if (detailRecolte.EstRegularisationVCI)
                    {
                        regulVCIDetailUI = recolteVCIUI.Lignes.Find(v => GuidHelper.IsEqual(v.ProduitId, detailRecolte.ProduitId));

                        if (regulVCIDetailUI != null)
                        {
                            regulVCIDetailUI.LotId = detailRecolte.LotVCIARepartir;
                            // No conversion is needed here, because the screen item took its unit
                            // from this same harvest.
                            regulVCIDetailUI.Volume = detailRecolte.VolVCIARepartir;
                        }
                    }
                }
            }


            if (businessResult.IsSuccess)
            {
                //Affectation à la propriété CurrentEntity que si les 2 appels au service ci dessus ont fonctionné
                CurrentEntity = recolteVCIUI;
            }
            else
            {
                // On failure the module is put in a critical state and the accumulated violations
                // are shown; CurrentEntity is left unassigned.
                IsCriticalState = true;
                UIBusinessResultHelper.ShowViolations(businessResult);
            }
        }
    }
}
