using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelmeLio.Renamer.Engine.Rules;

namespace Welmelio.Renamer.WinGUI.RuleGUI
{
    /// <summary>
    /// Base of the rule editors shown in the current-rule panel: a title with the rule's type above
    /// pnlRule, which the derived editor fills. Setting CurrentRuleBase detaches the old rule and
    /// connects the new one through OnDetatchRule and OnConnectRule.
    /// </summary>
    public class RuleGUI_Base : UserControl
    {
        protected Panel pnlRule;
        protected ToolTip toolTip;
        private readonly Label lblTitle;
        private readonly IContainer componentsBase = new Container();
        private Rule_Base _rbCurrent;
        // Radio buttons bound to one enum property each: the button's Tag is the value it stands for.
        private readonly Dictionary<RadioButton, KeyValuePair<object, PropertyDescriptor>> _dictRadio = new Dictionary<RadioButton, KeyValuePair<object, PropertyDescriptor>>();

        public RuleGUI_Base()
        {
            toolTip = new ToolTip(componentsBase);
            lblTitle = new Label { Dock = DockStyle.Top, Height = 29, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) };
            pnlRule = new Panel { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            Controls.Add(pnlRule);
            Controls.Add(lblTitle);
        }

        /// <summary>
        /// The rule shown; null shows none.
        /// </summary>
        public Rule_Base CurrentRuleBase
        {
            get { return _rbCurrent; }
            set
            {
                if (ReferenceEquals(_rbCurrent, value))
                    return;
                if (_rbCurrent != null)
                    OnDetatchRule();
                _rbCurrent = value;
                lblTitle.Text = _rbCurrent == null ? string.Empty : _rbCurrent.TypeName;
                if (_rbCurrent != null)
                    OnConnectRule();
            }
        }

        protected virtual void OnConnectRule()
        { }

        protected virtual void OnDetatchRule()
        { }

        protected void RadioBinding_Add(RadioButton rbButton, object objSource, string strProperty)
        {
            PropertyDescriptor pdProperty = TypeDescriptor.GetProperties(objSource)[strProperty];
            _dictRadio[rbButton] = new KeyValuePair<object, PropertyDescriptor>(objSource, pdProperty);
            rbButton.Checked = Equals(pdProperty.GetValue(objSource), rbButton.Tag);
            rbButton.CheckedChanged += RadioBinding_CheckedChanged;
        }

        protected void RadioBinding_Remove(RadioButton rbButton, object objSource, string strProperty)
        {
            rbButton.CheckedChanged -= RadioBinding_CheckedChanged;
            _dictRadio.Remove(rbButton);
        }

        private void RadioBinding_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbButton = (RadioButton)sender;
            KeyValuePair<object, PropertyDescriptor> kvpBinding;
            // Only the button turned on writes its value; the one turned off leaves the property alone.
            if (rbButton.Checked && _dictRadio.TryGetValue(rbButton, out kvpBinding))
                kvpBinding.Value.SetValue(kvpBinding.Key, rbButton.Tag);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CurrentRuleBase = null;
                componentsBase.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
