/*
 * Runs Program.Main through reflection with the saved current file pointing at a missing path, and
 * checks the start-up sequence. The bad file is refused with a message, and Main reruns FormBase
 * on the default file. From that form a new file is made, and Main reruns FormBase on it and keeps
 * it as the current file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteLio;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void StartFallsBackToTheDefaultFileAndReloadsOnTheFileThatAButtonChose()
    {
        Ui.LoadPrefData();
        string newFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        // The .missing suffix names a file that does not exist.
        PrefData.CurrentDBFilePath = newFile + ".missing";
        PrefData.DBTempFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kifutemp.mdb");
        PrefData.save();
        List<string> messages = new List<string>();
        List<string> filesShown = new List<string>();

        // Each FormBase that could read its file is noted; on the first, 新規作成 is clicked and its
        // dialog answered with newFile, the next is closed. Message boxes are closed.
        Ui.Answer(messages, window => {
            Label fileName = window is FormBase ? Ui.Field<Label>(window, "label_filename") : null;
            // label2 is the label's text before the form has loaded a file. Tag marks a form
            // already handled, since the timer ticks every 50 ms.
            if (fileName != null && fileName.Text != "label2" && !window.IsDisposed && window.Tag == null) {
                window.Tag = "seen";
                filesShown.Add(fileName.Text + "|" + Ui.Field<DataGridView>(window, "dataGridView1").Rows.Count + "|" + window.Text);
                // BeginInvoke makes the click, which opens a modal dialog, run after this tick
                // returns rather than inside it.
                if (filesShown.Count == 1) window.BeginInvoke((Action)(() => Ui.Click(window, "button2_Click")));
                else window.Close();
            } else if (window.Modal && window.Controls.OfType<ComboBox>().Any(box => box.Text == "NewDBFile")) {
                // The new-file dialog is found by its combo box showing NewDBFile; it gets
                // newFile, then Save is clicked.
                window.Controls.OfType<ComboBox>().First(box => box.Text == "NewDBFile").Text = newFile;
                window.Controls.OfType<Button>().First(button => button.Text == "Save").PerformClick();
            } else if (window.Modal && !(window is FormBase)) {
                window.Close();
            }
        }, () => typeof(FormBase).Assembly.GetType("SolteLio.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));

        Assert.Equal(new[] { "データファイルが正しくありません" }, messages.Distinct());
        // The default file shows an empty name, then newFile follows; each has only the new-entry
        // row and the trial title.
        Assert.Equal(new[] { "|1|寄付奉加印刷YM ver.1.0.1(試用中)", newFile + "|1|寄付奉加印刷YM ver.1.0.1(試用中)" }, filesShown);
        PrefData.load();
        // Main saves PrefData when it returns, so the chosen file persists.
        Assert.Equal(newFile, PrefData.CurrentDBFilePath);
    }
}
