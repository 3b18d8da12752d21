/*
 * Lets a user pick document free zones through an external list dialog and turns the chosen codes
 * back into entities. Show joins the current selection into one semicolon-separated string, hands
 * it to the interop list, then splits the reply back into selections. KeyToEntity and TextToEntity
 * resolve a code the same way, through the free-zone list service, copying Code and Libelle into a
 * new entity.
 */
#region using directives

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

#endregion 

namespace Lanlavik.GC.GestionCom.Documents.Lookup
{
    public class DocumentZoneLibreInteropLookupModule : ExternalLookupModule<DocumentZoneLibreInteropLookupModule,
                                                             DocumentZoneLibre, string, DocumentZoneLibre>

    {
        /// <summary>
        /// The shown text is the code, the same value TextToEntity looks up again.
        /// </summary>
        protected override string EntityToText(DocumentZoneLibre entity)
        {
            return entity.Code;
        }

        protected override DocumentZoneLibre KeyToEntity(string key)
        {
            BusinessResult result;
            ZoneLibreListeLigne zoneLibre = InstanceFor<ZoneLibreListeDocumentUIService>(ZoneLibreListeDocumentUIService.DefaultDescription).DonnerElement(key, out result);
            ThrowBusinessResult(result);

            // A code the service does not find yields an empty entity rather than null.
            if (zoneLibre != null)
            {
                return new DocumentZoneLibre { Code = zoneLibre.Code, Libelle = zoneLibre.Libelle };
            }

            else
            {
                return new DocumentZoneLibre();
            }
        }

        protected override bool Show()
        {
            string cumulCode = string.Empty;
            // The separator goes before every key but the first: keys A and B give "A;B".
            foreach (string lookupKey in SelectedKeys)
            {
                if (!StringHelper.IsNullOrEmpty(cumulCode)) { cumulCode += ";"; }
                cumulCode += lookupKey;
            }

            string codeSelection = DocumentInteropUIManagerProxy.Instance.OuvrirListeZL(cumulCode);

            if (!string.IsNullOrEmpty(codeSelection))
            {
                var codes = codeSelection.Split(';');
                foreach (string st in codes)
                {
                    // Empty segments, as from "A;;B" or a trailing ";", are skipped.
                    if (!string.IsNullOrEmpty(st))
                    {
                        AddSelection(st);
                    }
                }
                // Any non-empty reply counts as a confirmed choice, even one holding only
                // separators that added nothing.
                return true;
            }
            return false;
        }

        protected override DocumentZoneLibre TextToEntity(string text)
        {
            BusinessResult result;
            ZoneLibreListeLigne zoneLibre = InstanceFor<ZoneLibreListeDocumentUIService>(ZoneLibreListeDocumentUIService.DefaultDescription).DonnerElement(text, out result);
            ThrowBusinessResult(result);

            if (zoneLibre != null)
            {
                return new DocumentZoneLibre { Code = zoneLibre.Code, Libelle = zoneLibre.Libelle };
            }

            else
            {
                return new DocumentZoneLibre();
            }
        }
    }
}
