/*
 * Lookup that lets the user pick a packaging (Emballage) by its Guid, where EmballageLookupParam
 * narrows the list and chooses the displayed text. Entities come from the EmballageUIService data
 * source, and a failed business result is raised as an exception before the data is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Filtering;
using Lanlavik.Windows.Helpers;
using Lanlavik.Windows.View.Msg;
using Lanlavik.Windows.View.Msg.MsgBoxOptions;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class EmballageLookupModule : UICustomLookupModule<EmballageLookupModule, Emballage, System.Guid, EmballageLookupParam>
    {
        protected override IEnumerable<Emballage> LoadEntities()
        {
            BusinessResult brRetour;


            var lstElements = InstanceFor(EmballageUIService.DefaultDescription).DonnerListe(out brRetour).ToList();
            ThrowBusinessResult(brRetour);

            // An unset QtColis keeps every packaging; for example QtColis = 6 keeps only the
            // entries whose QtColis equals 6.
            if (Params.Entity.QtColis.HasValue)
                lstElements = lstElements.Where(embal => embal.QtColis == Params.Entity.QtColis.Value).ToList();

            return lstElements;
        }

        protected override Emballage KeyToEntity(Guid key)
        {
            BusinessResult brRetour;

            Emballage emballage = InstanceFor(EmballageUIService.DefaultDescription).DonnerElement(key, out brRetour);
            ThrowBusinessResult(brRetour);

            return emballage;
        }


        protected override string ViewToText(EntityViewBase<Emballage> view)
        {
            // In Qt content mode the Code is shown; any other mode shows the short label LibCourt.
            if (Params.Entity.ModeContenu == ContenuLookupEnum.Qt)
                return view.Entity.Code;

            return view.Entity.LibCourt;
        }
    }
}
