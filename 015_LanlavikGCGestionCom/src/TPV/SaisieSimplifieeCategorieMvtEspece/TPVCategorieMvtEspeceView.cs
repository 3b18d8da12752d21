using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece
{
    public class TPVCategorieMvtEspeceView : EntityViewBase<TPVCategorieMvtEspece>
    {
        #region Fields
        //Criteres de lecture des listes
        private CriteresListeTva _criteresListeTva;
        private CriteresListeComptes _criteresListeComptes;

        #endregion

        #region Methods
        public TPVCategorieMvtEspeceView()
        {
            LibelleProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>>(LibelleProperty_Changing);
            CompteProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece,TPVCategorieMvtEspeceView,string>>(CompteProperty_Changing);
            TauxTvaProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece,TPVCategorieMvtEspeceView,decimal?>>(TauxTvaProperty_Changing);
            CodeTvaProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece,TPVCategorieMvtEspeceView,string>>(CodeTvaProperty_Changing);
            CodeTvaProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TPVCategorieMvtEspece,TPVCategorieMvtEspeceView,string>>(CodeTvaProperty_Changed);
            TPVCategorieMvtEspeceViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>>(TPVCategorieMvtEspeceViewInstance_Validating);
        }

        [DependOnAttribute("TypeCategorieCaisse")]
		public System.Windows.Visibility VisibiliteDepense 
		{
			get 
            {
                return BoolToVisibility( this.TypeCategorieCaisse == TPVCst.TypeCategorieCaisseEnum.Depense);
            }
		}

        [DependOnAttribute("Compte")]
        public string CompteLibelle
        {
            get
            {
                string libelle = string.Empty;

                if (!string.IsNullOrWhiteSpace(Compte))
                {
                    BusinessResult<Compte> compteResult = DonnerCompte(Compte);
                    if (CheckBusinessResult(compteResult) && compteResult.Value != null && compteResult.Value.Identification != null)
                    {
                        libelle = compteResult.Value.Identification.Libelle;
                    }
                }

                return libelle;
            }
        }

        [DependOnAttribute("CodeTva")]
        public string CodeTvaLibelle
        {
            get
            {
                string libelle = string.Empty;

                if (!string.IsNullOrWhiteSpace(CodeTva) && CriteresListeTva != null)
                {
                    BusinessResult<TaxeValeurAjoutee> tvaResult = Module.InstanceFor<Lanlavik.GC.GestionCom.Compta.TvaBusinessDataProvider>().LireTva(CodeTva, CriteresListeTva);
                    if (CheckBusinessResult(tvaResult) && tvaResult.Value != null && tvaResult.Value.Identification != null)
                    {
                        libelle = tvaResult.Value.Identification.Libelle;
                    }
                }

                return libelle;
            }
        }

        public CriteresListeTva CriteresListeTva
        {
            get
            {
                if (_criteresListeTva == null)
                {
                    BusinessResult<CriteresListeTva> result = DonnerCritereTVA();
                    if (CheckBusinessResult(result) && result != null)
                    {
                        _criteresListeTva = result.Value;
                    }
                }
                return _criteresListeTva;
            }
        }

        public CriteresListeComptes CriteresListeComptes
        {
            get
            {
                if (_criteresListeComptes == null)
                {
                    BusinessResult<CriteresListeComptes> result = DonnerCritereCompte();
                    if (CheckBusinessResult(result) && result != null)
                    {
                        _criteresListeComptes = result.Value;
                    }
                }
                return _criteresListeComptes;
            }
        }
        #endregion

        #region Properties
        public Guid SiteId
        {
            get { return this.GetValue(SiteIdProperty); }
            set { this.SetValue(SiteIdProperty, value); }
        }
        #endregion

        #region Events

        void CodeTvaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> e)
        {
            decimal? tauxTVA = null;
            if (!string.IsNullOrEmpty(CodeTva) && CriteresListeTva != null)
            {
                BusinessResult<IEnumerable<ValeurTauxTVA>> tauxTVAResult = Module.InstanceFor<Lanlavik.GC.GestionCom.Compta.TvaBusinessDataProvider>().LireTauxTva(e.EntityView.CodeTva, CriteresListeTva);
                if (CheckBusinessResult(tauxTVAResult) && tauxTVAResult.Value != null && tauxTVAResult.Value.Count() == 1)
                {
                    tauxTVA = tauxTVAResult.Value.First().Taux;
                }
            }
            e.EntityView.TauxTva = tauxTVA;
        }

        void CodeTvaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> e)
        {
            if (!string.IsNullOrWhiteSpace(e.ProposedValue) && CriteresListeTva != null)
            {
                BusinessResult<bool> resultat = Module.InstanceFor<Lanlavik.GC.GestionCom.Compta.TvaBusinessDataProvider>().ExisteTVA(e.ProposedValue, CriteresListeTva);
                if (CheckBusinessResult(resultat) && !resultat.Value)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCompta.CodeTvaNonExistant, BusinessErrorResCommon.ErreursCompta.CodeTvaNonExistant);
                }
            }
        }

        void CompteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> e)
        {
            if (!string.IsNullOrWhiteSpace(e.ProposedValue) && CriteresListeComptes != null)
            {
                BusinessResult<bool> resultat = Module.InstanceFor<Lanlavik.GC.GestionCom.Compta.ComptesBusinessDataProvider>().ExisteCompte(e.ProposedValue, CriteresListeComptes);
                if (CheckBusinessResult(resultat) && !resultat.Value)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCompta.CompteNonExistant, BusinessErrorResCommon.ErreursCompta.CeCompteNExistePas);
                }
            }
        }

        void LibelleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> e)
        {
            if (this.SiteId.IsNullOrEmpty())
                throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);

            var listeTPVCategorieMvtEspece = Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspece(this.SiteId, e.EntityView.EntrepriseFacturanteId, e.EntityView.TypeCategorieCaisse);
            if (CheckBusinessResult(listeTPVCategorieMvtEspece))
                e.BusinessResult.Merge(ParamGenCaisseRules.ControlerLibelleUniqueTPVCategorieMvtEspece(listeTPVCategorieMvtEspece.Value, e.EntityView.Entity, e.ProposedValue));
        }

        void TauxTvaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, decimal?> e)
        {
            if (e.ProposedValue.HasValue && CriteresListeTva != null)
            {
                BusinessResult<bool> existeTVA = Module.InstanceFor<Lanlavik.GC.GestionCom.Compta.TvaBusinessDataProvider>().ExisteTauxTVADuCodeTva(this.CodeTva,e.ProposedValue.Value, CriteresListeTva);
                if (CheckBusinessResult(existeTVA) && !existeTVA.Value)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursCompta.TauxTvaNonExistant, BusinessErrorResCommon.ErreursCompta.TauxTvaNonExistant);
                }
            }
        }

        void TPVCategorieMvtEspeceViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> e)
        {
            if (this.SiteId.IsNullOrEmpty())
                throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);

            e.BusinessResult.Merge(ParamGenCaisseRules.ControlerTPVCategorieMvtEspece(e.EntityView.UpdatingEntity));

            var listeTPVCategorieMvtEspece = Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspece(this.SiteId, e.EntityView.EntrepriseFacturanteId, e.EntityView.TypeCategorieCaisse);
            if (CheckBusinessResult(listeTPVCategorieMvtEspece))
                e.BusinessResult.Merge(ParamGenCaisseRules.ControlerLibelleUniqueTPVCategorieMvtEspece(listeTPVCategorieMvtEspece.Value, e.EntityView.UpdatingEntity, e.EntityView.UpdatingEntity.Libelle));
        }
        #endregion

        #region Private Methods

        private BusinessResult<Lanlavik.GC.GestionCom.Compta.Compte> DonnerCompte(string numeroCompte)
        {
            BusinessResult<Lanlavik.GC.GestionCom.Compta.Compte> result = new BusinessResult<Compte>();

            if (CriteresListeComptes != null)
            {
                Compte compte = new Compte();
                compte.NumeroCompte = numeroCompte;
                compte.Societe = this.EntrepriseFacturanteId;
                int exercice;
                if (int.TryParse(CriteresListeComptes.Exercice.CodeExercice, out exercice))
                {
                    compte.Exercice = exercice;
                }

                var compteResult = Module.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, CriteresListeComptes, false);
                result.Merge(compteResult);
                if (CheckBusinessResult(result) && compteResult.Value != null)
                {
                    result.Value = compteResult.Value;
                }
            }
            return result;
        }

        private BusinessResult<CriteresListeComptes> DonnerCritereCompte()
        {
            BusinessResult<CriteresListeComptes> result = new BusinessResult<CriteresListeComptes>();

            //societé
            var entrepriseFacturanteResult = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(EntrepriseFacturanteId);
            result.Merge(entrepriseFacturanteResult);
            if (CheckBusinessResult(result) && entrepriseFacturanteResult.Value != null)
            {
                //Exercice
                var exoResult = Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturanteResult.Value.Dossier.Code, InfosDossierUIContext.DefaultContext.DateTravail);
                result.Merge(exoResult);

                if (CheckBusinessResult(result) && exoResult.Value != null)
                {
                    CriteresListeComptes criteres = new CriteresListeComptes();
                    criteres.Exercice = exoResult.Value;
                    criteres.Societe = entrepriseFacturanteResult.Value;
                    //Lire des comptes marqués étalon
                    criteres.ComptesEtalon = true;
                    //Lire des comptes génériques
                    criteres.IntervalleCompte = IntervalleCompteEnum.ComptesGeneriques;

                    result.Value = criteres;
                }
            }
            return result;
        }

        private BusinessResult<CriteresListeTva> DonnerCritereTVA()
        {
            BusinessResult<CriteresListeTva> result = new BusinessResult<CriteresListeTva>();

            //societé
            var entrepriseFacturanteResult = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(EntrepriseFacturanteId);
            result.Merge(entrepriseFacturanteResult);
            if (CheckBusinessResult(result) && entrepriseFacturanteResult.Value != null)
            {
                //Exercice
                var exoResult = Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturanteResult.Value.Dossier.Code, InfosDossierUIContext.DefaultContext.DateTravail);
                result.Merge(exoResult);

                if (CheckBusinessResult(result) && exoResult.Value != null)
                {
                    CriteresListeTva criteres = new CriteresListeTva();
                    criteres.Exercice = exoResult.Value;
                    criteres.Societe = entrepriseFacturanteResult.Value;
                    criteres.DateReference = InfosDossierUIContext.DefaultContext.DateTravail;
                    criteres.TVAEtalon = true;
                    criteres.TypeTva = TypeTVA.TVA;

                    result.Value = criteres;
                }
            }
            return result;
        }
        #endregion

        #region Proprietes

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<TPVCategorieMvtEspece>.ViewValueProperty<TPVCategorieMvtEspeceView, System.Guid> SiteIdProperty = new Lanlavik.Windows.Data.Internal.ViewBase<TPVCategorieMvtEspece>.ViewValueProperty<TPVCategorieMvtEspeceView, System.Guid>("SiteId");
		/// <summary>
		/// Propriété Entity attenante à <see cref="TPVCategorieMvtEspece"/> EntityView.Entity
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> TPVCategorieMvtEspeceViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>();
		/// <summary>
		/// Propriété Entity .CodeTva
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> CodeTvaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("CodeTva");
		/// <summary>
		/// Propriété Entity .Compte
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> CompteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Compte");
		/// <summary>
		/// Propriété Entity .EntrepriseFacturanteId
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid> EntrepriseFacturanteIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("EntrepriseFacturanteId");
		/// <summary>
		/// Propriété Entity .EstInutilisable
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<bool>> EstInutilisableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<bool>>("EstInutilisable");
		/// <summary>
		/// Propriété Entity .EstParDefaut
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<bool>> EstParDefautProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<bool>>("EstParDefaut");
		/// <summary>
		/// Propriété Entity .Id
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("Id");
		/// <summary>
		/// Propriété Entity .Libelle
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Libelle");
		/// <summary>
		/// Propriété Entity .Ordre
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<int>> OrdreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<int>>("Ordre");
		/// <summary>
		/// Propriété Entity .TauxTva
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<decimal>> TauxTvaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Nullable<decimal>>("TauxTva");
		/// <summary>
		/// Propriété Entity .TypeCategorieCaisse
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum> TypeCategorieCaisseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum>("TypeCategorieCaisse");
		/// <summary>
		/// Propriété Entity .TypeDonneeExtraComptable
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeDonneeExtraComptableEnum> TypeDonneeExtraComptableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeDonneeExtraComptableEnum>("TypeDonneeExtraComptable");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        static TPVCategorieMvtEspeceView()
        {
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece.TPVCategorieMvtEspeceView, System.String>)LibelleProperty).MaxLength = 90;
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece.TPVCategorieMvtEspeceView, System.Nullable<System.Decimal>>)TauxTvaProperty).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.DeuxDecimalesVisibles;
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece.TPVCategorieMvtEspeceView, System.String>)CompteProperty).MaxLength = 10;
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece.TPVCategorieMvtEspeceView, System.Nullable<System.Decimal>>)TauxTvaProperty).MaxLength = 7;

        }
		/// <summary>
		/// Valeur Entity .CodeTva
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeTva
        {
            get
            {
                return this.GetValue(CodeTvaProperty);
            }
            set
            {
                this.SetValue(CodeTvaProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .Compte
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Compte
        {
            get
            {
                return this.GetValue(CompteProperty);
            }
            set
            {
                this.SetValue(CompteProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .EntrepriseFacturanteId
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrepriseFacturanteId
        {
            get
            {
                return this.GetValue(EntrepriseFacturanteIdProperty);
            }
            set
            {
                this.SetValue(EntrepriseFacturanteIdProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .EstInutilisable
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EstInutilisable
        {
            get
            {
                return this.GetValue(EstInutilisableProperty);
            }
            set
            {
                this.SetValue(EstInutilisableProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .EstParDefaut
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EstParDefaut
        {
            get
            {
                return this.GetValue(EstParDefautProperty);
            }
            set
            {
                this.SetValue(EstParDefautProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .Id
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .Libelle
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Libelle
        {
            get
            {
                return this.GetValue(LibelleProperty);
            }
            set
            {
                this.SetValue(LibelleProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .Ordre
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> Ordre
        {
            get
            {
                return this.GetValue(OrdreProperty);
            }
            set
            {
                this.SetValue(OrdreProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .TauxTva
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> TauxTva
        {
            get
            {
                return this.GetValue(TauxTvaProperty);
            }
            set
            {
                this.SetValue(TauxTvaProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .TypeCategorieCaisse
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse
        {
            get
            {
                return this.GetValue(TypeCategorieCaisseProperty);
            }
            set
            {
                this.SetValue(TypeCategorieCaisseProperty, value);
            }
        }
		/// <summary>
		/// Valeur Entity .TypeDonneeExtraComptable
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TPVCst.TypeDonneeExtraComptableEnum TypeDonneeExtraComptable
        {
            get
            {
                return this.GetValue(TypeDonneeExtraComptableProperty);
            }
            set
            {
                this.SetValue(TypeDonneeExtraComptableProperty, value);
            }
        }

        #endregion
    }
}
