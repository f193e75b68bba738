/*
 * Rule holding a reverse mode, an offset and a length for the file-name part. It describes them in
 * words, notifies on each real change, and creates the text-reverse processor with itself as
 * source.
 */
using System;
using System.Text;
using Welmelio.Renamer.Engine.Shared;
using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine.Rules
{
	public class Rule_TextReverse : Rule_Base
	{
		private	ReverseAction	_reverseAction;
		private int				_nOffset;
		private int				_nLength;

		
		//

		public Rule_TextReverse()
		{
			// Intefaces //
			base.AppliesTo = FileNamePart.File_Name;
		}
		

		//

		public override string TypeName
		{
			get { return "Reverse Text"; }
		}

		public ReverseAction Action
		{
			get { return this._reverseAction; }
			set {
				if (!object.Equals(this._reverseAction, value))
				{
					this._reverseAction = value;
					this.NotifyRuleChanged();
				}
			}
		}

		public int Offset
		{
			get { return this._nOffset; }
			set {
				if (!object.Equals(this._nOffset, value))
				{
					this._nOffset = value;
					this.NotifyRuleChanged();
				}
			}
		}
		
		public int Length
		{
			get { return this._nLength; }
			set {
				if (!object.Equals(this._nLength, value))
				{
					this._nLength = value;
					this.NotifyRuleChanged();
				}
			}
		}


		//

		protected override void CompileDescription(StringBuilder sbTarget)
		{
			sbTarget.Append("Reverse ");

			//
			switch (this._reverseAction)
			{
				// Any action not listed below leaves just "Reverse ".
				case ReverseAction.Everything :
				{
					sbTarget.Append(" all letters");
					break;
				}
				case ReverseAction.FromStart : case ReverseAction.FromEnd :
				{
					// None selected //
					if (this._nLength <= 0)
					{
						// A length of zero or less reads "Reverse nothing" and skips the offset.
						sbTarget.Append("nothing");
						break;
					}

					// Length //
					sbTarget.Append(this._nLength);
					sbTarget.Append(" letter");
					sbTarget.Append(this._nLength > 1 ? "s " : " ");

					// Deapth //
					if (this._nOffset > 0)
					{
						sbTarget.Append(this._nOffset);
						sbTarget.Append(" letter");
						sbTarget.Append(this._nOffset > 1 ? "s " : " ");
					}

					// Descriptor //
					sbTarget.Append("from the ");
					// The enum name is appended as text; for example, FromEnd with length 3 and
					// offset 2 gives "Reverse 3 letters 2 letters from the FromEnd".
					sbTarget.Append(this._reverseAction);
					break;
				}
			}
		}


		//

		protected override Processor_Base CreateProcessor(RenameFileCollection rfcFiles)
		{
			return new Processor_TextReverse(rfcFiles, this);
		}
	}
}
