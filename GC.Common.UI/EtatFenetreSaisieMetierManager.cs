using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Keeps the layout of a GC entry screen's window (EtatFenetre, through the hosted IEtatFenetreService): one layout per
    /// window and, when the screen gives one, per document model (or company) id. Chosen (no file shows how the saved
    /// layouts are told apart): that id is stored as the state's Code, none giving an empty code.
    /// </summary>
    public static class EtatFenetreSaisieMetierManager
    {
        /// <summary>The layout stored for the window (and id); null when none is stored.</summary>
        /// <param name="module">The module of the screen asking.</param>
        public static MainFormatState Charger(object module, CommonCst.Fenetre fenetreId, Guid? modeleDocumentId, out BusinessResult businessResult)
        {
            EtatFenetre etat = Trouver(fenetreId, modeleDocumentId, out businessResult);
            return etat == null ? null : etat.FormatVisuel;
        }

        /// <summary>Stores the layout of the window with no id.</summary>
        public static void Sauver(object module, MainFormatState formatVisuel, CommonCst.Fenetre fenetreId, out BusinessResult businessResult)
        {
            Sauver(module, formatVisuel, fenetreId, null, out businessResult);
        }

        /// <summary>Stores the layout of the window (and id), replacing the one stored before.</summary>
        public static void Sauver(object module, MainFormatState formatVisuel, CommonCst.Fenetre fenetreId, Guid? modeleDocumentId, out BusinessResult businessResult)
        {
            EtatFenetre etat = Trouver(fenetreId, modeleDocumentId, out businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            if (etat == null)
            {
                etat = new EtatFenetre { Id = Guid.NewGuid(), FenetreId = fenetreId, Code = Code(modeleDocumentId) };
            }
            etat.FormatVisuel = formatVisuel;
            ServiceProviderHelper<IEtatFenetreService>.Instance.SauverEtatFenetreMultiple(etat, ref businessResult);
        }

        private static EtatFenetre Trouver(CommonCst.Fenetre fenetreId, Guid? modeleDocumentId, out BusinessResult businessResult)
        {
            List<EtatFenetre> etats = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerListeSimpleEtatFenetre(fenetreId, out businessResult);
            if (businessResult == null)
            {
                businessResult = new BusinessResult();
            }
            string code = Code(modeleDocumentId);
            return etats == null ? null : etats.Find(e => string.Equals(e.Code ?? string.Empty, code, StringComparison.Ordinal));
        }

        private static string Code(Guid? modeleDocumentId)
        {
            return modeleDocumentId.HasValue ? modeleDocumentId.Value.ToString() : string.Empty;
        }
    }
}
