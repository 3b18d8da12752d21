/*
 * Prints a bottling-run document for one identifier. Imprimer reads a stored form code, opens the
 * print-choice dialog and, unless the user cancels or picks no form, renders the document. During
 * rendering, event handlers supply the form stream, the single-value fields and the rows of three
 * nested iterations; lot rows come from the current bottling row and dry-goods rows from the
 * current lot row. Every service call merges into one shared BusinessResult, and each later step
 * checks it before going on. A form code that differs from the stored one is saved after printing.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
  /// <summary>
  /// Holds the identifier and single-value fields for one print run, so the render event handlers
  /// can read them without parameters.
  /// </summary>
  public class ImpressionMisesBt: ImpressionRGBase
  {
     /// <summary>
     /// Created with the instance and only merged into, never replaced, so it gathers the errors of
     /// every step of Imprimer and its handlers.
     /// </summary>
     private BusinessResult _erreurImpression = new BusinessResult();
     private ImpressionMisesBtChampsUnique _impressionMisesBtChampsUnique;

     /// <summary>
     /// The print dialog's answer; the NeedReport handler reads its CodeForm, so it must be set
     /// before rendering starts.
     /// </summary>
     protected ReportGInfoRetour InfoRetour { get; set; }
     /// <summary>
     /// Identifier of the top-level record, read by the top iteration's data loader.
     /// </summary>
     private Guid MisesBtId { get; set; }

     public BusinessResult Imprimer(Guid misesBtId, ImpressionMisesBtChampsUnique impressionMisesBtChampsUnique)
     {
        MisesBtId = misesBtId;

        _impressionMisesBtChampsUnique = impressionMisesBtChampsUnique;

        // Built-in form code, kept when the stored code can't be read or is null.
        string codeForm = CommonCst.CodeForm.CodeFormMisesBt;
        BusinessResult<string> resultLect = ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerCodeForme();
        _erreurImpression.Merge(resultLect);

        // For example, if the service returns "F2" and no error, the dialog opens on "F2"; on a
        // null value it opens on the built-in code.
        if (_erreurImpression.IsSuccess && resultLect.Value != null)
          codeForm = resultLect.Value;

        ReportGChoixImpression infoChoix = new ReportGChoixImpression
        {
          TypeForme = CommonCst.TypForm.TypFormMisesBt,
          CodeForme = codeForm
        };

        BusinessResult erreurService;
        // The dialog returns the chosen form, or Abandon set when the user cancels; its errors
        // come back through the out parameter.
        InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(infoChoix, out erreurService);
        _erreurImpression.Merge(erreurService);

        // Printing needs no error so far, an answer, no cancel and a non-empty form code;
        // otherwise the accumulated result is returned as it stands.
        if (_erreurImpression.IsSuccess && InfoRetour != null && !InfoRetour.Abandon && !String.IsNullOrEmpty(InfoRetour.CodeForm))
        {
          // The renderer is disposed when this block ends, after printing and after any form code
          // is saved.
          using (var docRender = new Lanlavik.Reporting.Rendering.DocumentRender())
          {
            var dsRequestBehavior = new Lanlavik.Reporting.Data.Behaviors.Request.DataSourceRequestBehavior();
            // These handlers feed the render: the form stream, the single-value fields and the
            // rows of each named iteration.
            dsRequestBehavior.NeedReport                  += RequestBehavior_NeedReport;
            dsRequestBehavior.NeedUniqueFieldsData        += RequestBehavior_NeedUniqueFieldsData;
            dsRequestBehavior.NeedIterationData           += RequestBehavior_NeedIterationData;

            docRender.RequestBehaviors.Add(dsRequestBehavior);

            BusinessResult serviceError;
            ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(docRender, InfoRetour, out serviceError);
            _erreurImpression.Merge(serviceError);

            // The comparison ignores case, so choosing "f2" when "F2" is stored saves nothing.
            if (!string.Equals(codeForm, InfoRetour.CodeForm, StringComparison.OrdinalIgnoreCase))
            {
              _erreurImpression.Merge(ServiceProviderHelper<IImpressionMisesBtService>.Instance.SauverCodeForme(InfoRetour.CodeForm));
            }
          }
        }
     	return _erreurImpression;
     }

     /// <summary>
     /// Loads the chosen form as a stream by form type and code; on error or a null stream, the
     /// event arguments are left unset.
     /// </summary>
     private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
     {
       string codeForme = InfoRetour.CodeForm;
       BusinessResult erreurService;
       var stream = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormMisesBt,
                                                                                                                      codeForme,
                                                                                                                      out erreurService);
       _erreurImpression.Merge(erreurService);
           
       if (_erreurImpression.IsSuccess && stream != null)
       {
         e.ReportStream = stream;
         e.ReportName = codeForme;
       }
     }

    /// <summary>
    /// Routes by iteration name, ignoring case; any other name leaves the data source unset.
    /// </summary>
    private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
    {
      if (string.Equals(e.Iteration.Name, ImpressionMisesBtRG.TypeIteration.MisesBt, StringComparison.OrdinalIgnoreCase))
      {
        RenseignerIterationDataMisesBt(e);
      }
      else if (string.Equals(e.Iteration.Name, ImpressionMisesBtRG.TypeIteration.LotBt, StringComparison.OrdinalIgnoreCase))
      {
        RenseignerIterationDataLotBt(e);
      }
      else if (string.Equals(e.Iteration.Name, ImpressionMisesBtRG.TypeIteration.MatiereSeche, StringComparison.OrdinalIgnoreCase))
      {
        RenseignerIterationDataMatiereSeche(e);
      }
    }

    /// <summary>
    /// Turns the report's sort fields into a DataView sort clause. Only the conditioning-code and
    /// article-code fields are mapped to column names; other fields are skipped, and only field
    /// names are read. Sorting on article then conditioning gives
    /// "articleColumn,conditioningColumn" in that order.
    /// </summary>
    private static string RecupererTrisLotBt(SortDescriptionCollection sortDescriptionCollection)
    {
      string str = string.Empty;
      var clauseDeTri = new StringBuilder();
      
      foreach (SortDescription sort in sortDescriptionCollection)
      {
        if (sort.FieldName.Equals(ImpressionMisesBtRG.LotBtRG.ConditionnementCode, StringComparison.OrdinalIgnoreCase))
        {
          clauseDeTri.Append(ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ConditionnementCode + ",");
        }

        if (sort.FieldName.Equals(ImpressionMisesBtRG.LotBtRG.ArticleCode, StringComparison.OrdinalIgnoreCase))
        {
          clauseDeTri.Append(ImpressionMisesBtLibelleColonne.LotBouteilleColonne.ArticleCode + ",");
        }
      }

      // Drops the trailing comma; an empty collection, or one with no known field, gives an empty
      // clause.
      str = clauseDeTri.ToString();
      if (!string.IsNullOrEmpty(str))
      {
        str = str.Substring(0, str.Length - 1);
      }
      return str;
    }

    /// <summary>
    /// Same as the lot version but maps only the article-code field.
    /// </summary>
    private static string RecupererTrisMatiereSeche(SortDescriptionCollection sortDescriptionCollection)
    {
      string str = string.Empty;
      var clauseDeTri = new StringBuilder();
      
      foreach (SortDescription sort in sortDescriptionCollection)
      {
        if (sort.FieldName.Equals(ImpressionMisesBtRG.MatiereSecheRG.ArticleCode, StringComparison.OrdinalIgnoreCase))
        {
          clauseDeTri.Append(ImpressionMisesBtLibelleColonne.MatiereSecheColonne.ArticleCode + ",");
        }
      }

      str = clauseDeTri.ToString();
      if (!string.IsNullOrEmpty(str))
      {
        str = str.Substring(0, str.Length - 1);
      }
      return str;
    }

    /// <summary>
    /// Top iteration: loads the rows for MisesBtId, adds supplier details to each row, then binds
    /// the report fields to columns.
    /// </summary>
    private void RenseignerIterationDataMisesBt(NeedIterationDataEventArgs e)
    {
      BusinessResult<DataTable> lesMisesBt = ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerDonneesMiseBouteille(MisesBtId);
      _erreurImpression.Merge(lesMisesBt);

      if (_erreurImpression.IsSuccess)
      {
        // Rows are filled before the reader is built, so the report sees the supplier columns.
        foreach (DataRow ligne in lesMisesBt.Value.Rows)
        {
          AlimenterInfosDelphiMisesBt(ligne);
        }
          
        e.DataSource = new DataTableReader(lesMisesBt.Value);
        foreach (Lanlavik.Reporting.Data.ReportDescription.Field arfield in e.Iteration.Fields)
        {          
          // Each report field is matched to its column through the top-level field-name type.
          arfield.DataColumnName = new ImpressionMisesBtRules().DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionMisesBtRG.MisesBtRG), arfield.Name);                
        }
      }
    }

    /// <summary>
    /// Child iteration: reads the bottling identifier from the parent's current record and loads
    /// that run's lots. With no parent, or a DBNull identifier, it returns without setting a data
    /// source.
    /// </summary>
    private void RenseignerIterationDataLotBt(NeedIterationDataEventArgs e)
    {
      if (e.Iteration.ParentIteration == null || e.Iteration.ParentIteration.CurrentDataRecord[ImpressionMisesBtLibelleColonne.MisesBtColonne.MiseBtId] == DBNull.Value)
        return;
      
      var misesBtId = (Guid)e.Iteration.ParentIteration.CurrentDataRecord[ImpressionMisesBtLibelleColonne.MisesBtColonne.MiseBtId];
      
      BusinessResult<DataTable> lesLotsBt = ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerDonneesLotBouteille(misesBtId);
      _erreurImpression.Merge(lesLotsBt);
      
      if (_erreurImpression.IsSuccess)
      {        
        if (lesLotsBt.Value != null)
        {
          if (e.Iteration.SortDescriptions != null)
          {
            // The view is sorted, then copied with ToTable so the new table's rows follow the sort
            // order.
            lesLotsBt.Value.DefaultView.Sort = RecupererTrisLotBt(e.Iteration.SortDescriptions);
            lesLotsBt.Value.DefaultView.ApplyDefaultSort = true;
            var lesLotsBtTries = lesLotsBt.Value.DefaultView.ToTable();

            if(lesLotsBtTries.Rows != null && lesLotsBtTries.Rows.Count > 0)
            {
              // Only the last row of the sorted copy gets DernierLot set to CODE_OUI; with zero
              // rows, nothing is flagged.
              lesLotsBtTries.Rows[lesLotsBtTries.Rows.Count - 1].BeginEdit();
              lesLotsBtTries.Rows[lesLotsBtTries.Rows.Count - 1][ImpressionMisesBtLibelleColonne.LotBouteilleColonne.DernierLot] = CommonCst.CODE_OUI;
              lesLotsBtTries.Rows[lesLotsBtTries.Rows.Count - 1].EndEdit();
            }

            // The sorted copy's view has no sort, so this second copy keeps the same row order,
            // flag included.
            e.DataSource = new DataTableReader(lesLotsBtTries.DefaultView.ToTable());
          }
          else
          {
            // Without sort descriptions the raw table is used and no row is flagged as last.
            e.DataSource = new DataTableReader(lesLotsBt.Value);
          }
              
          foreach (Lanlavik.Reporting.Data.ReportDescription.Field arfield in e.Iteration.Fields)
          {          
            arfield.DataColumnName = new ImpressionMisesBtRules().DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionMisesBtRG.LotBtRG), arfield.Name);                
          }
        }
      }
    }

    /// <summary>
    /// Grandchild iteration: loads dry goods for the current lot row's detail identifier. A missing
    /// parent or DBNull identifier returns with no data source.
    /// </summary>
    private void RenseignerIterationDataMatiereSeche(NeedIterationDataEventArgs e)
    {
      if (e.Iteration.ParentIteration == null || e.Iteration.ParentIteration.CurrentDataRecord[ImpressionMisesBtLibelleColonne.LotBouteilleColonne.MiseBtDetailId] == DBNull.Value)
        return;
      
      var misesBtDetailId = (Guid)e.Iteration.ParentIteration.CurrentDataRecord[ImpressionMisesBtLibelleColonne.LotBouteilleColonne.MiseBtDetailId];
      
      BusinessResult<DataTable> services = ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerDonneesMatiereSeche(misesBtDetailId);
      _erreurImpression.Merge(services);
      // A failed or null load stops here, before supplier lookups and pricing.
      if (!_erreurImpression.IsSuccess || services.Value == null)
        return;

      foreach (DataRow ligne in services.Value.Rows)
      {
        // One supplier lookup per row that has a third-party identifier.
        AlimenterInfosDelphiMatiereSeche(ligne);
      }

      // Stock settings decide below whether unit prices are replaced.
      var paramStock = InstanceFor(ParamStockUIService.DefaultDescription).DonnerElement();

      _erreurImpression.Merge(paramStock);
      if (!_erreurImpression.IsSuccess)
        return;

      if (Equals(paramStock.Value, null) == false)
      {
        // Only when stock valuation is on and the manufacturing valuation type is the PUMS value
        // is each row's unit price overwritten with the cost price of its product; rows with no
        // product keep their price.
        if (paramStock.Value.ValorisationStock == true
            && paramStock.Value.TypeValFabrication == StockCst.TypeValFabricationEnum.ValFabricationPums)
        {
          foreach (DataRow ligne in services.Value.Rows)
          {
            if (ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.ProduitId] != DBNull.Value)
            {
              var prixRevient = PrixRevientUIService.RecupererPrixRevient((Guid)ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.ProduitId]);

              ligne.BeginEdit();
              ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.Pu] = prixRevient;
              ligne.EndEdit();
            }
          }
        }
      }

      if (services.Value != null)
      {
        if (e.Iteration.SortDescriptions != null)
        {
          // Same sort-then-copy pattern as the lots, without a last-row flag.
          services.Value.DefaultView.Sort = RecupererTrisMatiereSeche(e.Iteration.SortDescriptions);
          services.Value.DefaultView.ApplyDefaultSort = true;
          e.DataSource = new DataTableReader(services.Value.DefaultView.ToTable());
        }
        else
        {
          e.DataSource = new DataTableReader(services.Value);
        }
          
        foreach (Lanlavik.Reporting.Data.ReportDescription.Field arfield in e.Iteration.Fields)
        {          
          arfield.DataColumnName = new ImpressionMisesBtRules().DonnerDataColumnNameAPartirNomChampsFichierRG(typeof(ImpressionMisesBtRG.MatiereSecheRG), arfield.Name);                
        }
      }
    }

    /// <summary>
    /// Looks up the row's supplier and writes code, last name, first name and title into the row. A
    /// DBNull identifier, an error or a null supplier leaves the row as it is; the error is merged.
    /// </summary>
    private void AlimenterInfosDelphiMisesBt(DataRow ligne)
    {
      if (ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.TiersId] != DBNull.Value)
      {
        var fournisseurId = (Guid)ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.TiersId];
        BusinessResult erreurService;
        Fournisseur fournisseur = InstanceFor(FournisseurUIService.DefaultDescription).DonnerElement(fournisseurId, out erreurService);
        _erreurImpression.Merge(erreurService);
        if (_erreurImpression.IsSuccess && fournisseur != null)
        {
          ligne.BeginEdit();
          ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurCode] = fournisseur.Code;
          ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurNom] = fournisseur.Nom;
          ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurPrenom] = fournisseur.Prenom;
          ligne[ImpressionMisesBtLibelleColonne.MisesBtColonne.FournisseurTitre] = fournisseur.Titre;
          ligne.EndEdit();
        }
      }
    }

    /// <summary>
    /// Like the bottling-row version but writes only supplier code and name.
    /// </summary>
    private void AlimenterInfosDelphiMatiereSeche(DataRow ligne)
    {
      if (ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.TiersId] != DBNull.Value)
      {
        var fournisseurId = (Guid)ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.TiersId];
        BusinessResult erreurService;
        Fournisseur fournisseur = InstanceFor(FournisseurUIService.DefaultDescription).DonnerElement(fournisseurId, out erreurService);
        _erreurImpression.Merge(erreurService);
        if (_erreurImpression.IsSuccess && fournisseur != null)
        {
          ligne.BeginEdit();
          ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.FournisseurCode] = fournisseur.Code;
          ligne[ImpressionMisesBtLibelleColonne.MatiereSecheColonne.FournisseurNom] = fournisseur.Nom;
          ligne.EndEdit();
        }
      }
    }

    /// <summary>
    /// Fills single-value report fields from the object given to Imprimer, matching four field
    /// names with case ignored; other fields keep their value.
    /// </summary>
    private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
    {
      foreach (Lanlavik.Reporting.Data.Behaviors.Request.FieldData data in e.FieldsData)
      {
        if (string.Equals(data.Field.Name, ImpressionMisesBtRG.ChampsUniqueColonneRG.CodeSociete, StringComparison.OrdinalIgnoreCase))
        {
          data.Value = _impressionMisesBtChampsUnique.CodeSociete;
        }
        else if (string.Equals(data.Field.Name, ImpressionMisesBtRG.ChampsUniqueColonneRG.NomSociete, StringComparison.OrdinalIgnoreCase))
        {
          data.Value = _impressionMisesBtChampsUnique.NomSociete;
        }
        else if (string.Equals(data.Field.Name, ImpressionMisesBtRG.ChampsUniqueColonneRG.GestionStockTiresBouches, StringComparison.OrdinalIgnoreCase))
        {
          data.Value = _impressionMisesBtChampsUnique.GestionStockTiresBouches;
        }
        else if (string.Equals(data.Field.Name, ImpressionMisesBtRG.ChampsUniqueColonneRG.ValorisationStock, StringComparison.OrdinalIgnoreCase))
        {
          data.Value = _impressionMisesBtChampsUnique.ValorisationStock;
        }
      }
    }
  }
}
