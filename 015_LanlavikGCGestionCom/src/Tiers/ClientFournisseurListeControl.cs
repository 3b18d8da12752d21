/*
 * A WPF user control that exposes a bindable item source and a grid selection mode as dependency
 * properties, and reads or applies the display format of its inner extended data grid. Reading
 * first fetches the saved state of the grid's container by its element name, then picks the child
 * entry named after the inner grid. Applying hands a given state straight to that grid.
 */
using System.Collections;
using System.Windows;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Logique d'interaction pour ClientFournisseurListeControl.xaml
    /// </summary>
    public partial class ClientFournisseurListeControl
    {
        public static readonly DependencyProperty ListeSourceProperty =
            DependencyProperty.Register("ListeSource", typeof (IEnumerable), typeof (ClientFournisseurListeControl),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Unless set, the grid allows only one selected row.
        /// </summary>
        public static readonly DependencyProperty ModeSelectionProperty =
            DependencyProperty.Register("ModeSelection", typeof (DataGridSelectionMode), typeof (ClientFournisseurListeControl),
                                        new PropertyMetadata(DataGridSelectionMode.Single));

        public IEnumerable ListeSource
        {
            get { return (IEnumerable) GetValue(ListeSourceProperty); }
            set { SetValue(ListeSourceProperty, value); }
        }

        public DataGridSelectionMode ModeSelection
        {
            get { return (DataGridSelectionMode) GetValue(ModeSelectionProperty); }
            set { SetValue(ModeSelectionProperty, value); }
        }

        public ClientFournisseurListeControl()
        {
            InitializeComponent();
        }

        internal ExtendedDataGridFormatState DonnerColonnesDynamiquesFormatState()
        {
            // The explicit cast throws if a non-null state of another type comes back; a null
            // state leads to a null result.
            var ucFormatState = (ContentControlFormatState) new UIFormatStateManager(this).GetFormatState(xGrilleListeClientFournisseur.Name);
            if (ucFormatState == null)
                return null;
            // The as-cast leaves null when the child with the grid's name is not an
            // ExtendedDataGridFormatState.
            var edgFormatState =
                ucFormatState.ChildrenFormatState.Find(item => item.Name == xExtendedDataGrid.Name) as
                ExtendedDataGridFormatState;
            if (edgFormatState == null)
                return null;
            return edgFormatState;
        }

        public void AppliquerFormatState(FormatStateElementBase formatState)
        {
            xExtendedDataGrid.SetFormatStateBehavior(formatState);
        }
    }
}
