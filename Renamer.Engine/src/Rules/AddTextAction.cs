/*
 * Describes where a rule puts its text in a name part: at the front, at the end, or in place of
 * everything, with an offset counted from that side. Rules use it to build description text, to
 * test whether the insert point touches the start or end of the result, and to apply the
 * insertion. Property changes are passed to the owning rule when one is set.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine.Rules
{
	public class AddTextAction
	{
		public enum Action
		{
			AddFront, AddEnd, Replace
		}


		//

		private	Rule_Base	m_rbOwner;
		private	Action		m_actTextAction;
		private int			m_nOffset;


		//

		public AddTextAction()
		{
		}

		public AddTextAction(AddTextAction ataClone)
		{
			// The owner is not copied, so a clone notifies no rule until Owner is assigned.
			this.m_actTextAction = ataClone.TextAction;
			this.m_nOffset = ataClone.Offset;
		}


		//

		[XmlIgnore()]
		public Rule_Base Owner
		{
			get { return this.m_rbOwner; }
			internal set { this.m_rbOwner = value; }
		}

		public Action TextAction
		{
			get { return this.m_actTextAction; }
			set {
				if (!object.Equals(this.m_actTextAction, value))
				{
					this.m_actTextAction = value;
					this.NotifyOwner();
				}
			}
		}

		public int Offset
		{
			get { return this.m_nOffset;}
			set {
				if (!object.Equals(this.m_nOffset, value))
				{
					this.m_nOffset = value;
					this.NotifyOwner();
				}
			}
		}
		

		//

		public void CompileDescriptionPrefix(StringBuilder sbTarget)
		{
			switch (this.m_actTextAction)
			{
				case Action.AddFront : case Action.AddEnd :
				{
					// Text location disclarifier //
					if (this.m_nOffset > 0)
						sbTarget.Append("Insert ");
					else
						sbTarget.Append("Add ");
					break;
				}

				case Action.Replace :
				{
					sbTarget.Append("Replace all text with ");
					break;
				}
			}
		}

		public void CompileDescriptionSufix(StringBuilder sbTarget)
		{
			// Replace //
			if (this.m_actTextAction == Action.Replace)
				return;

			// Placing State //
			sbTarget.Append(", ");

			//
			if (m_nOffset > 0)
			{
				// Example: AddEnd with offset 3 gives ", 3 letters from End"; AddFront with offset
				// 0 gives ", to Front".
				sbTarget.Append(this.m_nOffset);
				sbTarget.Append(" letter");
				sbTarget.Append(this.m_nOffset > 1 ? "s" : string.Empty);
				sbTarget.Append(" from ");
			}
			else
			{
				sbTarget.Append("to ");
			}

			//
			switch (this.m_actTextAction)
			{
				case Action.AddFront :
				{
					sbTarget.Append("Front");
					break;
				}
				case Action.AddEnd :
				{
					sbTarget.Append("End");
					break;
				}
				default : // Includes Repalce // Just for the warning //
					break;
			}
		}
		
		/// <returns>Is at the start or before it</returns>
		public bool IsAtStart(string strSource, int nInsLength)
		{
			// Replace keeps the sentinel and so always counts as at the start; AddEnd with offset
			// 5 on "abc" gives 3 - 5 = -2, which is also at the start.
			int intPlace = int.MinValue;

			// Action //
			switch (this.m_actTextAction)
			{
				case Action.AddFront :
				{
					intPlace = this.m_nOffset;
					break;
				}
				case Action.AddEnd :
				{
					intPlace = (strSource.Length - this.m_nOffset);
					break;
				}
			}

			//
			return intPlace <= 0;
		}

		/// <returns>Is at the end or past it</returns>
		public bool IsAtEnd(string strSource, int nInsLength)
		{
			// Replace keeps int.MaxValue and so counts as at the end; AddFront with offset 3 and a
			// 2-letter insert on "abc" reaches 5, the full result length.
			int intPlace = int.MaxValue;

			// Action //
			switch (this.m_actTextAction)
			{
				case Action.AddFront :
				{
					intPlace = (this.m_nOffset + nInsLength);
					break;
				}
				case Action.AddEnd :
				{
					intPlace = (strSource.Length + nInsLength - this.m_nOffset);
					break;
				}
			}
			return intPlace >= (strSource.Length + nInsLength);
		}


		//

		public string Process(string strSource, string strInsert)
		{
			string strReturn = string.Empty;
			int offset = this.m_nOffset;

			// Bounded //
			offset = Math.Min(offset, strSource.Length);
			// Clamping between 0 and the source length keeps both Substring calls in range,
			// including for an empty source.
			offset = Math.Max(offset, 0);

			// Bounded //
			switch (this.m_actTextAction)
			{
				case Action.AddFront :
				{
					strReturn = strSource.Substring(0, offset) +
						strInsert + strSource.Substring(offset, strSource.Length - offset);
					break;
				}
				case Action.AddEnd :
				{
					// Example: "photo" with offset 2 and insert "_x" gives "pho_xto"; AddFront
					// with the same values gives "ph_xoto".
					strReturn = strSource.Substring(0, strSource.Length - offset) +
						strInsert + strSource.Substring(strSource.Length - offset, offset);
					break;
				}
				case Action.Replace :
				{
					strReturn = strInsert;
					break;
				}
			}

			//
			return strReturn;
		}


		//

		private void NotifyOwner()
		{
			if (this.m_rbOwner != null)
				this.m_rbOwner.NotifyRuleChanged();
		}
	}
}
