/*
 * Drives the customs broker's job list end to end with xUnit. Each test signs in as an operator,
 * opens the main window, takes the list from its MDI children, and checks the grid's displayed
 * cell text, the footer label and any message text. Modal dialogs are answered by a WinForms timer
 * that polls Application.OpenForms on the UI thread while the dialog's own loop runs. Parallel
 * runs are turned off for the assembly because all tests share the process-wide open-forms list
 * and the static sign-in.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DormeVan.Server;
using DormeVan.WinCargoCustoms;
using DormeVan.WinMain;
using Infragistics.Win.UltraWinGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DormeVan.Tests
{
  /// <summary>
  /// The jobs of the broker's list, each from the program's own sign-in and main window.
  /// Dialogs and message boxes are answered by the test itself from a timer on the same thread.
  /// </summary>
  public class CargoCustomsListTests : IDisposable
  {
    /// <summary>
    /// Set by Open before Show, so Dispose can still close it, and tests can still search it, even
    /// when Open fails during Show.
    /// </summary>
    private frmMain main;

    /// <summary>
    /// Asserts sign-in before building the window. Show must leave exactly one list among the MDI
    /// children, or Single throws.
    /// </summary>
    private frmCargoCustomsList Open(string operatorID, string language = "zh-CN")
    {
      Assert.True(frmMain.SignIn(operatorID, language));
      main = new frmMain();
      main.Show();
      return main.MdiChildren.OfType<frmCargoCustomsList>().Single();
    }

    public void Dispose()
    {
      if (main != null)
        main.Dispose();
    }

    /// <summary>
    /// The search is recursive, so nested panels are covered. Single throws when the name is
    /// missing or duplicated, and the cast throws on a wrong control type.
    /// </summary>
    private static T Find<T>(Control form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// PerformClick runs the handler synchronously, so any dialog it opens blocks here until
    /// Answer's timer closes it.
    /// </summary>
    private static void Click(Control form, string button)
    {
      Find<Button>(form, button).PerformClick();
    }

    /// <summary>
    /// Reads each row's displayed Text in grid order, so assertions see formatted and translated
    /// values.
    /// </summary>
    private static string[] Column(UltraGrid grid, string key)
    {
      return grid.Rows.Select(row => row.Cells[key].Text).ToArray();
    }

    private static string Footer(UltraGrid grid)
    {
      // The total is taken from the grid's only child Label docked at the bottom.
      return grid.Controls.OfType<Label>().Single(label => label.Dock == DockStyle.Bottom).Text;
    }

    /// <summary>Runs act; when a form that fits shows, answers it.</summary>
    private static void Answer(Func<Form, bool> fits, Action<Form> answer, Action act)
    {
      // Guards against a second answer, because the timer keeps ticking while the answered form
      // closes or another fitting form appears.
      bool answered = false;
      // This timer's ticks come through the message loop, which a modal dialog keeps pumping, so
      // ticks arrive while act is blocked inside it. The using block stops the timer once act
      // returns.
      using (Timer timer = new Timer())
      {
        timer.Interval = 100;
        timer.Tick += delegate
        {
          // Only visible forms are taken, so a form that is built but not yet shown waits for a
          // later tick.
          Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && fits(form));
          if (dialog != null && !answered)
          {
            answered = true;
            answer(dialog);
          }
        };
        timer.Start();
        // If act shows no modal dialog, nothing pumps messages before it returns, so no tick runs
        // and the assertion below fails.
        act();
      }
      Assert.True(answered, "no dialog was shown");
    }

    /// <summary>The text of the message box that act shows, which is then closed.</summary>
    private static string Message(Action act)
    {
      string text = null;
      // The message box is found by its runtime type name. Its text is read from the private field
      // msgbox_text, and the box is then closed so act can go on.
      Answer(form => form.GetType().Name == "MessageBoxForm", form =>
      {
        text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        form.Close();
      }, act);
      return text;
    }

    [Fact]
    public void ListShowsTheBrokersGeneralJobsByName()
    {
      frmCargoCustomsList list = Open("OP01");
      UltraGrid grid = Find<UltraGrid>(list, "UGList");
      Assert.Equal("报关行查询", list.Text);
      // OP01 has two jobs in this order. HouseBLNo starts hidden.
      Assert.Equal(new[] { "J2026001", "J2026002" }, Column(grid, "JobID"));
      Assert.Equal(new[] { "出口", "进口" }, Column(grid, "JobModeID"));
      Assert.Equal(new[] { "美达贸易", "美达贸易" }, Column(grid, "CustomerID"));
      Assert.Equal(new[] { "深圳", "汉堡" }, Column(grid, "POL"));
      Assert.Equal(new[] { "陈芳", "陈芳" }, Column(grid, "SalesID"));
      Assert.Equal(new[] { "深圳分公司", "深圳分公司" }, Column(grid, "BranchID"));
      Assert.Equal("作业合计:2", Footer(grid));
      Assert.True(grid.DisplayLayout.Bands[0].Columns["HouseBLNo"].Hidden);
    }

    [Theory]
    [InlineData("zh-HK", "進口", "海運")]
    [InlineData("en-US", "Import", "Sea")]
    public void NamesFollowTheLanguage(string language, string import, string sea)
    {
      // Only the second row is checked, since its mode and transport type show the translated
      // names.
      UltraGrid grid = Find<UltraGrid>(Open("OP01", language), "UGList");
      Assert.Equal(import, Column(grid, "JobModeID")[1]);
      Assert.Equal(sea, Column(grid, "TransitTypeID")[1]);
    }

    [Fact]
    public void FooterCountsTheJobsThatHaveAStatus()
    {
      UltraGrid grid = Find<UltraGrid>(Open("OP02"), "UGList");
      Assert.Equal(new[] { "J2026004", "J2026005" }, Column(grid, "JobID"));
      // The grid shows two jobs, but the footer counts only one.
      Assert.Equal("作业合计:1", Footer(grid));
    }

    [Fact]
    public void BrokerWithoutJobsIsTold()
    {
      // The no-jobs message comes up during Open itself, and the grid is still created, empty.
      Assert.Equal("没找到符合条件的作业！", Message(() => Open("OP03")));
      Assert.Empty(Find<UltraGrid>(main, "UGList").Rows);
    }

    [Fact]
    public void NoSchemeShowsAllAndASchemeNarrowsTheList()
    {
      frmCargoCustomsList list = Open("OP01");
      UltraGrid grid = Find<UltraGrid>(list, "UGList");
      UltraCombo schemes = Find<UltraCombo>(list, "UCQueryScheme");
      // No scheme is selected at first, and a search without one returns every job. The scheme at
      // index 1 narrows the list and the footer follows.
      Assert.Equal(-1, schemes.SelectedIndex);
      Click(list, "UBSearch");
      Assert.Equal(new[] { "J2026001", "J2026002" }, Column(grid, "JobID"));
      schemes.SelectedIndex = 1;
      Assert.Equal("进口作业", schemes.Text);
      Click(list, "UBSearch");
      Assert.Equal(new[] { "J2026002" }, Column(grid, "JobID"));
      Assert.Equal("作业合计:1", Footer(grid));
    }

    [Fact]
    public void SchemeMatchingNothingIsToldAndKeepsTheList()
    {
      frmCargoCustomsList list = Open("OP01");
      Find<UltraCombo>(list, "UCQueryScheme").SelectedIndex = 2;
      // A scheme that matches nothing raises a message, and the earlier rows stay in the grid.
      Assert.Equal("没有查到相关的记录！", Message(() => Click(list, "UBSearch")));
      Assert.Equal(new[] { "J2026001", "J2026002" }, Column(Find<UltraGrid>(list, "UGList"), "JobID"));
    }

    [Fact]
    public void FollowUpSavesTheJobAndRefreshesItsRow()
    {
      frmCargoCustomsList list = Open("OP01");
      UltraGrid grid = Find<UltraGrid>(list, "UGList");
      // The active row picks the job that UBModify opens in the management window.
      grid.ActiveRow = grid.Rows[0];
      Click(list, "UBModify");
      frmCargoCustomsMng mng = main.MdiChildren.OfType<frmCargoCustomsMng>().Single();
      Assert.Equal("J2026001", Find<TextBox>(mng, "txtJobID").Text);
      Assert.Equal("美达贸易", Find<TextBox>(mng, "txtCustomsCompany").Text);
      Find<TextBox>(mng, "txtCavNumber").Text = "CV9001";
      Find<TextBox>(mng, "txtClearanceDate").Text = "2026-12-12";
      Click(mng, "UBSave");
      // After saving, only the matching row takes the new values. The other row and the footer
      // count stay unchanged.
      UltraGridRow saved = grid.Rows.Single(row => row.Cells["JobID"].Text == "J2026001");
      Assert.Equal("CV9001", saved.Cells["CavNumber"].Text);
      Assert.Equal("2026-12-12", saved.Cells["ClearanceDate"].Text);
      Assert.Equal("出口", saved.Cells["JobModeID"].Text);
      UltraGridRow other = grid.Rows.Single(row => row.Cells["JobID"].Text == "J2026002");
      Assert.Equal("CV2002", other.Cells["CavNumber"].Text);
      Assert.Equal("作业合计:2", Footer(grid));
      Click(mng, "UBClose");
      Assert.True(mng.IsDisposed);
    }

    [Fact]
    public void FollowUpWithoutAJobAsksForOne()
    {
      frmCargoCustomsList list = Open("OP01");
      // With no active row, only a message appears and no management window opens.
      Assert.Equal("请先选择一个作业！", Message(() => Click(list, "UBModify")));
      Assert.Empty(main.MdiChildren.OfType<frmCargoCustomsMng>());
    }

    [Fact]
    public void SetChoosesTheShownColumnsAndCloseClosesTheList()
    {
      frmCargoCustomsList list = Open("OP01");
      ColumnsCollection columns = Find<UltraGrid>(list, "UGList").DisplayLayout.Bands[0].Columns;
      Answer(form => form.Name == "ColumnChooser", form =>
      {
        CheckedListBox items = form.Controls.OfType<CheckedListBox>().Single();
        // HouseBLNo is checked by its key, while VesselName's item is unchecked by its header
        // text. The chooser form has exactly one button.
        items.SetItemChecked(items.Items.IndexOf("HouseBLNo"), true);
        items.SetItemChecked(items.Items.IndexOf("船名"), false);
        form.Controls.OfType<Button>().Single().PerformClick();
      }, () => Click(list, "UBSet"));
      Assert.False(columns["HouseBLNo"].Hidden);
      Assert.True(columns["VesselName"].Hidden);
      Assert.False(columns["ShippingLine"].Hidden);
      Click(list, "UBClose");
      Assert.True(list.IsDisposed);
    }

    [Fact]
    public void ExportWritesTheListAsShown()
    {
      frmCargoCustomsList list = Open("OP01");
      // A GUID file name keeps runs from colliding in the temp folder.
      string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
      // The save dialog is read from the base list's private field. Its private file-name box and
      // save button are then driven directly.
      FileDialog dialog = (FileDialog)typeof(frmBaseList).GetField("saveFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
      Answer(form => form.GetType().Name == "DialogForm", form =>
      {
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
      }, () => Click(list, "UBExport"));
      string[] lines = File.ReadAllLines(file);
      File.Delete(file);
      // One header line and two job lines. The hidden HouseBLNo column is left out of the header.
      Assert.Equal(3, lines.Length);
      Assert.StartsWith("\"作业号\",\"进出口\",\"运输方式\",\"客户\",\"SO\",\"截关时间\"", lines[0]);
      Assert.DoesNotContain("HouseBLNo", lines[0]);
      Assert.StartsWith("\"J2026001\",\"出口\",\"海运\",\"美达贸易\",\"SO1001\"", lines[1]);
      // Equal comma counts hold only while no quoted value contains a comma.
      Assert.Equal(lines[0].Split(',').Length, lines[2].Split(',').Length);
    }

    [Fact]
    public void FailureIsReportedWithTheOperatorAndRethrown()
    {
      frmCargoCustomsList list = null;
      // Message answers the no-jobs box raised inside Open, which then returns the list.
      Message(() => list = Open("OP03"));
      // Remembers the log length, so only text written by this call is examined. The length counts
      // as 0 when there is no log yet.
      int before = File.Exists(JobServer.LogFile) ? File.ReadAllText(JobServer.LogFile).Length : 0;
      Assert.Throws<System.Data.EvaluateException>(() => list.Fefresh("J2026001"));
      string report = File.ReadAllText(JobServer.LogFile).Substring(before);
      // The report puts the operator ID directly before the exception type name, and it also names
      // Fefresh.
      Assert.Contains("Operator:OP03System.Data.EvaluateException", report);
      Assert.Contains("Fefresh", report);
    }
  }
}
