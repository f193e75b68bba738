using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.Shared;

namespace Welmelio.Renamer.WinGUI.RuleGUI.Editors
{
	/// <summary>
	/// Makes the rules editable in a PropertyGrid: the engine's types carry no Windows Forms
	/// attributes, so the converters and editors are registered on them from here.
	/// </summary>
	public static class RuleTypeEditors
	{
		private static bool s_bRegistered;

		/// <summary>
		/// Registers the converters and editors once.
		/// </summary>
		public static void Register()
		{
			if (s_bRegistered)
				return;
			s_bRegistered = true;

			// The text position and the numbering sort open as nested settings.
			TypeDescriptor.AddAttributes(typeof(AddTextAction), new TypeConverterAttribute(typeof(PositionConverter)));
			TypeDescriptor.AddAttributes(typeof(MemberComparer<RenameFile>), new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
			TypeDescriptor.AddAttributes(typeof(MemberComparer<RenameFile>.SortKey), new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
			// A sort key's member is picked from the members files can be sorted by.
			TypeDescriptor.AddProvider(new PropertiesProvider(typeof(MemberComparer<RenameFile>.SortKey), pd => pd.Name != "Member" ? pd
				: TypeDescriptor.CreateProperty(pd.ComponentType, pd, new TypeConverterAttribute(typeof(SortMemberConverter)))), typeof(MemberComparer<RenameFile>.SortKey));
			// A file tag is picked from the session's tags of the rule's category.
			TypeDescriptor.AddAttributes(typeof(TagID), new TypeConverterAttribute(typeof(TagIDConverter)));
			// A lookup list opens the lookup list editor.
			TypeDescriptor.AddAttributes(typeof(LookupEntryCollection), new TypeConverterAttribute(typeof(LookupListConverter)),
				new EditorAttribute(typeof(LookupListEditor), typeof(UITypeEditor)));
			// What the user must not edit stays out of the grid.
			TypeDescriptor.AddProvider(new PropertiesProvider(typeof(Rule_Base), pd => pd.Name == "Owner" || pd.Name == "CanChangeAppliesTo" ? null : pd), typeof(Rule_Base));
			TypeDescriptor.AddProvider(new PropertiesProvider(typeof(AddTextAction), pd => pd.Name == "Owner" ? null : pd), typeof(AddTextAction));
		}

		/// <summary>
		/// Opens the lookup list editor on a copy of the list; gives the edited list on Done, or null
		/// when the editor was cancelled.
		/// </summary>
		public static LookupEntryCollection EditLookupList(IWin32Window iwOwner, LookupEntryCollection lecList)
		{
			using (EditLookupList dlg = new EditLookupList())
			{
				if (lecList != null)
					dlg.UploadLookupList(lecList);
				if (dlg.ShowDialog(iwOwner) != DialogResult.OK)
					return null;
				return dlg.DownloadLookupList();
			}
		}

		/// <summary>
		/// Shows a text position by its action and offset, and opens it as nested settings.
		/// </summary>
		private class PositionConverter : ExpandableObjectConverter
		{
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				AddTextAction ataValue = value as AddTextAction;
				if (ataValue != null && destinationType == typeof(string))
					return ataValue.TextAction + (ataValue.Offset != 0 ? ", offset " + ataValue.Offset : string.Empty);
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// Shows a file tag by its description and offers the session's tags of the rule's category.
		/// </summary>
		private class TagIDConverter : TypeConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return new StandardValuesCollection(TagsOf(context).Select(td => td.ID).ToArray());
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string strValue = value as string;
				if (strValue == null)
					return base.ConvertFrom(context, culture, value);
				if (strValue.Length == 0)
					return null;
				TagDescriptor tdFound = TagsOf(context).FirstOrDefault(td => string.Equals(td.Description, strValue, StringComparison.OrdinalIgnoreCase));
				if (tdFound == null)
					throw new FormatException("'" + strValue + "' is not a tag of this kind of file.");
				return tdFound.ID;
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				TagID tidValue = value as TagID;
				if (destinationType == typeof(string))
				{
					if (tidValue == null)
						return string.Empty;
					TagDescriptor tdFound = TagsOf(context).FirstOrDefault(td => td.ID.Equals(tidValue));
					return tdFound == null ? tidValue.ToString() : tdFound.Description;
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// The session's tags of the category of the rule being edited; none when the rule is in
			/// no session.
			/// </summary>
			private static IEnumerable<TagDescriptor> TagsOf(ITypeDescriptorContext context)
			{
				Rule_FileTagAdd rftRule = context == null ? null : context.Instance as Rule_FileTagAdd;
				if (rftRule == null || rftRule.Owner == null || rftRule.Owner.RuleSet.Session == null)
					return Enumerable.Empty<TagDescriptor>();
				// Any_Type takes the tags of every category.
				return rftRule.Owner.RuleSet.Session.TagsAvailable
					.Where(td => rftRule.Category == FileDisposition.Any_Type || td.Category == rftRule.Category);
			}
		}

		/// <summary>
		/// Shows a lookup list by its number of entries.
		/// </summary>
		private class LookupListConverter : TypeConverter
		{
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				LookupEntryCollection lecValue = value as LookupEntryCollection;
				if (destinationType == typeof(string) && lecValue != null)
					return lecValue.Count == 1 ? "1 entry" : lecValue.Count + " entries";
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// Opens the lookup list editor from the grid; Done gives the rule a new list.
		/// </summary>
		private class LookupListEditor : UITypeEditor
		{
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				IWin32Window iwOwner = null;
				IUIService uisGrid = provider == null ? null : (IUIService)provider.GetService(typeof(IUIService));
				if (uisGrid != null)
					iwOwner = uisGrid.GetDialogOwnerWindow();
				return EditLookupList(iwOwner, value as LookupEntryCollection) ?? value;
			}
		}

		/// <summary>
		/// Shows a sort key's member by its display name and offers the members files can be sorted by.
		/// </summary>
		private class SortMemberConverter : StringConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				// The key null (not sorted) is left out: a key without a member sorts nothing.
				return new StandardValuesCollection(Session.RenameFileSortMembers.Where(kvp => kvp.Key != null).Select(kvp => kvp.Key).ToArray());
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string strValue = value as string;
				KeyValuePair<string, string> kvpFound = Session.RenameFileSortMembers.FirstOrDefault(kvp => kvp.Key != null && string.Equals(kvp.Value, strValue, StringComparison.OrdinalIgnoreCase));
				return kvpFound.Key ?? base.ConvertFrom(context, culture, value);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				string strName = value is string ? Session.RenameFileSortMembers.GetName((string)value) : null;
				if (destinationType == typeof(string) && strName != null)
					return strName;
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// Passes the properties of the type and the types derived from it through a map, which may
		/// give another descriptor or null to leave the property out.
		/// </summary>
		private class PropertiesProvider : TypeDescriptionProvider
		{
			private readonly Func<PropertyDescriptor, PropertyDescriptor> _fnMap;

			public PropertiesProvider(Type tpBase, Func<PropertyDescriptor, PropertyDescriptor> fnMap)
				: base(TypeDescriptor.GetProvider(tpBase))
			{
				_fnMap = fnMap;
			}

			public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
			{
				return new PropertiesDescriptor(base.GetTypeDescriptor(objectType, instance), _fnMap);
			}
		}

		private class PropertiesDescriptor : CustomTypeDescriptor
		{
			private readonly Func<PropertyDescriptor, PropertyDescriptor> _fnMap;

			public PropertiesDescriptor(ICustomTypeDescriptor ctdParent, Func<PropertyDescriptor, PropertyDescriptor> fnMap)
				: base(ctdParent)
			{
				_fnMap = fnMap;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return Map(base.GetProperties());
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				return Map(base.GetProperties(attributes));
			}

			private PropertyDescriptorCollection Map(PropertyDescriptorCollection pdcAll)
			{
				return new PropertyDescriptorCollection(pdcAll.Cast<PropertyDescriptor>().Select(_fnMap).Where(pd => pd != null).ToArray());
			}
		}
	}
}
