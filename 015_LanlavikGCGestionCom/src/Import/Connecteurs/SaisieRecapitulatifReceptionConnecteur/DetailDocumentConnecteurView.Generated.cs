using System;
using System.Xml.Serialization;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Helpers;
using Lanlavik.Windows.RestrictionMethodHelpers;

using Lanlavik.GC.GestionCom.Client;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
    public class DetailDocumentConnecteurView : EntityViewBase<DetailDocumentConnecteur>
    {

#region Entity Instance Property

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView> DetailDocumentConnecteurViewInstance = new EntityInstanceProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView>();

#endregion

#region Properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> ActiviteProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"Activite");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Activite
        {
            get
            {
                return GetValue(ActiviteProperty);
            }
            set
            {
                SetValue(ActiviteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> CodeArticleProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"CodeArticle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeArticle
        {
            get
            {
                return GetValue(CodeArticleProperty);
            }
            set
            {
                SetValue(CodeArticleProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> CodeDeclinaisonProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"CodeDeclinaison");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeDeclinaison
        {
            get
            {
                return GetValue(CodeDeclinaisonProperty);
            }
            set
            {
                SetValue(CodeDeclinaisonProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> CodeTVAProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"CodeTVA");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeTVA
        {
            get
            {
                return GetValue(CodeTVAProperty);
            }
            set
            {
                SetValue(CodeTVAProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> CompteVenteProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"CompteVente");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CompteVente
        {
            get
            {
                return GetValue(CompteVenteProperty);
            }
            set
            {
                SetValue(CompteVenteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> ConditionnementProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"Conditionnement");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Conditionnement
        {
            get
            {
                return GetValue(ConditionnementProperty);
            }
            set
            {
                SetValue(ConditionnementProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> DecoupeProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"Decoupe");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Decoupe
        {
            get
            {
                return GetValue(DecoupeProperty);
            }
            set
            {
                SetValue(DecoupeProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Guid> DepotIdLigneProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Guid>(@"DepotIdLigne");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotIdLigne
        {
            get
            {
                return GetValue(DepotIdLigneProperty);
            }
            set
            {
                SetValue(DepotIdLigneProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> DepotLigneProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"DepotLigne");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String DepotLigne
        {
            get
            {
                return GetValue(DepotLigneProperty);
            }
            set
            {
                SetValue(DepotLigneProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> DesignationArticleProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"DesignationArticle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String DesignationArticle
        {
            get
            {
                return GetValue(DesignationArticleProperty);
            }
            set
            {
                SetValue(DesignationArticleProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.DateTime>> DLCProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.DateTime>>(@"DLC");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLC
        {
            get
            {
                return GetValue(DLCProperty);
            }
            set
            {
                SetValue(DLCProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.DateTime>> DLUOProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.DateTime>>(@"DLUO");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLUO
        {
            get
            {
                return GetValue(DLUOProperty);
            }
            set
            {
                SetValue(DLUOProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.Int32>> DureeProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<System.Int32>>(@"Duree");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> Duree
        {
            get
            {
                return GetValue(DureeProperty);
            }
            set
            {
                SetValue(DureeProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> EmballageProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"Emballage");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Emballage
        {
            get
            {
                return GetValue(EmballageProperty);
            }
            set
            {
                SetValue(EmballageProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> GTINProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"GTIN");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String GTIN
        {
            get
            {
                return GetValue(GTINProperty);
            }
            set
            {
                SetValue(GTINProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> MontantProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Montant");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Montant
        {
            get
            {
                return GetValue(MontantProperty);
            }
            set
            {
                SetValue(MontantProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> MontantHTProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"MontantHT");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> MontantHT
        {
            get
            {
                return GetValue(MontantHTProperty);
            }
            set
            {
                SetValue(MontantHTProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> NbColisProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"NbColis");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> NbColis
        {
            get
            {
                return GetValue(NbColisProperty);
            }
            set
            {
                SetValue(NbColisProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> NumeroLotProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"NumeroLot");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NumeroLot
        {
            get
            {
                return GetValue(NumeroLotProperty);
            }
            set
            {
                SetValue(NumeroLotProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> PoidsBrutProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"PoidsBrut");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> PoidsBrut
        {
            get
            {
                return GetValue(PoidsBrutProperty);
            }
            set
            {
                SetValue(PoidsBrutProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> PoidsNetProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"PoidsNet");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> PoidsNet
        {
            get
            {
                return GetValue(PoidsNetProperty);
            }
            set
            {
                SetValue(PoidsNetProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> PUArticleProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"PUArticle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> PUArticle
        {
            get
            {
                return GetValue(PUArticleProperty);
            }
            set
            {
                SetValue(PUArticleProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> PUArticleHTProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"PUArticleHT");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> PUArticleHT
        {
            get
            {
                return GetValue(PUArticleHTProperty);
            }
            set
            {
                SetValue(PUArticleHTProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> QuantiteProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Quantite");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Quantite
        {
            get
            {
                return GetValue(QuantiteProperty);
            }
            set
            {
                SetValue(QuantiteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> Quantite2Property = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Quantite2");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Quantite2
        {
            get
            {
                return GetValue(Quantite2Property);
            }
            set
            {
                SetValue(Quantite2Property, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> QuantiteParColisProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"QuantiteParColis");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> QuantiteParColis
        {
            get
            {
                return GetValue(QuantiteParColisProperty);
            }
            set
            {
                SetValue(QuantiteParColisProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> QuantiteUnitaireProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"QuantiteUnitaire");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> QuantiteUnitaire
        {
            get
            {
                return GetValue(QuantiteUnitaireProperty);
            }
            set
            {
                SetValue(QuantiteUnitaireProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> RemiseProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Remise");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Remise
        {
            get
            {
                return GetValue(RemiseProperty);
            }
            set
            {
                SetValue(RemiseProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> SurfaceProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Surface");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Surface
        {
            get
            {
                return GetValue(SurfaceProperty);
            }
            set
            {
                SetValue(SurfaceProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> TareProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Tare");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Tare
        {
            get
            {
                return GetValue(TareProperty);
            }
            set
            {
                SetValue(TareProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> TauxTVAProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"TauxTVA");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> TauxTVA
        {
            get
            {
                return GetValue(TauxTVAProperty);
            }
            set
            {
                SetValue(TauxTVAProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String> UniteProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.String>(@"Unite");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Unite
        {
            get
            {
                return GetValue(UniteProperty);
            }
            set
            {
                SetValue(UniteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>> VolumeProperty = new EntityValueProperty<DetailDocumentConnecteur, DetailDocumentConnecteurView, System.Nullable<Decimal>>(@"Volume");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Decimal> Volume
        {
            get
            {
                return GetValue(VolumeProperty);
            }
            set
            {
                SetValue(VolumeProperty, value);
            }
        }
#endregion

        public DetailDocumentConnecteurView()
        {
        }
    }

}
