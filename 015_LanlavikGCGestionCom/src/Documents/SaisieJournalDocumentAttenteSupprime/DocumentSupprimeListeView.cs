using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rad.GridView;
using Lanlavik.Windows.UI;
using System;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Windows.Validation;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ComponentModel;
namespace Lanlavik.GC.GestionCom.Documents.SaisieJournalDocumentAttenteSupprime
{
    /// <summary>
    /// Classe partielle encapsulant les données affichables à l'écran sous forme de listing du Document supprimé en listing
    /// </summary>
    public partial class DocumentSupprimeListeView : EntityViewBase<DocumentSupprimeListe>
    {
        /// <summary>
        ///     Abonnement unique à la propriété d'instance statique, relayé vers la vue de la ligne créée
        /// </summary>
        static DocumentSupprimeListeView()
        {
            DocumentSupprimeListeViewInstance.Initialized += (sender, e) => e.EntityView.DocumentSupprimeListeViewInstance_Initialized(sender, e);
        }

        /// <summary>
        /// Arrive après la création d'une ligne pour y renseigner le code société de l'entreprise facturante
        /// </summary>
        void DocumentSupprimeListeViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DocumentSupprimeListe, DocumentSupprimeListeView> e)
        {
            // Looks up the invoicing company for the company the session was opened on; this runs
            // once per created row, so each new row costs one service call.
            var entrepriseFacturanteResult = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);

            CheckBusinessResult(entrepriseFacturanteResult);

            // A failed or empty result leaves SocieteCode as the row already had it, after
            // CheckBusinessResult has reported the failure.
            if (entrepriseFacturanteResult.IsSuccess && entrepriseFacturanteResult.Value != null)
            {
                // Writes to the underlying entity rather than through the view property.
                e.EntityView.Entity.SocieteCode = entrepriseFacturanteResult.Value.Dossier.Code;
            }
        }
    }
}
