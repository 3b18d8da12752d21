/*
 * Lookup over payment-method icons keyed by a string. The list and single-key lookups both go
 * through IconeModeReglementUIService of the TPV data provider. The text shown for a chosen entry
 * is the icon's Image value.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;

public class ModeReglementIconeLookupModule : UICustomLookupModule<ModeReglementIconeLookupModule, Icone, string>
{
protected override IEnumerable<Icone> LoadEntities()
{
var res = new BusinessResult();
// The provider is resolved again on each call instead of being kept in a field.
var requete = InstanceFor<TPVDataProvider>(DataProviderGCBase<TPVDataProvider, TPVRequetesCache>.DefaultDescription).IconeModeReglementUIService;

IEnumerable<Icone> liste = requete.DonnerListe(out res);
return liste;
}

protected override Icone KeyToEntity(string key)
{
var res = new BusinessResult();
var requete = InstanceFor<TPVDataProvider>(DataProviderGCBase<TPVDataProvider, TPVRequetesCache>.DefaultDescription).IconeModeReglementUIService;

Icone entity = requete.DonnerElement(key, out res);
return entity;
}

protected override string ViewToText(EntityViewBase<Icone> view)
{
var entity = view.Entity;
// The displayed text is the Image value rather than the key.
return entity.Image;
}
}
}
