using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Data;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;
using static Lanlavik.Windows.Controls.Lookup;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
  /// <summary>
  /// Critère de recherche
  /// </summary>
  public class DRMDematLibelleCielFilter
  {
    /// <summary>
    /// Indique si la recherche concerne uniquement les libellés utilisés.
    /// </summary>
    public bool UniquementUtilises { get; set; }

    /// <summary>
    /// Indique si la recherche concerne les matiere premieres utilisees.
    /// </summary>
    public bool InclureMatiersePremieresUtilisees { get; set; }
  }

  /// <summary>
  /// Lookup des Libellés fiscaux Ciel
  /// </summary>
  public class DRMDematLibelleCielLookupModule : UICustomLookupModule<DRMDematLibelleCielLookupModule, DRMDematLibelleCiel, string, DRMDematLibelleCielFilter>
  {
    /// <summary>
    /// The routed command that opens the entry of a new Ciel label from the lookup.
    /// </summary>
    public static RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(DRMDematLibelleCielLookupModule));

    /// <summary>
    /// Constructeur
    /// </summary>
    public DRMDematLibelleCielLookupModule()
    {
      // The handler is bound through the manager, so OuvrirSaisieCommand only runs inside this
      // lookup's command bindings.
      Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(this.Manager_NeedCommandBindings);
    }

    private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
    {
      e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand,
        OuvrirSaisie, OuvrirSaisieCanExecute));
    }

    private ParametreComptaMatDataProvider ComptaMatDataProvider
    {
      get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
    }

    protected override string ViewToText(EntityViewBase<DRMDematLibelleCiel> view)
    {
      return view.Entity.Libelle;
    }

    protected override DRMDematLibelleCiel KeyToEntity(string key)
    {
      var list = this.ComptaMatDataProvider.DRMDematLibelleCielUIService.DonnerElement(key);
      CheckBusinessResult(list);
      if (null == list.Value)
      {
        // An unknown key becomes a placeholder whose Libelle is the key, so free text typed by the
        // user is kept.
        list.Value = new DRMDematLibelleCiel() { Libelle = key };
      }
      return list.Value;
    }

    protected override IEnumerable<DRMDematLibelleCiel> LoadEntities()
    {
      BusinessResult<IEnumerable<DRMDematLibelleCiel>> returnSR;
      // Params.Entity must be non-null here; unlike the INAO lookup, there is no null check.
      if (!this.Params.Entity.UniquementUtilises)
      {
        returnSR = this.ComptaMatDataProvider.DRMDematLibelleCielUIService.DonnerListe();
      }
      else
      {
        returnSR = this.ComptaMatDataProvider.DRMDematLibelleCielUIService.DonnerListeUtilises();
        if (returnSR.IsSuccess)
        {
          List<DRMDematLibelleCiel> returnList = new List<DRMDematLibelleCiel>();

          if (this.Params.Entity.InclureMatiersePremieresUtilisees)
          {
            // Recupere le code libbelle fiscal matiere premiere (alcool/spiritueu pur)
            string codeLibFiscalMatierePremiere;
            // This stays null until the first raw-material code is found, so the full list is
            // loaded at most once and only when needed.
            BusinessResult<IEnumerable<DRMDematLibelleCiel>> allLibelleCielSR = null;

            // This merges a still-null result, before the full list is loaded, so errors from that
            // list are not merged into returnSR.
            returnSR.Merge(allLibelleCielSR);
            foreach (DRMDematLibelleCiel libelleCiel in returnSR.Value)
            {
              // Permet de determiner si le code libelle fiscal est un matiere premiere alcool/spiritueux
              if (VinAlcRules.EstDematAlcoolPur(libelleCiel.Code, EnumHelper.GetDataValue<TypeContenant>(TypeContenant.Alcool)))
              {
                // Construction du retour du code libelle fiscal matiere premiere avec son libellé associé
                if (allLibelleCielSR == null)
                {
                  allLibelleCielSR = this.ComptaMatDataProvider.DRMDematLibelleCielUIService.DonnerListe();
                  this.CheckBusinessResult(allLibelleCielSR);
                }
                codeLibFiscalMatierePremiere = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(libelleCiel.Code);
                if (!String.IsNullOrEmpty(codeLibFiscalMatierePremiere) && allLibelleCielSR.Value != null)
                {
                  // The Exists check keeps one entry per raw-material code even when several used
                  // labels point to the same one.
                  if (returnList.Exists(l => string.Equals(l.Code, codeLibFiscalMatierePremiere, StringComparison.OrdinalIgnoreCase)) == false)
                  {
                    DRMDematLibelleCiel matierePremiere = allLibelleCielSR.Value.FirstOrDefault(e => string.Equals(e.Code, codeLibFiscalMatierePremiere, StringComparison.OrdinalIgnoreCase));

                    returnList.Add(new DRMDematLibelleCiel()
                    {
                      Code = codeLibFiscalMatierePremiere,
                      Libelle = matierePremiere != null ? matierePremiere.Libelle : codeLibFiscalMatierePremiere,
                      Utilise = true
                    });
                  }
                }
              }
            }

            // The raw-material entries are placed ahead of the used labels. The list is replaced
            // only when at least one entry was built.
            if (returnList.Count > 0)
            {
              returnList.AddRange(returnSR.Value.ToList());
              returnSR.Value = returnList;
            }
          }
        }
      }
      // A failure from DonnerListeUtilises is surfaced here, after the raw-material block was
      // skipped because IsSuccess was false.
      CheckBusinessResult(returnSR);
      return returnSR.Value;
    }
    /// <summary>
    /// INTERCEPTION LOOKUP
    /// </summary>
    protected override DRMDematLibelleCiel UnknownValueToNewEntity(string text)
    {
        return new DRMDematLibelleCiel() { Libelle = text };
    }


    /// <summary>
    /// Affiche la saisie des libellés Ciel.
    /// </summary>
    public void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
    {

      LookupManagerBase lookup = ((ILookupModule)this).CurrentManager;
      DRMDematLibelleCiel entity = null;

      //Affiche la saisie de libellé 
      if (UIFormProxy<SaisieLibelleCielFormProxy>.Instance.Gerer(ref entity) == DialogResult.OK)
      {
        //Si le libellé saisi n est pas vide, on l ajoute dans la lookup et on le selectionne
        if (!string.IsNullOrEmpty(entity.Libelle))
        {
          //on créer un EntityView<DRMDematLibelleCiel> contenant un nouveau libelle ciel (dont le Libelle est l'entité saisie)
          EntityViewBase<DRMDematLibelleCiel> viewLibelleCiel = new EntityViewBase<DRMDematLibelleCiel>();
          // The new view carries only a Libelle and no Code, matching what UnknownValueToNewEntity
          // creates for free text.
          viewLibelleCiel.Entity.Libelle = entity.Libelle;
          //on l'ajoute a la lookup                  
          this.Items.Add(viewLibelleCiel);
          //on selectionne uniquement le libellé saisi
          foreach (EntityViewBase<DRMDematLibelleCiel> view in this.Items)
          {
            // The comparison is ordinal and case-sensitive, so an existing label that differs only
            // in case is not selected.
            if (string.Equals(view.Entity.Libelle, entity.Libelle))
            {
              view.IsSelected = true;
            }
            else
            {
              view.IsSelected = false;
            }
          }
          //on selectionne la lookup
          CommitSelectionCommand.Execute(lookup);
        }
      }
    }

    public void OuvrirSaisieCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // The entry command is always enabled.
      e.CanExecute = true;
    }

  }
}
