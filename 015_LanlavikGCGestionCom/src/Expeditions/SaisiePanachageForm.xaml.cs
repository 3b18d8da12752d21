using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.GC.BBL.Expeditions;
using Lanlavik.GC.GestionCom.ExpeditionPreparationCommandeModule;
using Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Validation.Extended;
using Lanlavik.GC.GestionCom.SaisieComptoirModule;

namespace Lanlavik.GC.GestionCom.Expeditions
{
  public partial class SaisiePanachageForm : UIForm
  {
    private void InitializeModule()
    {
      this.Module = new SaisiePanachageModule();
    }

    public new SaisiePanachageModule Module
    {
      get { return (SaisiePanachageModule)base.InternalModule; }
      set { base.InternalModule = value; }
    }

    /// <summary>
    /// Constructeur de SaisiePanachageForm
    /// </summary>
    public SaisiePanachageForm()
    {
      // initialisation de la form
      InitializeComponent();
      this.InitializeModule();
      this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(this.SaisiePanachageForm_PrepareParamChanged);
    }

    /// <summary>
    /// Chargement du module
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SaisiePanachageForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
    {
      // si param non null
      var paramPanachage = (ParamsPanachage)e.Param;
      // A null parameter leaves the module empty, and ParamsPourRetour is then not set.
      if (paramPanachage != null)
      {
        // verifier si c'est la premiere etape du panachage
        if (paramPanachage.Elements != null && paramPanachage.Elements.Any())
        {
          var etapePanachage = new EtapePanachage();
          // Deep copy keeps the first step's edits off the caller's items, while
          // ListeParallelleElementsAColiser below keeps the caller's own list.
          etapePanachage.Elements.AddRange((e.Param as ParamsPanachage).Elements.DeepCopy());
          etapePanachage.EmballageId = (e.Param as ParamsPanachage).EmballageId;
          etapePanachage.NrEtape = 1;
          // A new record must exist before _etapeSuivante is set and CurrentItem.Etapes is used,
          // since both go through CurrentItem.
          this.Module.Manager.Add();
          this.Module._etapeSuivante = etapePanachage;
          this.Module.CurrentItem.Etapes.Add();
          this.Module.ListeParallelleElementsAColiser = (e.Param as ParamsPanachage).Elements;
        }
          //Si ce n'est pas le premier panachage
        else if (paramPanachage.Etapes.Any())
        {
          this.Module.EtapesRePanachage.Clear();
          // Steps are deep-copied, so editing the re-mix steps leaves the caller's
          // ParamsPanachage.Etapes unchanged until the process ends.
          this.Module.EtapesRePanachage.AddRange(paramPanachage.Etapes.DeepCopy());
          this.Module.Manager.Add();
          this.Module.CurrentItem.Etapes.MoveCurrentToFirst();
          //Mise à zéro des quantites sur le depanachage
          foreach (var etapePanachageView in this.Module.CurrentItem.Etapes)
          {
            foreach (var elementAColiserView in etapePanachageView.Elements)
              //dans le depanachage, si il ne reste rien à depanacher alors il s'agit de l'eban entier donc, comme pas de colisageManuel=>ne pas mettre a 0
              if (!elementAColiserView.EstColisageManuel.Value) elementAColiserView.SetValueWithoutEdit(ElementAColiserView.QtParColisProperty, 0.0);
          }
          //Ajoute les colisages manuels a coliser à la liste globale
          this.Module.ListeParallelleElementsAColiser = new List<ElementAColiser>();
          // Only steps that were passed in are read; the view copies edited above are not used to
          // build this list.
          foreach(var etapePanachage in paramPanachage.Etapes)
          this.Module.ListeParallelleElementsAColiser.AddRange(etapePanachage.Elements.FindAll(pana => pana.EstColisageManuel));
          //Remet les quantités à colisées à zéro pour pouvoir réavoir un panachage sans être bloqué
          foreach(var elementAColiser in Module.ListeParallelleElementsAColiser)
          {
            // Quantities already packed are reset to zero so a new mixed pass can start on these
            // items without being blocked.
            elementAColiser.Quantite = 0;
          }
          //Ajoute la première etape à liste globale car la première etape peut être un colisage manuel=> oblblier l'utilisatreu de passer dessus
          if(paramPanachage.Etapes.Any())
          this.Module.ListeParallelleElementsAColiser.AddRange(paramPanachage.Etapes.First().Elements.FindAll(pana => !pana.EstColisageManuel));
          //Mettre estcolisageManuel à false pour pouvoir etre sélectionnable
          foreach (var elementAColiser in Module.ListeParallelleElementsAColiser)
          {
            // Cleared only after both additions above, so the manual-packing items gathered from
            // every step and the first step's other items all become selectable again in the new
            // pass.
            elementAColiser.EstColisageManuel = false;
          }
        }

        //Récupérer les éléments utilisés pour le ripage à la fin du processus
        this.Module.ParamsPourRetour = e.Param as ParamsPanachage;
      }
    }

    /// <summary>
    /// Fermeture de la fenêtre
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Terminer_Click(object sender, RoutedEventArgs e)
    {
      this.Module.Terminer();
      // The module finishes before the dialog closes with Ok, so the caller reads the finished
      // result.
      UICommands.Ok.Execute(null, this);
    }

    /// <summary>
    /// Fermer la vue et annuler le processus
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Annuler_Click(object sender, RoutedEventArgs e)
    {
      // Nothing is reverted unless the user confirms; any other answer keeps the dialog open with
      // its edits.
      if (DialogBox.Confirm(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePanachageForm.ConfirmAnnuler")) == MessageBoxResult.OK)
      {
        // The business result is cleared before CancelEdit, so a cancelled process leaves no
        // result for the caller.
        this.Module.ClearBusinessResult();
        this.Module.CancelEdit();
        UICommands.Cancel.Execute(null, this);
      }
    }
  }

  /// <summary>
  /// Paramètres de début et de fin de processus de colisage manuel
  /// </summary>
  public class ParamsPanachage
  {
    public List<ElementAColiser> Elements { get; set; }

    public List<Colisage> Colisages { get; set; }

    /// <summary>
    /// Identifiant de l'emballage à optimiser
    /// </summary>
    public Guid EmballageId { get; set; }

    /// <summary>
    /// Les différentes étapes du panachage
    /// </summary>
    public List<EtapePanachage> Etapes
    {
      get { return this._etapes; }
    }

    /// <summary>
    /// Created with the instance and never replaced, so Etapes is never null; Elements and
    /// Colisages have no such default and may be null.
    /// </summary>
    private List<EtapePanachage> _etapes = new List<EtapePanachage>();
  }
}
