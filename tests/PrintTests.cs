/*
 * Checks FormBase's print, tick-all and clear-all buttons and its kansuuji conversion. Each test
 * gets a form holding three rows, the first and third ticked. Dispose closes the form after each
 * test.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SolteLio;
using Xunit;

public class PrintTests : IDisposable
{
    FormBase form;
    DataGridView grid;

    public PrintTests()
    {
        Ui.LoadPrefData();
        Ui.NewDataFile();
        form = Ui.Open();
        DataFileTests.AddRow(form, "山田", "12345", true);
        DataFileTests.AddRow(form, "会社;鈴木", "寸志", false);
        DataFileTests.AddRow(form, "佐藤", "3000", true);
        grid = Ui.Field<DataGridView>(form, "dataGridView1");
    }

    public void Dispose()
    {
        Ui.Close(form);
    }

    // The button's handler counts the pages; its page-setup dialog is closed, and the document is
    // then printed to a preview.
    int PagesPrintedBy(string button)
    {
        // Answer's default closes the modal page-setup dialog while the handler waits on it.
        Ui.Answer(new List<string>(), null, () => Ui.Click(form, button));
        PrintDocument document = Ui.Field<PrintDocument>(form, "printDocument1");
        // The preview controller draws pages in memory instead of sending them to a printer, so
        // the pages can be counted.
        PreviewPrintController preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        return preview.GetPreviewPageInfo().Length;
    }

    [Fact]
    public void AllPrintGivesAPagePerDataRowAndCheckPrintAPagePerTickedRow()
    {
        // Three data rows give 3 pages; only 山田 and 佐藤 are ticked, giving 2.
        Assert.Equal(3, PagesPrintedBy("button_allPrint_Click"));
        Assert.Equal(2, PagesPrintedBy("button_checkPrint_Click"));
    }

    [Fact]
    public void AllCheckAndClearAllMarkEveryDataRowAndLeaveTheNewEntryRowAlone()
    {
        Ui.Click(form, "buttonAllCheck_Click");
        // The new-entry row's cell stays null in both cases.
        Assert.Equal(new object[] { true, true, true, null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        Ui.Click(form, "buttonClearAll_Click");
        Assert.Equal(new object[] { false, false, false, null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
    }

    /// <summary>
    /// A 1 before 十 is not written (十万, 十), while one before 千 is (壱千). Full-width digits are read
    /// like ASCII ones. Nine digits or any non-digit give "".
    /// </summary>
    [Theory]
    [InlineData("12345", "壱万弐千参百四十五")]
    [InlineData("100000", "十万")]
    [InlineData("10", "十")]
    [InlineData("1000", "壱千")]
    [InlineData("１２３４５", "壱万弐千参百四十五")]
    [InlineData("123456789", "")]
    [InlineData("12a", "")]
    public void AmountsInDigitsBecomeKanjiNumerals(string amount, string kanji)
    {
        // Call rethrows the inner exception, so an error in kansuuji fails the test with its own
        // type.
        Assert.Equal(kanji, Ui.Call(form, "kansuuji", amount));
    }
}
