/*
 * Loads the DocumentSupprimeListe entries from IDocumentService when the module initializes, sorts
 * them by DateSuppression and loads them into CurrentEntities.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.GC.GestionCom.Documents.SaisieJournalDocumentAttenteSupprime;

    public class SaisieJournalDocumentAttenteSupprimeModule : UIListModule<DocumentSupprimeListe, DocumentSupprimeListeView>
    {
        /// <summary>
        /// Initialize a module
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            var result = ServiceProviderHelper<IDocumentService>.Instance.ChargerListeDocumentSupprime();

            CheckBusinessResult(result);
            // Sorts the returned list in place by ascending DateSuppression, so the earliest
            // deletion comes first before loading.
            result.Value.Sort((x,y)=> { return x.DateSuppression.CompareTo(y.DateSuppression); });
            CurrentEntities.LoadFrom(result.Value);
        }
    }
}
