/*
 * Item module over ParametrageNormeEANUI with the ParametrageNormeEANUIView view. Its constructor
 * only calls Manager.Add(), so an item is added at creation, before the form receives any
 * parameter. The form later reads LongueurPrefixe from Module.CurrentItem.
 */
#region Using ...

using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.UILayerWS;
using Lanlavik.ComponentModel;
using System.Windows;
using Lanlavik.Internal;
using Lanlavik.Windows.Data;
using System;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.TPV.ParametrageNormeEAN;

#endregion

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParametrageNormeEANModule : UIItemModule<ParametrageNormeEANUI, ParametrageNormeEAN.ParametrageNormeEANUIView>
    {
        #region Constructeur
        public ParametrageNormeEANModule()
        {           
            this.Manager.Add();            
        }   
    
        #endregion

        #region Methodes

        #endregion

        #region Evenements
        #endregion        
    }
}
