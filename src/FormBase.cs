/*
 * Main window that loads a table of records (name, reading, amount text and a tick column) into a
 * grid, previews the current record as vertical text in a 227 by 321 box, and prints one page per
 * record. The grid is bound through kifutableBindingSource to kifutempDataSet; the table adapter
 * fills it on load and writes it back when the form closes. The preview painter and the print
 * handler share one layout: the amount goes through kansuuji, the name is split on semicolons, and
 * overlong columns are squeezed with a vertical scale. The print handler multiplies every
 * coordinate by page height over 321. The print buttons reset shared counters that
 * printDocument1_PrintPage advances page by page, and the file buttons set
 * PrefData.CurrentDBFilePath and ControlStatus before closing the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace SolteLio
{
    /// <summary>
    /// The form reads and writes the shared PrefData settings and holds all its controls as fields
    /// created in InitializeComponent.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// One-based number of the next page to print; the print buttons reset it to 1 and
        /// printDocument1_PrintPage increments it after each record.
        /// </summary>
        int printPage = 1;

        public FormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form is shown. It binds the data, loads the background image and sets
        /// the title, each step with its own failure handling.
        /// </summary>
        private void FormBase_Load(object sender, EventArgs e)
        {
            try {
                // Closing without using a file button leaves ControlStatus as Quit; the open, new
                // and copy buttons set Reload before they call Close, and a load failure sets
                // Control.
                PrefData.ControlStatus = "Quit";

                // The grid is detached while the adapter refills the table and is rebound
                // afterwards. ClearBeforeFill is true, so any earlier rows are replaced rather
                // than appended.
                this.dataGridView1.DataSource = null;
                this.kifutableTableAdapter.Fill(this.kifutempDataSet.kifutable);
                this.dataGridView1.DataSource = this.kifutableBindingSource;
                label_filename.Text = PrefData.CurrentDBFilePath;            
            } catch {
                MessageBox.Show("データファイルが正しくありません");
                PrefData.ControlStatus = "Control";
                this.Close();
            }
            // StretchImage makes the background fill the 227 by 321 preview box whatever the
            // picture's own size.
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            try {
                // BackgroundType 0 means no picture, 1 means ebi.jpg beside the executable, and 2
                // means the user's file, used only when BackgroundPicPath is not empty. Any other
                // value leaves the image unchanged.
                if (PrefData.BackgroundType == 0) {
                    pictureBox1.Image = null;
                }
                if (PrefData.BackgroundType == 1) {
                    pictureBox1.Image = Image.FromFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ebi.jpg"));
                }
                if (PrefData.BackgroundType == 2 && PrefData.BackgroundPicPath != "") {
                    pictureBox1.Image = Image.FromFile(PrefData.BackgroundPicPath);
                }
            } catch {
                MessageBox.Show("背景ファイルの読み込みに失敗しました");
            }
            // The title shows the assembly's major and minor version, with 試用中 appended when
            // licenseCheck.checkKey() returns false.
            Assembly asm = Assembly.GetExecutingAssembly();
            Version ver = asm.GetName().Version;
            if (licenseCheck.checkKey()) this.Text = "寄付奉加印刷YM ver." + ver.Major + "." + ver.Minor + ".1";
            else this.Text = "寄付奉加印刷YM ver." + ver.Major + "." + ver.Minor + ".1(試用中)";
        }

        /// <summary>
        /// Saves edits on every close, including the closes made by the file buttons.
        /// </summary>
        private void FormBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validate and EndEdit push a cell still being edited into the DataTable. Without
            // them, Update would not see that last edit.
            this.Validate();
            this.kifutableBindingSource.EndEdit();
            this.kifutableTableAdapter.Update(this.kifutempDataSet.kifutable);
        }

        /// <summary>
        /// Only records the chosen path and closes. The form itself does not open the new file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) //ファイルを開く
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.Filter = "Accessファイル(*.mdb)|*.mdb";
            ofd.FilterIndex = 1;
            // With no current file, the dialog starts in the user's Personal folder; otherwise it
            // starts in the folder of the current file.
            if (PrefData.CurrentDBFilePath == "") {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            } else {
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(PrefData.CurrentDBFilePath);
            }
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() == DialogResult.OK) {
                PrefData.CurrentDBFilePath = ofd.FileName;
                PrefData.ControlStatus = "Reload";
                Close();
            }
        }

        /// <summary>
        /// Creates a new database by copying PrefData.DBTempFilePath to the chosen name,
        /// overwriting any file already there, and then makes the copy the current file.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) //新規作成
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "NewDBFile";
            sfd.Filter = "Accessファイル(*.mdb)|*.mdb";
            sfd.FilterIndex = 1;
            if (PrefData.CurrentDBFilePath == "") {
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            } else {
                sfd.InitialDirectory = System.IO.Path.GetDirectoryName(PrefData.CurrentDBFilePath);
            }
            sfd.OverwritePrompt = true;
            if (sfd.ShowDialog() == DialogResult.OK) {
                try {
                    // If the copy throws, the current path and ControlStatus stay unchanged and
                    // the form stays open.
                    System.IO.File.Copy(PrefData.DBTempFilePath,sfd.FileName,true);
                    PrefData.CurrentDBFilePath = sfd.FileName;
                    PrefData.ControlStatus = "Reload";
                    Close();
                } catch {
                    MessageBox.Show("新規ファイル作成に失敗しました");
                }
            }
        }

        /// <summary>
        /// After the settings dialog closes, the title and background are rebuilt from the possibly
        /// changed PrefData values.
        /// </summary>
        private void button_pref_Click(object sender, EventArgs e) //設定
        {
            FormPref frm2 = new FormPref();
            frm2.ShowDialog();
            Assembly asm = Assembly.GetExecutingAssembly();
            Version ver = asm.GetName().Version;
            if (licenseCheck.checkKey()) this.Text = "寄付奉加印刷YM ver." + ver.Major + "." + ver.Minor;
            else this.Text = "寄付奉加印刷YM ver." + ver.Major + "." + ver.Minor + "(試用中)";
            // The old image is kept so it can be released after its replacement is assigned, which
            // means the PictureBox never holds a disposed image.
            Image oldImage = pictureBox1.Image;
            try {
                if (PrefData.BackgroundType == 0) {
                    pictureBox1.Image = null;
                }
                if (PrefData.BackgroundType == 1) {
                    pictureBox1.Image = Image.FromFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ebi.jpg"));
                }
                if (PrefData.BackgroundType == 2 && PrefData.BackgroundPicPath != "") {
                    pictureBox1.Image = Image.FromFile(PrefData.BackgroundPicPath);
                }
            } catch {
                MessageBox.Show("背景ファイルの読み込みに失敗しました");
            }
            // The old image is disposed only when it was actually replaced. If loading failed, or
            // type 2 had an empty path, the same image is still shown and must stay alive.
            if (oldImage != null && oldImage != pictureBox1.Image) oldImage.Dispose();
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Repaints the preview so pictureBox1_Paint reads the edited or newly selected row.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            pictureBox1.Refresh();
        }

        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Preview of the current row. It uses the same layout as printDocument1_PrintPage's pages,
        /// at scale 1 in the 227 x 321 box.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // These pixel sizes of 70, 60 and 40 are the print fonts at scale 1.
            Font printFont1 = new Font(PrefData.FontNameForPrint, 70, GraphicsUnit.Pixel);
            Font printFont2 = new Font(PrefData.FontNameForPrint, 60, GraphicsUnit.Pixel);
            Font printFont3 = new Font(PrefData.FontNameForPrint, 40, GraphicsUnit.Pixel);
            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            StringFormat sf1 = new StringFormat();
            StringFormat sf2 = new StringFormat();
            StringFormat sf3 = new StringFormat();
            StringFormat sf4 = new StringFormat();

            // All four formats lay text out vertically, with columns running right to left.
            sf1.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf2.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf3.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf4.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;

            // sf1 and sf3 place text at the near end of the column, and sf2 and sf4 at the far
            // end.
            sf1.Alignment = StringAlignment.Near;
            sf1.LineAlignment = StringAlignment.Far;
            sf2.Alignment = StringAlignment.Far;
            sf2.LineAlignment = StringAlignment.Near;
            sf3.Alignment = StringAlignment.Near;
            sf3.LineAlignment = StringAlignment.Far;
            sf4.Alignment = StringAlignment.Far;
            sf4.LineAlignment = StringAlignment.Near;

            // The name (宛名) and the amount text (内容) are read from the current row. A null value,
            // or no current row, falls back to "".
            string aten = "";
            string kin = "";
            try {
                kin = (string)dataGridView1[naiyouDataGridViewTextBoxColumn.Index, dataGridView1.CurrentRow.Index].Value ?? "";
            } catch {
                kin = "";
            }
            try {
                aten = (string)dataGridView1[atenaDataGridViewTextBoxColumn.Index, dataGridView1.CurrentRow.Index].Value;
            } catch {
                aten = "";
            }
            // Example: "3000" gives 参千, which is printed as 一、金 参千円 也. A value with a non-digit,
            // such as "10,000", yields "" and is printed as-is as 一、10,000 也.
            string strikin = kansuuji(kin);
            if (strikin.Length != 0) strikin = "一、金 " + strikin + "円 也";
            else strikin = "一、" + kin + " 也";
            // 様 is appended before splitting, so it stays with the last part. For example, "会社;山田"
            // splits into 会社 and 山田 様.
            aten = aten + " 様";
            string[] atlist = aten.Split(';');

            // A ratio below 1 is raised to 1, so short text keeps the base box. Example: a
            // measured height of 420 gives a ratio of 1.5, a box from y 25.5 with height 429, and
            // a y scale of 1/1.5 that maps it back to y 17 with height 286. Longer text is
            // squeezed into the same space.
            SizeF rcText1_size = e.Graphics.MeasureString(strikin, printFont1, 80, sf1);
            float rc1ratio = rcText1_size.Height / 280;
            if (rc1ratio < 1) rc1ratio = 1;
            RectangleF rcText1 = new RectangleF(120, 17 * rc1ratio, 80, 286 * rc1ratio);


            // With no semicolon, the whole name is drawn in one column at x 16 using the 60 px
            // font.
            if (atlist.Length == 1) {
                SizeF rcText2_size = e.Graphics.MeasureString(aten, printFont2, 76, sf2);
                float rc2ratio = rcText2_size.Height / 242;
                if (rc2ratio < 1) rc2ratio = 1;
                RectangleF rcText2 = new RectangleF(16, 67 * rc2ratio, 65, 242 * rc2ratio);
                // MatrixOrder.Append makes the scales accumulate. After 1/rc1ratio, multiplying by
                // rc1ratio/rc2ratio leaves a net scale of 1/rc2ratio for the name, so each text
                // gets only its own ratio.
                e.Graphics.ScaleTransform(1, (1 / rc1ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(strikin, printFont1, blackBrush, rcText1, sf1);
                e.Graphics.ScaleTransform(1, (rc1ratio / rc2ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(atlist[0], printFont2, blackBrush, rcText2, sf2);

            } else {
                // With one or more semicolons, only the last two parts are drawn. The
                // second-to-last goes in the 40 px font at x 70, measured against 180; the last
                // goes in the 60 px font at x 16, measured against 220. Any earlier parts are not
                // drawn.
                SizeF rcText2_size = e.Graphics.MeasureString(atlist[atlist.Length - 2], printFont3, 76, sf3);
                SizeF rcText3_size = e.Graphics.MeasureString(atlist[atlist.Length - 1], printFont2, 76, sf4);

                float rc2ratio = rcText2_size.Height / 180;
                if (rc2ratio < 1) rc2ratio = 1; 
                float rc3ratio = rcText3_size.Height / 220;
                if (rc3ratio < 1) rc3ratio = 1;
                RectangleF rcText2 = new RectangleF(70, 67 * rc2ratio, 65, 242 * rc2ratio);
                RectangleF rcText3 = new RectangleF(16, 67 * rc3ratio, 65, 242 * rc3ratio);
                e.Graphics.ScaleTransform(1, (1 / rc1ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(strikin, printFont1, blackBrush, rcText1, sf1);
                e.Graphics.ScaleTransform(1, (rc1ratio / rc2ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(atlist[atlist.Length - 2], printFont3, blackBrush, rcText2, sf3);
                e.Graphics.ScaleTransform(1, (rc2ratio / rc3ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(atlist[atlist.Length - 1], printFont2, blackBrush, rcText3, sf4);
            }
            // Fonts, brush and formats are created anew on each paint and released here.
            printFont1.Dispose(); printFont2.Dispose(); printFont3.Dispose(); blackBrush.Dispose();
            sf1.Dispose(); sf2.Dispose(); sf3.Dispose(); sf4.Dispose();
        }

        /// <summary>
        /// Converts a string of digits, half- or full-width, into formal kanji numerals, e.g. "12345"
        /// gives 壱万弐千参百四十五 and "100000" gives 十万. It returns "" for empty input, for any
        /// non-digit character or for more than eight digits (the place characters in tistr cover
        /// positions 2 to 8), and callers then print the raw text instead.
        /// </summary>
        private string kansuuji(string inStr)
        {
            string retStr = "";
            string icstr = "壱弐参四五六七八九";
            string tistr = "十百千万十百千";
            if (inStr.Length == 0 || inStr.Length > tistr.Length + 1) return retStr;
            int inint;
            for (int i = 0; i < inStr.Length; i++) {
                if (!(Char.IsDigit(inStr,i))) return retStr;
            }
            // Digits are read from the right, with i as the place (1 is ones), and each result is
            // prepended. Example: "20000" skips four zeros, then at i 5 gives 弐 plus tistr[3] 万,
            // making 弐万.
            for(int i = 1;i <= inStr.Length;i++){
                inint = (int)Char.GetNumericValue(inStr, inStr.Length - i);
                if (inint != 0) {
                    // A 1 in the tens, hundreds, hundred-thousands or millions place is
                    // written with the place character alone, e.g. "10" gives 十, not 壱十. A 1 in
                    // the thousands or ten-thousands place keeps 壱.
                    if (!((i == 2 || i == 3 || i == 6 || i == 7) && inint == 1)) retStr = icstr.Substring(inint - 1, 1) + (i >= 2 ? tistr.Substring(i - 2, 1) : "") + retStr;
                    else retStr = tistr.Substring(i - 2, 1) + retStr;
                } else if (i == 5) {
                    retStr = tistr.Substring(i - 2, 1) + retStr;
                }
            }
            return retStr;
        }

        /// <summary>
        /// Prints every data row in grid order, starting from the first.
        /// </summary>
        private void button_allPrint_Click(object sender, EventArgs e)
        {
            // These shared fields must be reset before Print, because printDocument1_PrintPage
            // reads and advances them across pages.
            checkPrintflg = false;
            printPage = 1;
            checkLine = 0;
            printPageCount = dataGridView1.Rows.Count-1;  //Newrowを削除する

            // Fresh printer and page settings are created on each click, so earlier choices are
            // not carried over. The print dialog is shown only if page setup is confirmed.
            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
            System.Drawing.Printing.PageSettings gs = new System.Drawing.Printing.PageSettings();
            try{
                this.pageSetupDialog1.PageSettings = gs;
                this.pageSetupDialog1.PrinterSettings = ps;
                this.pageSetupDialog1.Document = printDocument1;
                if (this.pageSetupDialog1.ShowDialog() == DialogResult.OK) {
                    this.printDialog1.PrinterSettings = ps;
                    this.printDialog1.Document = printDocument1;
                        if (printDialog1.ShowDialog() == DialogResult.OK)
                            printDocument1.Print();
                }
            } catch {
                MessageBox.Show("プリント処理でエラーが発生しました。");
            }
        }
        /// <summary>
        /// When true, printDocument1_PrintPage skips rows whose tick is not set.
        /// </summary>
        bool checkPrintflg = false;
        /// <summary>
        /// Grid row index of the next record to print. It is advanced past skipped and printed
        /// rows.
        /// </summary>
        int checkLine = 0;
        /// <summary>
        /// Total pages for the current job. It is compared with printPage to decide HasMorePages.
        /// </summary>
        int printPageCount = 0;

        /// <summary>
        /// Prints only ticked rows. The page count is the number of ticked data rows, with the
        /// new-entry row excluded.
        /// </summary>
        private void button_checkPrint_Click(object sender, EventArgs e)
        {
            checkPrintflg = true;
            printPage = 1;
            checkLine = 0;
            printPageCount = 0;
            // FormattedValue is used so that an empty tick cell counts as unticked.
            for (int i = 0; i < dataGridView1.Rows.Count-1; i++) { 
                if((bool)dataGridView1[checkDataGridViewCheckBoxColumn.Index,i].FormattedValue) printPageCount++;
            }

            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
            System.Drawing.Printing.PageSettings gs = new System.Drawing.Printing.PageSettings();
            try {
                this.pageSetupDialog1.PageSettings = gs;
                this.pageSetupDialog1.PrinterSettings = ps;
                this.pageSetupDialog1.Document = printDocument1;
                if (this.pageSetupDialog1.ShowDialog() == DialogResult.OK) {
                    this.printDialog1.PrinterSettings = ps;
                    this.printDialog1.Document = printDocument1;
                        if (printDialog1.ShowDialog() == DialogResult.OK)
                            printDocument1.Print();
                }
            } catch {
                MessageBox.Show("プリント処理でエラーが発生しました。");
            }
        }

        /// <summary>
        /// Called once per page. It draws the record at checkLine and sets HasMorePages until
        /// printPageCount pages have been drawn.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The scale transforms below accumulate, so the page starts from the identity before
            // the background is drawn across PageBounds.
            e.Graphics.ResetTransform();
            Image backimg = null;
            // The background is reloaded and disposed on each page, so no image object stays open
            // between pages.
            if (PrefData.BackgroundType > 0) {
                try {
                    if (PrefData.BackgroundType == 1) {
                        backimg = Image.FromFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "ebi.jpg"));
                    }
                    if (PrefData.BackgroundType == 2 && PrefData.BackgroundPicPath != "") {
                        backimg = Image.FromFile(PrefData.BackgroundPicPath);
                    }
                } catch {
                    MessageBox.Show("背景ファイルの読み込みに失敗しました");
                }
                if (backimg != null) {
                    e.Graphics.DrawImage(backimg, e.PageBounds);
                    backimg.Dispose();
                }
            }
            // Preview coordinates are multiplied by page height over 321, the preview box height.
            // Example: a page height of 642 gives 2, so the 70 px font becomes 140 and x 120
            // becomes 240.
            float hyoujiritsu = e.PageBounds.Height / 321f; //pixel text baigai
            Font printFont1 = new Font(PrefData.FontNameForPrint, 70*hyoujiritsu, GraphicsUnit.Pixel);
            Font printFont2 = new Font(PrefData.FontNameForPrint, 60*hyoujiritsu, GraphicsUnit.Pixel);
            Font printFont3 = new Font(PrefData.FontNameForPrint, 40*hyoujiritsu, GraphicsUnit.Pixel);
            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // The 試用中 mark is drawn at the top left in the 40 px scaled font when
            // licenseCheck.checkKey() returns false.
            if (!licenseCheck.checkKey()) 
                e.Graphics.DrawString("試用中", printFont3, new System.Drawing.SolidBrush(System.Drawing.Color.MediumSlateBlue), 20 * hyoujiritsu, 20 * hyoujiritsu);

            StringFormat sf1 = new StringFormat();
            StringFormat sf2 = new StringFormat();
            StringFormat sf3 = new StringFormat();
            StringFormat sf4 = new StringFormat();

            sf1.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf2.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf3.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
            sf4.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;

            sf1.Alignment = StringAlignment.Near;
            sf1.LineAlignment = StringAlignment.Far;
            sf2.Alignment = StringAlignment.Far;
            sf2.LineAlignment = StringAlignment.Near;
            sf3.Alignment = StringAlignment.Near;
            sf3.LineAlignment = StringAlignment.Far;
            sf4.Alignment = StringAlignment.Far;
            sf4.LineAlignment = StringAlignment.Near;

            string aten = "";
            string kin = "";
            // In tick mode, this advances to the next ticked row, stopping at the new-entry row.
            if (checkPrintflg)
                while (checkLine < (dataGridView1.Rows.Count-1) && !(bool)dataGridView1[checkDataGridViewCheckBoxColumn.Index, checkLine].FormattedValue) checkLine++;

            // If printPageCount is 0, nothing is drawn beyond the background and trial mark, and
            // HasMorePages keeps its false value, so the job ends after this page.
            if (printPage <= printPageCount) {
                try {
                        kin = (string)dataGridView1[naiyouDataGridViewTextBoxColumn.Index, checkLine].Value;
                } catch {
                        kin = "";
                }
                try {
                        aten = (string)dataGridView1[atenaDataGridViewTextBoxColumn.Index, checkLine].Value;
                } catch {
                        aten = "";
                }
                string strikin = kansuuji(kin);
                if (strikin.Length != 0) strikin = "一、金 " + strikin + "円 也";
                else strikin = "一、" + kin + " 也";
                aten = aten + " 様";
                string[] atlist = aten.Split(';');

                // This is the same fit-and-squeeze as the preview, with each limit and width
                // multiplied by hyoujiritsu, so the ratios come out the same as on screen.
                SizeF rcText1_size = e.Graphics.MeasureString(strikin, printFont1,(int)(80*hyoujiritsu), sf1);
                float rc1ratio = rcText1_size.Height / (280 * hyoujiritsu);
                if (rc1ratio < 1) rc1ratio = 1; //printFilter
                RectangleF rcText1 = new RectangleF(120 * hyoujiritsu, 17 * rc1ratio * hyoujiritsu, 80 * hyoujiritsu, 286 * rc1ratio * hyoujiritsu);

                    if(atlist.Length == 1){
                        SizeF rcText2_size = e.Graphics.MeasureString(atlist[0], printFont2,(int)(76*hyoujiritsu), sf2);
                        float rc2ratio = rcText2_size.Height / (242 * hyoujiritsu);
                        if (rc2ratio < 1) rc2ratio = 1; //printFilter
                        RectangleF rcText2 = new RectangleF(16 * hyoujiritsu, 67 * rc2ratio * hyoujiritsu, 65 * hyoujiritsu, 242 * rc2ratio * hyoujiritsu);
                            e.Graphics.ScaleTransform(1, (1 / rc1ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                            e.Graphics.DrawString(strikin, printFont1, blackBrush, rcText1, sf1);
                            e.Graphics.ScaleTransform(1, (rc1ratio / rc2ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                            e.Graphics.DrawString(atlist[0], printFont2, blackBrush, rcText2, sf2);
                            
                    } else {
                        // Two or more semicolon parts use the same last-two-parts layout as the
                        // preview.
                        SizeF rcText2_size = e.Graphics.MeasureString(atlist[atlist.Length - 2], printFont3, (int)(76*hyoujiritsu), sf3);
                        SizeF rcText3_size = e.Graphics.MeasureString(atlist[atlist.Length - 1], printFont2, (int)(76*hyoujiritsu), sf4);

                        float rc2ratio = rcText2_size.Height / (180 * hyoujiritsu);
                        if (rc2ratio < 1) rc2ratio = 1; //printFilter
                        float rc3ratio = rcText3_size.Height / (220 * hyoujiritsu);
                        if (rc3ratio < 1) rc3ratio = 1; //printFilter

                        RectangleF rcText2 = new RectangleF(70 * hyoujiritsu, 67 * rc2ratio*hyoujiritsu, 65*hyoujiritsu, 242 * rc2ratio*hyoujiritsu);
                        RectangleF rcText3 = new RectangleF(16 * hyoujiritsu, 67 * rc3ratio*hyoujiritsu, 65*hyoujiritsu, 242 * rc3ratio*hyoujiritsu);
                            e.Graphics.ScaleTransform(1, (1 / rc1ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                            e.Graphics.DrawString(strikin, printFont1, blackBrush, rcText1, sf1);
                            e.Graphics.ScaleTransform(1, (rc1ratio / rc2ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                            e.Graphics.DrawString(atlist[atlist.Length - 2], printFont3, blackBrush, rcText2, sf3);
                            e.Graphics.ScaleTransform(1, (rc2ratio / rc3ratio), System.Drawing.Drawing2D.MatrixOrder.Append);
                            e.Graphics.DrawString(atlist[atlist.Length - 1], printFont2, blackBrush, rcText3, sf4);
                    }
                    // Example: with 3 pages, pages 1 and 2 request another page and page 3 ends
                    // the job.
                    if (printPage < printPageCount) {
                        e.HasMorePages = true;
                    } else {
                        e.HasMorePages = false;
                    }
                    // Moves past the printed row, so the next page's search starts after it.
                    checkLine++;
                    printPage++;
            }
            printFont1.Dispose(); printFont2.Dispose(); printFont3.Dispose(); blackBrush.Dispose();
            sf1.Dispose(); sf2.Dispose(); sf3.Dispose(); sf4.Dispose();
        }

        /// <summary>
        /// Sets or clears the tick (チ) on every data row, skipping the new-entry row.
        /// </summary>
        private void buttonAllCheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < (dataGridView1.Rows.Count-1); i++) {
                dataGridView1[checkDataGridViewCheckBoxColumn.Index, i].Value = true;
            }
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < (dataGridView1.Rows.Count-1); i++) {
                dataGridView1[checkDataGridViewCheckBoxColumn.Index, i].Value = false;
            }
        }

        /// <summary>
        /// Copies the current database file to the chosen name, overwriting any file there, then
        /// switches to the copy as the current file and closes for a reload.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) //現在使用中のファイルをコピー
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "CopyDBFile";
            sfd.Filter = "Accessファイル(*.mdb)|*.mdb";
            sfd.FilterIndex = 1;
            if (PrefData.CurrentDBFilePath == "") {
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            } else {
                sfd.InitialDirectory = System.IO.Path.GetDirectoryName(PrefData.CurrentDBFilePath);
            }
            sfd.OverwritePrompt = true;
            if (sfd.ShowDialog() == DialogResult.OK) {
                try {
                    System.IO.File.Copy(PrefData.CurrentDBFilePath, sfd.FileName, true);
                    PrefData.CurrentDBFilePath = sfd.FileName;
                    PrefData.ControlStatus = "Reload";
                    Close();
                } catch {
                    MessageBox.Show("ファイルコピーに失敗しました");
                }
            }
        }

        /// <summary>
        /// Container that holds components such as the binding source, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, binds the grid columns to the check, ID, atena, yomigana, naiyou
        /// and option fields with ID and option hidden, and wires the Load, FormClosing, Paint,
        /// grid and PrintPage handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            this.label1 = new System.Windows.Forms.Label();
            this.label_filename = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.checkDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.atenaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yomiganaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.naiyouDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.optionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kifutableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.kifutempDataSet = new SolteLio.kifutempDataSet();
            this.button_pref = new System.Windows.Forms.Button();
            this.button_allPrint = new System.Windows.Forms.Button();
            this.button_checkPrint = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.buttonAllCheck = new System.Windows.Forms.Button();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.kifutableTableAdapter = new SolteLio.kifutempDataSetTableAdapters.kifutableTableAdapter();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kifutableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kifutempDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "現在使用中のファイル";
            // 
            // label_filename
            // 
            this.label_filename.Location = new System.Drawing.Point(8, 45);
            this.label_filename.Name = "label_filename";
            this.label_filename.Size = new System.Drawing.Size(772, 19);
            this.label_filename.TabIndex = 1;
            this.label_filename.Text = "label2";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(153, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "ファイルを開く";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(274, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(98, 25);
            this.button2.TabIndex = 2;
            this.button2.Text = "新規作成";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(14, 77);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(227, 321);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkDataGridViewCheckBoxColumn,
            this.iDDataGridViewTextBoxColumn,
            this.atenaDataGridViewTextBoxColumn,
            this.yomiganaDataGridViewTextBoxColumn,
            this.naiyouDataGridViewTextBoxColumn,
            this.optionDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.kifutableBindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(248, 77);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(532, 440);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // checkDataGridViewCheckBoxColumn
            // 
            this.checkDataGridViewCheckBoxColumn.DataPropertyName = "check";
            this.checkDataGridViewCheckBoxColumn.HeaderText = "チ";
            this.checkDataGridViewCheckBoxColumn.Name = "checkDataGridViewCheckBoxColumn";
            this.checkDataGridViewCheckBoxColumn.Width = 20;
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.Visible = false;
            // 
            // atenaDataGridViewTextBoxColumn
            // 
            this.atenaDataGridViewTextBoxColumn.DataPropertyName = "atena";
            this.atenaDataGridViewTextBoxColumn.HeaderText = "宛名";
            this.atenaDataGridViewTextBoxColumn.Name = "atenaDataGridViewTextBoxColumn";
            this.atenaDataGridViewTextBoxColumn.Width = 200;
            // 
            // yomiganaDataGridViewTextBoxColumn
            // 
            this.yomiganaDataGridViewTextBoxColumn.DataPropertyName = "yomigana";
            this.yomiganaDataGridViewTextBoxColumn.HeaderText = "読み仮名";
            this.yomiganaDataGridViewTextBoxColumn.Name = "yomiganaDataGridViewTextBoxColumn";
            this.yomiganaDataGridViewTextBoxColumn.Width = 80;
            // 
            // naiyouDataGridViewTextBoxColumn
            // 
            this.naiyouDataGridViewTextBoxColumn.DataPropertyName = "naiyou";
            this.naiyouDataGridViewTextBoxColumn.HeaderText = "内容";
            this.naiyouDataGridViewTextBoxColumn.Name = "naiyouDataGridViewTextBoxColumn";
            this.naiyouDataGridViewTextBoxColumn.Width = 200;
            // 
            // optionDataGridViewTextBoxColumn
            // 
            this.optionDataGridViewTextBoxColumn.DataPropertyName = "option";
            this.optionDataGridViewTextBoxColumn.HeaderText = "option";
            this.optionDataGridViewTextBoxColumn.Name = "optionDataGridViewTextBoxColumn";
            this.optionDataGridViewTextBoxColumn.Visible = false;
            // 
            // kifutableBindingSource
            // 
            this.kifutableBindingSource.DataMember = "kifutable";
            this.kifutableBindingSource.DataSource = this.kifutempDataSet;
            // 
            // kifutempDataSet
            // 
            this.kifutempDataSet.DataSetName = "kifutempDataSet";
            this.kifutempDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button_pref
            // 
            this.button_pref.Location = new System.Drawing.Point(18, 421);
            this.button_pref.Name = "button_pref";
            this.button_pref.Size = new System.Drawing.Size(99, 33);
            this.button_pref.TabIndex = 5;
            this.button_pref.Text = "設定";
            this.button_pref.UseVisualStyleBackColor = true;
            this.button_pref.Click += new System.EventHandler(this.button_pref_Click);
            // 
            // button_allPrint
            // 
            this.button_allPrint.Location = new System.Drawing.Point(142, 421);
            this.button_allPrint.Name = "button_allPrint";
            this.button_allPrint.Size = new System.Drawing.Size(99, 33);
            this.button_allPrint.TabIndex = 5;
            this.button_allPrint.Text = "すべてを印刷";
            this.button_allPrint.UseVisualStyleBackColor = true;
            this.button_allPrint.Click += new System.EventHandler(this.button_allPrint_Click);
            // 
            // button_checkPrint
            // 
            this.button_checkPrint.Location = new System.Drawing.Point(142, 460);
            this.button_checkPrint.Name = "button_checkPrint";
            this.button_checkPrint.Size = new System.Drawing.Size(99, 33);
            this.button_checkPrint.TabIndex = 5;
            this.button_checkPrint.Text = "チェックを印刷";
            this.button_checkPrint.UseVisualStyleBackColor = true;
            this.button_checkPrint.Click += new System.EventHandler(this.button_checkPrint_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // buttonAllCheck
            // 
            this.buttonAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAllCheck.Location = new System.Drawing.Point(248, 523);
            this.buttonAllCheck.Name = "buttonAllCheck";
            this.buttonAllCheck.Size = new System.Drawing.Size(107, 27);
            this.buttonAllCheck.TabIndex = 6;
            this.buttonAllCheck.Text = "すべてチェック";
            this.buttonAllCheck.UseVisualStyleBackColor = true;
            this.buttonAllCheck.Click += new System.EventHandler(this.buttonAllCheck_Click);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClearAll.Location = new System.Drawing.Point(361, 523);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(107, 27);
            this.buttonClearAll.TabIndex = 6;
            this.buttonClearAll.Text = "すべてクリア";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // kifutableTableAdapter
            // 
            this.kifutableTableAdapter.ClearBeforeFill = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(394, 8);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(154, 25);
            this.button3.TabIndex = 2;
            this.button3.Text = "使用中のファイルをコピー";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.buttonAllCheck);
            this.Controls.Add(this.button_checkPrint);
            this.Controls.Add(this.button_allPrint);
            this.Controls.Add(this.button_pref);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label_filename);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "寄付奉加印刷YM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBase_FormClosing);
            this.Load += new System.EventHandler(this.FormBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kifutableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kifutempDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_filename;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// The 227 by 321 preview box; its height is the 321 used to scale printing.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Column generation is off, so only the six columns declared in InitializeComponent
        /// appear. The last row is the new-entry row, which loops here skip.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button_pref;
        private System.Windows.Forms.Button button_allPrint;
        private System.Windows.Forms.Button button_checkPrint;
        private SolteLio.kifutempDataSet kifutempDataSet;
        private System.Windows.Forms.BindingSource kifutableBindingSource;
        /// <summary>
        /// Fills kifutempDataSet.kifutable on load and writes changes back on close.
        /// </summary>
        private SolteLio.kifutempDataSetTableAdapters.kifutableTableAdapter kifutableTableAdapter;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.Button buttonAllCheck;
        private System.Windows.Forms.Button buttonClearAll;
        /// <summary>
        /// Bound to the check field; the tick-print path and the all-check and clear-all buttons
        /// read or set it.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn atenaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn yomiganaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn naiyouDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn optionDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button button3;
    }
}
