namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	using Stock = Lanlavik.GC.GestionCom.Stock;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.ComponentModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Help;
	using Lanlavik.Windows.Host;
	using Lanlavik.Windows.Providers;
	using Lanlavik.Windows.Resources;
	using Lanlavik.Windows.Forms;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Media;
	using Lanlavik.Windows.Security;
	using Lanlavik.Data;
	using Lanlavik.Rights;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Components;
	using Lanlavik.GC.Common.Lookup;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Tiers;

	public partial class MisesBtView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBt>
	{
        private void ProduitObtenuIdProperty_Changed(
        object sender,
        Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Nullable<System.Guid>> e)
{
      // In commercial product entry, changing the obtained product discards all bottling lines and
      // rebuilds one reason line per configured discrepancy reason, each with no volume.
      if ((e.EntityView.Module as SaisieMisesBtModule).MiseSaisieProduitCommercial)
      {
        // Lines are only reset while editing or when some line already has a product, so an
        // untouched record keeps its lines.
        if (e.EntityView.IsEditing || e.EntityView.Details.Any(d => !Lanlavik.GuidHelper.IsNullOrEmpty(d.ProduitId)))
        {
          e.EntityView.Details.Clear();
          // Called after Clear so the line count is 0, the only case where
          // InitialiserLignesConditionnement adds default lines.
          InitialiserLignesConditionnement(e.EntityView);
          e.EntityView.Ecarts.Clear();
          e.EntityView.Degre = 0;

          Lanlavik.Data.BusinessResult resultatOperation;
          IEnumerable<Lanlavik.GC.ComptaMat.Parametre.MisesBtMotifEcart> listeMisesBtMotifEcarts = e.EntityView.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).MisesBtMotifEcartUIService.DonnerListe(out resultatOperation);
          CheckBusinessResult(resultatOperation);

          foreach (Lanlavik.GC.ComptaMat.Parametre.MisesBtMotifEcart motifEcart in listeMisesBtMotifEcarts)
          {
            MisesBtEcartsView misesBtEcartsView = e.EntityView.Ecarts.Add();
            misesBtEcartsView.BeginEdit();
            misesBtEcartsView.MotifEcartId = motifEcart.Id;
            misesBtEcartsView.EndEdit();
          }
        }
      }
      else
      {
        InitialiserMisesBtDetailsSuiteChangementProduitObtenu(e.EntityView);
      }

 
      // A new obtained product invalidates its vintage and cuvée, which are cleared only when set
      // to avoid needless change notifications.
      if (e.EntityView.ProduitObtenu != null)
      {
        if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.MillesimeObtenuId))
        {
          e.EntityView.MillesimeObtenuId = null;
        }
        if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.CuveeObtenueId))
        {
          e.EntityView.CuveeObtenueId = null;
        }
      }
}

    private static void InitialiserMisesBtDetailsSuiteChangementProduitObtenu(MisesBtView misesBtView)
    {
      foreach (MisesBtDetailsView misesBtDetailsView in misesBtView.Details)
      {
        if (misesBtView.ProduitObtenu != null)
        {
          // Each line is made current before editing, so current-item bindings follow the line
          // being changed.
          misesBtView.Details.MoveCurrentTo(misesBtDetailsView);
          if (!misesBtDetailsView.IsEditing)
          {
            misesBtDetailsView.BeginEdit();
          }

          // A bulk wine/alcohol product is used as is on each line; otherwise the line takes the
          // product whose code is the article family code of the obtained article.
          if (string.Equals(misesBtView.ProduitObtenu.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
          {
            misesBtDetailsView.ProduitId = misesBtView.ProduitObtenuId.Value;
          }
          else
          {
            misesBtDetailsView.ProduitId = misesBtView.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElementParCode(misesBtView.ArticleObtenu.FamArtCode).Id;
          }

          misesBtDetailsView.EndEdit();
        }
      }
    }


        private void ProduitUtiliseIdProperty_Changed(
        object sender, 
        Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Guid> e)
{
      // Le produit fini obtenu doit rester le produit qu'il est déjà
      // Dans notre cas l'utilisation d'un vin de base pour l'obtention d'un vin fini non compatible chapune pose probléme
      if (VinAlcUtilise != null && VinAlcRules.EstVinDestineElaborationChampagne(VinAlcUtilise.InaoAppelationId.GetValueOrDefault())
          && ApplicationRules.EstRegistreDeCave(
            UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif,
            UIContextBase<InfosAppliUIContext>.DefaultContext.ApplicationGC == CommonCst.LogicielGC.RegistreDeCave))
      {
        // For a wine meant for Champagne in cellar register mode, an obtained product outside the
        // Champagne circle for the used wine's colour is dropped together with its vintage and
        // cuvée.
        if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.ProduitObtenuId))
        {
          if (VinAlcObtenu != null)
          {
            if (VinAlcUtilise != null)
            {
              if (!MisesBtRules.EstProduitObtenuCompatibleAvecCercleChampagne(VinAlcObtenu, VinAlcUtilise.CouleurId))
              {
                e.EntityView.ProduitObtenuId = null;
                // Réinitialisation des valeurs pour le vin décembouté
                e.EntityView.MillesimeObtenuId = null;
                e.EntityView.CuveeObtenueId = null;
              }
            }
          }
        }
      }
      else
      {
        // Outside that case the obtained product is written back with the event's current value.
        e.EntityView.ProduitObtenuId = e.CurrentValue;
      }

      // Edited data is reset before the cellar stock search so the search runs on the cleared
      // vintage, lot and location.
      ReinitialiserDonneesEnEdition(e.EntityView);
      //recherche emplacements s'il y a lieu
      e.EntityView.RechercherStockEnCave();


      // Default packaging lines are only added when the parent view is creating a new bottling.
      if ((e.EntityView.ParentView as MisesBtUIView).IsAdding)
      {
        InitialiserLignesConditionnement(e.EntityView);
      }

      // Afficher un message d'information ou d'alerte, si nécessaire
      AfficherMessages();

      // Initialiser les données liées au produit utilise suivant le changement de produit utilisé
      ReinitialiserDonneesProduitUtilise(e.EntityView);
}

    /// <summary>
    /// Réinitialiser les données en édition avant le recalcule des stocks en cave (uniqud des mises bt)
    /// </summary>
    /// <param name="misesBtView">Mise bt en base et en édition et contenant le produit utilisé</param>
    private void ReinitialiserDonneesEnEdition(MisesBtView misesBtView)
    {
      if (misesBtView.IsEditing)
      {
        if (misesBtView.ProduitUtilise != null)
        {
          // Changer le produit utilisé réinitialise les informations de stockage
          if (!misesBtView.ProduitUtiliseId.Equals(Guid.Empty) && !this.IsSelectLookupProduit)
          {
            EffacerDonneesMillesimeCuveeLotEmplacement(misesBtView);

            // Initialiser les identifiants des éléments de stockage selon le produit utilisé
            InitialiserLotEtEmplacement(misesBtView);
            
            // Positionner la clé de recherche du produit utilisé
            RenseignerProduitUtiliseKey(misesBtView);
          }

        }

        // Proposer un article vrac suite au changement du produit utilisé
        if (!this.IsSelectLookupProduit)
        {
            misesBtView.ProposerArticleVrac();
        }

        // Degré alcoolique
        misesBtView.MajDegreParDefaut();
      }
    }

    /// <summary>
    /// Effacer les données de stockage millésime, cuvée, lot et emplacement
    /// Si les rights permettent la saisie sur ces informations pour conserver le contenu
    /// </summary>
    /// <param name="misesBtView">Mise bt en base et en édition et contenant le produit utilisé</param>
    private static void EffacerDonneesMillesimeCuveeLotEmplacement(MisesBtView misesBtView)
    {
      if (!Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.MillesimeId))
      {
        // A vintage the user may edit is kept; only read-only values are cleared. Same rule for
        // cuvée and lot below.
        if (misesBtView.MillesimeVracRightType != RightType.ReadWrite)
        {
          misesBtView.MillesimeId = null;
        }
      }

      if (!Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.CuveeUtiliseId))
      {
        if (misesBtView.CuveeRightType != RightType.ReadWrite)
        {
          misesBtView.CuveeUtiliseId = null;
        }
      }

      if (!Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.LotUtiliseId))
      {
        if (misesBtView.LotUtiliseRightType != RightType.ReadWrite)
        {
          misesBtView.LotUtiliseId = null;
        }
      }

      // The location is cleared whenever the used product does not manage locations, whatever the
      // rights.
      if (!misesBtView.ProduitUtilise.GestionEmplacement)
      {
        if (!Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.EmplacementUtiliseId))
        {
          misesBtView.EmplacementUtiliseId = null;
        }
      }
    }

    /// <summary>
    /// Initialiser les lot et emplacement
    /// </summary>
    /// <param name="misesBtView">Mise bt en base et en édition et contenant le produit utilisé</param>
    private static void InitialiserLotEtEmplacement(MisesBtView misesBtView)
    {
      // Le lot d'article commercial n'est pas à l'origine du changement du  produit utilisé donc pas de vérification de validation
      if (string.Equals(misesBtView.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
      {
        // The article's lot is only copied when the user may edit the lot and the article has one.
        if (misesBtView.LotUtiliseRightType == RightType.ReadWrite && misesBtView.ArticleUtilise != null)
        {
          if (!Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.ArticleUtilise.LotId))
          {
            misesBtView.LotUtiliseId = misesBtView.ArticleUtilise.LotId;
          }
        }
      }

      // l'emplacement doit être défini si la gestion emplacement est active
      //en BEGLOBAL si l'emplacement est celui par défaut il est bien valide donc il va rester renseigné
      if (misesBtView.ProduitUtilise.GestionEmplacement && Lanlavik.GuidHelper.IsNullOrEmpty(misesBtView.EmplacementUtiliseId))
      {
        if (misesBtView.EmplacementUtiliseParDefaut != null)
        {
          // The default location fills an empty location only when location management is on.
          if (!Lanlavik.GuidHelper.IsEqual(misesBtView.EmplacementUtiliseId, misesBtView.EmplacementUtiliseParDefaut.EmplacementId))
          {
            misesBtView.EmplacementUtiliseId = misesBtView.EmplacementUtiliseParDefaut.EmplacementId;
          }
        }
      }
    }

    /// <summary>
    /// Afficher les message d'information ou d'alerte
    /// </summary>
    private void AfficherMessages()
    {
      // afficher que si en cours d'édition
      // [019.00] [Spec 2826/2827][Règle 68] V. en vrac pour lequel le maintien de millesime n’est pas actif
      // [019.00] [Spec 2826/2827][Règle 66] D_VOLUM = 0, Emb <> vin compensatoire 			 
      if (this.IsEditing && ProduitUtilise != null
          && String.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
      {
        if (this.VinAlcUtilise != null)
        {
          if (!VinAlcRules.EstConcerneParAlcoolPur(this.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal))
          {
            // The bulk commercial message only shows when nothing is in cellar and the parameter
            // service asks for it; the service result is checked after the dialog.
            if (VolEnCave == 0)
            {
              Lanlavik.Data.BusinessResult resultatOperation;
              if (Lanlavik.ServiceModel.ServiceProviderHelper<IParamStockService>.Instance.VoirMsgMiseBtVracCial(out resultatOperation))
              {
                UIFormProxy<Stock.MiseBtMsgVracFormProxy>.Instance.ShowDialog(DialogHostButton.Ok);
              }
              CheckBusinessResult(resultatOperation);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Réinitialiser les données du produit utilisé
    /// </summary>
    /// <param name="misesBtView">Mise bt en base et en édition et contenant le produit utilisé</param>
    private void ReinitialiserDonneesProduitUtilise(MisesBtView misesBtView)
    {
      // Changer de produit utilisé peut réinitialiser d'autres informations
      if (ProduitUtilise != null)
      {
        // Cuvée
        if (FamArtUtilise != null)
        {
          if (!FamArtUtilise.StockDetailCuvee)
          {
            // Binage changement de produit conditionne
            this.CuveeUtiliseId = null;
          }
        }

        // Millésime
        if (this.VinAlcUtilise != null)
        {
          if (!this.VinAlcUtilise.Millesime)
          {
            this.MillesimeId = null;
          }
        }

        // Liqueurs et produits additionnels
        if (VinAlcUtilise == null || !VinAlcUtilise.TypeVinAlcId.HasValue || !VinAlcRules.EstVinEffervescent(VinAlcUtilise.TypeVinAlcId.Value))
        {
          misesBtView.Liqueurs.Clear();
          misesBtView.ProduitsAdditionnels.Clear();
          misesBtView.VolAddition = 0;
          OnReinitailiserProduitUtilise();
        }
      }

      // SAISIE / MODIFICATION : Si le vin utilisé est le même que le vin obtenu et que le millésime
      // est renseigné, alors on reprend automatiquement le millésime inscrit dans le vin obtenu
      if (misesBtView.VinAlcUtilise != null && misesBtView.VinAlcObtenu != null)
      {
        // When used and obtained wine are the same, the obtained vintage follows the used one,
        // even when empty.
        if (object.Equals(misesBtView.VinAlcUtilise.Id, misesBtView.VinAlcObtenu.Id))
        {
          misesBtView.MillesimeObtenuId = misesBtView.MillesimeId;
        }
      }
    }

    /// <summary>
    /// Réinitialisation des données du produit utilisée prise en charge par StockBT
    /// </summary>
    public event EventHandler ReinitailiserProduitUtilise;

    private void OnReinitailiserProduitUtilise()
    {
      if (this.ReinitailiserProduitUtilise != null)
      {
        this.ReinitailiserProduitUtilise(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Initialiser la première ligne de conditionnement par défaut.
    /// Centilisation a 75 cl dans le cas où il y a plusieurs lignes de productions au moment de la création de la mise.
    /// </summary>
    /// <param name="misesBtView">Mise BT.</param>
    private void InitialiserLignesConditionnement(MisesBtView misesBtView)
    {
      // Default lines are only added to an empty line list, so existing lines are never
      // duplicated.
      if (misesBtView.Details.Count == 0)
      {
        misesBtView.Details.BeginEdit();
        (this.ParentView as MisesBtUIView).AjouterLigneCondiParDefaut(null, misesBtView);
        int numLignePositionner = 0;
        int ligneCentiSeuilCommun = -1;
        // Récupérer éventuellement la première ligne correspondant à une centilisation de 75 cl.
        foreach (MisesBtDetailsView detailView in misesBtView.Details)
        {
          // First line at 0.75 wins; -1 means none found.
          if (ligneCentiSeuilCommun == -1 && decimal.ToDouble(detailView.Centilisation) == 0.75)
          {
            ligneCentiSeuilCommun = numLignePositionner;
          }
          numLignePositionner++;
        }
        // Positioning only happens when the user may edit lines; otherwise the current line is
        // left as is.
        if (misesBtView.LigneMiseRightType == RightType.ReadWrite)
        {
          if (ligneCentiSeuilCommun != -1)
          {
            misesBtView.Details.MoveCurrentToPosition(ligneCentiSeuilCommun);
          }
          else
          {
            if (misesBtView.Details.CurrentPosition > 0)
            {
              // on va sur la première ligne de production
              misesBtView.Details.MoveCurrentToPosition(0);
            }
          }
        }
      }
    }

    /// <summary>
    /// Mise à jour du degré par défaut
    /// </summary>
    public void MajDegreParDefaut()
    {
      // Stays 0 when there is no used wine, so the degree is reset to 0 then.
      double degreParDefaut = 0;

      if ((object)VinAlcUtilise != null)
      {
        // Produit fini
        if (string.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
        {
          // For bulk products the degree comes from the vintage setting when the wine is
          // vintage-tracked, and stays 0 if no vintage is chosen or none is found.
          if (VinAlcUtilise.Millesime)
          {
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.MillesimeId))
            {
              Lanlavik.Data.BusinessResult listeOperation;
              VinAlcMillesime alcoolMillesimeView =
                this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcMillesimeUIService.DonnerElementParEntityKey(this.VinAlcUtilise.Id, this.MillesimeId.Value, out listeOperation);
              ThrowBusinessResult(listeOperation);

              if (alcoolMillesimeView != null)
              {
                degreParDefaut = alcoolMillesimeView.Degre;
              }
            }
          }
          else
          {
            degreParDefaut = VinAlcUtilise.DegreNonMillesime;
          }
        }
        else
        {
          // Produit conditionné commercial ou fini vrac
          if (this.ProduitUtilise.Degre != null)
          {
            degreParDefaut = this.ProduitUtilise.Degre.Value;
          }
        }
      }

      // Ne réinitialiser le degré que s'il a changé pour pas influencer le IsDirty en mode consultation
      if (this.Degre != degreParDefaut)
      {
        this.Degre = degreParDefaut;
      }
    }
      
      /// <summary>
      /// Appelé par les propriétés dépendantes à un calcul d'un volume
      /// </summary>
      /// <param name="natureVolumeModifie"></param>
      private void VolumeModifie(MisesBtView.NatureVolumeModifie natureVolumeModifie)
      {
        // Guard against re-entry: setting VolRestant, VolUtilise or VolEcart below raises their
        // own change handlers, which call back here; the flag makes those nested calls do nothing.
        if (!_recalculVolumeEnCours)
        {
          // Volumes are only recalculated inside an edit session; calling this outside one throws.
          if (!this.IsEditing)
          {
            throw new NotSupportedException("L'objet n'est pas en édition. Impossible de calculer les nouvelles valeurs");
          }
          _recalculVolumeEnCours = true;
          try
          {
            switch (natureVolumeModifie)
            {
              // Recal VolRestant
              case MisesBtView.NatureVolumeModifie.EnCave:
                // The switch picks which volumes to derive from the one just edited; the others
                // stay as typed. Example: en cave 100, utilisé 80, addition 5 gives restant 25.
                VolRestant = VolEnCave.Value - VolUtilise.Value + VolAddition;
                break;

              // Recal VolRestant + VolEcart
              case MisesBtView.NatureVolumeModifie.VracUtilise:
                VolRestant = VolEnCave.Value - VolUtilise.Value + VolAddition;
                // Écart is utilisé minus obtenu plus additions. Example: utilisé 80, obtenu 74,
                // addition 2 gives écart 8.
                VolEcart = VolUtilise.Value - VolObtenu + VolAddition;

                // Packaging loss is the écart less the lees; when the lees exceed the écart, the
                // whole (possibly negative) écart is kept as loss instead. Example: écart 8, lies
                // 3 gives perte 5; écart 2, lies 3 gives perte 2.
                if (VolEcart - VolLies >= 0)
                {
                  VolPerteEmb = VolEcart - VolLies;
                }
                else
                {
                  //[1425 : 0][Mises bt unitaire]
                  VolPerteEmb = VolEcart;
                }
                ActualiserEcartIdParDefaut();
                break;

              // Recal VolUtilise + VolEcart
              case MisesBtView.NatureVolumeModifie.VracRestant:
                // Inverse of the en cave formula, so en cave = utilisé + restant + addition still
                // holds after the restant is edited.
                VolUtilise = VolEnCave.Value - VolRestant - VolAddition;
                VolEcart = VolUtilise.Value - VolObtenu + VolAddition;

                if (VolEcart - VolLies >= 0)
                {
                  VolPerteEmb = VolEcart - VolLies;
                }
                else
                {
                  //[1425 : 0][Mises bt unitaire]
                  VolPerteEmb = VolEcart;
                }
                ActualiserEcartIdParDefaut();
                break;

              // Recal VolUtilise + VolRestant
              case MisesBtView.NatureVolumeModifie.VinObtenu:
                // Here écart and addition are taken as given and utilisé is derived from them.
                // Restant is computed without the addition, unlike the EnCave and VracUtilise
                // cases.
                VolUtilise = VolObtenu + VolEcart - VolAddition;
                VolRestant = VolEnCave.Value - VolUtilise.Value;
                break;

              // Recal VolRestant + VolPerte
              case MisesBtView.NatureVolumeModifie.Ecart:
              case MisesBtView.NatureVolumeModifie.Additions:
                VolUtilise = VolObtenu + VolEcart - VolAddition;
                VolRestant = VolEnCave.Value - VolUtilise.Value;
                if (VolEcart - VolLies >= 0)
                {
                  VolPerteEmb = VolEcart - VolLies;
                }
                else
                {
                  //[1425 : 0][Mises bt unitaire]
                  VolPerteEmb = VolEcart;
                }
                ActualiserEcartIdParDefaut();
                break;
            }

            // A zero écart must leave no volume spread over the reasons, so every non-zero reason
            // line is set back to 0.
            if (VolEcart == 0m && VolEcartDetail != 0m)
            {
              foreach (MisesBtEcartsView ecartItem in Ecarts)
              {
                if (ecartItem.Volume != 0m)
                {
                  if (!ecartItem.IsEditing)
                  {
                    ecartItem.BeginEdit();
                  }
                  ecartItem.Volume = 0m;
                  ecartItem.EndEdit();
                }
              }
            }

            if (VolEcart != 0m)
            {
              // Pour Ecart Id par défaut non existant 
              // on recherche l'objet d'Id  : Pertes Emb
              if (string.IsNullOrEmpty(EcartIdParDefaut))
              {
                Lanlavik.Data.BusinessResult resultatOperation;
                IEnumerable<Lanlavik.GC.ComptaMat.Parametre.MisesBtMotifEcart> listeMisesBtMotifEcarts = this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).MisesBtMotifEcartUIService.DonnerListe(out resultatOperation);
                ThrowBusinessResult(resultatOperation);

                foreach (Lanlavik.GC.ComptaMat.Parametre.MisesBtMotifEcart misesBtMotifEcart in listeMisesBtMotifEcarts)
                {
                  if (string.Equals(misesBtMotifEcart.Id, ParametreCst.MotifEcartCode.PertesEmb, StringComparison.OrdinalIgnoreCase))
                  {
                    EcartIdParDefaut = misesBtMotifEcart.Id;
                    break;
                  }
                }
              }
              else
              {
                int nbEcartsNonNul = 0;
                foreach (MisesBtEcartsView ecartItem in Ecarts)
                {
                  if (ecartItem.Volume != 0m)
                  {
                    nbEcartsNonNul++;
                  }
                }

                // The écart is only pushed to reasons when it is unambiguous: with no reason
                // filled it goes to the default reason, with exactly one filled that line takes
                // the whole écart. With two or more, the user's split is left untouched.
                switch (nbEcartsNonNul)
                {
                  case 0:
                    foreach (MisesBtEcartsView ecartItem in Ecarts)
                    {
                      if (!string.IsNullOrEmpty(ecartItem.MotifEcartId) && ecartItem.MotifEcartId.Equals(this.EcartIdParDefaut, StringComparison.OrdinalIgnoreCase))
                      {
                        if (!ecartItem.IsEditing)
                        {
                          ecartItem.BeginEdit();
                        }
                        ecartItem.Volume = VolEcart;
                        ecartItem.EndEdit();
                        break;
                      }
                    }

                    break;

                  case 1:
                    foreach (MisesBtEcartsView ecartItem in Ecarts)
                    {
                      if (ecartItem.Volume != 0m)
                      {
                        if (ecartItem.Volume == VolEcart)
                        {
                          // The single filled line already carries the écart, so it is not
                          // reopened for edit.
                          break;
                        }
                        if (!ecartItem.IsEditing)
                        {
                          ecartItem.BeginEdit();
                        }
                        ecartItem.Volume = VolEcart;
                        ecartItem.EndEdit();
                        break;
                      }
                    }

                    break;
                }
              }
            }

            // Mettre à jour les taux de pertes.
            if (VolEcart != 0m || VolEcartDetail != 0m)
            {
              foreach (MisesBtEcartsView ecart in Ecarts)
              {
                if (ecart.Volume != 0m || ecart.TauxPerte != 0m)
                {
                  ecart.ActualiserTauxPerte();
                }
              }
            }
          }
          finally
          {
            // Reset in finally so a failing service call or edit does not leave every later
            // recalculation silently skipped.
            _recalculVolumeEnCours = false;
          }
        }
      }

      /// <summary>
      /// When exactly one reason line carries a volume, that reason becomes the default one for
      /// later écarts; with zero or several, the default is kept.
      /// </summary>
      public void ActualiserEcartIdParDefaut()
      {
        if (!IsActualiserEcartDisabled)
        {
          //Compter le nombre d'écarts renseignés et s'il y en a un seul
          //récupérer son id
          string motifId = "";
          int nbEcartsRenseignes = 0;
          foreach (MisesBtEcartsView ecartView in Ecarts)
          {
            if (!(ecartView.Volume == 0))
            {
              nbEcartsRenseignes++;
              motifId = ecartView.MotifEcartId;
            }
          }

          // mettre à jour le défaut Id si différent du motif présent
          if (nbEcartsRenseignes == 1)
          {
            if (!string.Equals(motifId, EcartIdParDefaut, StringComparison.OrdinalIgnoreCase))
            {
              EcartIdParDefaut = motifId;
            }

          }
        }
      }
   
		private void EmbouteilleurIdProperty_Changing(
		object sender,
		Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Nullable<System.Guid>> e)
{
      // N'autoriser la sélection que d'un embouteilleur actif fournisseur [8.38][MiseBtException]
      if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.ProposedValue))
      {
        Lanlavik.Data.BusinessResult resultatOperation;
        Fournisseur fournisseurView = e.EntityView.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).FournisseurUIService.DonnerElement(e.ProposedValue.Value, out resultatOperation);
        e.BusinessResult.Merge(resultatOperation);
        // The unusable check is skipped when loading the supplier failed; that error is already
        // merged into the result.
        if (resultatOperation.IsSuccess)
        {
          if (fournisseurView.Inutilisable)
          {
            e.BusinessResult.AddError(
              Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Tiers.TiersInutilisable,
              Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Tiers.FournisseurInutilisable,
              fournisseurView.Code);
          }
        }
      }
}

    /// <summary>
    /// Obtient la ProduitCuverieObtenuId.
    /// </summary>
    public System.Nullable<System.Guid> ProduitCuverieObtenuId
    {
      get { return this.GetValue<System.Nullable<System.Guid>>(ProduitCuverieObtenuIdProperty); }
      set { this.SetValue<System.Nullable<System.Guid>>(ProduitCuverieObtenuIdProperty, value); }
    }
    public decimal VolEcart 
    {
      get { return this.GetValue<decimal>(VolEcartProperty); }
      set { this.SetValue<decimal>(VolEcartProperty, value); }
    }



  }
}
