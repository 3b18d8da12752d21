/*
 * Opens the stock consultation form in a modal window when the native ConsultStock side asks for
 * it, and returns the article-depot the user picks. Arguments are empty for a free search, or
 * "article;depot;unit" Guids to start on one article. The selection is sent back as a Guid string
 * only when the user submits a non-empty choice. In every other case, including unknown commands,
 * the result becomes a single space.
 */
using System;
using System.Globalization;
using Lanlavik.GC.Common.Interop;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// proxy pour l'UI gérée dans les assemblies .Net pour ConsultStock.
    /// </summary>
    public class ConsultStockInteropUIManager : InteropServiceBase
    {
        #region const
        
        /// <summary>
        /// Nom de la classe natif associé à cette interopérabilité .Net
        /// </summary>
        private const string ClassNameInterop = "TConsultStockInteropUIManager";

        private const string CommandOuvrirConsultStockEnModale = "OuvrirConsultStockEnModale";

        #endregion

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            if (string.Equals(e.Command, CommandOuvrirConsultStockEnModale, StringComparison.OrdinalIgnoreCase))
            {
                // With no arguments, the form opens with three empty Guids, so nothing is
                // preselected.
                if(String.IsNullOrEmpty(e.Arguments))
                {
                    ConsultStockForm consultStockForm = new ConsultStockForm();
                    Guid articleDepotSelectionne;
                    // Cancelling or submitting an empty selection leaves e.Result empty, so the
                    // single-space fallback below applies.
                    if (consultStockForm.ShowModalSurArticleDepot(Guid.Empty, Guid.Empty, Guid.Empty, out articleDepotSelectionne) == DialogResult.Submit && !GuidHelper.IsNullOrEmpty(articleDepotSelectionne))
                    {
                        e.Result = Convert.ToString(articleDepotSelectionne, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    string[] separateur = { ";" };
                    // StringSplitOptions.None keeps empty fields, so positions stay fixed. For
                    // example, "A;;C" gives ["A","","C"]: article A, no depot, unit C.
                    string[] mesTablesd = e.Arguments.Split(separateur, StringSplitOptions.None);
                    if (mesTablesd.Length > 0)
                    {
                        // An empty article field, as in ";D", opens no form and ends with the
                        // space fallback.
                        if (!string.IsNullOrEmpty(mesTablesd[0]))
                        {
                            Guid articleID = new Guid(mesTablesd[0]);
                            Guid depotId = Guid.Empty;
                            Guid unitecommercialeId = Guid.Empty;
                            // A missing or empty depot field, and likewise the unit field below,
                            // stays Guid.Empty. Fields after the third are ignored.
                            if (mesTablesd.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(mesTablesd[1]))
                                {
                                    depotId = new Guid(mesTablesd[1]);
                                }
                            }
                            if (mesTablesd.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(mesTablesd[2]))
                                {
                                    unitecommercialeId = new Guid(mesTablesd[2]);
                                }
                            }
                            ConsultStockForm consultStockForm = new ConsultStockForm();
                            Guid articleDepotSelectionne;
                            if (consultStockForm.ShowModalSurArticleDepot(articleID, depotId, unitecommercialeId, out articleDepotSelectionne) == DialogResult.Submit && !GuidHelper.IsNullOrEmpty(articleDepotSelectionne))
                            {
                                e.Result = Convert.ToString(articleDepotSelectionne, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
            // An empty or null result is replaced by one space, so every call returns a non-empty
            // string.
            if (string.IsNullOrEmpty(e.Result))
            { 
                e.Result = " ";
            }
        }
    }
}
