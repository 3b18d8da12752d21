/*
 * Handles the contact-type command of the relation filter view: the entity's contact list passes
 * through DeepCopy into an OK/Cancel dialog, and the dialog's list replaces the view's list only
 * when the dialog returns Ok.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public partial class GRCRelationFiltreView : Lanlavik.Windows.Data.EntityViewBase<GRCRelationFiltre>
    {
        private static void TypesDeContactCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<GRCRelationFiltreView> e)
        {
            List<TypeDeContact> moyenscontactclones = CloneableManager.DeepCopy(e.EntityView.Entity.ListeMoyenContact);
            if ((TypesDeContactFormProxy.Instance.ShowDialog(moyenscontactclones , Lanlavik.Windows.Host.DialogHostButton.OkCancel) == Lanlavik.Windows.DialogResult.Ok))
            {                
                ((ListViewBase<TypeDeContactView>)e.EntityView.ListeMoyenContact).Clear();
                // Clear runs first so the view ends up holding just the dialog's entries, rather
                // than those entries appended to the previous ones.
                e.EntityView.ListeMoyenContact.AddRangeEntity(moyenscontactclones );                                                
            }                
        }         
    }
}
