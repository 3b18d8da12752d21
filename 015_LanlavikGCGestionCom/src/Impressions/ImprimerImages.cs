/*
 * Prints up to two on-screen WPF elements, each with a title and a detail text, through a report
 * form of the image type. Imprimer opens the print-choice dialog. Unless an error occurred or the
 * user cancelled, it builds a DocumentRender whose data-request behavior calls back into this
 * class. NeedReport loads the form layout, and NeedUniqueFieldsData fills the fields from the
 * first two entries of the list given to Imprimer. Images are exported to temporary files and
 * opened as streams that stay open until the instance is disposed. Errors from every step
 * accumulate in the shared _erreurImpression that Imprimer returns.
 */
namespace Lanlavik.GC.GestionCom.Impressions {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Impressions;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Reporting.Rendering;
    using Lanlavik.Windows;

    /// <summary>
    /// Image d'un document à imprimer.
    /// </summary>
    public class ImprimerImages : ImpressionRGBase {
	#region Propriétés/variables
	/// <summary>
	/// Liste stream des images
	/// </summary>
	private List<Stream> _listeImagesALiberer = new List<Stream>();

	/// <summary>
	/// Erreurs de l'impression.
	/// </summary>
	private BusinessResult _erreurImpression = new BusinessResult();
	#endregion

	/// <summary>
	/// Liste stream des images
	/// </summary>
	public List<Stream> ListeImagesALiberer {
	    get { return _listeImagesALiberer; }
	    set { _listeImagesALiberer = value; }
	}

	/// <summary>
	/// Liste des ImpressionChamps.
	/// </summary>
	private List<ImpressionChamps> _listeImpressionChamps {
	    get;
	    set;
	}

	/// <summary>
	/// Informations de retour du choix d'impression.
	/// </summary>
	protected ReportGInfoRetour InfoRetour {
	    get;
	    set;
	}

	/// <summary>
	/// Lancer l'impression.
	/// </summary>
	/// <param name="listeImpressionChamps">Liste des ImpressionChamps.</param>
	/// <returns>ReportGInfoRetour sur imprimerRg.</returns>
	public BusinessResult<ReportGInfoRetour> Imprimer(List<ImpressionChamps> listeImpressionChamps) {
	    BusinessResult erreurImpression;
	    string sauvegardeNomImpr = string.Empty;
	    // Kept in a field because the field-data handler reads it later, while the document
	    // renders.
	    this._listeImpressionChamps = listeImpressionChamps;
	    string codeFormImage = CommonCst.CodeForm.CodeFormImage;

	    ReportGChoixImpression reportGChoixImpression = new ReportGChoixImpression {
		TypeForme = CommonCst.TypForm.TypFormImage,
		CodeForme = codeFormImage,
		EstCodeFormeDesactive = false,
	    };

	    InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(reportGChoixImpression, out erreurImpression);
	    _erreurImpression.Merge(erreurImpression);

	    // For this destination, the last four characters of the name are replaced: for example,
	    // "facture.prn" becomes "facture.pdf". The original name is saved so it can be put back
	    // after rendering.
	    if (InfoRetour != null && InfoRetour.Destination == ReportGInfoRetourDestination.EnCours) {
		sauvegardeNomImpr = InfoRetour.NomFichier;
		InfoRetour.NomFichier = sauvegardeNomImpr.Substring(0, sauvegardeNomImpr.Length - 4) + ".pdf";
	    }

	    //Représente le résultat de l'impression envoyé à l'appelant.
	    BusinessResult<ReportGInfoRetour> resultInfosRetour = new BusinessResult<ReportGInfoRetour>();
	    // Value is set before any check, so the caller gets the dialog's answer even when printing
	    // fails or is cancelled.
	    resultInfosRetour.Value = InfoRetour;

	    // Rendering happens only if the dialog reported no error, returned an answer, was not
	    // abandoned, and a form code was chosen.
	    if (_erreurImpression.IsSuccess && InfoRetour != null && InfoRetour.Abandon == false && !string.IsNullOrEmpty(InfoRetour.CodeForm)) {
		using (DocumentRender document = new DocumentRender()) {
		    DataSourceRequestBehavior dataRequest = new DataSourceRequestBehavior();
		    // The handlers are attached before the behavior is added and before
		    // ImprimerDocumentVers runs. They supply the report layout and the field values for
		    // this document.
		    dataRequest.NeedReport += new EventHandler<NeedReportEventArgs>(RequestBehaviorNeedReport);
		    dataRequest.NeedUniqueFieldsData += RequestBehavior_NeedUniqueFieldsData;
		    dataRequest.NeedIterationData += this.RequestBehavior_NeedIterationData;
		    document.RequestBehaviors.Add(dataRequest);

		    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(document, InfoRetour, out erreurImpression);
		    if (InfoRetour.Destination == ReportGInfoRetourDestination.EnCours) {
			// Puts back the name saved above, so the returned InfoRetour carries the name from the
			// dialog rather than the ".pdf" one.
			InfoRetour.NomFichier = sauvegardeNomImpr;
		    }
		}
		_erreurImpression.Merge(erreurImpression);
	    }

	    // Combines errors from the dialog, from NeedReport and from printing into the single
	    // result returned.
	    resultInfosRetour.Merge(_erreurImpression);
	    return resultInfosRetour;
	}

