using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Journal
{
    public partial class JournalView : EntityViewBase<Lanlavik.GC.GestionCom.Compta.Journal>
    {

        /// <summary>
        /// Get/Set le libellé du type de journal
        /// </summary>
        [DependOn("TypeJournal")]
        public string LibelleTypeJournal
        {
            get
            {
                // The label is read from the resource string mapped to the enum value, so each
                // TypeJournal value needs a matching resource.
                return ApplicationResources.Instance.GetString(EnumHelper.GetResourceString(TypeJournal));
            }
        }


        /// <summary>
        /// Get/Set la brush de la couleur de l'affichage du journal en fonction de si c'est un journal etalon
        /// </summary>
        [DependOn("EstJournalEtalon")]
        public Brush CouleurJournal
        {
            get
            {
                // A null EstJournalEtalon counts as not a reference journal and is shown in black.
                if (EstJournalEtalon.GetValueOrDefault())
                    return Brushes.Blue;
                else
                    return Brushes.Black;
            }
        }
    }
}
