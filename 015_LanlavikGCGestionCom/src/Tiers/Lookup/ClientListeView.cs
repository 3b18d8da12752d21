using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.Windows.Media;
using System.IO;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Vue du <see cref="ClientListe">client</see>.
    /// </summary>   
     public class ClientListeView : EntityViewBase<ClientListe>
    {
        private static Dictionary<string, Brush> _cacheCouleur = new Dictionary<string, Brush>();

        /// <summary>
        /// Première ligne de l'adresse.
        /// </summary>
        public string PremiereLigneAdresse
        {
            get
            {
              if (Common.StringHelperGc.IsNullOrEmptyWithTrim(this.Adresse)== false)
              {
                using (var sr = new StringReader(this.Adresse))
                {
                  return sr.ReadLine();
                }
              }
              else
              {
                return string.Empty;
              }
            }
        }

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ClientListe>.ViewValueProperty<ClientListeView, string> PremiereLigneAdresseProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ClientListe>.ViewValueProperty<ClientListeView, string>("PremiereLigneAdresse");

        [DependOn("FamilleTiersId")]
        public string FamilleTiers
        {
            get
            {
                BusinessResult resultat;
                var famille = ((IObjectProvider)this.Module).InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(this.FamilleTiersId, out resultat);
                this.ThrowBusinessResult(resultat);
                if (famille != null)
                {
                    return famille.Libelle;
                }
                return string.Empty;
            }
        }

        public Brush CouleurFondCellule
        {
            get
            {
                if (this.Inutilisable.HasValue && this.Visible.HasValue && this.Inutilisable.Value == false)
                {
                    if (this.Visible.Value && Common.StringHelperGc.IsNullOrEmptyWithTrim(this.CouleurProfilCommercial) == false)
                    {
                        Brush couleur;
                        if (_cacheCouleur.TryGetValue(this.CouleurProfilCommercial, out couleur))
                        {
                            return couleur;
                        }
                        couleur = new BrushConverter().ConvertFromString(this.CouleurProfilCommercial) as Brush;
                        _cacheCouleur.Add(this.CouleurProfilCommercial, couleur);
                        return couleur;
                    }
                }
                return Brushes.White;
            }
        }

        public Brush CouleurTexteCellule
        {
            get
            {
                if (this.Inutilisable.HasValue && this.Inutilisable.Value)
                {
                    return Brushes.Blue;
                }
                if (this.Visible.HasValue && this.Visible.Value == false)
                {
                    return Brushes.Green;
                }
                return Brushes.Black;
            }
        }

        public bool NonVisibleDansLesListes
        {
            get
            {
                return this.Visible.HasValue && this.Visible.Value == false;
            }
            set
            {
                SetValue<bool>(NonVisibleDansLesListesProperty, value);
            }
        }

    public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ClientListe>.ViewValueProperty<ClientListeView, bool> NonVisibleDansLesListesProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ClientListe>.ViewValueProperty<ClientListeView, bool>("NonVisibleDansLesListes");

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
        public string CouleurProfilCommercial
        {
            get { return GetValue<string>(CouleurProfilCommercialProperty); }
            set { SetValue<string>(CouleurProfilCommercialProperty, value); }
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
        public InformationsEDIView InfosEDI
        {
            get { return GetValue<InformationsEDIView>(InfosEDIProperty); }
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
        public string Province
        {
            get { return GetValue<string>(ProvinceProperty); }
            set { SetValue<string>(ProvinceProperty, value); }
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
        public string Titre
        {
            get { return GetValue<string>(TitreProperty); }
            set { SetValue<string>(TitreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TitreId
        {
            get { return GetValue<Guid>(TitreIdProperty); }
            set { SetValue<Guid>(TitreIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination TypeTiers
        {
            get { return GetValue<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>(TypeTiersProperty); }
            set { SetValue<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>(TypeTiersProperty, value); }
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ClientListe, ClientListeView> ClientListeViewInstance = new EntityInstanceProperty<ClientListe, ClientListeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> AdresseProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Adresse");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> BlocNotesProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("BlocNotes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> CodeProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> CodePostalProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("CodePostal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> CommuneProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Commune");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> ComplementProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Complement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonnees, ClientFournisseurListeCoordonneesView> CoordonneesProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonnees, ClientFournisseurListeCoordonneesView>("Coordonnees");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonneesBancaires, ClientFournisseurListeCoordonneesBancairesView> CoordonneesBancairesProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonneesBancaires, ClientFournisseurListeCoordonneesBancairesView>("CoordonneesBancaires");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView> CoordonneesLivraisonDefautProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView>("CoordonneesLivraisonDefaut");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> CouleurProfilCommercialProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("CouleurProfilCommercial");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> DepartementProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Departement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView> DocumentsProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView>("Documents");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> EmailProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Email");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> FamilleLibelleProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("FamilleLibelle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, Guid> FamilleTiersIdProperty = new EntityValueProperty<ClientListe, ClientListeView, Guid>("FamilleTiersId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, Guid> IdProperty = new EntityValueProperty<ClientListe, ClientListeView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, InformationsAccises, InformationsAccisesView> InfosAccisesProperty = new EntityReferenceProperty<ClientListe, ClientListeView, InformationsAccises, InformationsAccisesView>("InfosAccises");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, InformationsComptables, InformationsComptablesView> InfosComptablesProperty = new EntityReferenceProperty<ClientListe, ClientListeView, InformationsComptables, InformationsComptablesView>("InfosComptables");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, InformationsEDI, InformationsEDIView> InfosEDIProperty = new EntityReferenceProperty<ClientListe, ClientListeView, InformationsEDI, InformationsEDIView>("InfosEDI");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView> InfosEntrepriseProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView>("InfosEntreprise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView> InfosFacturationProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView>("InfosFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeGRC, ClientFournisseurListeGRCView> InfosGRCProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeGRC, ClientFournisseurListeGRCView>("InfosGRC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeTransport, ClientFournisseurListeTransportView> InfosTransportProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeTransport, ClientFournisseurListeTransportView>("InfosTransport");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, bool?> InutilisableProperty = new EntityValueProperty<ClientListe, ClientListeView, bool?>("Inutilisable");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> NomProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Nom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> NomContactsProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("NomContacts");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> PaysProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Pays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> PrenomProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Prenom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> ProvinceProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Province");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView> RegroupementsProperty = new EntityReferenceProperty<ClientListe, ClientListeView, RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView>("Regroupements");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> Tel1Property = new EntityValueProperty<ClientListe, ClientListeView, string>("Tel1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> TitreProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("Titre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, Guid> TitreIdProperty = new EntityValueProperty<ClientListe, ClientListeView, Guid>("TitreId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> TypeTiersProperty = new EntityValueProperty<ClientListe, ClientListeView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>("TypeTiers");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, bool?> VisibleProperty = new EntityValueProperty<ClientListe, ClientListeView, bool?>("Visible");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView> ZonesLibresProperty = new EntityReferenceProperty<ClientListe, ClientListeView, ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView>("ZonesLibres");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientListe, ClientListeView, string> NrIdentificationProperty = new EntityValueProperty<ClientListe, ClientListeView, string>("NrIdentification");
	}
}
