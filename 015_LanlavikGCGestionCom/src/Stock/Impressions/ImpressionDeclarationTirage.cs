/*
 * Prints the tirage declaration report for one fiscal entity over a date range. Imprimer first
 * resolves the entity's company id, then loads the single-value header data and shows the
 * print-choice dialog. It then gives a DocumentRender a request behaviour whose events pull the
 * form stream, the header fields and the two iteration data sets. Every step merges its outcome
 * into the shared _erreurImpression, and later steps run only while that still reports success.
 * The event handlers read fields that Imprimer sets beforehand (ids, dates, _champsUniques,
 * InfoRetour), so they only work during the render that Imprimer starts.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using static Lanlavik.GC.GestionCom.Stock.ImpressionDeclarationTirageLibelleColonne;
using static Lanlavik.GC.GestionCom.Stock.ImpressionDeclarationTirageLibelleRG;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;
using System;
using System.Data;
using System.Text;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
  /// <summary>
  /// Service d'impression des déclarations de tirage
  /// </summary>
  public class ImpressionDeclarationTirage : ImpressionRGBase
  {
    /// <summary>
    /// Shared result for the whole print run, including the renderer callbacks. It is created once
    /// and never replaced, so anything merged by an earlier Imprimer call on the same instance
    /// stays in it.
    /// </summary>
    private readonly BusinessResult _erreurImpression = new BusinessResult();

    /// <summary>Champs uniques du formulaire d'impression</summary>
    private ImpressionDeclarationTirageChampsUniques _champsUniques;
    /// <summary>
    /// Start of the period, kept with _dateFin and _entrFiscId so the iteration handlers can query
    /// the service without receiving parameters.
    /// </summary>
    private DateTime _dateDebut;
    private DateTime _dateFin;
    private Guid _entrFiscId;
    /// <summary>Informations retournées par la boite de dialogue de choix d'Impression.</summary>
    protected ReportGInfoRetour InfoRetour { get; set; }

    /// <summary>
    /// Returns the shared result. A cancelled dialog, an empty form code or an empty company id
    /// ends the run with nothing printed and no error added here.
    /// </summary>
    public BusinessResult Imprimer(Guid entrFiscId, DateTime dateDebut, DateTime dateFin)
    {
      _entrFiscId = entrFiscId;
      _dateDebut = dateDebut;
      _dateFin = dateFin;
      //Je récupère l'Id de la société
      var resultSociete = RecupererSocieteId();
      _erreurImpression.Merge(resultSociete);

      //Je charge les informations uniques par l'entreprise
      var resultChampsUniques = default(BusinessResult<ImpressionDeclarationTirageChampsUniques>);
      // With an empty entrFiscId, RecupererSocieteId leaves Value at Guid.Empty, so this load is
      // skipped and resultChampsUniques stays null.
      if (_erreurImpression.IsSuccess && !GuidHelper.IsEqual(resultSociete.Value, Guid.Empty))
      {
        resultChampsUniques = ChargerChampsUniques(resultSociete.Value, _entrFiscId);
        _erreurImpression.Merge(resultChampsUniques);
      }

      // The null-conditional covers the skipped load above, which stops the run before the dialog
      // opens.
      if (_erreurImpression.IsSuccess && resultChampsUniques?.Value != null)
      {
        _champsUniques = resultChampsUniques.Value;

        //Je gère l'affichage de la boite de dialogue du choix d'Impression
        var choixImp = new ReportGChoixImpression();
        choixImp.TypeForme = CommonCst.TypForm.TypeFormDeclarationTirage;
        choixImp.CodeForme = CommonCst.CodeForm.CodeFormDeclarationTirage;
        // Default copy count offered in the dialog.
        choixImp.NbExemplaires = 4;

        BusinessResult result;
        // Kept in a property because RequestBehavior_NeedReport reads its CodeForm later, during
        // rendering.
        InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(choixImp, out result);
        _erreurImpression.Merge(result);

        if (_erreurImpression.IsSuccess && InfoRetour != null && !InfoRetour.Abandon)
        {
          // Without a form code there is no report to load, so no renderer is built.
          if (!string.IsNullOrEmpty(InfoRetour.CodeForm))
            using (var renderer = new DocumentRender())
            {
              var requestBehavior = new DataSourceRequestBehavior();
              // The three handlers are called back by the renderer during ImprimerDocumentVers,
              // inside the using block, and they merge their own failures into _erreurImpression.
              requestBehavior.NeedReport += RequestBehavior_NeedReport;
              requestBehavior.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
              requestBehavior.NeedIterationData += RequestBehavior_NeedIterationData;
              renderer.RequestBehaviors.Add(requestBehavior);
              BusinessResult erreurImpression;
              ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(renderer, InfoRetour, out erreurImpression);
              _erreurImpression.Merge(erreurImpression);
            }
        }
      }
      return _erreurImpression;
    }

    private BusinessResult<Guid> RecupererSocieteId()
    {
      var resultEntrepriseFacturante = new BusinessResult<EntrFisc>();
      // For an empty id no lookup is made and the default result is kept, which leaves the company
      // id at Guid.Empty.
      if (!GuidHelper.IsNullOrEmpty(_entrFiscId))
        resultEntrepriseFacturante = InstanceFor<EntrFiscUIService>().DonnerElement(_entrFiscId);

      var resultId = new BusinessResult<Guid>();
      resultId.Merge(resultEntrepriseFacturante);
      // The id is copied only when the lookup succeeded and returned an entity; otherwise Value
      // stays Guid.Empty.
      if (resultId.IsSuccess)
        if (resultEntrepriseFacturante.Value?.SocieteId != null)
          resultId.Value = resultEntrepriseFacturante.Value.SocieteId;

      return resultId;
    }

    /// <summary>
    /// Dispatches on the iteration name, ignoring case. A name matching neither constant leaves
    /// DataSource unset.
    /// </summary>
    private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
    {
      //Requête synthèse
      if (string.Equals(e.Iteration.Name, TypeIteration.TirageSynthese, StringComparison.OrdinalIgnoreCase))
      {
        RenseignerIterationSynthese(e);
      }

      //Requête détails
      if (string.Equals(e.Iteration.Name, TypeIteration.TirageDetails, StringComparison.OrdinalIgnoreCase))
      {
        RenseignerIterationDetails(e);
      }
    }

    private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
    {
      //Chargement des champs uniques => Données dont chaque valeur n'existe qu'en un seul exemplaire dans l'ensemble du formulaire
      var association = ImpressionDeclarationTirageRules.DonnerDictionnaireAssociationChampsUniques();
      foreach (var fieldData in e.FieldsData)
      {
        Func<ImpressionDeclarationTirageChampsUniques, object> fonctionValeur;
        if (association.TryGetValue(fieldData.Field.Name, out fonctionValeur))
        {
          fieldData.Value = fonctionValeur.Invoke(_champsUniques);
        }
      }
    }

    private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
    {
      // Set by the dialog in Imprimer before rendering starts.
      var codeForm = InfoRetour.CodeForm;

      //Chargement du formulaire d'impression
      BusinessResult results;
      var flux = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypeFormDeclarationTirage, codeForm, out results);
      _erreurImpression.Merge(results);
      // If loading failed or returned no stream, ReportStream stays unset and the error is carried
      // by _erreurImpression.
      if (_erreurImpression.IsSuccess && flux != null)
      {
        e.ReportStream = flux;
        e.ReportName = codeForm;
      }
    }

    private BusinessResult<ImpressionDeclarationTirageChampsUniques> ChargerChampsUniques(Guid societeId, Guid entrFiscId)
    {
      // The header data is keyed by the fiscal entity. societeId is used only to obtain the
      // company name.
      var results = ServiceProviderHelper<IImpressionDeclarationTirageService>.Instance.ChargerDonneesDeclarationTirageChampsUniques(entrFiscId);
      if (results.IsSuccess && results.Value != null)
      {
        // Uses the dossier's working date, not the system clock.
        results.Value.DateDuJour = InfosDossierUIContext.DefaultContext.DateTravail;
        var resultEntrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId);
        results.Merge(resultEntrepriseFacturante);
        if (results.IsSuccess && resultEntrepriseFacturante.Value != null)
          results.Value.RaisonSociale = EntrepriseFacturanteRules.DonnerRaisonSociale(resultEntrepriseFacturante.Value);
      }
      return results;
    }

    private void RenseignerIterationSynthese(NeedIterationDataEventArgs e)
    {
      var result = ServiceProviderHelper<IImpressionDeclarationTirageService>.Instance.ChargerDonneesDeclarationTirageSynthese(_dateDebut, _dateFin, _entrFiscId);
      _erreurImpression.Merge(result);

      // Tests the shared accumulator, not only this result, so an earlier failure (form load,
      // header data, the other iteration) also suppresses this data set.
      if (!_erreurImpression.IsSuccess)
        return;
      if (result.Value != null)
      {
        //Je renseigne mes colonnes de tris dans ma requête `Synthèse`
        if (e.Iteration.SortDescriptions != null)
        {
          //Récupération des valeurs d'ordre de tri
          result.Value.DefaultView.Sort = AppliquerTrisIterationSynthese(e.Iteration.SortDescriptions);
          result.Value.DefaultView.ApplyDefaultSort = true;
          e.DataSource = new DataTableReader(result.Value.DefaultView.ToTable());
        }
        else
        {
          e.DataSource = new DataTableReader(result.Value);
        }  

        // Binds each report field to a column name derived from the TirageSyntheseRG naming.
        DonnerDataColumnNames(e.Iteration.Fields, typeof(TirageSyntheseRG));
      }
    }

    /// <summary>
    /// Donner le ordre de tri pour la requête synthèse
    /// </summary>
    /// <param name="sortDescriptions">Ordre déclarer dans la grille</param>
    /// <returns> le ordre de tri (ex : "DateTirage"), chaîne vide si aucun tri trouver</returns>
    private static string AppliquerTrisIterationSynthese(SortDescriptionCollection sortDescriptions)
    {
      var ordre = string.Empty;

      var sOrdre = new StringBuilder();
      // Only field names are read, so every matched column sorts ascending. Unmatched names are
      // skipped and repeated names are appended twice. Example: DateTirage then NrPiece gives
      // "DateCol,NrCol," before the trailing comma is removed.
      foreach (SortDescription sortDescription in sortDescriptions)
      {
        if (sortDescription.FieldName.Equals(TirageSyntheseRG.DateTirage, StringComparison.OrdinalIgnoreCase))
        {
          sOrdre.Append(TirageSyntheseColonne.DateTirage + ",");

        }
        if (sortDescription.FieldName.Equals(TirageSyntheseRG.NrPiece, StringComparison.OrdinalIgnoreCase))
        {
          sOrdre.Append(TirageSyntheseColonne.NrPiece + ",");
        }
      }

      ordre = sOrdre.ToString();
      if (!string.IsNullOrEmpty(ordre))
      {
        //Je retire la dernière virgule
        ordre = ordre.Substring(0, ordre.Length - 1);
      }

      return ordre;
    }

    private void RenseignerIterationDetails(NeedIterationDataEventArgs e)
    {
      var result = ServiceProviderHelper<IImpressionDeclarationTirageService>.Instance.ChargerDonneesDeclarationTirageDetails(_dateDebut, _dateFin, _entrFiscId);
      _erreurImpression.Merge(result);

      if (!_erreurImpression.IsSuccess)
        return;
      if (result.Value != null)
      {
        // Codes are replaced by labels before sorting, so a sort on Revendication orders rows by
        // label.
        ValoriserLibelleRevendication(result.Value);

        //Je renseigne mes colonnes de tris dans ma requête `Details`
        if (e.Iteration.SortDescriptions != null)
        {
          //Récupération des valeurs d'ordre de tri
          result.Value.DefaultView.Sort = AppliquerTrisIterationDetails(e.Iteration.SortDescriptions);
          result.Value.DefaultView.ApplyDefaultSort = true;
          e.DataSource = new DataTableReader(result.Value.DefaultView.ToTable());
        }
        else
        {
          e.DataSource = new DataTableReader(result.Value);
        }

        // Same field-to-column binding as the synthesis, using the TirageDetailsRG naming.
        DonnerDataColumnNames(e.Iteration.Fields, typeof(TirageDetailsRG));
      }
    }

    private void ValoriserLibelleRevendication(DataTable dataTableDetails)
    {
      Requires.NotNull(dataTableDetails, nameof(dataTableDetails));
      foreach (DataRow dataRow in dataTableDetails.Rows)
      {
        // Rows with a null revendication keep DBNull.
        if (dataRow[TirageDetailsColonne.Revendication] != DBNull.Value)
        {
          // One service lookup per non-null row, with no caching of repeated codes.
          var resultRevendicCru = InstanceFor<RevendicCruUIService>().DonnerElement(dataRow[TirageDetailsColonne.Revendication].ToString());
          _erreurImpression.Merge(resultRevendicCru);
          dataRow.BeginEdit();
          // Checks the shared accumulator, so after any failed lookup every later row receives an
          // empty string instead of its label.
          if (_erreurImpression.IsSuccess && resultRevendicCru.Value != null)
            dataRow[TirageDetailsColonne.Revendication] = resultRevendicCru.Value.Libelle;
          else
            dataRow[TirageDetailsColonne.Revendication] = string.Empty;
          dataRow.EndEdit();
        }
      }
    }

    /// <summary>
    /// Donner le ordre de tri pour la requête détails
    /// </summary>
    /// <param name="sortDescriptions">Ordre déclarer dans la grille</param>
    /// <returns> le ordre de tri (ex : "Qualite"), chaîne vide si aucun tri n'est déclarer</returns>
    private static string AppliquerTrisIterationDetails(SortDescriptionCollection sortDescriptions)
    {
      var ordre = string.Empty;

      var sOrdre = new StringBuilder();
      foreach (SortDescription sortDescription in sortDescriptions)
      {
        // Example: Qualite then Centilisation gives "QualiteCol,CentilisationCol" after trimming.
        // Fields other than these three are ignored.
        if (sortDescription.FieldName.Equals(TirageDetailsRG.Qualite, StringComparison.OrdinalIgnoreCase))
        {
          sOrdre.Append(TirageDetailsColonne.Qualite + ",");

        }

        if (sortDescription.FieldName.Equals(TirageDetailsRG.Revendication, StringComparison.OrdinalIgnoreCase))
        {
          sOrdre.Append(TirageDetailsColonne.Revendication + ",");
        }

        if (sortDescription.FieldName.Equals(TirageDetailsRG.Centilisation, StringComparison.OrdinalIgnoreCase))
        {
          sOrdre.Append(TirageDetailsColonne.Centilisation + ",");
        }
      }

      ordre = sOrdre.ToString();
      if (!string.IsNullOrEmpty(ordre))
      {
        //Je retire la dernière virgule
        ordre = ordre.Substring(0, ordre.Length - 1);
      }

      return ordre;
    }

    private static void DonnerDataColumnNames(Fields fields, Type typeFichierRG)
    {
      // Each field's DataColumnName is overwritten with the name resolved from the RG type and the
      // field name.
      var impressionDeclarationTirageRules = new ImpressionDeclarationTirageRules();
      foreach (var field in fields)
      {
        field.DataColumnName = impressionDeclarationTirageRules.DonnerDataColumnNameAPartirNomChampsFichierRG(typeFichierRG, field.Name);
      }
    }
  }
}
