namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// La classe <see cref="ContactListeView"/> contient les informations d'un contact qui sont affichées dans l'ongle Contacts d'une Fiche tiers.
    /// </summary>
    public class ContactListeView : EntityViewBase<ContactListe>
    {
        #region Membres statiques

        /// <summary>
        /// Déclaration de la liaison entre la <see cref="P:Instance"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ContactListe, ContactListeView> ContactListeViewInstance = new EntityInstanceProperty<ContactListe, ContactListeView>();

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:Email"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, string> EmailProperty = new EntityValueProperty<ContactListe, ContactListeView, string>("Email");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:FonctionInterlocuteurId"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, Guid?> FonctionInterlocuteurIdProperty = new EntityValueProperty<ContactListe, ContactListeView, Guid?>("FonctionInterlocuteurId");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:Id"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, Guid> IdProperty = new EntityValueProperty<ContactListe, ContactListeView, Guid>("Id");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:Nom"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, string> NomProperty = new EntityValueProperty<ContactListe, ContactListeView, string>("Nom");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:Prenom"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, string> PrenomProperty = new EntityValueProperty<ContactListe, ContactListeView, string>("Prenom");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:TelephoneFixe"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, string> TelephoneFixeProperty = new EntityValueProperty<ContactListe, ContactListeView, string>("TelephoneFixe");

        /// <summary>
        /// Déclaration de la liaison entre la propriété <see cref="P:TelephonePortable"/> de <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListe"/> et <see cref="System.Type.T:Lanlavik.GC.GestionCom.Tiers.ContactListeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ContactListe, ContactListeView, string> TelephonePortableProperty = new EntityValueProperty<ContactListe, ContactListeView, string>("TelephonePortable");
        #endregion
        
        /// <summary>
        /// Obtient la référence de la fonction d'un contact en fonction de son Id
        /// </summary>
        [DependOn("FonctionInterlocuteurId")]
        public string LibelleFonction
        {
            get
            {
                var result = string.Empty;

                if (!GuidHelper.IsNullOrEmpty(FonctionInterlocuteurId))
                {
                    var fonctionInterlocuteurId = FonctionInterlocuteurId.Value;
                    FonctionInterlocuteur fonctioninterlocuteur;
                    BusinessResult businessresult;
                    fonctioninterlocuteur = ServiceProviderHelper<IFonctionInterlocuteurService>.Instance.ChargerCodeLibelleParId(fonctionInterlocuteurId, out businessresult);
                    if (CheckBusinessResult(businessresult))
                    {
                        if (fonctioninterlocuteur != null)
                        {
                            result = fonctioninterlocuteur.Libelle;
                        }
                    }
                }
               
                return result;
            }
        }

        /// <summary>
        /// Concatène le nom, le prénom et la fonction du contact
        /// </summary>
        [DependOn("Nom")]
        [DependOn("Prenom")]
        [DependOn("LibelleFonction")]
        public string NomPrenomFonction
        {
            get
            {
                string result = string.Empty;

                if (!string.IsNullOrWhiteSpace(Nom))
                {
                    result = result + Nom + " ";
                }

                if (!string.IsNullOrWhiteSpace(Prenom))
                {
                    result = result + Prenom + " ";
                }

                if (!string.IsNullOrWhiteSpace(LibelleFonction))
                {
                    result = result + "(" + LibelleFonction + ")";
                }
                
                return result;
            }
        }

        #region Propriétés liées

        /// <summary>
        /// Obtient ou définit l'adresse email du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get { return GetValue<string>(EmailProperty); }
            set { SetValue<string>(EmailProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la fonction du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? FonctionInterlocuteurId
        {
            get { return GetValue<Guid?>(FonctionInterlocuteurIdProperty); }
            set { SetValue<Guid?>(FonctionInterlocuteurIdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le nom du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return GetValue<string>(NomProperty); }
            set { SetValue<string>(NomProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le prénom du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return GetValue<string>(PrenomProperty); }
            set { SetValue<string>(PrenomProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le numéro de téléphone fixe du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephoneFixe
        {
            get { return GetValue<string>(TelephoneFixeProperty); }
            set { SetValue<string>(TelephoneFixeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le numéro de téléphone portable du contact.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephonePortable
        {
            get { return GetValue<string>(TelephonePortableProperty); }
            set { SetValue<string>(TelephonePortableProperty, value); }
        }

        #endregion
    }
}
