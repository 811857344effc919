/*
 * Checks FormPref against PrefData and the saved settings. OK must apply and persist every field
 * and refresh FormBase's background preview, while Cancel must change nothing in memory or in
 * storage. The constructor saves an empty keyString1 and makes a fresh data file, so each test
 * starts from the same state.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteLio;
using Xunit;

public class PrefTests
{
    public PrefTests()
    {
        Ui.LoadPrefData();
        PrefData.keyString1 = "";
        PrefData.save();
        Ui.NewDataFile();
    }

    [Fact]
    public void OkChangesThePreviewBackgroundAndIsKeptInTheRegistry()
    {
        string picture = Path.Combine(Path.GetTempPath(), "pref-background.png");
        // An 8×8 picture gives the preview a real image file to load.
        using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(picture);
        FormBase form = Ui.Open();
        PictureBox preview = Ui.Field<PictureBox>(form, "pictureBox1");
        // LoadPrefData sets BackgroundType 0, so the preview starts with no image.
        Assert.Null(preview.Image);

        // Every window but FormPref is ignored. The dialog is filled in and OK clicked while
        // button_pref_Click waits on it.
        Ui.Answer(new List<string>(), pref => {
            if (!(pref is FormPref)) return;
            Ui.Field<ComboBox>(pref, "comboBox_font").Text = "IPAGothic";
            Ui.Field<RadioButton>(pref, "radioButton_file").Checked = true;
            Ui.Field<TextBox>(pref, "textBox_picPath").Text = picture;
            Ui.Field<TextBox>(pref, "textBox_key1").Text = "1111";
            Ui.Field<TextBox>(pref, "textBox_key4").Text = "4444";
            Ui.Field<Button>(pref, "button_ok").PerformClick();
        }, () => Ui.Click(form, "button_pref_Click"));
        Assert.NotNull(preview.Image);
        // The title still ends in (試用中) after keys are entered.
        Assert.EndsWith("(試用中)", form.Text);
        Ui.Close(form);

        // The fields are blanked in memory, so after load they can hold only what OK saved.
        PrefData.FontNameForPrint = PrefData.BackgroundPicPath = PrefData.keyString1 = PrefData.keyString4 = "";
        PrefData.BackgroundType = 0;
        PrefData.load();
        Assert.Equal(new object[] { "IPAGothic", 2, picture, "1111", "4444" },
            new object[] { PrefData.FontNameForPrint, PrefData.BackgroundType, PrefData.BackgroundPicPath, PrefData.keyString1, PrefData.keyString4 });
    }

    [Fact]
    public void CancelChangesNothing()
    {
        // Shown without FormBase; Show raises Load, so the none button reflects BackgroundType 0.
        FormPref pref = new FormPref();
        pref.Show();
        Assert.True(Ui.Field<RadioButton>(pref, "radioButton_none").Checked);
        Ui.Field<ComboBox>(pref, "comboBox_font").Text = "IPAGothic";
        Ui.Field<RadioButton>(pref, "radioButton_standard").Checked = true;
        Ui.Field<TextBox>(pref, "textBox_key1").Text = "1111";
        Ui.Field<Button>(pref, "button_cancel").PerformClick();
        Assert.Equal(new object[] { 0, "" }, new object[] { PrefData.BackgroundType, PrefData.keyString1 });
        // Reloading shows that nothing was saved either.
        PrefData.load();
        Assert.Equal("", PrefData.keyString1);
        pref.Dispose();
    }
}
