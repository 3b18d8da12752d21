using System;
using System.CodeDom.Compiler;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieIdentificationTPV
{
    public class IdentificationUIView : EntityViewBase<IdentificationUI>
    {
        #region Constructeurs
        public IdentificationUIView()
        {
            IdProperty.Changed += IdProperty_Changed;
            IdentificationUIViewInstance.SetDefaultValues += IdentificationUIViewInstance_SetDefaultValues;
        }
        #endregion

        #region Propriétés
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Mdp
        {
            get { return GetValue<string>(MdpProperty); }
            set { SetValue<string>(MdpProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue<Guid>(SocieteIdProperty); }
            set { SetValue<Guid>(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstVendeurParDefaut
        {
            get { return GetValue<bool?>(EstVendeurParDefautProperty); }
            set { SetValue<bool?>(EstVendeurParDefautProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<IdentificationUI, IdentificationUIView> IdentificationUIViewInstance = new EntityInstanceProperty<IdentificationUI, IdentificationUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationUI, IdentificationUIView, Guid> IdProperty = new EntityValueProperty<IdentificationUI, IdentificationUIView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationUI, IdentificationUIView, string> CodeProperty = new EntityValueProperty<IdentificationUI, IdentificationUIView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationUI, IdentificationUIView, string> MdpProperty = new EntityValueProperty<IdentificationUI, IdentificationUIView, string>("Mdp");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationUI, IdentificationUIView, Guid> SocieteIdProperty = new EntityValueProperty<IdentificationUI, IdentificationUIView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationUI, IdentificationUIView, bool?> EstVendeurParDefautProperty = new EntityValueProperty<IdentificationUI, IdentificationUIView, bool?>("EstVendeurParDefaut");
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Modification de la propriété Id
        /// </summary>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<IdentificationUI, IdentificationUIView, Guid> e)
        {
            BusinessResult breultat;
            Collaborateur collabo = Module.InstanceFor<CollaborateurUIService>((IObjectDescription<CollaborateurUIService>)CollaborateurUIService.DefaultDescription).DonnerElement(e.CurrentValue, out breultat);
            if (collabo != null)
            {
                Code = collabo.Code;

                BusinessResult result;
                var vendeurs = Module.InstanceFor<VendeurUIService>((IObjectDescription<VendeurUIService>)VendeurUIService.DefaultDescription).DonnerListe(out result).ToList();
                breultat.Merge(result);
                ThrowBusinessResult(breultat);

                var estVendeur = vendeurs.Exists(v => string.Equals(v.Code, Code, StringComparison.Ordinal));

                if (collabo.EstVendeur && estVendeur) //on met à vendeur que si le code correspond aussi
                    EstVendeurParDefaut = true;
                else
                    EstVendeurParDefaut = false;
            }
        }

        /// <summary>
        /// Valeurs par défaut
        /// </summary>
        private void IdentificationUIViewInstance_SetDefaultValues(object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<IdentificationUI, IdentificationUIView> e)
        {
            var voidResult = ServiceModel.ServiceProviderHelper<CFGIP.General.Tiers.Utilisateurs.IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Id);
            if (!CheckBusinessResult(voidResult) || GuidHelper.IsNullOrEmpty(voidResult.Value))
                ExceptionHelper.AfficherMessageSortieAppli(ApplicationResources.Instance.GetString("GestionCom.TPV.Erreur.IdentificationTPV.CollaborateurInconnu"));
            Guid collaId = voidResult.Value;

            //on recupere le collaborateur courant
            BusinessResult result;
            var collabo = Module.InstanceFor<CollaborateurUIService>((IObjectDescription<CollaborateurUIService>)CollaborateurUIService.DefaultDescription).DonnerListe(out result).First(c => c.Id.Equals(collaId));
            ThrowBusinessResult(result);

            e.NewEntity.Id = collabo.Id;
            e.NewEntity.Code = collabo.Code;
            e.NewEntity.Mdp = "";

            BusinessResult result2;
            var vendeurs = Module.InstanceFor<VendeurUIService>((IObjectDescription<VendeurUIService>)VendeurUIService.DefaultDescription).DonnerListe(out result2).ToList();
            result.Merge(result2);

            //on cherche si le utilisateur est un vendeur
            var estVendeur = vendeurs.Exists(v => string.Equals(v.Code, collabo.Code, StringComparison.Ordinal));

            if (collabo.EstVendeur && estVendeur) //on met à vendeur que si le code correspond aussi
                e.NewEntity.EstVendeurParDefaut = true;

            //on recupère la journée caisse pour pouvoir saisir l'identification
            Guid siteCaisseId = Guid.Empty;
            if (e.EntityView.ParentView is ISiteCaisseTPV)
            {
                siteCaisseId = (e.EntityView.ParentView as ISiteCaisseTPV).SiteId; 
            }
            if (GuidHelper.IsNullOrEmpty(siteCaisseId))
            {
                throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
            }

            var journeeCaisseResult = Module.InstanceFor<JourneeCaisseUIService>((IObjectDescription<JourneeCaisseUIService>)JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(siteCaisseId);

            result.Merge(journeeCaisseResult);

            var result3 = Module.InstanceFor<InfosDomaineUIService>((IObjectDescription<InfosDomaineUIService>)InfosDomaineUIService.DefaultDescription).DonnerElement();
            result.Merge(result3);
            if (CheckBusinessResult(result) && result3.Value != null)
            {
                
                Guid domaineId = result3.Value.SocieteId;

                if (journeeCaisseResult.Value.ListeJourneeCaisseSociete.Any(c => GuidHelper.IsEqual(c.SocieteId, domaineId)))
                {
                    e.NewEntity.SocieteId = domaineId;
                }
                else
                {
                    e.NewEntity.SocieteId = journeeCaisseResult.Value.ListeJourneeCaisseSociete[0].SocieteId;
                }
            }
        }
        #endregion
    }
}
