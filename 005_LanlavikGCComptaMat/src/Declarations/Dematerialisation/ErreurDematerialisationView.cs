using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class ErreurDematerialisationView : EntityViewBase<ErreurDematerialisation>
    {
        public string IconeBloquant
        {
            get
            {
                string resultat = string.Empty;

                if (Bloquant.Value)
                {
                    resultat = "IconeInterdit";
                }
                else
                {
                    resultat = "IconeAvertissement";
                }

                return resultat;
            }
        }

        public string NomAction
        {
            get
            {
                if (object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")))
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.AccederApurements");
                }

                if (object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                    object.Equals(this.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                    object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")))
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.AccederTitreMVT");
                }

                return string.Empty;
            }
        }

        public Visibility VisibiliteBoutonAction
        {
            get
            {
                if (object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                    object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")) ||
                    object.Equals(this.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                    object.Equals(this.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        public string TexteBloquant
        {
            get
            {
                if (Bloquant.Value)
                {
                    return ApplicationResources.Instance.GetString("Common.Commun.Oui");
                }

                return ApplicationResources.Instance.GetString("Common.Commun.Non");
            }
        }

        public static readonly ViewCommandProperty<ErreurDematerialisationView> OuvrirAideCommandProperty = new ViewCommandProperty<ErreurDematerialisationView>(
            "OuvrirAideCommand",
            OuvrirAideCommandProperty_Execute,
            OuvrirAideCommandProperty_CanExecute);

        public ViewCommand OuvrirAideCommand
        {
            get
            {
                return GetValue(OuvrirAideCommandProperty);
            }
        }

        private static void OuvrirAideCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ErreurDematerialisationView> e)
        {
            e.CanExecute = false;
            if (object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("ChangementCompteDesequilibre")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("VolumeESChgmtCompteNonIdentique")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBordeauxRules.ObtenirRessourceDRMDematerialisee("ChangementDeCompteVolumeDifferents")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBordeauxRules.ObtenirRessourceDRMDematerialisee("StockNegatifEtInventaire")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("StockFinNegatif")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("StockFinNegatif")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("StockDebutNegatif")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("StockDebutNegatif")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")) ||
                object.Equals(e.EntityView.IdRaisonRejet, "ComptaMat.Declarations.Erreur.DRMDematerialiseeBourgogne.MsgVinMousseuxSansTaxeFmt") ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("MouvementsNegatifsInterdits")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("MouvementNegatifInterdit")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("MouvementNonReprisSurDRM")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("MouvementNonRepris")))
            {
                e.CanExecute = true;
            }
        }

        private static void OuvrirAideCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ErreurDematerialisationView> e)
        {
            if (object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.Videos.RapportErreurDRMSaisirDateApurement);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("ChangementCompteDesequilibre")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("VolumeESChgmtCompteNonIdentique")) ||
                object.Equals(e.EntityView.RaisonRejet, DematerialisationBordeauxRules.ObtenirRessourceDRMDematerialisee("ChangementDeCompteVolumeDifferents")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.Videos.RapportErreurDRMCorrectionChangementCompte);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                     object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.Videos.RapportErreurDRMValiderTitreMvt);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("StockFinNegatif")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("StockFinNegatif")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.RapportErreurDRMStockFinNegatif);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("StockDebutNegatif")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("StockDebutNegatif")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationBordeauxRules.ObtenirRessourceDRMDematerialisee("StockNegatifEtInventaire")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.RapportErreurDRMStockDebutNegatif);
            }
            else if (object.Equals(e.EntityView.IdRaisonRejet, "ComptaMat.Declarations.Erreur.DRMDematerialiseeBourgogne.MsgVinMousseuxSansTaxeFmt"))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.RapportErreurDRMVinMousseuxSansTaxeFmt);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("MouvementsNegatifsInterdits")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("MouvementNegatifInterdit")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.MouvementNegatifInterdit);
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("MouvementNonReprisSurDRM")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("MouvementNonRepris")))
            {
                AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.MouvementNonRepris);
            }
        }

        public static readonly ViewCommandProperty<ErreurDematerialisationView> ActionCommandProperty = new ViewCommandProperty<ErreurDematerialisationView>(
        "ActionCommand",
        ActionCommandProperty_Execute);

        public ViewCommand ActionCommand
        {
            get
            {
                return GetValue(ActionCommandProperty);
            }
        }

        private static void ActionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ErreurDematerialisationView> e)
        {
            if (object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure")))
            {
                UIFormProxy<GC.GestionCom.Documents.SaisieApurementFormProxy>.Instance.ShowDialog();
            }
            else if (object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationBourgogneRules.ObtenirRessourceErreur("NumeroTitreMvtVide")) ||
                    object.Equals(e.EntityView.RaisonRejet, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire")))
            {
                UIFormProxy<GC.GestionCom.Documents.SaisieTitreMouvementFormProxy>.Instance.ShowDialog("CorrectionPourDRM");
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ErreurDematerialisation, ErreurDematerialisationView> ErreurDematerialisationViewInstance = new EntityInstanceProperty<ErreurDematerialisation, ErreurDematerialisationView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<System.DateTime>> DateMouvementProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<System.DateTime>>("DateMouvement");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string> ReferenceProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string>("Reference");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string> CodeArticleProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string>("CodeArticle");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<decimal>> VolumeProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<decimal>>("Volume");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string> RaisonRejetProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string>("RaisonRejet");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<bool>> BloquantProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, System.Nullable<bool>>("Bloquant");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string> SensProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string>("Sens");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string> IdRaisonRejetProperty = new EntityValueProperty<ErreurDematerialisation, ErreurDematerialisationView, string>("IdRaisonRejet");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateMouvement
        {
            get
            {
                return this.GetValue(DateMouvementProperty);
            }
            set
            {
                this.SetValue(DateMouvementProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Reference
        {
            get
            {
                return this.GetValue(ReferenceProperty);
            }
            set
            {
                this.SetValue(ReferenceProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeArticle
        {
            get
            {
                return this.GetValue(CodeArticleProperty);
            }
            set
            {
                this.SetValue(CodeArticleProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Volume
        {
            get
            {
                return this.GetValue(VolumeProperty);
            }
            set
            {
                this.SetValue(VolumeProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RaisonRejet
        {
            get
            {
                return this.GetValue(RaisonRejetProperty);
            }
            set
            {
                this.SetValue(RaisonRejetProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Bloquant
        {
            get
            {
                return this.GetValue(BloquantProperty);
            }
            set
            {
                this.SetValue(BloquantProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Sens
        {
            get
            {
                return this.GetValue(SensProperty);
            }
            set
            {
                this.SetValue(SensProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string IdRaisonRejet
        {
            get
            {
                return this.GetValue(IdRaisonRejetProperty);
            }
            set
            {
                this.SetValue(IdRaisonRejetProperty, value);
            }
        }
    }
}
