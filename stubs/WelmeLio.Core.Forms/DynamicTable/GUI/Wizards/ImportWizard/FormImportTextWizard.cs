// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): a plain dialog
// in place of the import wizard. It takes delimited text from a file (or, in clipboard mode, from the
// clipboard), the separator (tab or comma), whether the first line holds column names, and which field
// fills each destination column; CreateCSVReader then reads that text.
using System;
using System.IO;
using System.Windows.Forms;
using WelmeLio.Core.DynamicTable.DataOperation.Input;
using WelmeLio.Core.DynamicTable.ReportSource;
using WelmeLio.Core.TextTable.Shared;

namespace WelmeLio.Core.DynamicTable.GUI.Wizards.ImportWizard
{
	public class FormImportTextWizard : Form
	{
		private readonly TableLayoutPanel _layout;
		private readonly RadioButton _rbFile;
		private readonly TextBox _tbFile;
		private readonly RadioButton _rbClipboard;
		private readonly ComboBox _cbSeparator;
		private readonly CheckBox _cbHeader;
		private NumericUpDown[] _fieldPickers = new NumericUpDown[0];
		private string _text;

		public FormImportTextWizard()
		{
			Text = "Import";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			_layout = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Padding = new Padding(8), Dock = DockStyle.Fill };

			_rbFile = new RadioButton { Text = "File:", AutoSize = true, Checked = true };
			_tbFile = new TextBox { Width = 260 };
			Button btnBrowse = new Button { Text = "Browse...", AutoSize = true };
			btnBrowse.Click += Browse_Click;
			AddRow(_rbFile, _tbFile, btnBrowse);

			_rbClipboard = new RadioButton { Text = "Clipboard text", AutoSize = true };
			AddRow(_rbClipboard, null, null);

			_cbSeparator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
			_cbSeparator.Items.AddRange(new object[] { "Tab", "Comma" });
			_cbSeparator.SelectedIndex = 0;
			AddRow(new Label { Text = "Separator:", AutoSize = true, Anchor = AnchorStyles.Left }, _cbSeparator, null);

			_cbHeader = new CheckBox { Text = "First line holds column names", AutoSize = true };
			AddRow(null, _cbHeader, null);

			Controls.Add(_layout);
		}

		/// <summary>
		/// Kept for the caller; this dialog stores no settings.
		/// </summary>
		public object Settings { get; set; }

		/// <summary>
		/// The filter of the file dialog that Browse opens.
		/// </summary>
		public string FileFilter { get; set; }

		/// <summary>
		/// Offers the clipboard's text as the source beside a file.
		/// </summary>
		public bool ClipboardMode { get; set; }

		/// <summary>
		/// The columns that fields are mapped to; column i is filled from field i+1 unless changed.
		/// </summary>
		public ColumnCollection DestinationColumns { get; set; }

		/// <summary>
		/// The chosen mappings, once the dialog has closed with OK.
		/// </summary>
		public ImportMappings Mappings { get; private set; }

		/// <summary>
		/// A reader over the chosen text, read when the dialog closed with OK.
		/// </summary>
		public CSVReader CreateCSVReader()
		{
			DelimeterSet delimeters = (_cbSeparator.SelectedIndex == 1) ? DelimeterSet.CreateComma() : DelimeterSet.CreateTAB();
			return new CSVReader(_text ?? "", delimeters, _cbHeader.Checked);
		}

		protected override void OnLoad(EventArgs e)
		{
			_rbClipboard.Enabled = ClipboardMode;

			if (DestinationColumns != null)
			{
				_fieldPickers = new NumericUpDown[DestinationColumns.Count];
				for (int i = 0; i < _fieldPickers.Length; i++)
				{
					_fieldPickers[i] = new NumericUpDown { Minimum = 0, Maximum = 1000, Value = i + 1, Width = 60 };
					AddRow(new Label { Text = DestinationColumns[i].Name + ":", AutoSize = true, Anchor = AnchorStyles.Left },
						_fieldPickers[i], new Label { Text = "field number (0 = none)", AutoSize = true, Anchor = AnchorStyles.Left });
				}
			}

			Button btnOK = new Button { Text = "OK", AutoSize = true };
			btnOK.Click += OK_Click;
			Button btnCancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
			AddRow(null, btnOK, btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			base.OnLoad(e);
		}

		private void AddRow(Control first, Control second, Control third)
		{
			int row = _layout.RowCount++;
			_layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			if (first != null) _layout.Controls.Add(first, 0, row);
			if (second != null) _layout.Controls.Add(second, 1, row);
			if (third != null) _layout.Controls.Add(third, 2, row);
		}

		private void Browse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = FileFilter;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					_tbFile.Text = dlg.FileName;
					_rbFile.Checked = true;
					_cbSeparator.SelectedIndex = string.Equals(Path.GetExtension(dlg.FileName), ".csv", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
				}
			}
		}

		/// <summary>
		/// Reads the text now, so a missing file or an unreadable clipboard keeps the dialog open.
		/// </summary>
		private void OK_Click(object sender, EventArgs e)
		{
			try
			{
				_text = _rbClipboard.Checked ? Clipboard.GetText() : File.ReadAllText(_tbFile.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int[] fields = new int[_fieldPickers.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i] = (int)_fieldPickers[i].Value - 1;
			}
			Mappings = new ImportMappings(fields);

			DialogResult = DialogResult.OK;
		}
	}
}
