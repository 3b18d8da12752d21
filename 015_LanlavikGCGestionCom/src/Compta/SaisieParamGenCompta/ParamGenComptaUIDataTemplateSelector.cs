/*
 * Chooses the WPF template for each general accounting parameter line from its ContentType. Text,
 * integer and password lines share a text box template, the three account kinds share an account
 * lookup template, and booleans get a check box. Anything else gets no template.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Compta.SaisieParamGenCompta
{
    public class ParamGenComptaUIDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as ContentPresenter;

            // The container must be a ContentPresenter because FindResource is called on it and
            // searches upward from it. Any other container or item falls through to null.
            if (element != null && item != null && item is Lanlavik.Windows.Data.EntityViewBase<LigneProprieteParamGenComptaUI>)
            {
                switch ((item as Lanlavik.Windows.Data.EntityViewBase<LigneProprieteParamGenComptaUI>).Entity.ContentType)
                {
                    case TypeProprieteParamGenComptaUIEnum.TEXT:
                    case TypeProprieteParamGenComptaUIEnum.INTEGER:
                    case TypeProprieteParamGenComptaUIEnum.PASSWORD:
                        return element.FindResource("TextBoxTemplate") as DataTemplate;
                       
                    
                    case TypeProprieteParamGenComptaUIEnum.SOLDECOMPTE:
                    case TypeProprieteParamGenComptaUIEnum.VENTILCOMPTE:
                    case TypeProprieteParamGenComptaUIEnum.COMPTE:
                        return element.FindResource("CompteLookupTemplate") as DataTemplate;       

                    case TypeProprieteParamGenComptaUIEnum.BOOLEAN:
                        return element.FindResource("CheckBoxTemplate") as DataTemplate;
                }
            }

            return null;
        }
    }
}
