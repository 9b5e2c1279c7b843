/*
 * Lets the user edit a short list of up to NUM_ELEM (10) text items held in the public csLedit
 * ArrayList. The caller fills csLedit before showing the form and reads it back after the form
 * closes with DialogResult.OK. On Load the non-blank entries are copied into the list box in upper
 * case. Add, Rename, double-click, F2 and Enter open a TextBox laid over the selected row, and
 * Enter or loss of focus writes its text back into that row. Save first checks the rows against
 * the filter pattern; if any row matches, the user may strip those characters and press Save
 * again, otherwise the rows are copied back into csLedit and the form closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TranslationConnector;

namespace FitTestGUI
{
	/// <summary>
	///Summary description for CustomFieldConfigEdit.
	
	//Replacement for ListEdit
	/// </summary>
	public class CustomFieldConfigEdit : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox FrmUCfgEdit_LbxUserCfgData;
		private System.Windows.Forms.Label FrmUCfgEdit_LblInstruction;
		private System.Windows.Forms.Button FrmUCfgEdit_BtnRename;
		private System.Windows.Forms.Button FrmUCfgEdit_BtnAdd;
		private System.Windows.Forms.Button FrmUCfgEdit_BtnDelete;
		private System.Windows.Forms.Button FrmUCfgEdit_BtnExit;
		private System.Windows.Forms.Button FrmUCfgEdit_BtnSave;
		/// <summary>
		/// Input and output of the form: read on Load by TransferDataToListBox and replaced by
		/// TransferDataFromListBox on Save; entries are read through ToString, so items that are
		/// not strings are accepted.
		/// </summary>
		public System.Collections.ArrayList csLedit;
		private System.Windows.Forms.TextBox editBox;
		/// <summary>
		/// Pixel inset of the edit box from the selected row's rectangle, used for both position
		/// and height in CreateEditBox.
		/// </summary>
		static int delta = 5;
		/// <summary>
		/// Row that FocusOver and EditOver write the edit box text into; only CreateEditBox sets
		/// it, so those handlers depend on it having run first.
		/// </summary>
		private int itemSelected = -1;
		/// <summary>
		/// Row cap enforced by Add and the limit on rows that Save and the illegal-character checks
		/// look at.
		/// </summary>
		private short NUM_ELEM = 10;
		//Filter For Cognos And Java illegal input characters
		private const string filter = @"[\<\>\&]";
		/// <summary>
		/// Set as soon as an edit box is opened or a row is added or deleted, even if no text ends
		/// up different; Exit uses it to decide whether to ask about discarding.
		/// </summary>
		private bool AnyEntryChanged;
		/// <summary>
		/// Set by the caller before showing the form; Load assigns it as the window title after
		/// TranslateForm, so it replaces any translated title.
		/// </summary>
		public string LIST_NAME = String.Empty;

		/// <summary>
		/// Dispose any resources in use.
		/// </summary>
		/// <param name="disposing">true if the form should dispose resources, false if not.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public CustomFieldConfigEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Initialize data active clips (csLedit) to empty string collection
			//
			csLedit = new System.Collections.ArrayList();
			csLedit.Clear();
		}
        private string GetString(string toTranslate)
        {
            // Translate is an extension method imported from TranslationConnector; message texts
            // in this form are looked up by key through it.
            return toTranslate.Translate();
        }
		private void FrmUserConfigEdit_Load(object sender, System.EventArgs e)
		{
			this.TranslateForm();
			this.Text = LIST_NAME;
			// EditBox initialization
			editBox = new System.Windows.Forms.TextBox();
			editBox.Location = new System.Drawing.Point(0, 0);
			editBox.Size = new System.Drawing.Size(0, 0);
			editBox.MaxLength = 25; 
			editBox.Hide();
			// The box is a child of the list box, so its Location uses the same coordinates as
			// GetItemRectangle.
			FrmUCfgEdit_LbxUserCfgData.Controls.AddRange(new System.Windows.Forms.Control[] {editBox});		
			editBox.Text = "";
			editBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(EditOver);
			editBox.LostFocus += new System.EventHandler(FocusOver);
			editBox.BackColor = System.Drawing.Color.Beige;
			editBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Pixel);
			editBox.ForeColor = System.Drawing.Color.Blue;
			editBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Runs after editBox exists; selecting row 0 gives Rename and Delete a target straight
			// away.
			TransferDataToListBox();
			if(FrmUCfgEdit_LbxUserCfgData.Items.Count > 0) FrmUCfgEdit_LbxUserCfgData.SelectedIndex = 0;
		}

		private void FrmUCfgEdit_BtnRename_Click(object sender, System.EventArgs e)
		{
			if(FrmUCfgEdit_LbxUserCfgData.SelectedIndex != -1)
			{
				CreateEditBox();
				AnyEntryChanged = true;
			}
			else
			{
				string msg = GetString("USER_CFG_EDIT_SELONE");
				MessageBox.Show(msg, GetString("USER_CFG_EDIT_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void FrmUCfgEdit_BtnAdd_Click(object sender, System.EventArgs e)
		{
			int ii;
			// Leaves ii at the first empty row, or at Items.Count if none is empty; with 3 filled
			// rows ii is 3, which is below 10, so a blank row is appended and edited.
			for(ii=0; ii<FrmUCfgEdit_LbxUserCfgData.Items.Count; ii++)
			{
				if((string)FrmUCfgEdit_LbxUserCfgData.Items[ii] == String.Empty) break;
			}
			if(ii < NUM_ELEM)
			{
				FrmUCfgEdit_LbxUserCfgData.Items.Add(String.Empty);
				FrmUCfgEdit_LbxUserCfgData.SelectedIndex = ii;
				CreateEditBox();
				AnyEntryChanged = true;
				// After the increment ii is the new row count when no blank row existed; with 9
				// rows ii becomes 10 and Add is disabled.
				ii++;
				if (ii >= NUM_ELEM) FrmUCfgEdit_BtnAdd.Enabled = false;
				FrmUCfgEdit_LbxUserCfgData.SelectedIndex = ii-1;
			}
			else
			{
				string msg = GetString("USER_CFG_EDIT_MAXNUM");
				MessageBox.Show(msg, GetString("USER_CFG_EDIT_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				FrmUCfgEdit_BtnAdd.Enabled = false;
			}
		}

		private void FrmUCfgEdit_BtnDelete_Click(object sender, System.EventArgs e)
		{
			if(FrmUCfgEdit_LbxUserCfgData.SelectedIndex != -1)
			{
				int ii = FrmUCfgEdit_LbxUserCfgData.SelectedIndex;
				string str1 = FrmUCfgEdit_LbxUserCfgData.Text;
				FrmUCfgEdit_LbxUserCfgData.Items.RemoveAt(FrmUCfgEdit_LbxUserCfgData.SelectedIndex);
				if (FrmUCfgEdit_LbxUserCfgData.Items.Count <= NUM_ELEM) FrmUCfgEdit_BtnAdd.Enabled = true;
				AnyEntryChanged = true;
				// Moves the selection to the row above the deleted one, for example row 3 to row
				// 2; after deleting row 0 the selection is left as the list box sets it.
				if(ii > 0 && FrmUCfgEdit_LbxUserCfgData.Items.Count > 1) FrmUCfgEdit_LbxUserCfgData.SelectedIndex = ii-1;
			}
			else
			{
				string msg = GetString("USER_CFG_EDIT_SELONE");
				MessageBox.Show(msg, GetString("USER_CFG_EDIT_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
		//Save button added to either save changes or remove any illegal characters and save - 10272017
		private void FrmUCfgEdit_BtnSave_Click(object sender, System.EventArgs e)
		{
            // When any row matches, a Yes strips the characters but keeps the form open so the
            // cleaned rows can be seen and saved with a second click; No leaves the rows as they
            // are.
            if (IsAnyIllegalChr())
            {
                if (MessageBox.Show(this, GetString("ILLEGAL_CHAR_REMOVE"), GetString("USER_CFG_EDIT_CAPTION"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
                    RemoveIllegalChr();
            }
            else
            {
                TransferDataFromListBox();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

		private void FrmUCfgEdit_BtnExit_Click(object sender, System.EventArgs e)
		{
			if(AnyEntryChanged)
			{
				// Answering No means keep the changes: Save runs, and if it did not set OK because
				// illegal characters were found, Exit returns and the form stays open.
				DialogResult result = MessageBox.Show(GetString("MBX_DISCARD_CHANGES"), GetString("USER_CFG_EDIT_CAPTION"), MessageBoxButtons.YesNo);
				if(result == DialogResult.No)
				{
					FrmUCfgEdit_BtnSave_Click(null, null);
					if (DialogResult != DialogResult.OK) return;
					DialogResult = DialogResult.OK;
				}
				else DialogResult = DialogResult.Cancel;
			}
			else
				DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void CreateEditBox()
		{
			itemSelected = FrmUCfgEdit_LbxUserCfgData.SelectedIndex;
			// A negative index means nothing is selected, so there is no row to edit.
			if(itemSelected < 0) return;
			AnyEntryChanged = true;
			System.Drawing.Rectangle r = FrmUCfgEdit_LbxUserCfgData.GetItemRectangle(itemSelected);
			string s1 = (string)FrmUCfgEdit_LbxUserCfgData.Items[itemSelected];
			editBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			editBox.Location = new Point(r.X+delta, r.Y+delta);
			// Example: a row rectangle at (0,13) of 193 by 13 gives a box at (5,18) of 168 by 8.
			editBox.Size = new Size(r.Width-25, r.Height-delta);
			editBox.Show();
			FrmUCfgEdit_LbxUserCfgData.Controls.AddRange(new System.Windows.Forms.Control[] {editBox});		
			// CharacterCasing.Upper also forces typed characters to upper case, so rows stay upper
			// case.
			editBox.Text = s1.Trim().ToUpper();
			editBox.Focus();
			editBox.SelectAll();
			editBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(EditOver);
			editBox.LostFocus += new System.EventHandler(FocusOver);
		}

		private void FrmUCfgEdit_LbxUserCfgData_DoubleClick(object sender, System.EventArgs e)
		{
			CreateEditBox();
		}

		private void FrmUCfgEdit_LbxUserCfgData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == System.Windows.Forms.Keys.F2)
				CreateEditBox();
		}

		private void FrmUCfgEdit_LbxUserCfgData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
				CreateEditBox();
		}
		private void FocusOver(object sender, System.EventArgs e)
		{
			// Writes back whatever the box holds when it loses focus, whether or not Enter was
			// pressed.
			FrmUCfgEdit_LbxUserCfgData.Items[itemSelected] = (object)editBox.Text;
			editBox.Hide();
		}

		private void EditOver(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				FrmUCfgEdit_LbxUserCfgData.Items[itemSelected] = (object)editBox.Text;
				editBox.Hide();
			}
			// 27 is the Escape character; this handler hides the box without assigning its text.
			if(e.KeyChar == 27)
				editBox.Hide();
		}

		private void TransferDataToListBox()
		{
			FrmUCfgEdit_LbxUserCfgData.Items.Clear();
			int i, j;
			j = 0;
			for(i=0; i<csLedit.Count; i++)
			{	
				//Use.ToString why to avoid (String) failure to cast
				if(csLedit[i].ToString().Trim() != String.Empty)
				{
					// Blank or whitespace-only entries are skipped; j counts the rows kept, and 10
					// or more disables Add.
					FrmUCfgEdit_LbxUserCfgData.Items.Add(csLedit[i].ToString().ToUpper().Trim());
					j++;
				}
			}
			if(j >= NUM_ELEM) FrmUCfgEdit_BtnAdd.Enabled = false;
		}

		private void TransferDataFromListBox()
		{
			csLedit.Clear();
			// Only the first NUM_ELEM rows are written back; with 12 rows, rows 10 and 11 are not
			// copied. Blank rows are kept as empty strings.
			for(int ii=0; ii<NUM_ELEM; ii++)
			{
				if(ii < FrmUCfgEdit_LbxUserCfgData.Items.Count)
					csLedit.Add(FrmUCfgEdit_LbxUserCfgData.Items[ii].ToString().ToUpper().Trim());
			}
		}

		//Check user configs for illegal input characters. Present a                                                                         
		//list of characters to remove
		private bool IsAnyIllegalChr()
		{
			bool anyill = false; 
			// Tests the trimmed text of each of the first NUM_ELEM rows against the character
			// class in filter, which holds <, > and &.
			for(int m=0; m<NUM_ELEM; m++)
			{
				if(m < FrmUCfgEdit_LbxUserCfgData.Items.Count && (Regex.IsMatch(FrmUCfgEdit_LbxUserCfgData.Items[m].ToString().Trim(), filter)))
					anyill = true;
			}
			return anyill;
		}

		//Remove any candidates when Yes button clicked.
		private void RemoveIllegalChr()
		{
			string s;
			for(int m=0; m<NUM_ELEM; m++)
			{
				if(m < FrmUCfgEdit_LbxUserCfgData.Items.Count)
				{
					// Removes every match, so "A&B <C>" becomes "AB C".
					s = Regex.Replace(FrmUCfgEdit_LbxUserCfgData.Items[m].ToString().Trim(), filter, String.Empty, RegexOptions.None);
					FrmUCfgEdit_LbxUserCfgData.Items[m] = (object)s;
				}
			}       
		}
					
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFieldConfigEdit));
            this.FrmUCfgEdit_LbxUserCfgData = new System.Windows.Forms.ListBox();
            this.FrmUCfgEdit_LblInstruction = new System.Windows.Forms.Label();
            this.FrmUCfgEdit_BtnRename = new System.Windows.Forms.Button();
            this.FrmUCfgEdit_BtnAdd = new System.Windows.Forms.Button();
            this.FrmUCfgEdit_BtnDelete = new System.Windows.Forms.Button();
            this.FrmUCfgEdit_BtnExit = new System.Windows.Forms.Button();
            this.FrmUCfgEdit_BtnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FrmUCfgEdit_LbxUserCfgData
            // 
            this.FrmUCfgEdit_LbxUserCfgData.FormattingEnabled = true;
            this.FrmUCfgEdit_LbxUserCfgData.Location = new System.Drawing.Point(25, 31);
            this.FrmUCfgEdit_LbxUserCfgData.Name = "FrmUCfgEdit_LbxUserCfgData";
            this.FrmUCfgEdit_LbxUserCfgData.Size = new System.Drawing.Size(197, 147);
            this.FrmUCfgEdit_LbxUserCfgData.TabIndex = 1;
            this.FrmUCfgEdit_LbxUserCfgData.DoubleClick += new System.EventHandler(this.FrmUCfgEdit_LbxUserCfgData_DoubleClick);
            this.FrmUCfgEdit_LbxUserCfgData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmUCfgEdit_LbxUserCfgData_KeyDown);
            this.FrmUCfgEdit_LbxUserCfgData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmUCfgEdit_LbxUserCfgData_KeyPress);
            // 
            // FrmUCfgEdit_LblInstruction
            // 
            this.FrmUCfgEdit_LblInstruction.AutoSize = true;
            this.FrmUCfgEdit_LblInstruction.Location = new System.Drawing.Point(12, 9);
            this.FrmUCfgEdit_LblInstruction.Name = "FrmUCfgEdit_LblInstruction";
            this.FrmUCfgEdit_LblInstruction.Size = new System.Drawing.Size(268, 13);
            this.FrmUCfgEdit_LblInstruction.TabIndex = 99;
            this.FrmUCfgEdit_LblInstruction.Text = "Add, Rename and Delete data Items (25 character limit)";
            // 
            // FrmUCfgEdit_BtnRename
            // 
            this.FrmUCfgEdit_BtnRename.Location = new System.Drawing.Point(240, 35);
            this.FrmUCfgEdit_BtnRename.Name = "FrmUCfgEdit_BtnRename";
            this.FrmUCfgEdit_BtnRename.Size = new System.Drawing.Size(91, 23);
            this.FrmUCfgEdit_BtnRename.TabIndex = 3;
            this.FrmUCfgEdit_BtnRename.Text = "&Rename";
            this.FrmUCfgEdit_BtnRename.UseVisualStyleBackColor = true;
            this.FrmUCfgEdit_BtnRename.Click += new System.EventHandler(this.FrmUCfgEdit_BtnRename_Click);
            // 
            // FrmUCfgEdit_BtnAdd
            // 
            this.FrmUCfgEdit_BtnAdd.Location = new System.Drawing.Point(240, 74);
            this.FrmUCfgEdit_BtnAdd.Name = "FrmUCfgEdit_BtnAdd";
            this.FrmUCfgEdit_BtnAdd.Size = new System.Drawing.Size(91, 23);
            this.FrmUCfgEdit_BtnAdd.TabIndex = 2;
            this.FrmUCfgEdit_BtnAdd.Text = "&Add";
            this.FrmUCfgEdit_BtnAdd.UseVisualStyleBackColor = true;
            this.FrmUCfgEdit_BtnAdd.Click += new System.EventHandler(this.FrmUCfgEdit_BtnAdd_Click);
            // 
            // FrmUCfgEdit_BtnDelete
            // 
            this.FrmUCfgEdit_BtnDelete.Location = new System.Drawing.Point(240, 113);
            this.FrmUCfgEdit_BtnDelete.Name = "FrmUCfgEdit_BtnDelete";
            this.FrmUCfgEdit_BtnDelete.Size = new System.Drawing.Size(91, 23);
            this.FrmUCfgEdit_BtnDelete.TabIndex = 4;
            this.FrmUCfgEdit_BtnDelete.Text = "&Delete";
            this.FrmUCfgEdit_BtnDelete.UseVisualStyleBackColor = true;
            this.FrmUCfgEdit_BtnDelete.Click += new System.EventHandler(this.FrmUCfgEdit_BtnDelete_Click);
            // 
            // FrmUCfgEdit_BtnExit
            // 
            this.FrmUCfgEdit_BtnExit.Location = new System.Drawing.Point(240, 212);
            this.FrmUCfgEdit_BtnExit.Name = "FrmUCfgEdit_BtnExit";
            this.FrmUCfgEdit_BtnExit.Size = new System.Drawing.Size(91, 23);
            this.FrmUCfgEdit_BtnExit.TabIndex = 0;
            this.FrmUCfgEdit_BtnExit.Text = "&Exit";
            this.FrmUCfgEdit_BtnExit.UseVisualStyleBackColor = true;
            this.FrmUCfgEdit_BtnExit.Click += new System.EventHandler(this.FrmUCfgEdit_BtnExit_Click);
            // 
            // FrmUCfgEdit_BtnSave
            // 
            this.FrmUCfgEdit_BtnSave.Location = new System.Drawing.Point(239, 174);
            this.FrmUCfgEdit_BtnSave.Name = "FrmUCfgEdit_BtnSave";
            this.FrmUCfgEdit_BtnSave.Size = new System.Drawing.Size(91, 23);
            this.FrmUCfgEdit_BtnSave.TabIndex = 5;
            this.FrmUCfgEdit_BtnSave.Text = "&Save";
            this.FrmUCfgEdit_BtnSave.UseVisualStyleBackColor = true;
            this.FrmUCfgEdit_BtnSave.Click += new System.EventHandler(this.FrmUCfgEdit_BtnSave_Click);
            // 
            // CustomFieldConfigEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(343, 243);
            this.Controls.Add(this.FrmUCfgEdit_BtnSave);
            this.Controls.Add(this.FrmUCfgEdit_BtnExit);
            this.Controls.Add(this.FrmUCfgEdit_BtnDelete);
            this.Controls.Add(this.FrmUCfgEdit_BtnAdd);
            this.Controls.Add(this.FrmUCfgEdit_BtnRename);
            this.Controls.Add(this.FrmUCfgEdit_LblInstruction);
            this.Controls.Add(this.FrmUCfgEdit_LbxUserCfgData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFieldConfigEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Configuration Edit";
            this.Load += new System.EventHandler(this.FrmUserConfigEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
