// Missing from the first commit, written from its caller (the view's EstNonCommercialisableProperty, declared through
// RegisterProperty from the property it describes and its default value): the view value named after that property.
using System;
using System.Linq.Expressions;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente
{
    public partial class RegistreCaveVenteDetailView
    {
        private static ViewValueProperty<RegistreCaveVenteDetailView, T> RegisterProperty<T>(Expression<Func<RegistreCaveVenteDetailView, T>> propriete, T valeurParDefaut)
        {
            var membre = (MemberExpression)propriete.Body;
            return new ViewValueProperty<RegistreCaveVenteDetailView, T>(membre.Member.Name, valeurParDefaut);
        }
    }
}
