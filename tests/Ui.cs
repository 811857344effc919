using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteLio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's windows from a test: their private handlers and fields, and a timer that
/// answers the modal dialogs (message boxes, FormPref, page setup) while a handler waits on them.
/// </summary>
static class Ui
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Field<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, Private).GetValue(form);
    }

    public static object Call(object form, string method, params object[] args)
    {
        try {
            return form.GetType().GetMethod(method, Private).Invoke(form, args);
        } catch (TargetInvocationException e) {
            throw e.InnerException;
        }
    }

    public static void Click(Form form, string handler)
    {
        Call(form, handler, form, EventArgs.Empty);
    }

    /// <summary>
    /// PrefData as Program loads it, with no background: the tests run beside the test host,
    /// not beside ebi.jpg.
    /// </summary>
    public static void LoadPrefData()
    {
        PrefData.load();
        PrefData.BackgroundType = 0;
    }

    /// <summary>
    /// A new data file made from the template, and the program pointed at it as Program does.
    /// </summary>
    public static string NewDataFile()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kifutemp.mdb"), path);
        PrefData.CurrentDBFilePath = path;
        SolteLio.Properties.Settings.Default.kifutempConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Persist Security Info=True";
        return path;
    }

    /// <summary>
    /// Opens FormBase on the current data file; the texts of the message boxes it shows go to messages.
    /// </summary>
    public static FormBase Open(List<string> messages = null)
    {
        FormBase form = new FormBase();
        Answer(messages ?? new List<string>(), null, () => { form.Show(); Application.DoEvents(); });
        return form;
    }

    public static void Close(Form form)
    {
        form.Close();
        Application.DoEvents();
        form.Dispose();
    }

    /// <summary>
    /// Runs body while a timer hands every open window to answer (by default, modal ones are
    /// closed); the texts of the message boxes go to messages.
    /// </summary>
    public static void Answer(List<string> messages, Action<Form> answer, Action body)
    {
        using (Timer timer = new Timer()) {
            timer.Interval = 50;
            timer.Tick += (sender, e) => {
                foreach (Form window in Application.OpenForms.Cast<Form>().ToList()) {
                    FieldInfo text = window.GetType().GetField("msgbox_text", Private);
                    if (text != null) messages.Add((string)text.GetValue(window));
                    if (answer != null) answer(window);
                    else if (window.Modal) window.Close();
                }
            };
            timer.Start();
            body();
        }
    }
}
