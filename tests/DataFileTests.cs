/*
 * Checks that rows in FormBase's table are written to the data file when the form closes and read
 * back when it opens again, and that an unreadable file is refused. Each test copies a fresh
 * template file with Ui.NewDataFile, opens FormBase, edits, closes, then reopens to compare. The
 * grid is indexed [column, row]: column 0 is the tick box, 1 the ID, 2 the addressee.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolteLio;
using Xunit;

public class DataFileTests
{
    public DataFileTests()
    {
        // xUnit makes a new instance for each test, so PrefData is reloaded with no background
        // every time.
        Ui.LoadPrefData();
    }

    // Adds a row to the table that the grid shows. Mono's grid does not follow rows added to its
    // table while bound (../shared/NOTES.md), so it is let go and bound again, as FormBase_Load does.
    internal static void AddRow(FormBase form, string atena, string naiyou, bool check)
    {
        DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView1");
        DataTable rows = Ui.Field<kifutempDataSet>(form, "kifutempDataSet").kifutable;
        grid.DataSource = null;
        // NewRow takes the table's next negative ID, -1 and then -2.
        DataRow row = rows.NewRow();
        row["atena"] = atena;
        row["naiyou"] = naiyou;
        row["check"] = check;
        rows.Rows.Add(row);
        grid.DataSource = Ui.Field<BindingSource>(form, "kifutableBindingSource");
    }

    [Fact]
    public void NewRowsAreWrittenOnCloseAndShownWithTheNewEntryRowLast()
    {
        Ui.NewDataFile();
        FormBase form = Ui.Open();
        // The template holds no data rows, so the only row is the grid's new-entry row.
        Assert.Equal(1, Ui.Field<DataGridView>(form, "dataGridView1").Rows.Count);
        AddRow(form, "山田", "12345", false);
        AddRow(form, "会社;鈴木", "5000", true);
        Ui.Close(form);

        form = Ui.Open();
        DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView1");
        // The two saved rows, in the order they were added, plus the new-entry row.
        Assert.Equal(3, grid.Rows.Count);
        Assert.True(grid.Rows[2].IsNewRow);
        Assert.Equal(new object[] { "山田", "会社;鈴木" }, new[] { grid[2, 0].Value, grid[2, 1].Value });
        Assert.Equal(new object[] { false, true }, new[] { grid[0, 0].Value, grid[0, 1].Value });
        int id0 = (int)grid[1, 0].Value, id1 = (int)grid[1, 1].Value;
        // After a reload the IDs come from the data file, so they are positive, unlike the -1 and
        // -2 given at NewRow.
        Assert.True(id0 > 0 && id1 > 0 && id0 != id1);
        Ui.Close(form);
    }

    [Fact]
    public void ChangedTickedAndDeletedRowsAreWrittenOnClose()
    {
        Ui.NewDataFile();
        FormBase form = Ui.Open();
        AddRow(form, "一", "1", false);
        AddRow(form, "二", "2", false);
        AddRow(form, "三", "3", false);
        Ui.Close(form);

        form = Ui.Open();
        DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView1");
        grid[2, 0].Value = "壱";
        grid[0, 2].Value = true;
        // Deleting through the table marks the row Deleted rather than removing it, so the update
        // on close issues a delete.
        Ui.Field<kifutempDataSet>(form, "kifutempDataSet").kifutable.Rows[1].Delete();
        Ui.Close(form);

        form = Ui.Open();
        grid = Ui.Field<DataGridView>(form, "dataGridView1");
        // Row 1 is gone, leaving 壱 (unticked) and 三 (ticked) plus the new-entry row.
        Assert.Equal(3, grid.Rows.Count);
        Assert.Equal(new object[] { "壱", "三" }, new[] { grid[2, 0].Value, grid[2, 1].Value });
        Assert.Equal(new object[] { false, true }, new[] { grid[0, 0].Value, grid[0, 1].Value });
        Ui.Close(form);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AMissingFileOrOneThatIsNotADatabaseIsRefused(bool exists)
    {
        string path = Ui.NewDataFile();
        // The connection string still points at this path, so the form tries to open a file that
        // is missing, or a plain text file when exists is true.
        File.Delete(path);
        if (exists) File.WriteAllText(path, "not a database");
        List<string> messages = new List<string>();
        FormBase form = Ui.Open(messages);
        Assert.Contains("データファイルが正しくありません", messages);
        // Program's Main reads Control to rerun FormBase on the default file.
        Assert.Equal("Control", PrefData.ControlStatus);
        Assert.False(form.Visible);
        // Opening neither creates the missing file nor removes the text file.
        Assert.Equal(exists, File.Exists(path));
        form.Dispose();
    }
}
