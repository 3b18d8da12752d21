/*
 * Keeps an enum value and its string code in step. Setting either one recomputes or parses the
 * other through EnumHelper. XML uses only the code attribute, because XmlSerializer ignores the
 * enum.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class EnumType<TEnum> where TEnum : struct
	{
		private TEnum? _valeurEnum = null;
		private string _valeurStr = null;
		
		[XmlIgnore()]
		[DataMember()]
		public TEnum? ValeurEnum 
		{
			get 
			{
				return _valeurEnum;
			}
			set 
			{
				_valeurEnum = value;
				if (value != null)
				{
					_valeurStr = EnumHelper.GetDataValue((TEnum)_valeurEnum);
				}
				else
				{
					// A null enum leaves an empty code, not null.
					_valeurStr = "";
				}
			}
		}
		
		[XmlAttribute("code")]
		[DataMember()]
		public string ValeurStr 
		{ 
			get 
			{
				if (_valeurEnum != null)
				{
					return EnumHelper.GetDataValue((TEnum)_valeurEnum);
				}
				else
				{
					return _valeurStr;
				}
			}
			set
			{
				_valeurStr = value;
				TEnum valeurEnum;
				// A code that does not parse clears the enum but keeps the text, which ValeurStr
				// then returns, so "XYZ" gives a null enum and still "XYZ".
				if(EnumHelper.Parse(value, out valeurEnum))
				{
					_valeurEnum = valeurEnum;
				}
				else
				{
					_valeurEnum = null;
				}
			}
		}

		/// <summary>
		/// Constructeur sans arg.
		/// </summary>
		public EnumType() 
		{
		
		}

		/// <summary>
		/// Constructeur avec valeur enum.
		/// </summary>
		public EnumType(TEnum? valeur) : this()
		{
			ValeurEnum = valeur;
		}

		/// <summary>
		/// Constructeur avec valeur dans une string.
		/// </summary>
		public EnumType(string valeurStr) : this()
		{
			ValeurStr = valeurStr;
		}
	}
}
