using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Windows.Media;

namespace Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece
{
    /// <summary>
    /// Représente la couche de vue d'entité <see cref="TPVCategorieMvtEspece"/>.
    /// </summary>
    public class TPVCategorieMvtEspeceView : EntityViewBase<TPVCategorieMvtEspece>
    {
        #region EntityInstancePropertyInitialized

        public TPVCategorieMvtEspeceView()
        {
            TPVCategorieMvtEspeceViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>>(TPVCategorieMvtEspeceViewInstance_Initialized);
        }

        private void TPVCategorieMvtEspeceViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> e)
        {
            Couleur = DonnerCouleurParDefautTPVCategorieMvtEspece(TypeCategorieCaisse);
        }

        #endregion
        #region methodes propres

        public static SolidColorBrush DonnerCouleurParDefautTPVCategorieMvtEspece(TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse)
        {
            switch (typeCategorieCaisse)
            {
                case TPVCst.TypeCategorieCaisseEnum.EntreeEspece:
                    return ExtendedColors.Teal;
                case TPVCst.TypeCategorieCaisseEnum.SortieEspece:
                    return ExtendedColors.Purple;
                case TPVCst.TypeCategorieCaisseEnum.RendusEspece:
                    return ExtendedColors.Green;
            }
            return null;
        }

        #endregion

        #region Properties
        public SolidColorBrush Couleur
        {
            get { return GetValue<SolidColorBrush>(CouleurProperty); }
            set { SetValue<SolidColorBrush>(CouleurProperty, value); }
        }
        public static readonly ViewBase<TPVCategorieMvtEspece>.ViewValueProperty<TPVCategorieMvtEspeceView, SolidColorBrush> CouleurProperty = new ViewBase<TPVCategorieMvtEspece>.ViewValueProperty<TPVCategorieMvtEspeceView, SolidColorBrush>("Couleur");

   		public FontStyle FontStyle
        {
            get
            {
                if (Ordre != null)
                {
                    if ((int)Ordre == 4)
                    {
                        return FontStyles.Italic;
                    }
                }
                return FontStyles.Normal;
            }
        }

        #endregion

        #region unusedOnServerProperties

#region Properties
#region TPVCategorieMvtEspeceViewInstance
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> TPVCategorieMvtEspeceViewInstance = new EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>();
#endregion
#region CodeTva
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public string CodeTva
{
    get { return this.GetValue(CodeTvaProperty); }
    set { this.SetValue(CodeTvaProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> CodeTvaProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("CodeTva");
#endregion
#region Compte
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public string Compte
{
    get { return this.GetValue(CompteProperty); }
    set { this.SetValue(CompteProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> CompteProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Compte");
#endregion
#region EntrepriseFacturanteId
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public System.Guid EntrepriseFacturanteId
{
    get { return this.GetValue(EntrepriseFacturanteIdProperty); }
    set { this.SetValue(EntrepriseFacturanteIdProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid> EntrepriseFacturanteIdProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("EntrepriseFacturanteId");
#endregion
#region EstInutilisable
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public Nullable<bool> EstInutilisable
{
    get { return this.GetValue(EstInutilisableProperty); }
    set { this.SetValue(EstInutilisableProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<bool>> EstInutilisableProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<bool>>("EstInutilisable");
#endregion
#region EstParDefaut
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public Nullable<bool> EstParDefaut
{
    get { return this.GetValue(EstParDefautProperty); }
    set { this.SetValue(EstParDefautProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<bool>> EstParDefautProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<bool>>("EstParDefaut");
#endregion
#region Id
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public System.Guid Id
{
    get { return this.GetValue(IdProperty); }
    set { this.SetValue(IdProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid> IdProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("Id");
#endregion
#region Libelle
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public string Libelle
{
    get { return this.GetValue(LibelleProperty); }
    set { this.SetValue(LibelleProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string> LibelleProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Libelle");
#endregion
#region Ordre
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public Nullable<System.Int32> Ordre
{
    get { return this.GetValue(OrdreProperty); }
    set { this.SetValue(OrdreProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<System.Int32>> OrdreProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<System.Int32>>("Ordre");
#endregion
#region TauxTva
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public Nullable<decimal> TauxTva
{
    get { return this.GetValue(TauxTvaProperty); }
    set { this.SetValue(TauxTvaProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<decimal>> TauxTvaProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Nullable<decimal>>("TauxTva");
#endregion
#region TypeCategorieCaisse
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse
{
    get { return this.GetValue(TypeCategorieCaisseProperty); }
    set { this.SetValue(TypeCategorieCaisseProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum> TypeCategorieCaisseProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum>("TypeCategorieCaisse");
#endregion
#region TypeDonneeExtraComptable
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public TPVCst.TypeDonneeExtraComptableEnum TypeDonneeExtraComptable
{
    get { return this.GetValue(TypeDonneeExtraComptableProperty); }
    set { this.SetValue(TypeDonneeExtraComptableProperty, value); }
}

[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeDonneeExtraComptableEnum> TypeDonneeExtraComptableProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeDonneeExtraComptableEnum>("TypeDonneeExtraComptable");

#endregion
#endregion



        #endregion unusedOnServerProperties
    }
}
