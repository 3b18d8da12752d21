namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows.Media;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.Common;
    using Lanlavik.CFGIP.General.Parametres.Tiers;

    /// <summary>
    /// Vue de la liste des fournisseurs
    /// </summary>
    public class FournisseurListeView : EntityViewBase<FournisseurListe>
    {
        #region Description property

        public static readonly ViewValueProperty<FournisseurListeView, string> PremiereLigneAdresseProperty =
                            new ViewValueProperty<FournisseurListeView, string>("PremiereLigneAdresse");

        public static readonly ViewValueProperty<FournisseurListeView, bool> NonVisibleDansLesListesProperty =
                            new ViewValueProperty<FournisseurListeView, bool>("NonVisibleDansLesListes");

        #endregion //Description property

        #region Constructor

        public FournisseurListeView()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Adresse, uniquement sur la première ligne
        /// </summary>
        public string PremiereLigneAdresse
        {
            get
            {
                if (!Adresse.IsNullOrEmptyWithTrim())
                {
                    using (System.IO.StringReader reader = new System.IO.StringReader(this.Adresse))
                    {
                        return reader.ReadLine();
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Couleur du code du client fournisseur
        /// </summary>
        public Brush CouleurTexteCellule
        {
            get
            {
                if (this.Inutilisable.HasValue && this.Inutilisable.Value)
                {
                    return Brushes.Blue;
                }
                else if (this.Visible.HasValue && !this.Visible.Value)
                {
                    return Brushes.Green;
                }
                else
                {
                    return Brushes.Black;
                }
            }
        }

        /// <summary>
        /// indique si le client/fournisseur n'est pas visible dans les listes
        /// </summary>
        public bool NonVisibleDansLesListes
        {
            get
            {
                return this.Visible.HasValue && !this.Visible.Value;
            }
            set
            {
                SetValue(NonVisibleDansLesListesProperty, value);
            }
        }

        #endregion

        #region Generated description property

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FournisseurListe, FournisseurListeView> FournisseurListeViewInstance =
                            new EntityInstanceProperty<FournisseurListe, FournisseurListeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> AdresseProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Adresse");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> BlocNotesProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("BlocNotes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> CodeProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> CodePostalProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("CodePostal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> CommuneProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Commune");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> ComplementProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Complement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonnees, ClientFournisseurListeCoordonneesView> CoordonneesProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonnees, ClientFournisseurListeCoordonneesView>("Coordonnees");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonneesBancaires, ClientFournisseurListeCoordonneesBancairesView> CoordonneesBancairesProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonneesBancaires, ClientFournisseurListeCoordonneesBancairesView>("CoordonneesBancaires");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView> CoordonneesLivraisonDefautProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView>("CoordonneesLivraisonDefaut");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> DepartementProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Departement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView> DocumentsProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView>("Documents");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> EmailProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Email");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> FamilleLibelleProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("FamilleLibelle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, Guid> FamilleTiersIdProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, Guid>("FamilleTiersId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, Guid> IdProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, InformationsAccises, InformationsAccisesView> InfosAccisesProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, InformationsAccises, InformationsAccisesView>("InfosAccises");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, InformationsComptables, InformationsComptablesView> InfosComptablesProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, InformationsComptables, InformationsComptablesView>("InfosComptables");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView> InfosEntrepriseProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView>("InfosEntreprise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView> InfosFacturationProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView>("InfosFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeGRC, ClientFournisseurListeGRCView> InfosGRCProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeGRC, ClientFournisseurListeGRCView>("InfosGRC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeTransport, ClientFournisseurListeTransportView> InfosTransportProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeTransport, ClientFournisseurListeTransportView>("InfosTransport");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, bool?> InutilisableProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, bool?>("Inutilisable");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> NomProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Nom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> NomContactsProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("NomContacts");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> PaysProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Pays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> PrenomProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Prenom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView> RegroupementsProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView>("Regroupements");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> Tel1Property =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("Tel1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, Guid> TitreIdProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, Guid>("TitreId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, TypeDenomination> TypeTiersProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, TypeDenomination>("TypeTiers");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, bool?> VisibleProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, bool?>("Visible");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView> ZonesLibresProperty =
                            new EntityReferenceProperty<FournisseurListe, FournisseurListeView, ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView>("ZonesLibres");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FournisseurListe, FournisseurListeView, string> NrIdentificationProperty =
                            new EntityValueProperty<FournisseurListe, FournisseurListeView, string>("NrIdentification");

        #endregion //Generated description property

        #region Generated properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse
        {
            get { return GetValue<string>(AdresseProperty); }
            set { SetValue<string>(AdresseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BlocNotes
        {
            get { return GetValue<string>(BlocNotesProperty); }
            set { SetValue<string>(BlocNotesProperty, value); }
        }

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
        public ClientFournisseurListeCoordonneesView Coordonnees
        {
            get { return GetValue<ClientFournisseurListeCoordonneesView>(CoordonneesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeCoordonneesBancairesView CoordonneesBancaires
        {
            get { return GetValue<ClientFournisseurListeCoordonneesBancairesView>(CoordonneesBancairesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeCoordonneesLivraisonView CoordonneesLivraisonDefaut
        {
            get { return GetValue<ClientFournisseurListeCoordonneesLivraisonView>(CoordonneesLivraisonDefautProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Departement
        {
            get { return GetValue<string>(DepartementProperty); }
            set { SetValue<string>(DepartementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeDocumentsView Documents
        {
            get { return GetValue<ClientFournisseurListeDocumentsView>(DocumentsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get { return GetValue<string>(EmailProperty); }
            set { SetValue<string>(EmailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FamilleLibelle
        {
            get { return GetValue<string>(FamilleLibelleProperty); }
            set { SetValue<string>(FamilleLibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid FamilleTiersId
        {
            get { return GetValue<Guid>(FamilleTiersIdProperty); }
            set { SetValue<Guid>(FamilleTiersIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsAccisesView InfosAccises
        {
            get { return GetValue<InformationsAccisesView>(InfosAccisesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public InformationsComptablesView InfosComptables
        {
            get { return GetValue<InformationsComptablesView>(InfosComptablesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeEntrepriseView InfosEntreprise
        {
            get { return GetValue<ClientFournisseurListeEntrepriseView>(InfosEntrepriseProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeFacturationView InfosFacturation
        {
            get { return GetValue<ClientFournisseurListeFacturationView>(InfosFacturationProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeGRCView InfosGRC
        {
            get { return GetValue<ClientFournisseurListeGRCView>(InfosGRCProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeTransportView InfosTransport
        {
            get { return GetValue<ClientFournisseurListeTransportView>(InfosTransportProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Inutilisable
        {
            get { return GetValue<bool?>(InutilisableProperty); }
            set { SetValue<bool?>(InutilisableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return GetValue<string>(NomProperty); }
            set { SetValue<string>(NomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomContacts
        {
            get { return GetValue<string>(NomContactsProperty); }
            set { SetValue<string>(NomContactsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Pays
        {
            get { return GetValue<string>(PaysProperty); }
            set { SetValue<string>(PaysProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return GetValue<string>(PrenomProperty); }
            set { SetValue<string>(PrenomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RegroupementsTransfertsDocumentsView Regroupements
        {
            get { return GetValue<RegroupementsTransfertsDocumentsView>(RegroupementsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Tel1
        {
            get { return GetValue<string>(Tel1Property); }
            set { SetValue<string>(Tel1Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TitreId
        {
            get { return GetValue<Guid>(TitreIdProperty); }
            set { SetValue<Guid>(TitreIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeDenomination TypeTiers
        {
            get { return GetValue<TypeDenomination>(TypeTiersProperty); }
            set { SetValue<TypeDenomination>(TypeTiersProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Visible
        {
            get { return GetValue<bool?>(VisibleProperty); }
            set { SetValue<bool?>(VisibleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeZonesLibresView ZonesLibres
        {
            get { return GetValue<ClientFournisseurListeZonesLibresView>(ZonesLibresProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrIdentification
        {
            get { return GetValue<string>(NrIdentificationProperty); }
            set { SetValue<string>(NrIdentificationProperty, value); }
        }

        #endregion //Generated properties
    }
}
