/*
 * Backs one statistics row for a document linked to a commercial action, holding only DocumentId
 * and PeriodeId. The Document getter loads the whole document with its details and prices through
 * DocumentUIService. It caches the loaded document in _documentCourant and reuses it while the id
 * is unchanged. Type, number, date, client name, address, client code and company code all derive
 * from that document. The client and company values look up the client or company through a module
 * service on every read. The action code, label and period label come from
 * ActionCommercialeListeUIService, keyed on PeriodeId. Without a document or module, these
 * properties fall back to null or an empty string.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public class ActionCommercialeStatistiquesDocumentView : StatistiquesSurDocumentsView<ActionCommercialeStatistiquesDocument>
    {
        public static readonly EntityInstanceProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView> ActionCommercialeStatistiquesDocumentViewInstance =
            new EntityInstanceProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView>();

        public static readonly EntityValueProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView, Guid> DocumentIdProperty =
            new EntityValueProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView, Guid>("DocumentId");

        public static readonly EntityValueProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView, Guid> PeriodeIdProperty =
            new EntityValueProperty<ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView, Guid>("PeriodeId");

        /// <summary>
        /// Last loaded document; it is reused only while its Id equals DocumentId, and any other id
        /// triggers a new load.
        /// </summary>
        private DocumentBase _documentCourant;

        /// <summary>
        /// Fixed loading option for DonnerDocumentBaseParId: the whole document.
        /// </summary>
        private static DocumentChargementEnum DocumentChargementEnum
        {
            get { return DocumentChargementEnum.DocumentEntier; }
        }

        /// <summary>
        /// Nullable in type but it always returns a value, so the .Value call in Document cannot
        /// fail on a missing value.
        /// </summary>
        private static DocumentDetailChargementEnum? DocDetailChargementEnum
        {
            get { return DocumentDetailChargementEnum.DocDetailEtPrix; }
        }

        public Guid DocumentId
        {
            get { return GetValue<Guid>(DocumentIdProperty); }
            set { SetValue<Guid>(DocumentIdProperty, value); }
        }

        public Guid PeriodeId
        {
            get { return GetValue<Guid>(PeriodeIdProperty); }
            set { SetValue<Guid>(PeriodeIdProperty, value); }
        }

        public string TypeDoc
        {
            get
            {
                if (Document == null)
                {
                    return null;
                }
                // Converts the TypeDocument enum to its data value through EnumHelper instead of
                // using the enum name.
                return Data.EnumHelper.GetDataValue(Document.TypeDocument);
            }
        }

        public string NumeroDoc
        {
            get
            {
                if (Document == null)
                {
                    return null;
                }
                return Document.NrDocument;
            }
        }

        public string CodeActionCommerciale
        {
            get
            {
                // Each read looks the action up again by PeriodeId; LibelleActionCommerciale and
                // LibellePeriode repeat the same lookup for their own field.
                return Module != null ?
                    Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.Code : string.Empty;
            }
        }

        public string LibelleActionCommerciale
        {
            get
            {
                return Module != null ?
                    Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.Libelle : string.Empty;
            }
        }

        public string LibellePeriode
        {
            get
            {
                return Module != null ?
                    Module.InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription).DonnerElement(PeriodeId).Value.LibellePeriode : string.Empty;
            }
        }

        public DateTime? DateDoc
        {
            // Wraps Dt in a nullable so a row without a document shows no date.
            get { return Document != null ? new DateTime?(Document.Dt) : null; }
        }

        public string NomTiersDoc
        {
            get
            {
                ClientListe tiers;
                if (Document != null && Document.DocumentTiers != null)
                {
                    // Unlike AdresseTiers and CodeClient, this getter does not pass the result to
                    // CheckBusinessResult; a failed lookup simply yields an empty string.
                    var tiersDocResult = Module.InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TiersId);
                    if (tiersDocResult.IsSuccess && tiersDocResult.Value != null)
                    {
                        tiers = tiersDocResult.Value;
                        // The space is added only when Prenom is non-empty. For example, Nom "N"
                        // with Prenom "P" gives "N P", while an empty Prenom gives just "N",
                        // because concatenating null adds nothing.
                        return tiers.Nom + (string.IsNullOrEmpty(tiers.Prenom) ? null : " ") + tiers.Prenom;
                    }
                }
                return string.Empty;
            }
        }

        public string AdresseTiers
        {
            get
            {
                ClientListe tiers;
                if (Document != null && Document.DocumentTiers != null)
                {
                    var tiersDocResult = Module.InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TiersId);
                    // Reads Value after CheckBusinessResult without testing IsSuccess, unlike
                    // CodeClient below.
                    CheckBusinessResult(tiersDocResult);
                    if (tiersDocResult.Value != null)
                    {
                        tiers = tiersDocResult.Value;
                        return tiers.Adresse;
                    }
                }
                return string.Empty;
            }
        }

        public string CodeClient
        {
            get
            {
                ClientListe tiers;
                if (Document != null && Document.DocumentTiers != null)
                {
                    var tiersDocResult = Module.InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(Document.DocumentTiers.TiersId);
                    CheckBusinessResult(tiersDocResult);
                    if (tiersDocResult.IsSuccess && tiersDocResult.Value != null)
                    {
                        tiers = tiersDocResult.Value;
                        return tiers.Code;
                    }
                }
                return string.Empty;
            }
        }

        public string SocieteCode
        {
            get
            {
                if(Document != null)
                {
                    // Looks up the billing company by the document's SocieteId and returns the
                    // code of its Dossier.
                    var result = Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(Document.SocieteId);
                    if(result.IsSuccess && result.Value != null)
                    {
                        return result.Value.Dossier.Code;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// DependOn ties this property to DocumentId, so it is re-read when the id changes.
        /// </summary>
        [DependOn("DocumentId")]
        public DocumentBase Document
        {
            get
            {
                // Both a Module and a non-empty DocumentId are required; otherwise no load is
                // attempted and null is returned.
                if(Module != null && !GuidHelper.IsNullOrEmpty(DocumentId))
                {
                    // The cache matters because every derived column reads Document, and without
                    // it each read would reload the whole document.
                    if(_documentCourant != null && GuidHelper.IsEqual(_documentCourant.Id, DocumentId))
                    {
                        return _documentCourant;
                    }
                    BusinessResult getDocumentResult;
                     // Replaces the cache with whatever the service returns. A null result is
                     // stored too, but the cache test needs a non-null document, so the next read
                     // loads again.
                     _documentCourant = Module.InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).DonnerDocumentBaseParId(DocumentId, DocumentChargementEnum, DocDetailChargementEnum.Value, out getDocumentResult);
                    CheckBusinessResult(getDocumentResult);
                    return _documentCourant;
                }
                return null;
            }
        }
    }
}
