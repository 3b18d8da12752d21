/*
 * Describes, for the RGIterationBase machinery, how the fields of one client interop table map to
 * named field ids. The constructor builds a single table object from the caller's alias and
 * appends one RGChampBase per field to the inherited Champs list, each tying a
 * ClientInteropBaseRGChampCst id to a column of that table. Numeric, date and Guid fields record
 * their .NET type twice, on the field and on its column description. Text fields leave both types
 * unset.
 */
using System;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Tiers
{
	public class ClientInteropBaseRGIteration : RGIterationBase
	{
		/// <summary>
		/// Fixed identifier returned for this iteration; it does not depend on the alias.
		/// </summary>
		public override string Nom
		{
			get
			{
				return "Clien";
			}
		}
		/// <summary>
		/// The alias is passed only to the TableClientInterop constructor, so every column below
		/// belongs to that one aliased table. Two iterations built with different aliases describe
		/// the same columns under different aliases.
		/// </summary>
		public ClientInteropBaseRGIteration(string alias)
		{
			// Shared by every FieldDescription built below.
			TableClientInterop tableClientInterop=new TableClientInterop(alias);
			// The single rGChampBase variable is reassigned to a fresh instance before each field
			// is configured. Setting ChampBDD on an instance already added would overwrite that
			// earlier field's column instead of adding a new field.
			RGChampBase rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.Code};
			rGChampBase.ChampBDD=new FieldDescription("Code",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.Nom};
			rGChampBase.ChampBDD=new FieldDescription("Nom",tableClientInterop);
			base.Champs.Add(rGChampBase);
			// Typed fields set TypeValeur here and TypeParadox on the column to the same type, so
			// the two must be kept in step when a field's type changes.
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.FamilleTiersId,TypeValeur=typeof(Guid)};
			rGChampBase.ChampBDD=new FieldDescription("FamilleTiersId",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(Guid);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.TauxRemiseLigneDocument,TypeValeur=typeof(double)};
			// Field ids and column names do not always match: TauxRemiseLigneDocument reads column
			// TxRem1 and TauxRemisePiedDocument reads TxRem2, so renaming either side must keep
			// this pairing.
			rGChampBase.ChampBDD=new FieldDescription("TxRem1",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.TauxRemisePiedDocument,TypeValeur=typeof(double)};
			rGChampBase.ChampBDD=new FieldDescription("TxRem2",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.MontantEncours,TypeValeur=typeof(double)};
			// MontantEncours maps to column Encours, another name that differs from its id.
			rGChampBase.ChampBDD=new FieldDescription("Encours",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.NrTva};
			rGChampBase.ChampBDD=new FieldDescription("NrTva",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.NrAccise};
			rGChampBase.ChampBDD=new FieldDescription("NrAccise",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.BlocNote};
			// BlocNote maps to column Rmq.
			rGChampBase.ChampBDD=new FieldDescription("Rmq",tableClientInterop);
			base.Champs.Add(rGChampBase);
			// The Zl fields follow: six list, four alpha, two date and four numeric, each id
			// matching its column name. Only the date and numeric ones carry a type.
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList1};
			rGChampBase.ChampBDD=new FieldDescription("ZlList1",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList2};
			rGChampBase.ChampBDD=new FieldDescription("ZlList2",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList3};
			rGChampBase.ChampBDD=new FieldDescription("ZlList3",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList4};
			rGChampBase.ChampBDD=new FieldDescription("ZlList4",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList5};
			rGChampBase.ChampBDD=new FieldDescription("ZlList5",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlList6};
			rGChampBase.ChampBDD=new FieldDescription("ZlList6",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlAlpha1};
			rGChampBase.ChampBDD=new FieldDescription("ZlAlpha1",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlAlpha2};
			rGChampBase.ChampBDD=new FieldDescription("ZlAlpha2",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlAlpha3};
			rGChampBase.ChampBDD=new FieldDescription("ZlAlpha3",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlAlpha4};
			rGChampBase.ChampBDD=new FieldDescription("ZlAlpha4",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlDate1,TypeValeur=typeof(DateTime)};
			rGChampBase.ChampBDD=new FieldDescription("ZlDate1",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(DateTime);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlDate2,TypeValeur=typeof(DateTime)};
			rGChampBase.ChampBDD=new FieldDescription("ZlDate2",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(DateTime);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlNum1,TypeValeur=typeof(double)};
			rGChampBase.ChampBDD=new FieldDescription("ZlNum1",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlNum2,TypeValeur=typeof(double)};
			rGChampBase.ChampBDD=new FieldDescription("ZlNum2",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlNum3,TypeValeur=typeof(double)};
			rGChampBase.ChampBDD=new FieldDescription("ZlNum3",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.ZlNum4,TypeValeur=typeof(double)};
			rGChampBase.ChampBDD=new FieldDescription("ZlNum4",tableClientInterop);
			rGChampBase.ChampBDD.TypeParadox=typeof(double);
			base.Champs.Add(rGChampBase);
			// The last three are untyped text fields. After Email the Champs list holds 28
			// entries, in the order they are added here.
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.GLNFacturation};
			rGChampBase.ChampBDD=new FieldDescription("GLNFacturation",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.GLNLivraison};
			rGChampBase.ChampBDD=new FieldDescription("GLNLivraison",tableClientInterop);
			base.Champs.Add(rGChampBase);
			rGChampBase=new RGChampBase{NomId=ClientInteropBaseRGChampCst.Email};
			rGChampBase.ChampBDD=new FieldDescription("Email",tableClientInterop);
			base.Champs.Add(rGChampBase);
		}
	}
}
