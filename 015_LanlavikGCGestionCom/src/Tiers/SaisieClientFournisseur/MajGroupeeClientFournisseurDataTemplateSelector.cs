/*
 * Chooses the WPF data template for each row of a grouped client/supplier update, based on the
 * kind of value that row edits. SelectTemplate only acts when the container is a ContentPresenter
 * and the item is a MajGroupeeClientFournisseurDetailUIView. It maps the item's TypeValeurUtilise
 * to a resource key and resolves it with FindResource from the presenter, so every keyed template
 * must be reachable from that presenter's element tree or from application resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public class MajGroupeeClientFournisseurDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The presenter is where the resource lookup starts, so a null container or any other
            // container type skips the lookup and ends in null.
            if (container != null && container is ContentPresenter)
            {
                ContentPresenter presenter = (container as ContentPresenter);

                if (item != null && item is MajGroupeeClientFournisseurDetailUIView)
                {
                    MajGroupeeClientFournisseurDetailUIView detailMajGroupee = item as MajGroupeeClientFournisseurDetailUIView;

                    // Each enum value has its own key, and the keys do not always echo the enum
                    // name: Type uses "MajGroupeeLookup", Lookup uses "MajGroupeeLookupListe" and
                    // Classement uses "MajGroupeeLookupString". FindResource throws when a key is
                    // missing, and the as cast gives null if the found resource is not a
                    // DataTemplate. Any enum value not listed here returns null.
                    if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Alphanumerique)
                        return presenter.FindResource("MajGroupeeAlphanumerique") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Numerique)
                        return presenter.FindResource("MajGroupeeNumerique") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Booleen)
                        return presenter.FindResource("MajGroupeeBooleen") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Date)
                        return presenter.FindResource("MajGroupeeDate") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Type)
                        return presenter.FindResource("MajGroupeeLookup") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.StatutMvtProduitSoumisAccises)
                        return presenter.FindResource("MajGroupeeLookupStatutMvtProduitSoumisAccises") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.TypeDenomination)
                        return presenter.FindResource("MajGroupeeLookupTypeDenomination") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.ModeleFacturationEnum)
                        return presenter.FindResource("MajGroupeeLookupTypeDeFacturationEnum") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Lookup)
                        return presenter.FindResource("MajGroupeeLookupListe") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.Classement)
                        return presenter.FindResource("MajGroupeeLookupString") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.CompteCentralisateur)
                        return presenter.FindResource("MajGroupeeLookupCompteCentralisateur") as DataTemplate;
                    else if (detailMajGroupee.TypeValeurUtilise == TypeValeurMajGroupeeClientFournisseurEnum.CompteCentralisateurPrimeur)
                        return presenter.FindResource("MajGroupeeLookupCompteCentralisateurPrimeur") as DataTemplate;
                    else
                        return null;
                }
            }
            // Reached when the container is not a ContentPresenter or the item is not a detail
            // view.
            return null;
        }
    }

}
