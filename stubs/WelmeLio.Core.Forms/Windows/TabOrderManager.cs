// Stand-in for the maker's WelmeLio.Core.Forms library: sets the tab order of a container's controls
// from where they sit, and applies registered actions to each control on the way.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WelmeLio.Core.Forms.Windows
{
	public class TabOrderManager
	{
		/// <summary>
		/// AcrossFirst: within each container, controls are taken row by row (by their top edge),
		/// and left to right within a row.
		/// </summary>
		public enum TabScheme
		{
			AcrossFirst
		}

		private readonly Control _container;
		private readonly List<Action<Control>> _actions = new List<Action<Control>>();

		public TabOrderManager(Control container)
		{
			_container = container;
		}

		/// <summary>
		/// Registers an action that SetTabOrder runs on every control below the container, parents
		/// before their children.
		/// </summary>
		public void AddControlAction(Action<Control> action)
		{
			_actions.Add(action);
		}

		public void SetTabOrder(TabScheme scheme)
		{
			foreach (Action<Control> action in _actions)
			{
				action(_container);
			}
			SetTabOrder(_container, scheme);
		}

		private void SetTabOrder(Control parent, TabScheme scheme)
		{
			IEnumerable<Control> ordered = parent.Controls.Cast<Control>().OrderBy(c => c.Top).ThenBy(c => c.Left);

			int tabIndex = 0;
			foreach (Control control in ordered.ToList())
			{
				control.TabIndex = tabIndex++;
				foreach (Action<Control> action in _actions)
				{
					action(control);
				}
				SetTabOrder(control, scheme);
			}
		}
	}
}
