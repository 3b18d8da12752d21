/*
 * Chooses the cell template for a property-grid row from the row's ContentType. Each template is
 * looked up by resource key starting from the ContentPresenter, so the lookup resolves through the
 * element tree and application resources. Only LigneProprieteParamComptaEntrepriseUI rows shown
 * inside a ContentPresenter get a template; every other case returns null.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik;
    using Windows.Data;

    /// <summary>
    /// Gestion des différents template du DataGrid
    /// </summary>
    public class ParamComptaEntrepriseUIDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Selectionne le template en fonction des besoins
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The presenter is both the guard and the starting point for FindResource, so any
            // other kind of container falls through to null.
            var presenter = container as ContentPresenter;
            if (presenter != null)
            {
                var ligneProp = item as EntityViewBase<LigneProprieteParamComptaEntrepriseUI>;
                if (ligneProp != null)
                {
                    switch (ligneProp.Entity.ContentType)
                    {
                        case TypeProprieteParamComptaEntrepriseEnum.JournalVente:
                            // FindResource throws when a key cannot be found, so each of these
                            // keys must exist in a reachable resource dictionary.
                            return presenter.FindResource("JournalLookupTemplate1") as DataTemplate;
                        case TypeProprieteParamComptaEntrepriseEnum.JournalOD:
                            return presenter.FindResource("JournalLookupTemplate2") as DataTemplate;
                        case TypeProprieteParamComptaEntrepriseEnum.JournalAchat:
                            return presenter.FindResource("JournalLookupTemplate3") as DataTemplate;
                        // Both quantity entry types share the same lookup template.
                        case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte1: 
                        case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte2:
                            return presenter.FindResource("TypeComptaEcritureQteLookupTemplate") as DataTemplate;
                        case TypeProprieteParamComptaEntrepriseEnum.NumeroDossier:
                            return presenter.FindResource("NumBoxTemplate") as DataTemplate;
                        default:
                            break;
                    }
                }
            }

            return null;
        }
    }
}
