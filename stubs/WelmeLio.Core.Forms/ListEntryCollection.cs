// Stand-in for the maker's WelmeLio.Core.Forms library: the members of an enum as Value/Name pairs, a
// list that a combo box binds to with ValueMember "Value" and DisplayMember "Name".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace WelmeLio.Core.Forms
{
	/// <summary>
	/// One enum member: the boxed enum value and the name shown for it.
	/// </summary>
	public class ListEntry
	{
		public ListEntry(object value, string name)
		{
			Value = value;
			Name = name;
		}

		public object Value { get; }

		public string Name { get; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The members of an enum type in declaration order. A member's name is its [Description] when it
	/// has one, otherwise its identifier with underscores shown as spaces ("Roman_Numeral" reads
	/// "Roman Numeral").
	/// </summary>
	public class ListEntryCollection : List<ListEntry>
	{
		public ListEntryCollection(Type enumType)
		{
			foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
				string name = (description != null) ? description.Description : field.Name.Replace('_', ' ');
				Add(new ListEntry(field.GetValue(null), name));
			}
		}
	}
}
