using System;
using System.Collections.Generic;
using Lanlavik.Models;
using Lanlavik.Rights;
using Lanlavik.Faults.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.ViseurDRM.Controls;
using Lanlavik.Windows.Rights;                    //pr RightTypeHelper
// using ElementVisuel = Lanlavik.GC.Cuverie.ElementVisuel; (unused here; no file holds that class)
using DeclarationCst = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Productions;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Resources;
using Lanlavik.Windows.FieldValidator;
using System.Windows;
using System.ComponentModel;
using Lanlavik.GC.ComptaMat.Tiers;
using Lanlavik.GC.ComptaMat.Model;
using Lanlavik.Threading.Tasks;
using static Lanlavik.GC.Common.Pays;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Productions;
using Lanlavik.GC.Cuverie.Model;
using Lanlavik.GC.ComptaMat.Controls;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module de la Saisie des DRM
    /// </summary>
    public class SaisieDRMLiquidationModule : UIItemModule<DRMLiquidationUI,SaisieDRMLiquidation.DRMLiquidationUIView>
    {
        /// <inheritdoc/>
        public SaisieDRMLiquidationModule() : base(UIModuleBaseOptions.ReadOnly)
        {
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }
       
        /// <summary>
        /// Enrégistrement des données de liquidation en double vin sucre
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {     
            // Création du résultat métier
            BusinessResult result = new BusinessResult();
            // This list holds only the lines that are sent for annualisation; the remaining lines
            // of CurrentEntity are never saved here.
            List<DRMLiquidation> listeDegrevementAnnualises = new List<DRMLiquidation>();

            ////Ici, on garde bien les lignes pour la saisie annuelle
            #region Récupérer uniquement les lignes de droit annualisable
            bool possedeAutreLigne = false;
            // Every sugar tax line is kept, whatever its amount. Of the other lines, the first is
            // always kept, and after it only those with a non-zero amount. Example: amounts 0, 0,
            // 5 keep the first and the third.
            foreach (DRMLiquidation droitLigne in CurrentEntity.Lignes)
			{
                //Si la ligne est de type taxe sucre, on l'ajoute dans le resultat
                if (droitLigne.TypeDroitId.Equals(Parametre.ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.OrdinalIgnoreCase))
                    listeDegrevementAnnualises.Add(droitLigne);
                else
                {
                    //au moins une ligne n'a pas un montant de 0
                    if (!possedeAutreLigne || droitLigne.Montant != 0)
                    {
                        // Once this flag is set, any later line with a zero amount is dropped.
                        possedeAutreLigne = true;
                        listeDegrevementAnnualises.Add(droitLigne);
                    }
                }
            }
            #endregion

            BusinessResult resultat;

            //Sauvegarde seulement si la liste countient qu'une seule ligne ( taxe sucre ) ou plus
            if (listeDegrevementAnnualises.Count > 0)
            {
                // The two missing-tax flags can only be true when the motif is a correction of an
                // incoming declaration; for every other motif both are false.
                ServiceProviderHelper<IDRMService>.Instance.SauverAnnualisation(listeDegrevementAnnualises,
                                                                                this.CurrentEntity.MoisDeclaration,
                                                                                this.ExoComptaNegociant,
                                                                                MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.RectificationDeclarationEntrante && this.CurrentItem.TaxeVinInexistante,
                                                                                MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.RectificationDeclarationEntrante && this.CurrentItem.TaxeSucreInexistante,
                                                                                out resultat);
                // The service result is merged into the local result, so e.Success and the
                // violation check below reflect the save.
                result.Merge(resultat);
            }

            // Définition du succès de l'enregistrement en fonction du résultat
            e.Success = result.IsSuccess;

            // Gestion des violations
            if (result.HasViolations())
            {
                // This runs after e.Success has been set, so the outcome is recorded even when the
                // violations throw.
                ThrowBusinessResult(result);
            }
        }
        
        /// <summary>
        /// Initialiser la saisie
        /// </summary>
        public void Initialiser(Guid entrFiscId, DateTime moisDeclaration, DeclarationCst.DRMLiquidationUIMotif motif)
        {
            // These fields must be set before Manager.Add, because ExoComptaNegociant reads
            // EntrFiscId when the save runs.
            this.EntrFiscId = entrFiscId;
            this.MoisDeclaration = moisDeclaration;
            MotifSaisie = motif;
            //Juste pour créer l'entité dans le module
            Manager.Add();
        }

        /// <summary>
        /// Motif de la saisie
        /// </summary>
        public DeclarationCst.DRMLiquidationUIMotif MotifSaisie { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise fiscale
        /// </summary>
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Mois de la déclaration
        /// </summary>
        public DateTime MoisDeclaration { get; set; }

        /// <summary>
        /// Retourne le type de droit sur l'entreprise fiscale
        /// </summary>
        public static RightType EntrFiscRightType
        {
            get
            {
                // Entreprise en lecture seule
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Liquidation)),
                    RightTypeHelper.ReadOnlyToRightType(true));
            }
        }

        /// <summary>
        /// Retourner le type de droit sur le motif de changement de périodicité d'annualisation
        /// </summary>
        public RightType MotifPeriodiciteAnnualisationRightType
        {
            get
            {
                // The periodicity field is visible only for the periodicity-change motif.
                return RightTypeHelper.VisibilityToRightType(MotifSaisie == DeclarationCst.DRMLiquidationUIMotif.ChangementPeriodiciteAnnualisation);
            }
        }

        /// <summary>
        /// Retourner le type de droit sur le motif de mise à jour
        /// </summary>
        public RightType MotifMajCorrectionRightType
        {
            get
            {
                // The correction field is shown exactly when the periodicity field is hidden, so
                // only one of the two is ever visible.
                return RightTypeHelper.VisibilityToRightType(MotifPeriodiciteAnnualisationRightType == RightType.NoAccess);
            }
        }


        /// <summary>
        /// Exercice négoce de l'entreprise fiscale
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // This stays null unless the company works on a financial year, the billing
                // company is found and the year lookup succeeds. Callers then receive null.
                ExoComptaMat exoNegoce = null;

                EntrFiscUIService EntrFiscUIuneService = base.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService;
                BusinessResult result;
                var EntrFiscUI = EntrFiscUIuneService.DonnerElement(this.EntrFiscId, out result);
                // A failed lookup throws at this point, before the null check below.
                this.ThrowBusinessResult(result);

                if (EntrFiscUI != null && DRMRules.ComptaMatSurExoCompta(EntrFiscUI.PeriodiciteCampagne))
                {
                    EntrepriseFacturanteUIService EntrepriseFacturanteService = base.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService;
                    BusinessResult resultEntFact;
                    EntrepriseFacturante EntrepriseFacturante = EntrepriseFacturanteService.DonnerElement(EntrFiscUI.SocieteId, out resultEntFact);
                    this.ThrowBusinessResult(resultEntFact);

                    if (EntrepriseFacturante != null)
                    {
                        // The financial year is looked up for the declaration month held by the
                        // current item, not for the MoisDeclaration property of this module.
                        var result2 = base.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceComptaMatADate(EntrepriseFacturante.Dossier.Code, this.CurrentItem.MoisDeclaration);
                        if (base.CheckBusinessResult(result2))
                        {
                            exoNegoce = result2.Value;
                        }
                    }
                }

                return exoNegoce;
            }
        }
    }
}
