namespace Lanlavik.GC.GestionCom.Tiers
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Windows;
  using Lanlavik.ComponentModel;
  using Lanlavik.Data;
  using Lanlavik.Data.Messaging;
  using Lanlavik.Rights;
  using Lanlavik.Windows;
  using Lanlavik.Windows.Controls;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Data.Internal;
  using Lanlavik.Windows.Data.PropertyDescription;
  using Lanlavik.Windows.Data.ViewModels;
  using Lanlavik.Windows.Host;
  using Lanlavik.Windows.Input;
  using Lanlavik.GC.Common;
  using Lanlavik.CFGIP.General.Tiers;
  using Lanlavik.GC.Common.Droits;
  using Lanlavik.GC.GestionCom.Mail;
  using Lanlavik.GC.GestionCom.GRC;
  using Lanlavik.Data.Formatters;
  using Lanlavik.GC.GestionCom.UI.Commun.Stockages;
  using Lanlavik.ServiceModel;
  using Lanlavik.Progiciel.ServiceModel;
  using Lanlavik.CFGIP.General.Tiers.Utilisateurs;

  /// <summary>
  /// GestionCom.Tiers.SaisieContactTiers.ContactTiersUIModule
  /// </summary>
  public class SaisieContactTiersModule : UIListModuleGC<ContactTiersUI, SaisieContactTiers.ContactTiersUIView>
  {
    #region Overrides

    /// <summary>
    /// Déclenchée une fois le module créé complètement
    /// </summary>
    public override void OnInitialized()
    {
      _listeContactLookupHelper = LookupHelper.CreateHelper(this);
      _listeContactLookupHelper.KindId = "GC.GestionCom.ContactModale";
    }
    #endregion

    #region Propriétés

    private IContactTiersModule _moduleOwner;

    /// <summary>
    /// Assistant d'ouverture de la liste des contacts à dupliquer
    /// </summary>
    private LookupHelper _listeContactLookupHelper;

    /// <summary>
    /// Propriété de synchronisation des saisies pour le module maître
    /// </summary>
    public IContactTiersModule ModuleOwner
    {
      get
      {
        return this._moduleOwner;
      }

      set
      {
        this._moduleOwner = value;
      }
    }

    /// <summary>
    /// Accesseur du gestionnaire du module
    /// </summary>
    protected override IHandlersRepository ParentHandlersRepository
    {
      get
      {
        return this.ModuleOwner as IHandlersRepository;
      }
    }
    #endregion

    /// <summary>
    /// Initialisation de la fenêtre de saisie des contacts.
    /// </summary>
    public SaisieContactTiersModule()
    {
      // Handler pour le chargement de la liste des contacts associés au tiers.
      this.Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_LoadExecuted);

      this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);

      CurrentItemsProperty.PreviewDeleteItems += new EventHandler<PreviewDeleteItemsEventArgs<SaisieContactTiers.ContactTiersUIView>>(this.CurrentItemsProperty_PreviewDeleteItems);
      CurrentItemsProperty.AddItem += new EventHandler<AddItemEventArgs<SaisieContactTiers.ContactTiersUIView>>(this.CurrentItemsProperty_AddItem);
      SaisieContactTiers.ContactTiersUIView.ContactTiersUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ContactTiersUI, SaisieContactTiers.ContactTiersUIView>>(this.ContactTiersUIViewInstance_Initialized);

      CoordonneesView.TelephoneFixeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(this.TelephoneFixeProperty_Changed);
      CoordonneesView.TelephonePortableProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(this.TelephonePortableProperty_Changed);
      CoordonneesView.TelephoneFaxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(this.TelephoneFaxProperty_Changed);
      CoordonneesView.EmailProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(this.EmailProperty_Changed);

      ContactTiersView.ContactTiersViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ContactTiers, ContactTiersView>>(this.ContactTiersViewInstance_SetDefaultValues);

      // Trie par défaut
      // On ajoute le tri sur le nom prénom car il n y a pas de typeTiers pour ordonner le retour de la liste des contacts.
      this.CurrentItems.SortDescriptions.Add(new SortDescription("PrenomNom", ListSortDirection.Ascending));

      if (SaisieContactTiers.ContactTiersGCView.ResponsableFacturationProperty != null)
      {
        SaisieContactTiers.ContactTiersGCView.ResponsableFacturationProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView, bool?>>(this.ResponsableFacturationProperty_Changing);
      }

      if (SaisieContactTiers.ContactTiersGCView.ResponsableLivraisonProperty != null)
      {
        SaisieContactTiers.ContactTiersGCView.ResponsableLivraisonProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView, bool?>>(this.ResponsableLivraisonProperty_Changing);
      }

      SaisieContactTiers.ContactTiersGCView.ContactTiersGCViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView>>(this.ContactTiersGCViewInstance_SetDefaultValues);
    }

    /// <summary>
    /// Evènement déclenché quand on initialise les valeurs d'un nouveau Contact Tiers. Permet de masquer et afficher les onglets du module.
    /// </summary>
    /// <param name="sender">Objet qui a déclenché l'évènement.</param>
    /// <param name="e">Paramètres de l'évènement</param>
    private void ContactTiersUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ContactTiersUI, SaisieContactTiers.ContactTiersUIView> e)
    {
      // La liste n'affiche pas les contacts inutilisables par défaut.
      this.AffichageContactsInutilisables = false;

      // On affiche le menu du tiers par défaut.
      this.ContextMenuVisibilty = Visibility.Visible;
    }

    /// <summary>
    /// Initialisation du module.
    /// </summary>
    /// <param name="moduleOwner">Module parent</param>
    public void InitialiserModule(IContactTiersModule moduleOwner)
    {
      this._moduleOwner = moduleOwner;
    }

    /// <summary>
    /// Evenement déclenché lorsque la valeur de ResponsableLivraison est en cours de changement.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient le nouvelle valeur proposée.</param>
    private void ResponsableLivraisonProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView, bool?> e)
    {
      // Only a true proposal is acted on: at most one contact keeps the flag, so clearing the
      // first current holder and returning is enough. ProposedValue.Value assumes the proposal is
      // never null.
      if (e.ProposedValue.Value)
      {
        foreach (SaisieContactTiers.ContactTiersUIView contactTiers in this.CurrentItems)
        {
          if (contactTiers.ContactTiers != null && contactTiers.ContactTiers.ResponsableLivraison.HasValue && contactTiers.ContactTiers.ResponsableLivraison.Value)
          {
            // The holder may not be in edit, so BeginEdit/EndEdit wrap the change to have it
            // recorded as a modification and saved.
            contactTiers.ContactTiers.BeginEdit();
            contactTiers.ContactTiers.ResponsableLivraison = false;
            contactTiers.ContactTiers.EndEdit();
            return;
          }
        }
      }
    }

    /// <summary>
    /// Evenement déclenché lorsque la valeur de ResponsableFacturation est en cours de changement.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient le nouvelle valeur proposée.</param>
    private void ResponsableFacturationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView, bool?> e)
    {
      // Same rule as for delivery: at most one contact is billing manager, so the first current
      // holder is cleared and the loop stops. Setting false or null does nothing.
      if (e.ProposedValue.Value)
      {
        foreach (SaisieContactTiers.ContactTiersUIView contactTiers in this.CurrentItems)
        {
          if (contactTiers.ContactTiers != null && contactTiers.ContactTiers.ResponsableFacturation.HasValue && contactTiers.ContactTiers.ResponsableFacturation.Value)
          {
            contactTiers.ContactTiers.BeginEdit();
            contactTiers.ContactTiers.ResponsableFacturation = false;
            contactTiers.ContactTiers.EndEdit();
            return;
          }
        }
      }
    }

    /// <summary>
    /// Entité associée au tiers dispatché par le module ContactTiersModule
    /// </summary>
    public IContactTiers ContactTiers { get; set; }

    /// <summary>
    /// Evenement déclenché lorsque les valeurs par défaut d'un nouveau Contact Tiers GC sont initialisées.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la nouvelle entité.</param>
    private void ContactTiersGCViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ContactTiersGC, SaisieContactTiers.ContactTiersGCView> e)
    {
      // New contacts are bound to the owner's tiers; with no owner TiersId is Guid.Empty.
      e.NewEntity.ContactTiersCFGIP.TiersId = this.TiersId;
    }

    /// <summary>
    /// Evenement déclenché lorsque les valeurs par défaut d'un nouveau Contact Tiers sont initialisées.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la nouvelle entité.</param>
    private void ContactTiersViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ContactTiers, ContactTiersView> e)
    {
      e.NewEntity.TiersId = this.TiersId;
    }

    /// <summary>
    /// Etat d'affichage des contacts inutilisables associé au tiers dispatché par le module ContactTiersModule.
    /// </summary>
    private bool AffichageContactsInutilisables { get; set; }

    /// <summary>
    /// Evènement déclenché lorsque la valeur email du module est changée.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient l'email saisie.</param>
    private void EmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
    {
      bool mailTrouve = false;
      // The default e-mail entry takes the new address, even when blank; a new entry is added only
      // when no default exists and the value is not blank.
      foreach (EmailView email in this.CurrentItems.CurrentItem.ContactTiers.Emails)
      {
        if (email.Defaut.HasValue && email.Defaut.Value)
        {
          email.SetValueWithoutEdit(EmailView.AdresseProperty, e.CurrentValue);
          mailTrouve = true;
          break;
        }
      }

      if (!mailTrouve && !StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
      {
        var emailUi = new Email { Id = Guid.NewGuid(), Adresse = e.CurrentValue, Defaut = true };
        this.CurrentItems.CurrentItem.Entity.ContactTiers.Emails.Add(emailUi);
      }
    }

    /// <summary>
    /// Evènement déclenché quand la valeur télécopie du module est changée.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la valeur du numéro de télécopie.</param>
    private void TelephoneFaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
    {
      bool numeroTrouve = false;
      foreach (TelephoneView telephone in this.CurrentItems.CurrentItem.ContactTiers.Telephones)
      {
        if (telephone.DefautFax.HasValue && telephone.DefautFax.Value)
        {
          // Si le numéro de télécopie est vide, on recherche au préalable si le numéro est également utilisé comme un mobile ou un fixe.
          if (StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
          {
            if ((telephone.DefautMobile.HasValue && telephone.DefautMobile.Value) || (telephone.DefautFixe.HasValue && telephone.DefautFixe.Value))
            {
              // Supprime uniquement le flag de télécopie car le numéro est utilisé également à d'autres fins.
              telephone.SetValueWithoutEdit(TelephoneView.DefautFaxProperty, false);
            }
            else
            {
              // Supprimer l'entité télécopie, le numéro n'a plus d'utilité
              this.CurrentItems.CurrentItem.ContactTiers.Telephones.Remove(telephone);
            }

            // Clears the field after the flag is removed or the entry deleted; the return means
            // the lookup for a new entry never runs for an empty value.
            e.EntityView.TelephoneFax = null;
            return;
          }

          // The same phone entry can carry several default flags, so its number is shared: writing
          // it here must also update every other field that shares it.
          telephone.SetValueWithoutEdit(TelephoneView.NumeroProperty, e.CurrentValue);

          numeroTrouve = true;

          // DefautMobile.Value and DefautFixe.Value below are read without HasValue; a null flag
          // on the matched phone would throw here.
          if (telephone.DefautMobile.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephonePortable = e.CurrentValue;
          }

          if (telephone.DefautFixe.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephoneFixe = e.CurrentValue;
          }

          break;
        }
      }

      // Si le numéro n'a pas été trouvé, on ajoute le numéro à la liste des TelephoneView.
      if (!numeroTrouve && !StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
      {
        var telephoneUi = new Telephone { Id = Guid.NewGuid(), Numero = e.CurrentValue, DefautFax = true };

        // On charge si besoin les types de télephone.
        BusinessResult<IEnumerable<TypeTelephone>> brTypesTelephone = this.InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe();
        if (this.CheckBusinessResult(brTypesTelephone))
        {
          // The type is matched by its localized label; if the service fails or no label matches,
          // the phone is added with no type rather than being refused.
          TypeTelephone typeTelephone = ObtenirTypeFixeParDefaut(brTypesTelephone.Value, "GestionCom.Tiers.TypeTelephoneSysteme.FaxProfessionnel");
          if (typeTelephone != null)
          {
            telephoneUi.TypeTelephoneId = typeTelephone.Id;
          }
        }

        this.CurrentItems.CurrentItem.Entity.ContactTiers.Telephones.Add(telephoneUi);
      }
    }

    /// <summary>
    /// Evènement déclenché quand la valeur téléphone portable du module est changée.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la valeur du numéro de téléphone portable.</param>
    private void TelephonePortableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
    {
      bool numeroTrouve = false;
      foreach (TelephoneView telephone in this.CurrentItems.CurrentItem.ContactTiers.Telephones)
      {
        if (telephone.DefautMobile.HasValue && telephone.DefautMobile.Value)
        {
          // Si le numéro de portable est vide, on recherche au préalable si le numéro est également utilisé comme un fixe ou une télécopie.
          if (StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
          {
            if ((telephone.DefautFixe.HasValue && telephone.DefautFixe.Value) || (telephone.DefautFax.HasValue && telephone.DefautFax.Value))
            {
              // Supprime uniquement le flag de portable car le numéro est utilisé également à d'autres fins.
              telephone.SetValueWithoutEdit(TelephoneView.DefautMobileProperty, false);
            }
            else
            {
              // Supprimer l'entité téléphone, le numéro n'a plus d'utilité
              this.CurrentItems.CurrentItem.ContactTiers.Telephones.Remove(telephone);
            }

            e.EntityView.TelephonePortable = null;
            return;
          }

          telephone.SetValueWithoutEdit(TelephoneView.NumeroProperty, e.CurrentValue);

          numeroTrouve = true;

          // Mirror of the fax handler: a shared entry pushes the new mobile number into the fixed
          // and fax fields too. Those Values are read without HasValue.
          if (telephone.DefautFixe.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephoneFixe = e.CurrentValue;
          }

          if (telephone.DefautFax.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephoneFax = e.CurrentValue;
          }

          break;
        }
      }

      // Si le numéro n'a pas été trouvé, on ajoute le numéro à la liste des TelephoneView.
      if (!numeroTrouve && !StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
      {
        var telephoneUi = new Telephone { Id = Guid.NewGuid(), Numero = e.CurrentValue, DefautMobile = true };

        // On charge si besoin les types de télephone.
        BusinessResult<IEnumerable<TypeTelephone>> brTypesTelephone = this.InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe();
        if (this.CheckBusinessResult(brTypesTelephone))
        {
          TypeTelephone typeTelephone = ObtenirTypeFixeParDefaut(brTypesTelephone.Value, "GestionCom.Tiers.TypeTelephoneSysteme.Mobile");
          if (typeTelephone != null)
          {
            telephoneUi.TypeTelephoneId = typeTelephone.Id;
          }
        }

        this.CurrentItems.CurrentItem.Entity.ContactTiers.Telephones.Add(telephoneUi);
      }
    }

    /// <summary>
    /// Evènement déclenché quand la valeur téléphone fixe du module est changée.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la valeur du numéro de téléphone fixe.</param>
    private void TelephoneFixeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
    {
      bool numeroTrouve = false;
      foreach (TelephoneView telephone in this.CurrentItems.CurrentItem.ContactTiers.Telephones)
      {
        if (telephone.DefautFixe.HasValue && telephone.DefautFixe.Value)
        {
          // Si le numéro de fixe est vide, on recherche au préalable si le numéro est également utilisé comme un mobile ou un fax.
          if (StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
          {
            if ((telephone.DefautMobile.HasValue && telephone.DefautMobile.Value) || (telephone.DefautFax.HasValue && telephone.DefautFax.Value))
            {
              // Supprime uniquement le flag de fixe car le numéro est utilisé également à d'autres fins.
              telephone.SetValueWithoutEdit(TelephoneView.DefautFixeProperty, false);
            }
            else
            {
              // Supprimer l'entité téléphone, le numéro n'a plus d'utilité
              this.CurrentItems.CurrentItem.ContactTiers.Telephones.Remove(telephone);
            }

            e.EntityView.TelephoneFixe = null;
            return;
          }

          telephone.SetValueWithoutEdit(TelephoneView.NumeroProperty, e.CurrentValue);

          numeroTrouve = true;

          // Mirror of the fax handler: a shared entry pushes the new fixed number into the mobile
          // and fax fields too.
          if (telephone.DefautMobile.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephonePortable = e.CurrentValue;
          }

          if (telephone.DefautFax.Value)
          {
            // Si la contact n'est pas en cours de modification, on le met en mode 'EditState.Editing'.
            if (!e.EntityView.IsEditing)
            {
              e.EntityView.BeginEdit();
            }

            e.EntityView.TelephoneFax = e.CurrentValue;
          }

          break;
        }
      }

      // Si le numéro n'a pas été trouvé, on ajoute le numéro à la liste des TelephoneView.
      if (!numeroTrouve && !StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue))
      {
        var telephoneUi = new Telephone { Id = Guid.NewGuid(), Numero = e.CurrentValue, DefautFixe = true };

        // On charge si besoin les types de télephone.
        BusinessResult<IEnumerable<TypeTelephone>> brTypesTelephone = this.InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe();
        if (this.CheckBusinessResult(brTypesTelephone))
        {
          TypeTelephone typeTelephone = ObtenirTypeFixeParDefaut(brTypesTelephone.Value, "GestionCom.Tiers.TypeTelephoneSysteme.Professionnel");
          if (typeTelephone != null)
          {
            telephoneUi.TypeTelephoneId = typeTelephone.Id;
          }
        }

        this.CurrentItems.CurrentItem.Entity.ContactTiers.Telephones.Add(telephoneUi);
      }
    }

    /// <summary>
    /// Retourne le type de téléphone par défaut parmi les types de téléphone.
    /// </summary>
    /// <param name="typesTelephone">Liste des types de téléphone possibles.</param>
    /// <param name="libelleTypeTelephone">Libellé du type de téléphone par défaut recherché.</param>
    /// <returns>Le type de téléphone par défaut.</returns>
    private static TypeTelephone ObtenirTypeFixeParDefaut(IEnumerable<TypeTelephone> typesTelephone, string libelleTypeTelephone)
    {
      string libelle = ApplicationResources.Instance.GetString(libelleTypeTelephone);
      // Compares against the translated resource text, ignoring case, so the match depends on the
      // current language; with no match it returns null.
      return typesTelephone.FirstOrDefault(type => string.Equals(type.Libelle, libelle, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Retourne la fonctionnalité de création
    /// </summary>
    public override string CodeFonctionnaliteCreation
    {
      get
      {
        // Right codes depend on the tiers type, and for a supplier on whether the purchase option
        // is active; any other type gives an empty code.
        if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.OrdinalIgnoreCase))
        {
          return IdentifiantsFonctionnalites.General.ClientsContactCreation;
        }
        else if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersFournisseur, StringComparison.OrdinalIgnoreCase))
        {
          if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive)
          {
            return IdentifiantsFonctionnalites.Achats.FournisseurContactCreation;
          }
          else
          {
            return IdentifiantsFonctionnalites.General.ParametreTiersFournisseurContactCreation;
          }
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Retourne la fonctionnalité de modification
    /// </summary>
    public override string CodeFonctionnaliteModification
    {
      get
      {
        if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.OrdinalIgnoreCase))
        {
          return IdentifiantsFonctionnalites.General.ClientsContactModification;
        }
        else if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersFournisseur, StringComparison.OrdinalIgnoreCase))
        {
          if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive)
          {
            return IdentifiantsFonctionnalites.Achats.FournisseurContactModification;
          }
          else
          {
            return IdentifiantsFonctionnalites.General.ParametreTiersFournisseurContactModification;
          }
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Retourne la fonctionnalité de suppression
    /// </summary>
    public override string CodeFonctionnaliteSuppression
    {
      get
      {
        if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.OrdinalIgnoreCase))
        {
          return IdentifiantsFonctionnalites.General.ClientsContactSuppression;
        }
        else if (string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersFournisseur, StringComparison.OrdinalIgnoreCase))
        {
          if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive)
          {
            return IdentifiantsFonctionnalites.Achats.FournisseurContactSuppression;
          }
          else
          {
            return IdentifiantsFonctionnalites.General.ParametreTiersFournisseurContactSuppression;
          }
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Retourne le type de tiers C ou F
    /// </summary>
    public string TypeTiers
    {
      get
      {
        // Until InitialiserModule or ModuleOwner gives an owner, the type is empty and every C/F
        // test fails.
        if (this._moduleOwner == null)
        {
          return string.Empty;
        }

        return this._moduleOwner.TypeTiersPourContact;
      }
    }

    /// <summary>
    /// Retourne l'identifiant du tiers
    /// </summary>
    public Guid TiersId
    {
      get
      {
        if (this._moduleOwner == null)
        {
          return Guid.Empty;
        }

        return this._moduleOwner.TiersId;
      }
    }

    /// <summary>
    /// Permet de savoir si la liste des contacts de ce tiers a déjà été chargée.
    /// </summary>
    public bool ListeContactsChargee
    {
      get
      {
        return this._listeContactsChargee;
      }

      set
      {
        this._listeContactsChargee = value;
      }
    }

    private bool _listeContactsChargee;

    /// <summary>
    /// Visibilté du menu contextuel
    /// </summary>
    public Visibility ContextMenuVisibilty
    {
      get
      {
        return this.GetValue(ContextMenuVisibiltyProperty);
      }

      set
      {
        this.SetValue(ContextMenuVisibiltyProperty, value);
      }
    }

    /// <summary>
    /// Evénement déclenché lors de l'édition des contacts Tiers
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient la liste des contacts Tiers en cours de suppression.</param>
    private void CurrentItemsProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<SaisieContactTiers.ContactTiersUIView> e)
    {
      BusinessResult br = new BusinessResult();

      foreach (SaisieContactTiers.ContactTiersUIView cont in e.DeleteItems)
      {
        // Appel de la méthode de vérification du caractère supprimable de la fiche contact.
        BusinessResult<bool> contactSupprimable = ServiceProviderHelper<IContactService>.Instance.EstContactSupprimable(
                cont.ContactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId);
        br.Merge(contactSupprimable);

        if (!this.CheckBusinessResult(br))
        {
          return;
        }

        if (!contactSupprimable.Value)
        {
          // L'annulation de la suppression se fera dans le module principal (appel de la méthode dans la begin d'enregistrement)
          e.Handled = true;

          // Choix de l'utilisateur d'inutiliser ou non le contact.
          if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieContactTiersForm.ContactNonSupprimable"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
          {
            cont.EstInutilisable = true;
          }
        }
      }
    }

    /// <summary>
    /// Evenement déclenché à l'ajout d'un contact dans la liste.
    /// </summary>
    /// <param name="sender">Module courant.</param>
    /// <param name="e">Contient le contact en cours d'ajout.</param>
    private void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<SaisieContactTiers.ContactTiersUIView> e)
    {
      // Repositionner le focus sur le champ NomContact
      this._moduleOwner.MettreFocusSurNomContact();
    }

    /// <summary>
    /// Méthode permettant de passer en mode ajout d'un contact.
    /// </summary>
    /// <param name="currentItems">Annuaire des contacts.</param>
    public static void PasserEnModeAjout(ListView<SaisieContactTiers.ContactTiersUIView> currentItems)
    {
      Requires.NotNull(currentItems, "currentItems");

      currentItems.AddDispatched();
    }

    /// <summary>
    /// Évènement qui permet le chargement en ligne.
    /// </summary>
    /// <param name="sender">Objet qui a déclenché l'evenement.</param>
    /// <param name="e">Paramètre de l'évènement.</param>
    private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
    {
      // Chargement initial de la liste des contacts associés au tiers depuis la base de données.
      ContactLookupFilter contactFilter = new ContactLookupFilter();
      contactFilter.FiltreContactInutilisable = FiltreContactInutilisableEnum.AucunFiltre;

      ContactsTiersChargerParameters parametres = new ContactsTiersChargerParameters();
      parametres.TiersId = this.TiersId;
      parametres.Filtre = contactFilter;

      ContactsTiersChargerStreamResponse response = ServiceProviderHelper<IContactStreamingService>.Instance.ChargerContactsStreaming(parametres);

      BusinessResult br = new BusinessResult();
      br.Merge(response.Br);
      if (!this.CheckBusinessResult(br))
      {
        return;
      }

      DataContractSerializer serializer = new DataContractSerializer(typeof(List<ContactTiersGC>));
      // The response stream holds a serialized List<ContactTiersGC>; the type given to the
      // serializer must match what the service writes.
      List<ContactTiersGC> listeContacts = (List<ContactTiersGC>)serializer.ReadObject(response.Stream);
      if (listeContacts != null)
      {
        this.CurrentEntities.LoadFrom(listeContacts.ListeContactTiersVersListeContactTiersUI());
      }

      // S'il y a pas de contact on met la ligne d'insertion.
      if (this.CurrentEntities.Count == 0)
      {
        PasserEnModeAjout(this.CurrentItems);
        this._moduleOwner.MettreFocusSurNomContact();
      }

      e.Success = true;

      this.ListeContactsChargee = true;
    }

    /// <summary>
    /// Evènement qui permet la sauvegarde des modifications.
    /// </summary>
    /// <param name="sender">Objet qui a déclenché l'evenement.</param>
    /// <param name="e">Paramètre de l'évènement.</param>
    private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
    {
      Wait.EnableWaitStatus();

      try
      {
        // Libellé de la barre de progression lors de la sauvegarde en ligne des commentaires.
        string libelleEnregistrement = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieContactTiersForm.EnregistrementCommentaires");

        // Ouverture de la barre de progression.
        Wait.DefaultWaitService.Start(WaitDialogMode.Determinate, WaitOptions.HideViewMode, this.ModifiedEntities.Count + this.DeletedEntities.Count + this.AddedEntities.Count, libelleEnregistrement, libelleEnregistrement);
        
        StreamListesContacts listeParamAEnvoyer = new StreamListesContacts();
        
        // On envoi les différentes entités à enregistrer/modifier/supprimer.
        listeParamAEnvoyer.ListeContactsAjoutes.AddRange(this.AddedEntities.ToList().ListeContactTiersUIVersListeContactTiers());
        listeParamAEnvoyer.ListeContactsModifies.AddRange(this.ModifiedEntities.ToList().ListeContactTiersUIVersListeContactTiers());
        listeParamAEnvoyer.ListeContactsSupprimes.AddRange(this.DeletedEntities.ToList().ListeContactTiersUIVersListeContactTiers());

        ContactsTiersSauverStreamParameters parametres = new ContactsTiersSauverStreamParameters();
        // The stream is disposed when the using block ends, so the service call must read it
        // entirely within that block.
        using (MemoryStream stream = new MemoryStream())
        {
          DataContractSerializer serializer = new DataContractSerializer(typeof(StreamListesContacts));
          serializer.WriteObject(stream, listeParamAEnvoyer);
          // Rewinds after writing so the service reads the stream from its start.
          stream.Position = 0;
          parametres.InStream = stream;
          ServiceProviderHelper<IContactStreamingService>.Instance.SauverContactsStreaming(parametres);
        }
      }
      finally
      {
        // Fermeture de la barre de progression.
        Wait.DefaultWaitService.Stop();
        Wait.DisableWaitStatus();
      }

      // Invalide la liste des contacts utilisée par le module parent.
      this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ContactListeUIService.InvaliderListe();
    }

    /// <summary>
    /// Gère l'affichage des contacts inutilisables.
    /// </summary>
    /// <value>Commande d'affichage des contacts inutilisables.</value>
    public ViewCommand AfficherContactsInutilisablesCommand
    {
      get { return this.GetValue(AfficherContactsInutilisablesCommandProperty); }
    }

    /// <summary>
    /// Description de la commande permettant dafficher les contacts inutilisables
    /// </summary>
    /// <param name="sender">L'objet executant la commande</param>
    /// <param name="e">Element de décription  de la commande</param>
    private static void AfficherContactsInutilisablesCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieContactTiersModule> e)
    {
      // Can be run once only: after use the command stays off until the Initialized handler resets
      // the flag.
      e.CanExecute = !e.EntityView.AffichageContactsInutilisables;
    }

    /// <summary>
    /// Execution de la commande permettant d'afficher les contacts inutilisables.
    /// </summary>
    /// <param name="sender">L'objet exécutant la commande</param>
    /// <param name="e">Elément de description de la commande</param>
    private static void AfficherContactsInutilisablesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      MessageBoxResult msgBoxResult = MessageBoxResult.OK;

      // Asks for confirmation only for an edit in progress on an existing contact; a creation goes
      // straight to saving.
      if (e.EntityView.IsEditing && e.EntityView.EditState != EditState.Creating)
      {
        // Message de confirmation d'enregistrement.
        msgBoxResult = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieContactTiersForm.QuestionEnregistrement"), MessageBoxButton.OKCancel);
      }

      if (msgBoxResult == MessageBoxResult.OK)
      {
        // Enregistre les contacts en cours de saisie (evite les doublons de contact).
        if (e.EntityView.IsRecordable)
        {
          e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
        }

        BusinessResult br = new BusinessResult();

        // Charge la liste de tous les contacts pour les afficher.
        ContactLookupFilter contactFilter = new ContactLookupFilter();
        contactFilter.FiltreContactInutilisable = FiltreContactInutilisableEnum.RecupInutilisable;

        ContactsTiersChargerParameters parametres = new ContactsTiersChargerParameters();
        parametres.TiersId = e.EntityView.TiersId;
        parametres.Filtre = contactFilter;

        ContactsTiersChargerStreamResponse response = ServiceProviderHelper<IContactStreamingService>.Instance.ChargerContactsStreaming(parametres);

        br.Merge(response.Br);

        if (!e.EntityView.CheckBusinessResult(br))
        {
          return;
        }

        DataContractSerializer serializer = new DataContractSerializer(typeof(List<ContactTiersGC>));
        List<ContactTiersGC> listeContacts = (List<ContactTiersGC>)serializer.ReadObject(response.Stream);

        // Adds the fetched contacts to the rows already shown instead of replacing them, and hides
        // the menu since the list is now in its extended mode.
        e.EntityView.CurrentItems.AddRangeEntity(listeContacts.ListeContactTiersVersListeContactTiersUI());

        // On cache le menu contextuel du module.
        e.EntityView.ContextMenuVisibilty = Visibility.Collapsed;
        e.EntityView.AffichageContactsInutilisables = true;
      }
    }

    /// <summary>
    /// Gère l'affichage des numéros de téléphone multiples (fixe, portable, fax).
    /// </summary>
    /// <value>Commande d'ouverture de la fenêtre de saisie des numéros de téléphone.</value>
    public ViewCommand OuvrirSaisieNumerosCommand
    {
      get { return this.GetValue(OuvrirSaisieNumerosCommandProperty); }
    }

    /// <summary>
    /// Execution de la commande permettant l'ouverture de la saisie des Numéros de téléphone
    /// </summary>
    /// <param name="sender">L'objet executant la commande</param>
    /// <param name="e">Element de décription  de la commande</param>
    private static void OuvrirSaisieNumerosCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      // Pushes the focused field into its source so the dialog sees the value being typed.
      BindingHelper.UpdateSourceFromFocusedElement();

      // Télécopie | Telephone Fixe | Télephone Portable
      List<TelephoneUI> listNumTelephone = TelephoneUITransformation.ListeTelephoneVersListeTelephoneUI(e.EntityView.CurrentItems.CurrentItem.Entity.ContactTiers.Telephones);
      if (UIFormProxy<SaisieNumerosContactFormProxy>.Instance.ShowDialog(listNumTelephone, DialogHostButton.YesNo) == DialogResult.Yes)
      {
        if (!e.EntityView.CurrentItems.CurrentItem.ContactTiers.Telephones.IsEditing)
        {
          e.EntityView.CurrentItems.CurrentItem.ContactTiers.Telephones.BeginEdit();
        }

        if (e.EntityView.CurrentItems.CurrentItem.ContactTiers.Telephones.Count > 0)
        {
          // The dialog result replaces the whole list; the Fax, Fixe and Portable fields then take
          // the first number with each default flag, or null if none.
          e.EntityView.CurrentItems.CurrentItem.ContactTiers.Telephones.Clear();
        }

        e.EntityView.CurrentItems.CurrentItem.ContactTiers.Telephones.AddRangeEntity(listNumTelephone.ListeTelephoneUIVersListeTelephone());

        if (!e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.IsEditing)
        {
          e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.BeginEdit();
        }

        // Converts the list again for each field; each pass yields the same numbers.
        e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax =
          listNumTelephone.ListeTelephoneUIVersListeTelephone().Where(telephone => telephone.DefautFax).Select(telephone => telephone.Numero).FirstOrDefault();

        e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe =
          listNumTelephone.ListeTelephoneUIVersListeTelephone().Where(telephone => telephone.DefautFixe).Select(telephone => telephone.Numero).FirstOrDefault();

        e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable =
          listNumTelephone.ListeTelephoneUIVersListeTelephone().Where(telephone => telephone.DefautMobile).Select(telephone => telephone.Numero).FirstOrDefault();
      }
    }

    /// <summary>
    /// Représente l'instance de la commande d'ouverture de la fenêtre de saisie des emails.
    /// </summary>
    /// <value>Commande d'ouverture de la fenêtre de saisie des emails.</value>
    public ViewCommand OuvrirSaisieEmailsCommand
    {
      get { return this.GetValue(OuvrirSaisieEmailsCommandProperty); }
    }

    /// <summary>
    /// Execution de la commande permettant l'ouverture de la saisie des Emails
    /// </summary>
    /// <param name="sender">L'objet executant la commande</param>
    /// <param name="e">Element de décription  de la commande</param>
    private static void OuvrirSaisieEmailsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      BindingHelper.UpdateSourceFromFocusedElement();

      List<EmailUI> listMail = EmailUITransformation.ListeEmailVersListeEmailUI(e.EntityView.CurrentItems.CurrentItem.Entity.ContactTiers.Emails);
      if (UIFormProxy<SaisieEmailsContactFormProxy>.Instance.ShowDialog(listMail, DialogHostButton.YesNo) == DialogResult.Yes)
      {
        // Same replacement as for phones: the list is rebuilt and Email takes the first default
        // address, or null.
        if (e.EntityView.CurrentItems.CurrentItem.ContactTiers.Emails.Count > 0)
        {
          e.EntityView.CurrentItems.CurrentItem.ContactTiers.Emails.Clear();
        }

        e.EntityView.CurrentItems.CurrentItem.ContactTiers.Emails.AddRangeEntity(listMail.ListeEmailUIVersListeEmail());

        if (!e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.IsEditing)
        {
          e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.BeginEdit();
        }

        e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.Contact.Coordonnees.Email =
          listMail.ListeEmailUIVersListeEmail().Where(email => email.Defaut).Select(email => email.Adresse).FirstOrDefault();
      }
    }

    /// <summary>
    /// Gère le clic sur le bouton Dupliquer un contact.
    /// </summary>
    /// <value>Commande de lancement de la duplication d'un contact.</value>
    public ViewCommand DuplicationContactCommand
    {
      get
      {
        return this.GetValue(DuplicationContactCommandProperty);
      }
    }

    /// <summary>
    /// Execution de la commande de duplication d'un contact
    /// </summary>
    /// <param name="sender">L'objet executant la commande</param>
    /// <param name="e">Element de décription  de la commande</param>
    private static void DuplicationContactCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      // Duplication only continues once pending changes are saved; a failed save stops it.
      if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
      {
        IList<Guid> result = null;
        // The cast assumes Show returns a List<Guid> or null; only the first selected contact is
        // copied.
        result = (List<Guid>)e.EntityView._listeContactLookupHelper.Show();

        if (!result.IsNullOrEmpty())
        {
          BusinessResult<ContactTiersGC> br = DupliquerContactTiersGC(result.First(), e.EntityView.TiersId);

          if (e.EntityView.CheckBusinessResult(br))
          {
            // On met le checkbox doublon à false s'il y est à true.
            // Si l'utilisateur veut ajouter les informations de doublon, il devra le sélectionner sur la fiche.
            if (br.Value.ResponsableFacturation)
            {
              br.Value.ResponsableFacturation = false;
            }

            if (br.Value.ResponsableLivraison)
            {
              br.Value.ResponsableLivraison = false;
            }

            e.EntityView.CurrentItems.AddEntity(br.Value.ContactTiersVersContactTiersUI());
          }
        }
      }
    }

    /// <summary>
    /// Charge un contact tiers à partir de son identifiant et modifie les informations pour insérer un nouvel contact dans la base de données
    /// </summary>
    /// <param name="tiersADupliquerId">Id du contact à récupérer</param>
    /// <param name="tiersId">Id du tiers courant</param>
    /// <returns>Le contact tiers qui sera dupliqué.</returns>
    private static BusinessResult<ContactTiersGC> DupliquerContactTiersGC(Guid tiersADupliquerId, Guid tiersId)
    {
      BusinessResult<ContactTiersGC> brChargerDataTiersAdupliquer = ServiceProviderHelper<IContactService>.Instance.ChargerContactSansLienClient(tiersADupliquerId);

      if (brChargerDataTiersAdupliquer.IsSuccess)
      {
        // The copy gets fresh ids everywhere (contact, address, details, phones, e-mails) so
        // saving inserts new rows instead of updating the source. PersonnePhysiqueTiersId and
        // Contact.Id reuse the new contact id.
        brChargerDataTiersAdupliquer.Value.Id = Guid.NewGuid();
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.PersonnePhysiqueTiersId = brChargerDataTiersAdupliquer.Value.Id;
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Actif = true;
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Contact.Id = brChargerDataTiersAdupliquer.Value.Id;
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Contact.Description.DateDescription = DateTime.Now.Date;
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Contact.Description.PersonnePhysiqueId = brChargerDataTiersAdupliquer.Value.Id;
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Contact.Description.Adresse.Id = Guid.NewGuid();
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.Contact.Coordonnees.Id = Guid.NewGuid();
        // Links the copy to the current tiers rather than the source contact's one, and makes it
        // active.
        brChargerDataTiersAdupliquer.Value.ContactTiersCFGIP.TiersId = tiersId;

        // Met à jour l'ensemble des ids des sous-entités (téléphones et emails).
        foreach (Telephone telephone in brChargerDataTiersAdupliquer.Value.Telephones)
        {
          telephone.Id = Guid.NewGuid();
        }

        foreach (Email email in brChargerDataTiersAdupliquer.Value.Emails)
        {
          email.Id = Guid.NewGuid();
        }
      }

      return brChargerDataTiersAdupliquer;
    }

    /// <summary>
    /// Gère la création dun RDV GRC depuis les contacts
    /// </summary>
    /// <value>Commande de création dun RDV GRC.</value>
    public ViewCommand CreerRendezVousCommand
    {
      get
      {
        return this.GetValue(CreerRendezVousCommandProperty);
      }
    }

    /// <summary>
    /// Exécution de la commande de création de RDV GRC.
    /// </summary>
    /// <param name="sender">L'objet exécutant la commande.</param>
    /// <param name="e">Eléments de description de la commande.</param>
    private static void CreerRendezVousCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      ConteneurDonneesGRC objPourFormGRC = new ConteneurDonneesGRC();

      // Ordinal, case-sensitive comparison, unlike the right codes; an unmatched type leaves
      // TypeTiers unset.
      if (string.Equals(e.EntityView.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.Ordinal))
      {
        // TypeTiers Client
        objPourFormGRC.TypeTiers = TypeTiersEnum.Client;
      }
      else if (string.Equals(e.EntityView.TypeTiers, TiersCst.TypeTiers.TypeTiersFournisseur, StringComparison.Ordinal))
      {
        // TypeTiers Fournisseur
        objPourFormGRC.TypeTiers = TypeTiersEnum.Fournisseur;
      }

      // Nous récupérons le collaborateur associé à l'utilisateur.
      BusinessResult<Guid> brResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

      if (e.EntityView.CheckBusinessResult(brResult))
      {
        objPourFormGRC.ListeCollaId.Add(brResult.Value);
      }

      // Nous récupérons le tiers associé.
      objPourFormGRC.ListeTiersId.Add(e.EntityView.TiersId);

      // Cas où il faudrait aussi ajouter le contact dans la fenêtre RDV GRC
      if (!e.EntityView.CurrentItems.CurrentItem.IsAdding && !e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId.IsNullOrEmpty())
      {
        objPourFormGRC.ListeContactsId.Add(e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId);
      }

      // On ouvre la saisie RDV.
      UIFormProxy<SaisieRendezVousGRCFormProxy>.Instance.ShowDialog(objPourFormGRC, DialogHostButton.YesNo);
    }

    /// <summary>
    /// Gère l'ouverture de la fenêtre de saisie de courrier
    /// </summary>
    /// <value>Commande de l'ouverture de la fenêtre de saisie de courrier.</value>
    public ViewCommand EnvoyerCourrierCommand
    {
      get { return this.GetValue(EnvoyerCourrierCommandProperty); }
    }

    /// <summary>
    /// Execution de la commande d'ouverture de la fenêtre de saisie du courrier.
    /// </summary>
    /// <param name="sender">L'objet executant la commande.</param>
    /// <param name="e">Element de description de la commande.</param>
    private static void EnvoyerCourrierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      // On ferme la fenêtre de saisie de courrier, si elle est ouverte.
      UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.FermerFenetre();

      SaisieCourrierMailingFormProxy.Instance.Show(new InfosOuvertureCourrierMailingUI()
      {
        ListeClientFournisseurIds = new List<Guid>() { e.EntityView.TiersId },
        ContactId = e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId,
        ParamCourrierMailing = string.Equals(e.EntityView.TypeTiers, "C", StringComparison.Ordinal) ? ParamCourrierMailingEnum.Client : ParamCourrierMailingEnum.Fournisseur
      });
    }

    /// <summary>
    /// Gère l'ouverture du formulaire de saisie d'email.
    /// </summary>
    /// <value>Commande d'ouverture du formulaire de saisie d'email.</value>
    public ViewCommand EnvoyerEmailCommand
    {
      get { return this.GetValue(EnvoyerEmailCommandProperty); }
    }

    /// <summary>
    /// Execution de la commande d'ouverture du formulaire de saisie mail.
    /// </summary>
    /// <param name="sender">L'objet executant la commande.</param>
    /// <param name="e">Element de description de la commande.</param>
    private static void EnvoyerEmailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieContactTiersModule> e)
    {
      BusinessResult<Message> brEnvoiMail =
        EnvoiMailHelper.EnvoyerEmailContacts(new List<Guid> { e.EntityView.CurrentItems.CurrentItem.ContactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId },
          e.EntityView.TiersId);

      e.EntityView.CheckBusinessResult(brEnvoiMail);
    }

    /// <summary>
    /// Gère l'affichage de la checkbox devis
    /// </summary>
    /// <value>Visibilité de la checkbox devis.</value>
    public Visibility AffichageCheckBoxDevis
    {
      get
      {
        bool checkboxVisible = InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif && string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.Ordinal);

        return checkboxVisible ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère l'affichage de la checkbox BC
    /// </summary>
    /// <value>Visibilité de la checkbox BC.</value>
    public static Visibility AffichageCheckBoxBonCommande
    {
      get
      {
        return InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère l'affichage de la checkbox reservation
    /// </summary>
    /// <value>Visibilité de la checkbox reservation.</value>
    public Visibility AffichageCheckBoxReservation
    {
      get
      {
        bool checkboxVisible = InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.Ordinal);

        return checkboxVisible ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère l'affichage de la checkbox BL
    /// </summary>
    /// <value>Visibilité de la checkbox BL.</value>
    public static Visibility AffichageCheckBoxBonLivraison
    {
      get
      {
        return InfosDossierUIContext.DefaultContext.PossedeModuleBLActif ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère l'affichage de la checkbox expedition
    /// </summary>
    /// <value>Visibilité de la checkbox expedition.</value>
    public Visibility AffichageCheckBoxExpedition
    {
      get
      {
        bool checkboxVisible = InfosDossierUIContext.DefaultContext.PossedeModuleExpeditionsActif && string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.Ordinal);

        return checkboxVisible ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère l'affichage de la checkbox relance
    /// </summary>
    /// <value>Visibilité de la checkbox relance.</value>
    public Visibility AffichageCheckBoxRelance
    {
      get
      {
        bool checkboxVisible = string.Equals(this.TypeTiers, TiersCst.TypeTiers.TypeTiersClient, StringComparison.Ordinal);

        return checkboxVisible ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gère le type de droit (en lecture ou non) pour la saisie du contact de tiers.
    /// </summary>
    /// <value>Retourne le type de droit pour la saisie du contact de tiers.</value>
    [DependOn("CurrentItems.Count")]
    public RightType DetailSaisieRightType
    {
      get
      {
        // Editing the details is only allowed when the list has at least one row; DependOn
        // reevaluates it as the count changes.
        if (this.CurrentItems != null && this.CurrentItems.Count > 0)
        {
          return RightType.Write;
        }
        else
        {
          return RightType.Read;
        }
      }
    }

    /// <summary>
    /// Propriété d'association du gestionnaire de données avec "SaisieContactTiersDataView"
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.EntityInstanceProperty<SaisieContactTiersModule> SaisieContactTiersModuleInstance = new ViewBase<ListOfEntities<ContactTiersUI>>.EntityInstanceProperty<SaisieContactTiersModule>();

    /// <summary>
    /// Description d'objet, c'est la description du gestionnaire de données associé au gestionnaire
    /// </summary>
    public static ObjectDescription<SaisieContactTiersModule> Description = new ObjectDescription<SaisieContactTiersModule>(ObjectScope.Control);

    /// <summary>
    /// Propriété de liaison avec la gestion de la visibilité du menu
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewValueProperty<SaisieContactTiersModule, Visibility> ContextMenuVisibiltyProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewValueProperty<SaisieContactTiersModule, Visibility>("ContextMenuVisibilty");

    /// <summary>
    /// Propriété associée à la commande d'affichage des contacts inutilisables
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> AfficherContactsInutilisablesCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "AfficherContactsInutilisablesCommand", AfficherContactsInutilisablesCommandProperty_Execute, AfficherContactsInutilisablesCommandProperty_CanExecute);

    /// <summary>
    /// Permet d'associer une commande à l'ouverture de la fenêtre permettant de gérer les numéros de téléphone multiples.
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> OuvrirSaisieNumerosCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "OuvrirSaisieNumerosCommand", OuvrirSaisieNumerosCommandProperty_Execute);

    /// <summary>
    /// Permet d'associer une commande à l'ouverture de la fenêtre permettant de gérer les émails multiples.
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> OuvrirSaisieEmailsCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "OuvrirSaisieEmailsCommand", OuvrirSaisieEmailsCommandProperty_Execute);

    /// <summary>
    /// Permet d'associer une commande à l'appui sur le bouton de duplication d'un contact.
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> DuplicationContactCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "DuplicationContactCommand", DuplicationContactCommandProperty_Execute);

    /// <summary>
    /// Permet d'associer une commande pour la création d'un RDV GRC depuis les contacts
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> CreerRendezVousCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "CreerRendezVousCommand", CreerRendezVousCommandProperty_Execute);

    /// <summary>
    /// Permet d'associer une commande à l'ouverture de la fenêtre Saisie courrier.
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> EnvoyerCourrierCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "EnvoyerCourrierCommand", EnvoyerCourrierCommandProperty_Execute);

    /// <summary>
    /// Permet d'associer une commande à l'ouverture du formulaire pour les mails.
    /// </summary>
    public static readonly ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule> EnvoyerEmailCommandProperty = new ViewBase<ListOfEntities<ContactTiersUI>>.ViewCommandProperty<SaisieContactTiersModule>(
    "EnvoyerEmailCommand", EnvoyerEmailCommandProperty_Execute);
  }
}