	private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e) {
	    //RAS: on n'est pas sur un self report.
	}

	private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e) {
	    // Each field is matched case-insensitively against the column names of entries 0 and 1.
	    // Entries beyond the second are ignored. With a single entry, the fields of the second set
	    // keep their value, and so does any field with an unknown name.
	    foreach (FieldData data in e.FieldsData) {
		if (_listeImpressionChamps.Any()) {
		    if (string.Equals(data.Field.Name, ChampsColonneRG.Image1, StringComparison.OrdinalIgnoreCase)) {
			data.Value = RecupererImage(_listeImpressionChamps[0].ElementFramework);
		    } else if (string.Equals(data.Field.Name, ChampsColonneRG.Titre1, StringComparison.OrdinalIgnoreCase)) {
			data.Value = _listeImpressionChamps[0].Titre;
		    } else if (string.Equals(data.Field.Name, ChampsColonneRG.Detail1, StringComparison.OrdinalIgnoreCase)) {
			data.Value = _listeImpressionChamps[0].Detail;
		    }
		}

		if (_listeImpressionChamps.Count > 1) {
		    if (string.Equals(data.Field.Name, ChampsColonneRG.Image2, StringComparison.OrdinalIgnoreCase)) {
			data.Value = RecupererImage(_listeImpressionChamps[1].ElementFramework);
		    } else if (string.Equals(data.Field.Name, ChampsColonneRG.Titre2, StringComparison.OrdinalIgnoreCase)) {
			data.Value = _listeImpressionChamps[1].Titre;
		    } else if (string.Equals(data.Field.Name, ChampsColonneRG.Detail2, StringComparison.OrdinalIgnoreCase)) {
			data.Value = _listeImpressionChamps[1].Detail;
		    }
		}
	    }
	}

	private object RecupererImage(System.Windows.FrameworkElement elementFramework) {
	    // The file name comes from the element's Name under the application's temporary folder, so
	    // two elements with the same Name share one file.
	    string path = Path.Combine((Application.Current as ApplicationBase).TempPath, elementFramework.Name + ".bmp");

	    TraitementPngUIRules.ExportToPngTailleDefinie(new Uri(path), elementFramework, (int)elementFramework.DesiredSize.Width, (int)elementFramework.DesiredSize.Height);

	    StreamReader reader = new StreamReader(path);
	    // The stream is handed to the report still open and is recorded so that
	    // DisposeManagedResources can close it once rendering has read it.
	    ListeImagesALiberer.Add(reader.BaseStream);

	    return reader.BaseStream;
	}

	private void RequestBehaviorNeedReport(object sender, NeedReportEventArgs e) {
	    BusinessResult erreurControle;
	    // Uses the form code chosen in the print dialog. InfoRetour is already set because
	    // Imprimer stores it before rendering.
	    string codeFormDefautNacre = InfoRetour.CodeForm;

	    Stream streamFormImpressionStream = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(Lanlavik.GC.Common.CommonCst.TypForm.TypFormImage, codeFormDefautNacre, out erreurControle);
	    // On success, a null stream leaves the event arguments untouched. On failure, the error
	    // goes into _erreurImpression so that Imprimer reports it.
	    if (erreurControle.IsSuccess) {
		if (streamFormImpressionStream != null) {
		    e.ReportStream = streamFormImpressionStream;
		    e.ReportName = codeFormDefautNacre;
		}
	    } else {
		_erreurImpression.Merge(erreurControle);
	    }
	}

	/// <summary>
	/// Libère les ressources managées.
	/// </summary>
	protected override void DisposeManagedResources() {
	    base.DisposeManagedResources();

	    // Closes every image stream opened by RecupererImage, after the base resources are
	    // released.
	    foreach (Stream stream in this.ListeImagesALiberer) {
		stream.Dispose();
	    }

	    this.ListeImagesALiberer = null;
	}
    }
}
