/*
 * Edits the print font, the background choice and picture path, and the four key strings kept in
 * PrefData. Load copies PrefData into the controls. OK copies the controls back and calls
 * PrefData.save. Cancel, Esc and the window's close box only close the dialog, so any edits made
 * there are dropped. BackgroundType 0, 1 and 2 match the none, standard and file radio buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteLio
{
    public class FormPref : Form
    {
        public FormPref()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the current PrefData values. Nothing is written until OK.
        /// </summary>
        private void FormPref_Load(object sender, EventArgs e)
        {
            // Every installed family is listed first, and the saved name is set afterwards; the
            // DropDown style accepts free text, so a saved name missing from the list still shows.
            foreach (FontFamily family in FontFamily.Families) {
                comboBox_font.Items.Add(family.Name);
            }
            comboBox_font.Text = PrefData.FontNameForPrint;
            // Each button is checked only when BackgroundType equals its number, so a value
            // outside 0–2 leaves all three unchecked.
            radioButton_none.Checked = (PrefData.BackgroundType == 0);
            radioButton_standard.Checked = (PrefData.BackgroundType == 1);
            radioButton_file.Checked = (PrefData.BackgroundType == 2);
            textBox_picPath.Text = PrefData.BackgroundPicPath;
            textBox_key1.Text = PrefData.keyString1;
            textBox_key2.Text = PrefData.keyString2;
            textBox_key3.Text = PrefData.keyString3;
            textBox_key4.Text = PrefData.keyString4;
        }

        private void button_picSelect_Click(object sender, EventArgs e) //参照
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            // The filter lists jpg, jpeg, bmp, png and gif. CheckFileExists makes the dialog
            // refuse names of files that do not exist. The box changes only when the user picks
            // OK, and it can still be edited by hand.
            ofd.Filter = "画像ファイル(*.jpg;*.bmp;*.png;*.gif)|*.jpg;*.jpeg;*.bmp;*.png;*.gif";
            ofd.FilterIndex = 1;
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() == DialogResult.OK) {
                textBox_picPath.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Writes the dialog's values into PrefData and saves them. A background with no button
        /// chosen keeps its current type.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            PrefData.FontNameForPrint = comboBox_font.Text;
            if (radioButton_none.Checked) PrefData.BackgroundType = 0;
            if (radioButton_standard.Checked) PrefData.BackgroundType = 1;
            if (radioButton_file.Checked) PrefData.BackgroundType = 2;
            // The picture path is stored even when none or standard is chosen, so it is kept for a
            // later switch back to file.
            PrefData.BackgroundPicPath = textBox_picPath.Text;
            PrefData.keyString1 = textBox_key1.Text;
            PrefData.keyString2 = textBox_key2.Text;
            PrefData.keyString3 = textBox_key3.Text;
            PrefData.keyString4 = textBox_key4.Text;
            // Saved before Close, so the values are persisted even if the caller never reads them
            // back.
            PrefData.save();
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run the OK handler and CancelButton makes Esc run the Cancel
        /// one. The three radio buttons share groupBox_background, so checking one clears the other
        /// two.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_font = new System.Windows.Forms.Label();
            this.comboBox_font = new System.Windows.Forms.ComboBox();
            this.groupBox_background = new System.Windows.Forms.GroupBox();
            this.radioButton_none = new System.Windows.Forms.RadioButton();
            this.radioButton_standard = new System.Windows.Forms.RadioButton();
            this.radioButton_file = new System.Windows.Forms.RadioButton();
            this.textBox_picPath = new System.Windows.Forms.TextBox();
            this.button_picSelect = new System.Windows.Forms.Button();
            this.label_key = new System.Windows.Forms.Label();
            this.textBox_key1 = new System.Windows.Forms.TextBox();
            this.textBox_key2 = new System.Windows.Forms.TextBox();
            this.textBox_key3 = new System.Windows.Forms.TextBox();
            this.textBox_key4 = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox_background.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_font
            // 
            this.label_font.AutoSize = true;
            this.label_font.Location = new System.Drawing.Point(12, 15);
            this.label_font.Name = "label_font";
            this.label_font.Size = new System.Drawing.Size(77, 12);
            this.label_font.TabIndex = 0;
            this.label_font.Text = "印刷フォント";
            // 
            // comboBox_font
            // 
            this.comboBox_font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_font.Location = new System.Drawing.Point(110, 12);
            this.comboBox_font.Name = "comboBox_font";
            this.comboBox_font.Size = new System.Drawing.Size(260, 20);
            this.comboBox_font.TabIndex = 1;
            // 
            // groupBox_background
            // 
            this.groupBox_background.Controls.Add(this.radioButton_none);
            this.groupBox_background.Controls.Add(this.radioButton_standard);
            this.groupBox_background.Controls.Add(this.radioButton_file);
            this.groupBox_background.Controls.Add(this.textBox_picPath);
            this.groupBox_background.Controls.Add(this.button_picSelect);
            this.groupBox_background.Location = new System.Drawing.Point(12, 45);
            this.groupBox_background.Name = "groupBox_background";
            this.groupBox_background.Size = new System.Drawing.Size(358, 100);
            this.groupBox_background.TabIndex = 2;
            this.groupBox_background.TabStop = false;
            this.groupBox_background.Text = "背景";
            // 
            // radioButton_none
            // 
            this.radioButton_none.AutoSize = true;
            this.radioButton_none.Location = new System.Drawing.Point(12, 22);
            this.radioButton_none.Name = "radioButton_none";
            this.radioButton_none.Size = new System.Drawing.Size(50, 16);
            this.radioButton_none.TabIndex = 0;
            this.radioButton_none.Text = "なし";
            // 
            // radioButton_standard
            // 
            this.radioButton_standard.AutoSize = true;
            this.radioButton_standard.Location = new System.Drawing.Point(90, 22);
            this.radioButton_standard.Name = "radioButton_standard";
            this.radioButton_standard.Size = new System.Drawing.Size(50, 16);
            this.radioButton_standard.TabIndex = 1;
            this.radioButton_standard.Text = "標準";
            // 
            // radioButton_file
            // 
            this.radioButton_file.AutoSize = true;
            this.radioButton_file.Location = new System.Drawing.Point(168, 22);
            this.radioButton_file.Name = "radioButton_file";
            this.radioButton_file.Size = new System.Drawing.Size(90, 16);
            this.radioButton_file.TabIndex = 2;
            this.radioButton_file.Text = "ファイル指定";
            // 
            // textBox_picPath
            // 
            this.textBox_picPath.Location = new System.Drawing.Point(12, 58);
            this.textBox_picPath.Name = "textBox_picPath";
            this.textBox_picPath.Size = new System.Drawing.Size(260, 19);
            this.textBox_picPath.TabIndex = 3;
            // 
            // button_picSelect
            // 
            this.button_picSelect.Location = new System.Drawing.Point(280, 56);
            this.button_picSelect.Name = "button_picSelect";
            this.button_picSelect.Size = new System.Drawing.Size(66, 23);
            this.button_picSelect.TabIndex = 4;
            this.button_picSelect.Text = "参照";
            this.button_picSelect.UseVisualStyleBackColor = true;
            this.button_picSelect.Click += new System.EventHandler(this.button_picSelect_Click);
            // 
            // label_key
            // 
            this.label_key.AutoSize = true;
            this.label_key.Location = new System.Drawing.Point(12, 160);
            this.label_key.Name = "label_key";
            this.label_key.Size = new System.Drawing.Size(89, 12);
            this.label_key.TabIndex = 3;
            this.label_key.Text = "ライセンスキー";
            // 
            // textBox_key1
            // 
            this.textBox_key1.Location = new System.Drawing.Point(12, 180);
            this.textBox_key1.Name = "textBox_key1";
            this.textBox_key1.Size = new System.Drawing.Size(82, 19);
            this.textBox_key1.TabIndex = 4;
            // 
            // textBox_key2
            // 
            this.textBox_key2.Location = new System.Drawing.Point(104, 180);
            this.textBox_key2.Name = "textBox_key2";
            this.textBox_key2.Size = new System.Drawing.Size(82, 19);
            this.textBox_key2.TabIndex = 5;
            // 
            // textBox_key3
            // 
            this.textBox_key3.Location = new System.Drawing.Point(196, 180);
            this.textBox_key3.Name = "textBox_key3";
            this.textBox_key3.Size = new System.Drawing.Size(82, 19);
            this.textBox_key3.TabIndex = 6;
            // 
            // textBox_key4
            // 
            this.textBox_key4.Location = new System.Drawing.Point(288, 180);
            this.textBox_key4.Name = "textBox_key4";
            this.textBox_key4.Size = new System.Drawing.Size(82, 19);
            this.textBox_key4.TabIndex = 7;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(184, 220);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(88, 27);
            this.button_ok.TabIndex = 8;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(282, 220);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(88, 27);
            this.button_cancel.TabIndex = 9;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormPref
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.textBox_key4);
            this.Controls.Add(this.textBox_key3);
            this.Controls.Add(this.textBox_key2);
            this.Controls.Add(this.textBox_key1);
            this.Controls.Add(this.label_key);
            this.Controls.Add(this.groupBox_background);
            this.Controls.Add(this.comboBox_font);
            this.Controls.Add(this.label_font);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPref";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.FormPref_Load);
            this.groupBox_background.ResumeLayout(false);
            this.groupBox_background.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The tests reach these fields by name through reflection, so renaming one breaks them
        /// without a compile error.
        /// </summary>
        private System.Windows.Forms.Label label_font;
        private System.Windows.Forms.ComboBox comboBox_font;
        private System.Windows.Forms.GroupBox groupBox_background;
        private System.Windows.Forms.RadioButton radioButton_none;
        private System.Windows.Forms.RadioButton radioButton_standard;
        private System.Windows.Forms.RadioButton radioButton_file;
        private System.Windows.Forms.TextBox textBox_picPath;
        private System.Windows.Forms.Button button_picSelect;
        private System.Windows.Forms.Label label_key;
        private System.Windows.Forms.TextBox textBox_key1;
        private System.Windows.Forms.TextBox textBox_key2;
        private System.Windows.Forms.TextBox textBox_key3;
        private System.Windows.Forms.TextBox textBox_key4;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
