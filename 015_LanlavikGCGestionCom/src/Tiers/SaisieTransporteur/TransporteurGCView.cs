using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Rules.Services;
using Lanlavik.GC.Tiers.Saisie.Transporteurs;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Services;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.UI.Ergonomic;
using Lanlavik.Windows.UI.Ergonomic.Messages;
using Lanlavik.Windows.UI.Ribbon.Button;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Tiers.Saisie;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Services.Communes;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.GC.GestionCom.Services.Tiers;
using Lanlavik.Windows.UI;
using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public class TransporteurGCView : EntityViewBase<TransporteurGC>
    {
        private static string couleurInutilisable;
        private static string couleurInvisible;
        private static string couleurNormale;

        #region propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TransporteurGC, TransporteurGCView> TransporteurGCViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> CodeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> CodePostalProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> CommuneProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> ComplementProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> EmailProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, bool?> InutilisableProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> LibelleProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> LibelleAdresseProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, bool?> LivraisonParNousMemeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> NrAcciseProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> NrClientProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> NrTvaIntracommunautaireProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> PaysProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> TelephoneFaxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> TelephoneFixeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, string> TelephonePortableProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, Guid?> TitreProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurGC, TransporteurGCView, bool?> VisibiliteProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<TransporteurGC, TransporteurGCView, Email, EmailView> EmailsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<TransporteurGC, TransporteurGCView, Telephone, TelephoneView> TelephonesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TransporteurGC, TransporteurGCView, RolesTiers, RolesTiersView> GestionRolesTiersProperty;

        #endregion

        static TransporteurGCView()
        {
            TransporteurGCViewInstance = new EntityInstanceProperty<TransporteurGC, TransporteurGCView>();
            CodeProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Code");
            CodePostalProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("CodePostal");
            CommuneProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Commune");
            ComplementProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Complement");
            EmailProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Email");
            IdProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, Guid>("Id");
            InutilisableProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, bool?>("Inutilisable");
            LibelleProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Libelle");
            LibelleAdresseProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("LibelleAdresse");
            LivraisonParNousMemeProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, bool?>("LivraisonParNousMeme");
            NrAcciseProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("NrAccise");
            NrClientProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("NrClient");
            NrTvaIntracommunautaireProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("NrTvaIntracommunautaire");
            PaysProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("Pays");
            TelephoneFaxProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("TelephoneFax");
            TelephoneFixeProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("TelephoneFixe");
            TelephonePortableProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, string>("TelephonePortable");
            TitreProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, Guid?>("Titre");
            VisibiliteProperty = new EntityValueProperty<TransporteurGC, TransporteurGCView, bool?>("Visibilite");
            EmailsProperty = new EntityListProperty<TransporteurGC, TransporteurGCView, Email, EmailView>("Emails");
            TelephonesProperty = new EntityListProperty<TransporteurGC, TransporteurGCView, Telephone, TelephoneView>("Telephones");
            GestionRolesTiersProperty = new EntityReferenceProperty<TransporteurGC, TransporteurGCView, RolesTiers, RolesTiersView>("GestionRolesTiers");

            couleurInutilisable = (ThemeHelper.FindResource("CouleurEstInutilisable") as SolidColorBrush).Color.ToString();
            couleurInvisible = (ThemeHelper.FindResource("CouleurEstNonVisible") as SolidColorBrush).Color.ToString();
            couleurNormale = "Black";
        }

        #region properties non générés


        #region propriété Inutilisable = false et visibilité = true

        public string CouleurTexteVisibilite
        {
            get
            {
                return (!Entity.Visibilite) ? couleurInvisible :
                       (Entity.Inutilisable ? couleurInutilisable : couleurNormale);
            }
        }
        #endregion
        #endregion

        #region properties non générés
        /// <summary>
        /// Libellé du pays correspondant au code iso dans la base de données.
        /// </summary>
        [DependOn("Pays")]
        public string LibellePays
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Pays))
                {
                    var result = Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(Pays);
                    if (CheckBusinessResult(result) && !string.IsNullOrWhiteSpace(result.Value.Libelle))
                    {
                        return result.Value.Libelle;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        [DependOn("Titre")]
        public string LibelleTitre
        {
            get
            {
                if (!Titre.IsNullOrEmpty())
                {
                    Titre titre = new Titre { Id = this.Titre.Value };
                    var result = Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(titre);
                    if (CheckBusinessResult(result) && !string.IsNullOrWhiteSpace(result.Value.Libelle))
                    {
                        return result.Value.Libelle;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        #region propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get { return GetValue<string>(CodePostalProperty); }
            set { SetValue<string>(CodePostalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get { return GetValue<string>(CommuneProperty); }
            set { SetValue<string>(CommuneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Complement
        {
            get { return GetValue<string>(ComplementProperty); }
            set { SetValue<string>(ComplementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get { return GetValue<string>(EmailProperty); }
            set { SetValue<string>(EmailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Inutilisable
        {
            get { return GetValue<bool?>(InutilisableProperty); }
            set { SetValue<bool?>(InutilisableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue<string>(LibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleAdresse
        {
            get { return GetValue<string>(LibelleAdresseProperty); }
            set { SetValue<string>(LibelleAdresseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? LivraisonParNousMeme
        {
            get { return GetValue<bool?>(LivraisonParNousMemeProperty); }
            set { SetValue<bool?>(LivraisonParNousMemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrAccise
        {
            get { return GetValue<string>(NrAcciseProperty); }
            set { SetValue<string>(NrAcciseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrClient
        {
            get { return GetValue<string>(NrClientProperty); }
            set { SetValue<string>(NrClientProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTvaIntracommunautaire
        {
            get { return GetValue<string>(NrTvaIntracommunautaireProperty); }
            set { SetValue<string>(NrTvaIntracommunautaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Pays
        {
            get { return GetValue<string>(PaysProperty); }
            set { SetValue<string>(PaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephoneFax
        {
            get { return GetValue<string>(TelephoneFaxProperty); }
            set { SetValue<string>(TelephoneFaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephoneFixe
        {
            get { return GetValue<string>(TelephoneFixeProperty); }
            set { SetValue<string>(TelephoneFixeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephonePortable
        {
            get { return GetValue<string>(TelephonePortableProperty); }
            set { SetValue<string>(TelephonePortableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? Titre
        {
            get { return GetValue<Guid?>(TitreProperty); }
            set { SetValue<Guid?>(TitreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Visibilite
        {
            get { return GetValue<bool?>(VisibiliteProperty); }
            set { SetValue<bool?>(VisibiliteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EmailView> Emails
        {
            get { return GetValue<ListView<EmailView>>(EmailsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TelephoneView> Telephones
        {
            get { return GetValue<ListView<TelephoneView>>(TelephonesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RolesTiersView GestionRolesTiers
        {
            get { return GetValue<RolesTiersView>(GestionRolesTiersProperty); }
        }

        #endregion
    }
}
