using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
  public class MisesBtLiqueurView : EntityViewBase<MisesBtLiqueur>
  {
    // Attributs
    private string _produitDeriveLibelle;

    // Descriptions des propriétés
    public static readonly EntityInstanceProperty<MisesBtLiqueur, MisesBtLiqueurView> MisesBtLiqueurViewInstance;
    public static readonly EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?> ContenantIdProperty;
    public static readonly EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?> ContenuIdProperty;
    public static readonly EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?> ProduitUtiliseIdProperty;
    public static readonly EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Decimal?> VolumeProperty;
    public static readonly EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid> IdProperty;

    static MisesBtLiqueurView()
    {
      MisesBtLiqueurViewInstance = new EntityInstanceProperty<MisesBtLiqueur, MisesBtLiqueurView>();
      ContenantIdProperty = new EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?>("ContenantId");
      ContenuIdProperty = new EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?>("ContenuId");
      ProduitUtiliseIdProperty = new EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid?>("ProduitUtiliseId");
      VolumeProperty = new EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Decimal?>("Volume");
      IdProperty = new EntityValueProperty<MisesBtLiqueur, MisesBtLiqueurView, Guid>("Id");

      // Handlers are attached once, in the static constructor, to the shared property
      // descriptions, so they apply to every instance of this view.
      MisesBtLiqueurViewInstance.Validating += MisesBtLiqueurViewInstance_Validating;

      VolumeProperty.MinValue = 0;
      // Range enforced by the property description: 0 to 9999.9999, i.e. four decimal places.
      VolumeProperty.MaxValue = 9999.9999;
      VolumeProperty.Changing += VolumeProperty_Changing;

      // Changed rather than Changing: the container and product are filled in after the new
      // content id is stored, so e.CurrentValue holds the new id.
      ContenuIdProperty.Changed += ContenuIdProperty_Changed;
    }

    // Validation de l'entités
    private static void MisesBtLiqueurViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MisesBtLiqueur, MisesBtLiqueurView> e)
    {
      // Si la valeur du volume de liqueur n'est pas renseignée ou est égale à 0
      // Alors, levée d'erreur m'indiquant que la valeur doit être supérieure à 0
      if (e.EntityView.Volume == null || e.EntityView.Volume == 0)
      {
        e.BusinessResult.AddError<Decimal?>(() => e.EntityView.Volume, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
      }
    }

    // Changing des propriétés
    // ContenuId
    private static void ContenuIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtLiqueur, MisesBtLiqueurView, Guid?> e)
    {
      // Si la valeur n'est pas Guid.Empty et Id du contenu n'est pas null
      if (!e.CurrentValue.IsNullOrEmpty())
      {
        // Alors, récupération des informations du contenu sélectionné
        var rechercheContenu = e.EntityView.Module.InstanceFor<InventaireDataProvider>().ListeContenusUIService.DonnerElement(e.CurrentValue.Value);

        // Si le résultat n'est pas à null
        // Et le contenu n'est pas Vide
        // Alors, récupération de l'id du contenant puis Id du produit
        if (e.EntityView.CheckBusinessResult(rechercheContenu) == true)
        {
          if (rechercheContenu.Value != null)
          {
            if (rechercheContenu.Value.ProduitId != null)
            {
              // Only reached when the content has a product; ContenantId is dereferenced with
              // .Value, so a content carrying a product but no container would throw here.
              // Container and product are overwritten on every content change, replacing any
              // earlier values.
              e.EntityView.ContenantId = rechercheContenu.Value.ContenantId.Value;
              e.EntityView.ProduitUtiliseId = rechercheContenu.Value.ProduitId.Value;
            }
          }
        }
      }
    }

    // Volume
    private static void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBtLiqueur, MisesBtLiqueurView, Decimal?> e)
    {
      // Si Id du contenu n'est pas null
      if (!e.EntityView.ContenuId.IsNullOrEmpty())
      {
        // Alors, récupération des informations du contenu sélectionné
        var rechercheContenu = e.EntityView.Module.InstanceFor<InventaireDataProvider>().ListeContenusUIService.DonnerElement(e.EntityView.ContenuId.Value);

        // Si le résultat n'est pas à null
        // Et le contenu n'est pas Vide
        // Alors, passage suivant pour test du volume du contenu sélectionné
        if (e.EntityView.CheckBusinessResult(rechercheContenu) == true)
        {
          // The volume check runs only for a content that resolves and has a product; with no
          // content, or a content without product, any volume passes this step and only the range
          // and the non-zero rule apply.
          if (rechercheContenu.Value != null)
          {
            if (rechercheContenu.Value.ProduitId != null)
            {
              //Création résultat métier
              var resultat = new BusinessResult();

              // Si la valeur de volume proposée est plus grande que le volume initial du contenu
              // Alors, message d'erreur m'indiquant que le volume ne peut être dépassé
              if (e.ProposedValue > rechercheContenu.Value.QuantiteInitiale)
              {
                resultat.AddError<Decimal?>(() => e.EntityView.Volume, BusinessErrorKindsGestionCom.MiseBt.VolumeLiqueurExcede, BusinessErrorResGestionCom.MiseBt.VolumeLiqueurExcede);
              }

              // Vérification de l'erreur retournée
              e.EntityView.CheckBusinessResult(resultat);
            }
          }
        }
      }
    }

    #region Logique métier - VolumeRightType | RO de type : [ RightType.ReadOnly : lecture seule ] | [ RightType.Editable : édition ]

    /// <summary>
    ///   Gets the type of the value right.
    /// </summary>
    /// <value>
    ///   The type of the value right.
    /// </value>
    [DependOn(nameof(ContenuId))]
    [DependOn(nameof(ContenantId))]
    public RightType VolumeRightType
    {
      get
      {
        // Si le contenu ou le contenant est renseigné
        // Alors, le champ est en édition
        if (!this.ContenuId.IsNullOrEmpty() || !this.ContenantId.IsNullOrEmpty())
        {
          return RightType.Editable;
        }

        // Si le logiciel est un logiciel viticole
        // Ou le logiciel est Cuverie
        // Alors, le champ est en édition
        // Sinon, lecture seule
        return InfosAppliUIContext.DefaultContext.EstLogicielViticole || InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.CuvierieTraceVin ? RightType.Editable : RightType.ReadOnly;
      }
    }

    #endregion Logique métier - VolumeRightType

    #region Logique métier - Libellé contenu lot | RO de type : [ RightType.ReadOnly : lecture seule ]

    /// <summary>
    ///   Libellé du lot
    /// </summary>
    [DependOn(nameof(ContenuId))]
    public string ProduitLibelle
    {
      get
      {
        // Si le logiciel est un logiciel viticole
        // Alors, on va chercher le libellé du produit déroivé du liquide dans le contenu sélectionné
        // Sinon, on va chercher le libellé du produit de la liqueur
        // Sinon, retourne null
        if (InfosAppliUIContext.DefaultContext.EstLogicielCuve == false)
        {
          // The derived product label does not depend on the selected content, so it is read once
          // and cached in the field. If the lookup fails the field stays null and the lookup is
          // retried on the next read.
          if (_produitDeriveLibelle == null)
          {
            var produitDerive = this.Module.InstanceFor<ProduitDeriveUIService>().DonnerElement(ProduitCst.IdentifiantProduitDeriveCst.LIQTI);

            if (CheckBusinessResult(produitDerive))
            {
              _produitDeriveLibelle = produitDerive.Value.Libelle;
            }
          }
          return _produitDeriveLibelle;
        }

        // Si la valeur du contenu Id est Guid.Empty
        // Alors, retourne null
        if (this.ContenuId.IsNullOrEmpty())
        {
          return null;
        }

        var rechercheContenu = this.Module.InstanceFor<InventaireDataProvider>().ListeContenusUIService.DonnerElement(this.ContenuId.Value);

        // Si le résultat n'est pas à null
        // Et le contenu n'est pas Vide
        // Et Id du produit n'est pas à null
        // Alors, récupération du libelle du produit
        if (this.CheckBusinessResult(rechercheContenu) && rechercheContenu.Value != null)
        {
          // Récupération du libellé
          if (rechercheContenu.Value.ProduitId != null)
          {
            // Two lookups: the content gives the product id, then the product service gives its
            // label. Any failure or missing value yields null.
            var rechercheProduit = this.Module.InstanceFor<ParametresDataProvider>().ProduitUIService.DonnerElement(rechercheContenu.Value.ProduitId.Value);

            if (CheckBusinessResult(rechercheProduit) && rechercheProduit.Value != null)
            {
              return rechercheProduit.Value.Libelle;
            }
          }
        }

        // Retour/Valeur retournée : resultat
        return null;
      }
    }

    #endregion Logique métier - Libellé contenu lot

    public Guid? ContenantId
    {
      get { return GetValue<Guid?>(ContenantIdProperty); }
      set { SetValue<Guid?>(ContenantIdProperty, value); }
    }

    public Guid? ContenuId
    {
      get { return GetValue<Guid?>(ContenuIdProperty); }
      set { SetValue<Guid?>(ContenuIdProperty, value); }
    }

    public Guid? ProduitUtiliseId
    {
      get { return GetValue<Guid?>(ProduitUtiliseIdProperty); }
      set { SetValue<Guid?>(ProduitUtiliseIdProperty, value); }
    }

    public Decimal? Volume
    {
      get { return GetValue<Decimal?>(VolumeProperty); }
      set { SetValue<Decimal?>(VolumeProperty, value); }
    }

    public Guid Id
    {
      get { return GetValue<Guid>(IdProperty); }
      set { SetValue<Guid>(IdProperty, value); }
    }
  }
}
