/*
 * Builds the bulk client/supplier update form around its module: the constructor creates the
 * module, and each parameter change copies the chosen tier ids and tier type into it before the
 * module's manager loads. In the property list, Tab and Shift+Tab step through the items and leave
 * the key unhandled at either end, so focus can leave the list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Extensions;
using Lanlavik.Windows.Controls.Compatibility;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
  public partial class MajGroupeeClientFournisseurForm : UIFormGC
  {
    public MajGroupeeClientFournisseurModule Module
    {
      // The cast throws if InternalModule holds another module type.
      get { return (MajGroupeeClientFournisseurModule) InternalModule; }
      set { InternalModule = value; }
    }

    public void InitializeModule()
    {
      InternalModule = new MajGroupeeClientFournisseurModule();
    }
    
    public MajGroupeeClientFournisseurForm()
    {
      InitializeComponent();
      PrepareParamChanged += MajGroupeeClientFournisseurForm_PrepareParamChanged;
      InitializeModule();
    }

    private void MajGroupeeClientFournisseurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
    {
      if (e.Param != null)
      {
        var param = (ParamMajGroupeeClientFournisseur)e.Param;
        if (param != null)
        {
          this.Module.ListeTiersId.AddRange(param.ListeTiersId);
          this.Module.TypeTiers = param.TypeTiers;
        }
      }
      // The load runs even when no parameter was supplied.
      this.Module.Manager.LoadExecutedDefault(sender);
    }

    private void ExtendedListView_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Tab)
      {
        if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
        {
          // Past the first item this returns false, so Handled stays false and Shift+Tab moves
          // focus out as usual.
          if (ListeProprietes.Items.MoveCurrentToPrevious())
          {
            if (ListeProprietes.SelectedItem != null)
            {
              ListeProprietes.ScrollIntoView(ListeProprietes.SelectedItem);
            }
            e.Handled = true;
          }
        }
        else
        {
          if (ListeProprietes.Items.MoveCurrentToNext())
          {
            if (ListeProprietes.SelectedItem != null)
            {
              ListeProprietes.ScrollIntoView(ListeProprietes.SelectedItem);
            }
            e.Handled = true;
          }
        }
      }
    }
  }
}
