using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDepot
{
    public class DepotView : EntityViewBase<Depot>
    {
        public static readonly ViewBase<Depot>.ViewValueProperty<DepotView, bool> RendreNonVisibleProperty = new ViewBase<Depot>.ViewValueProperty<DepotView, bool>("RendreNonVisible",ViewPropertyOptions.PreventRaisingChangeSelectedRowEvent);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Depot, DepotView> DepotViewInstance = new EntityInstanceProperty<Depot, DepotView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, Guid> IdProperty = new EntityValueProperty<Depot, DepotView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, string> CodeProperty = new EntityValueProperty<Depot, DepotView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, Guid?> TitreIdProperty = new EntityValueProperty<Depot, DepotView, Guid?>("TitreId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, string> PrenomProperty = new EntityValueProperty<Depot, DepotView, string>("Prenom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, string> NomProperty = new EntityValueProperty<Depot, DepotView, string>("Nom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, bool?> EstLieuCuverieProperty = new EntityValueProperty<Depot, DepotView, bool?>("EstLieuCuverie");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, bool?> GestionEmplacementProperty = new EntityValueProperty<Depot, DepotView, bool?>("GestionEmplacement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, bool?> VisibiliteProperty = new EntityValueProperty<Depot, DepotView, bool?>("Visibilite");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Depot, DepotView, RolesTiers, RolesTiersView> GestionRolesTiersProperty = new EntityReferenceProperty<Depot, DepotView, RolesTiers, RolesTiersView>("GestionRolesTiers");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, bool?> InutilisableProperty = new EntityValueProperty<Depot, DepotView, bool?>("Inutilisable");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Depot, DepotView, bool?> EstDepotConsigneProperty = new EntityValueProperty<Depot, DepotView, bool?>("EstDepotConsigne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Depot, DepotView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new EntityListProperty<Depot, DepotView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Depot, DepotView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new EntityListProperty<Depot, DepotView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Depot, DepotView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView> AdresseProperty = new EntityReferenceProperty<Depot, DepotView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>("Adresse");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Depot, DepotView, DepotSociete, DepotSocieteView> DepotsSocietesProperty = new EntityListProperty<Depot, DepotView, DepotSociete, DepotSocieteView>("DepotsSocietes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Depot, DepotView, Emplacement, EmplacementView> EmplacementsProperty = new EntityListProperty<Depot, DepotView, Emplacement, EmplacementView>("Emplacements");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Depot, DepotView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView> CoordonneesProperty = new EntityReferenceProperty<Depot, DepotView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView>("Coordonnees");

        public DepotView()
        {
            EmplacementView.EmplacementViewInstance.SetDefaultValues += this.EmplacementViewInstance_SetDefaultValues;
            EmplacementView.EmplacementViewInstance.Validating += this.EmplacementViewInstance_Validating;
            InutilisableProperty.Changing += this.InutilisableProperty_Changing;
            EstDepotConsigneProperty.Changing += EstDepotConsigneProperty_Changing;
            DepotViewInstance.Validating += DepotViewInstance_Validating;
        }

        private void EmplacementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Emplacement, EmplacementView> e)
        {
            e.NewEntity.DepotId = this.Id;
        }

        private void EmplacementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Emplacement, EmplacementView> e)
        {
            // si le nom de l'emplacement vide ou null ne rien faire
            if (!String.IsNullOrEmpty(e.EntityView.Libelle) && !String.IsNullOrEmpty(e.EntityView.Libelle.Trim()))
            {
                List<string> listeLibelle = new List<string>();
                // on crée une liste temporaire de libellé pour passer les emplacements tel quel
                // (on ne s'occupe pas de la casse pour le test)
                if (this.Emplacements != null)
                {
                    for (Int32 i = 0; i < this.Emplacements.Count; i++)
                    {
                        if (!Object.ReferenceEquals(this.Emplacements[i], e.EntityView) && !String.IsNullOrEmpty(this.Emplacements[i].Libelle))
                        {
                            listeLibelle.Add(this.Emplacements[i].Libelle.ToUpper(CultureInfo.CurrentCulture));
                        }
                    }
                }

                // Trim() sur libelle pour éviter d'avoir des doublons ayant un caractère "whitespace" en fin de chaîne
                if (!String.IsNullOrEmpty(e.EntityView.Libelle.Trim()) && listeLibelle.Contains(e.EntityView.Libelle.Trim().ToUpper(CultureInfo.CurrentCulture)))
                {
                    // le libellé passé en arg existe déja pour un emplacement différent de l'emplacement modifié
                    e.EntityView.CheckBusinessError(() => e.EntityView.Libelle, BusinessErrorKindsCommon.ErreurGenerique, "GestionCom.Stock.SaisieDepotForm.EmplacementLibelleUnique");
                }
            }
        }

        static DepotView()
        {
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
            NomProperty.MaxLength = CommonCst.TailleDonnees.NOM_TIERS_TAILLE;
            PrenomProperty.MaxLength = CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            TitreIdProperty.MaxLength = CommonCst.TailleDonnees.CODE_TITRE_TAILLE;
            CodeProperty.CharacterCasing = CharacterCasing.Upper;
            CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
            TitreIdProperty.CharacterCasing = CharacterCasing.Upper;
            DepotViewInstance.SetDefaultValues += DepotViewInstance_SetDefaultValues;
            DepotViewInstance.Initialized += DepotViewInstance_Initialized;
            RendreNonVisibleProperty.Changed += RendreNonVisibleProperty_Changed;
        }

        private static void RendreNonVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Depot, DepotView, bool> e)
        {
            // En effet, dans le cahier des charges de la 11.02 la colonne s’appelle « Rendre non visible »  et dans la V10 elle s’appelle  « Visibilité ».
            e.EntityView.Visibilite = !e.CurrentValue;
        }

        private static void DepotViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Depot, DepotView> e)
        {
            //09/10/2015 #13192 [A PRIORI] LOT 2 : CRE Liste Dépôts Vivants - 11.C.0.0.20 4
            if (e.EntityView.Visibilite.HasValue)
            {
                e.EntityView.RendreNonVisible = !e.EntityView.Visibilite.Value;
            }
        }

        private static void DepotViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Depot, DepotView> e)
        {
            DepotRules.Initialiser(e.NewEntity);
            //#2056 28/10/2014. EstlieuCuverie à true par défaut si module cuverie
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                e.NewEntity.EstLieuCuverie = true;
            e.NewEntity.DepotsSocietes.Add(new DepotSociete() { DepotId = e.NewEntity.Id, SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId });
            e.NewEntity.EstDepotConsigne = false;
        }

        /// <summary>
        /// Validation de la fiche. 
        /// </summary>
        private void DepotViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Depot, DepotView> e)
        {
            //#13174 12/10/2015 Saisie des nom et code tiers : correction component
            //04/02/14 #11506 01-Sté Agri - GC - Saisie des tiers : multi-occurence des règles de saisie.
            BusinessResult<ParamGenTiers> resultParamGenTiers = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if (!e.EntityView.CheckBusinessResult(resultParamGenTiers))
            {
                return;
            }

            // Contrôle de longueur du code tiers
            if (resultParamGenTiers.Value != null)
            {
                resultParamGenTiers.Merge(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, resultParamGenTiers.Value.TypeCodification));
            }

            if (String.IsNullOrEmpty(e.EntityView.Nom))
            {
                //Le nom est obligatoire.
                resultParamGenTiers.AddError(() => e.EntityView.Nom, BusinessErrorKindsCommon.ErreursCommunes.NomObligatoire, BusinessErrorResCommon.ErreursCommunes.NomObligatoire);
            }
            e.EntityView.CheckBusinessResult(resultParamGenTiers);
        }

        //Bug V10 #15206
        private void EstDepotConsigneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Depot, DepotView, bool?> e)
        {
            if (e.ProposedValue == false)
            {
                if (e.EntityView.Entity.EstDepotConsigne == true)
                {
                    // On remonte toutes les SA présent sur le poste
                    BusinessResult resultat;
                    IEnumerable<EntrepriseFacturante> listeEntreprise = e.EntityView.Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe(out resultat);
                    if (e.EntityView.CheckBusinessResult(resultat))
                    {
                        if (listeEntreprise.Count() >1)
                        {
                            //Le champs 'Depot de consignation'' ne peut être décochée car il ne peut y avoir plusieurs dépôts de consignation
                            e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Depot.DecochageDepotConsigne, BusinessErrorResGestionCom.Depot.DecochageDepotConsigne);
                        }
                    }
                }
            }
        }

        private void InutilisableProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Depot, DepotView, bool?> e)
        {
            /*
             * #17590 [A PRIORI] GESTION CUVERIE - GESTION PARAMETRAGE SOCIETE ET DEPOT - 11.C.0.0.20
            20° Point:
            C1) Si case à cocher cochée ET Code site existant dans la liste de la table
            « Société » alors afficher le message d'erreur :
            « Ce dépôt est associé à une société. Il n'est donc pas possible de passer le
            flag 'Dépôt Inutilisable' à vrai ».
            II. Pour passer un dépôt en inutilisable, ce dépôt ne doit pas être rattaché à une société.
            */
            if (e.ProposedValue == true)
            {
                BusinessResult br;
                List<EntrepriseFacturante> lstEntreprise = this.Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe(out br).ToList();
                e.BusinessResult.Merge(br);
                if (!br.IsSuccess)
                {
                    return;
                }
                EntrepriseFacturante entrepriseDepot = lstEntreprise.Find(Entreprise => Entreprise.Dossier.Code == e.EntityView.Code);
                if (entrepriseDepot != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Depot.DepotInutilisableImpossible, BusinessErrorResGestionCom.Depot.DepotInutilisableDepotSociete, entrepriseDepot.Dossier.Code);
                }
            }
        }

        public bool RendreNonVisible
        {
            get { return this.GetValue<bool>(RendreNonVisibleProperty); }
            set { this.SetValue<bool>(RendreNonVisibleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return this.GetValue<string>(CodeProperty); }
            set { this.SetValue<string>(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? TitreId
        {
            get { return this.GetValue<Guid?>(TitreIdProperty); }
            set { this.SetValue<Guid?>(TitreIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return this.GetValue<string>(PrenomProperty); }
            set { this.SetValue<string>(PrenomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return this.GetValue<string>(NomProperty); }
            set { this.SetValue<string>(NomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstLieuCuverie
        {
            get { return this.GetValue<bool?>(EstLieuCuverieProperty); }
            set { this.SetValue<bool?>(EstLieuCuverieProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? GestionEmplacement
        {
            get { return this.GetValue<bool?>(GestionEmplacementProperty); }
            set { this.SetValue<bool?>(GestionEmplacementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Visibilite
        {
            get { return this.GetValue<bool?>(VisibiliteProperty); }
            set { this.SetValue<bool?>(VisibiliteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RolesTiersView GestionRolesTiers
        {
            get { return this.GetValue<RolesTiersView>(GestionRolesTiersProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Inutilisable
        {
            get { return this.GetValue<bool?>(InutilisableProperty); }
            set { this.SetValue<bool?>(InutilisableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstDepotConsigne
        {
            get { return this.GetValue<bool?>(EstDepotConsigneProperty); }
            set { this.SetValue<bool?>(EstDepotConsigneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<Lanlavik.GC.Common.EmailView> Emails
        {
            get { return this.GetValue<ListView<Lanlavik.GC.Common.EmailView>>(EmailsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<Lanlavik.GC.Common.TelephoneView> Telephones
        {
            get { return this.GetValue<ListView<Lanlavik.GC.Common.TelephoneView>>(TelephonesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Tiers.AdresseView Adresse
        {
            get { return this.GetValue<Lanlavik.CFGIP.General.Tiers.AdresseView>(AdresseProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<DepotSocieteView> DepotsSocietes
        {
            get { return this.GetValue<ListView<DepotSocieteView>>(DepotsSocietesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EmplacementView> Emplacements
        {
            get { return this.GetValue<ListView<EmplacementView>>(EmplacementsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Tiers.CoordonneesView Coordonnees
        {
            get { return this.GetValue<Lanlavik.CFGIP.General.Tiers.CoordonneesView>(CoordonneesProperty); }
        }
    }
}
