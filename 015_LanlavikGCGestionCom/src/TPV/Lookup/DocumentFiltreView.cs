/*
 * Completes the view over a document filter entity by adding two flags held as plain properties
 * rather than through entity value descriptors.
 */
using System;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    #region  DocumentFiltreView




    public partial class DocumentFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Documents.DocumentFiltre>
    {

        /// <summary>
        /// Unlike the other filter fields, these flags skip GetValue/SetValue, so they are not
        /// stored in the wrapped entity.
        /// </summary>
        public bool RechercheAvecTicket { get; set; }
        public bool RechercheAvecFacture { get; set; }

        public DocumentFiltreView() { }


    }
    #endregion
}
