/*
 * Holds IntegerContainer items for XML serialization, with their count written as an attribute.
 */
using IW.Data.Entities;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
	public class IntegerCollectionContainer
	{
		[XmlAttribute()]
		public int ItemsRecordCount
		{
			get
			{
				return Items.Count;
			}
			// XmlSerializer writes only read/write properties, so this empty setter lets the count
			// be written; on reading, the count is ignored.
			set
			{
				//do nothing
			}
		}
		[XmlArray()]
		public List<IntegerContainer> Items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}
		private List<IntegerContainer> _items = new List<IntegerContainer>();

		public IntegerCollectionContainer() { }
	}
}
