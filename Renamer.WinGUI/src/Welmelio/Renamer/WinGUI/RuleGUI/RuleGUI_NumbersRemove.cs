/*
 * Provides the Windows Forms panel that edits a number-removal rule. The constructor fills the
 * format and region drop-downs and tags the three centre-action radio buttons with their
 * RemoveCentre values. OnConnectRule binds each control to a property of the current rule, so
 * every edit is written back as soon as it changes. OnDetatchRule removes those same bindings
 * before the base class lets go of the rule. The two methods must stay paired: a binding left
 * behind would keep writing into a rule that is no longer shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelmeLio.ApplicationCore.Common;
using WelmeLio.ApplicationCore.Forms;
using WelmeLio.Core;
using WelmeLio.Core.Forms;
using WelmeLio.Core.Forms.Collections;
using Welmelio.Renamer.Engine.Shared;
using CultureInfo = System.Globalization.CultureInfo;

namespace Welmelio.Renamer.WinGUI.RuleGUI
{
    public class RuleGUI_NumbersRemove : RuleGUI_Base
    {
        #region Designer Fields
        private IContainer components;
        private CheckBox cbRemoveFront;
        private CheckBox cbRemoveEnd;
        private RadioButton rbCentreRemove;
        private RadioButton rbCentreLeave;
        private RadioButton rbCentreCollapse;
        private TextBox tbCharsCollapse;
        private CheckBox cbNonLetters;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private Label label3;
        private Label label9;
        private ComboBox cbParseRegion;
        private Label label4;
        private ComboBox cbNumberFormat;
        #endregion

        #region CurrentRule Property
        /// <summary>
        /// The explicit cast throws InvalidCastException if CurrentRuleBase holds any other rule
        /// type.
        /// </summary>
        protected WelmeLio.Renamer.Engine.Rules.Rule_NumbersRemove CurrentRule
        {
            get { return((WelmeLio.Renamer.Engine.Rules.Rule_NumbersRemove)CurrentRuleBase); }
        }
        #endregion

        #region Constructors
        public RuleGUI_NumbersRemove()
        {
            InitializeComponent();

            // The binding writes the entry's Value into the rule's NumberFormat, while the list
            // shows each entry's Name.
            this.cbNumberFormat.DataSource    = new ListEntryCollection(typeof(NumberFormat));
            this.cbNumberFormat.ValueMember   = "Value";
            this.cbNumberFormat.DisplayMember = "Name";

            // Only specific cultures are listed, sorted by their Name; for example, "de-DE" comes
            // before "en-US".
            var cultures = CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
            Array.Sort(cultures, CompareCultureByName);
            this.cbParseRegion.DataSource    = cultures;
            this.cbParseRegion.ValueMember   = "Name";
            this.cbParseRegion.DisplayMember = "DisplayName";

            // Each Tag holds the RemoveCentre value that its button stands for.
            rbCentreCollapse.Tag = WelmeLio.Renamer.Engine.Rules.Rule_NumbersRemove.RemoveCentre.Collapse;
            rbCentreLeave.Tag    = WelmeLio.Renamer.Engine.Rules.Rule_NumbersRemove.RemoveCentre.Leave;
            rbCentreRemove.Tag   = WelmeLio.Renamer.Engine.Rules.Rule_NumbersRemove.RemoveCentre.Remove;
        }
        #endregion

        #region Methods : public-Rule overrides
        protected override void OnConnectRule()
        {
            // OnPropertyChanged pushes each change into the rule immediately, rather than waiting
            // for the control to lose focus or validate.
            cbNumberFormat.DataBindings.Add("SelectedValue", CurrentRule, "NumberFormat", false, DataSourceUpdateMode.OnPropertyChanged);
            // This binds to CurrentRuleBase rather than CurrentRule, so ParseRegionName is read
            // from the base rule object. A region the list lacks (such as the invariant culture's
            // empty name) leaves no selection, which writes back an empty name.
            cbParseRegion.DataBindings.Add(new Binding("SelectedValue", CurrentRuleBase, "ParseRegionName", false, DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = "" });
            cbRemoveFront.DataBindings.Add("Checked", CurrentRule, "RemoveFront", false, DataSourceUpdateMode.OnPropertyChanged);
            cbRemoveEnd.DataBindings.Add("Checked", CurrentRule, "RemoveEnd", false, DataSourceUpdateMode.OnPropertyChanged);
            // All three buttons are bound to the same CentreAction property.
            RadioBinding_Add(rbCentreCollapse, CurrentRule, nameof(CurrentRule.CentreAction));
            RadioBinding_Add(rbCentreLeave, CurrentRule, nameof(CurrentRule.CentreAction));
            RadioBinding_Add(rbCentreRemove, CurrentRule, nameof(CurrentRule.CentreAction));
            tbCharsCollapse.DataBindings.Add("Text", CurrentRule, "CentreCollapseTo", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNonLetters.DataBindings.Add("Checked", CurrentRule, "IncludeNonChars", false, DataSourceUpdateMode.OnPropertyChanged);
            base.OnConnectRule();
        }

        /// <summary>
        /// Clearing the bindings before calling the base method means no control still writes into
        /// the outgoing rule. The radio bindings are undone with the same arguments that were used
        /// to add them.
        /// </summary>
        protected override void OnDetatchRule()
        {
            cbNumberFormat.DataBindings.Clear();
            cbParseRegion.DataBindings.Clear();
            cbRemoveFront.DataBindings.Clear();
            cbRemoveEnd.DataBindings.Clear();
            RadioBinding_Remove(rbCentreCollapse, CurrentRule, nameof(CurrentRule.CentreAction));
            RadioBinding_Remove(rbCentreLeave, CurrentRule, nameof(CurrentRule.CentreAction));
            RadioBinding_Remove(rbCentreRemove, CurrentRule, nameof(CurrentRule.CentreAction));
            tbCharsCollapse.DataBindings.Clear();
            cbNonLetters.DataBindings.Clear();
            base.OnDetatchRule();
        }

        /// <summary>
        /// Ordinal comparison gives the same order whatever the current UI culture is.
        /// </summary>
        private int CompareCultureByName(CultureInfo x, CultureInfo y)
        { return(String.CompareOrdinal(x.Name, y.Name)); }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer's container only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has eight auto-sized rows and three columns: a fixed 110-pixel label column, a
        /// column that takes the remaining width, and an auto-sized third column. The third column
        /// holds only the collapse text box, placed beside the "Collapse to:" button in row 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbRemoveFront = new CheckBox();
            this.cbRemoveEnd = new CheckBox();
            this.rbCentreRemove = new RadioButton();
            this.rbCentreLeave = new RadioButton();
            this.rbCentreCollapse = new RadioButton();
            this.tbCharsCollapse = new TextBox();
            this.cbNonLetters = new CheckBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label9 = new Label();
            this.cbParseRegion = new ComboBox();
            this.label4 = new Label();
            this.cbNumberFormat = new ComboBox();
            this.pnlRule.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlRule
            //
            this.pnlRule.Controls.Add(this.tableLayoutPanel1);
            this.pnlRule.Location = new Point(0, 29);
            this.pnlRule.Size = new Size(330, 228);
            //
            // cbRemoveFront
            //
            this.cbRemoveFront.AutoSize = true;
            this.cbRemoveFront.Location = new Point(113, 57);
            this.cbRemoveFront.Name = "cbRemoveFront";
            this.cbRemoveFront.Size = new Size(90, 17);
            this.cbRemoveFront.TabIndex = 2;
            this.cbRemoveFront.Text = "Remove front";
            this.toolTip.SetToolTip(this.cbRemoveFront, "Remove numbers from the front");
            this.cbRemoveFront.UseVisualStyleBackColor = true;
            //
            // cbRemoveEnd
            //
            this.cbRemoveEnd.AutoSize = true;
            this.cbRemoveEnd.Location = new Point(113, 80);
            this.cbRemoveEnd.Name = "cbRemoveEnd";
            this.cbRemoveEnd.Size = new Size(87, 17);
            this.cbRemoveEnd.TabIndex = 3;
            this.cbRemoveEnd.Text = "Remove end";
            this.toolTip.SetToolTip(this.cbRemoveEnd, "Remove numbers from the end");
            this.cbRemoveEnd.UseVisualStyleBackColor = true;
            //
            // rbCentreRemove
            //
            this.rbCentreRemove.AutoSize = true;
            this.rbCentreRemove.Location = new Point(113, 103);
            this.rbCentreRemove.Name = "rbCentreRemove";
            this.rbCentreRemove.Size = new Size(65, 17);
            this.rbCentreRemove.TabIndex = 4;
            this.rbCentreRemove.TabStop = true;
            this.rbCentreRemove.Text = "Remove";
            this.rbCentreRemove.UseVisualStyleBackColor = true;
            //
            // rbCentreLeave
            //
            this.rbCentreLeave.AutoSize = true;
            this.rbCentreLeave.Location = new Point(113, 152);
            this.rbCentreLeave.Name = "rbCentreLeave";
            this.rbCentreLeave.Size = new Size(55, 17);
            this.rbCentreLeave.TabIndex = 7;
            this.rbCentreLeave.TabStop = true;
            this.rbCentreLeave.Text = "Leave";
            this.rbCentreLeave.UseVisualStyleBackColor = true;
            //
            // rbCentreCollapse
            //
            this.rbCentreCollapse.AutoSize = true;
            this.rbCentreCollapse.Location = new Point(113, 126);
            this.rbCentreCollapse.Name = "rbCentreCollapse";
            this.rbCentreCollapse.Size = new Size(80, 17);
            this.rbCentreCollapse.TabIndex = 5;
            this.rbCentreCollapse.TabStop = true;
            this.rbCentreCollapse.Text = "Collapse to:";
            this.rbCentreCollapse.UseVisualStyleBackColor = true;
            //
            // tbCharsCollapse
            //
            this.tbCharsCollapse.Location = new Point(277, 126);
            this.tbCharsCollapse.Name = "tbCharsCollapse";
            this.tbCharsCollapse.Size = new Size(50, 20);
            this.tbCharsCollapse.TabIndex = 6;
            //
            // cbNonLetters
            //
            this.cbNonLetters.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbNonLetters, 2);
            this.cbNonLetters.Location = new Point(113, 175);
            this.cbNonLetters.Name = "cbNonLetters";
            this.cbNonLetters.Size = new Size(161, 17);
            this.cbNonLetters.TabIndex = 12;
            this.cbNonLetters.Text = "Include non-letter characters";
            this.toolTip.SetToolTip(this.cbNonLetters, "Also remove characters that are not letters");
            this.cbNonLetters.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cbNumberFormat, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbParseRegion, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbCharsCollapse, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbNonLetters, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.rbCentreLeave, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbRemoveFront, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbCentreCollapse, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbRemoveEnd, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.rbCentreRemove, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(330, 194);
            this.tableLayoutPanel1.TabIndex = 13;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(3, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 23);
            this.label2.TabIndex = 13;
            this.label2.Text = "End action:";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(3, 100);
            this.label3.Name = "label3";
            this.label3.Size = new Size(104, 23);
            this.label3.TabIndex = 14;
            this.label3.Text = "Center action:";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Dock = DockStyle.Fill;
            this.label9.Location = new Point(3, 27);
            this.label9.Name = "label9";
            this.label9.Size = new Size(104, 27);
            this.label9.TabIndex = 45;
            this.label9.Text = "Region:";
            this.label9.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cbParseRegion
            //
            this.tableLayoutPanel1.SetColumnSpan(this.cbParseRegion, 2);
            this.cbParseRegion.Dock = DockStyle.Fill;
            this.cbParseRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbParseRegion.FormattingEnabled = true;
            this.cbParseRegion.Location = new Point(113, 30);
            this.cbParseRegion.Name = "cbParseRegion";
            this.cbParseRegion.Size = new Size(214, 21);
            this.cbParseRegion.TabIndex = 46;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(104, 27);
            this.label4.TabIndex = 47;
            this.label4.Text = "Format:";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cbNumberFormat
            //
            this.cbNumberFormat.Dock = DockStyle.Fill;
            this.cbNumberFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNumberFormat.FormattingEnabled = true;
            this.cbNumberFormat.Location = new Point(113, 3);
            this.cbNumberFormat.Name = "cbNumberFormat";
            this.cbNumberFormat.Size = new Size(158, 21);
            this.cbNumberFormat.TabIndex = 48;
            this.toolTip.SetToolTip(this.cbNumberFormat, "Format of the number to add");
            //
            // RuleGUI_NumbersRemove
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "RuleGUI_NumbersRemove";
            this.Size = new Size(330, 257);
            this.pnlRule.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
