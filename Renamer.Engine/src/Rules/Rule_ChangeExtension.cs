/*
 * Rule whose Change mode (Set, SetIfEmpty or Remove) and NewExtension drive an extension-changing
 * processor, always acting on the extension part. It writes its own description and creates the
 * processor, passing itself as the source of those settings.
 */
using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.Rules
{
	public class Rule_ChangeExtension : Rule_Base
	{
	    public enum ExtensionChange
		{
			Set,
			SetIfEmpty,
			Remove
		}

		//

		private ExtensionChange	_extensionChange = ExtensionChange.SetIfEmpty;
		private	string			_strNewExtension = "txt";


		//

		public Rule_ChangeExtension()
		{
			// Interfaces //
			base.AppliesTo = FileNamePart.Extension;
		}
		

		//

		public override string TypeName
		{
			get { return "Change Extension"; }
		}

		public override FileNamePart AppliesTo
		{
			get { return base.AppliesTo; }
			// The assigned value is ignored, so AppliesTo stays Extension; CanChangeAppliesTo
			// reports this as false.
			set { base.AppliesTo = FileNamePart.Extension; }
		}

		public override bool CanChangeAppliesTo
		{
			get { return false; }
		}


		//

		public ExtensionChange Change
		{
			get { return this._extensionChange; }
			set {
				if (!object.Equals(this._extensionChange, value))
				{
					this._extensionChange = value;
					this.NotifyRuleChanged();
				}
			}
		}

		public string NewExtension
		{
			get { return this._strNewExtension; }
			set {
				// object.Equals compares string contents, so assigning an equal extension raises
				// no change notification.
				if (!object.Equals(this._strNewExtension, value))
				{
					this._strNewExtension = value;
					this.NotifyRuleChanged();
				}
			}
		}


		//

		protected override void CompileDescription(StringBuilder sbTarget)
		{
			// Type //
			switch (this._extensionChange)
			{
			// With the defaults the text reads "Set to 'txt' (if empty)"; Set leaves out the
			// suffix, and Remove gives just "Remove".
			case ExtensionChange.Set :
				sbTarget.Append("Set to '");
				sbTarget.Append(this._strNewExtension);
				sbTarget.Append("'");
				break;
			case ExtensionChange.SetIfEmpty :
				sbTarget.Append("Set to '");
				sbTarget.Append(this._strNewExtension);
				sbTarget.Append("'");
				break;
			case ExtensionChange.Remove :
				sbTarget.Append("Remove");
				break;
			}

			// Type COntrol //
			switch (this._extensionChange)
			{
			case ExtensionChange.Set :
				break;
			case ExtensionChange.SetIfEmpty :
				sbTarget.Append(" (if empty)");
				break;
			case ExtensionChange.Remove :
				break;
			}
		}


		//

		protected override Processor_Base CreateProcessor(RenameFileCollection rfcFiles)
		{
			return new Processor_ChangeExtension(rfcFiles, this);
		}
	}
}
