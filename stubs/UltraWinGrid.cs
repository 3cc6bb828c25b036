// Stand-in for the commercial grid library that the list is written against (namespaces Infragistics.Win...),
// which no package registry serves. Written from this program's calls, on Windows Forms' own controls:
// the grid shows the rows of its DataSource laid out by its band (caption, else key; hidden; visible position;
// width), the value list's text for a cell's value, the alternate row colour, row selection, and the band's
// summaries in a footer, counted when added and on every DataBind(). Settings that only style or group
// (GroupByBox, fixed headers and cells, column moving and sizing, group-by, scroll and view style, the label's
// border) are kept as set and do nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
  public enum DefaultableBoolean { Default, True, False }
  public enum UIElementBorderStyle { Default, Dotted }

  public class Appearance
  {
    public Color BackColor { get; set; }
    public Color ForeColor { get; set; }
    public string TextHAlignAsString { get; set; }
  }

  public class ValueListItemsCollection
  {
    internal readonly Hashtable texts = new Hashtable();

    public void Add(object dataValue, string displayText)
    {
      texts[Convert.ToString(dataValue)] = displayText;
    }
  }

  public class ValueList
  {
    public readonly ValueListItemsCollection ValueListItems = new ValueListItemsCollection();

    internal string GetText(object dataValue)
    {
      string key = Convert.ToString(dataValue);
      return ValueListItems.texts.ContainsKey(key) ? (string)ValueListItems.texts[key] : key;
    }
  }

  public class ValueListsCollection
  {
    private readonly Hashtable lists = new Hashtable();

    public ValueList Add(string key)
    {
      ValueList list = new ValueList();
      lists[key] = list;
      return list;
    }

    public ValueList this[string key] { get { return (ValueList)lists[key]; } }
  }
}

namespace Infragistics.Win.Misc
{
  public class UltraLabel : Label
  {
    public UIElementBorderStyle BorderStyleOuter { get; set; }
  }
}

namespace Infragistics.Win.UltraWinGrid
{
  public enum AllowColMoving { Default, WithinGroup }
  public enum AllowColSizing { Default, Synchronized }
  public enum CellClickAction { Default, RowSelect }
  public enum HeaderClickAction { Default, SortMulti }
  public enum ScrollStyle { Default, Immediate }
  public enum ViewStyleBand { Default, OutlookGroupBy }
  public enum SummaryType { Custom }
  public enum SummaryPosition { UseSummaryPositionColumn }

  public class ColumnHeader
  {
    private readonly string key;
    private string caption;

    internal ColumnHeader(string key) { this.key = key; }
    public string Caption { get { return caption == null ? key : caption; } set { caption = value; } }
    public int VisiblePosition { get; set; }
  }

  public class UltraGridColumn
  {
    public UltraGridColumn(string key) : this(key, -1) { }

    public UltraGridColumn(string key, int index)
    {
      Key = key;
      Header = new ColumnHeader(key);
      Width = 100;
    }

    public string Key { get; private set; }
    public ColumnHeader Header { get; private set; }
    public bool Hidden { get; set; }
    public int Width { get; set; }
    public ValueList ValueList { get; set; }
  }

  public class ColumnsCollection : IEnumerable
  {
    private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

    public void AddRange(object[] range)
    {
      foreach (UltraGridColumn column in range)
        columns.Add(column);
    }

    public bool Exists(string key) { return this[key] != null; }
    /// <summary>
    /// An unknown key gives null here, whereas the real collection throws.
    /// </summary>
    public UltraGridColumn this[string key] { get { return columns.Find(c => c.Key == key); } }
    public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }

    internal List<UltraGridColumn> InVisibleOrder()
    {
      List<UltraGridColumn> ordered = new List<UltraGridColumn>(columns);
      ordered.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
      return ordered;
    }
  }

  /// <summary>The grid's calls on a custom summary: once per count, once per row, then the value.</summary>
  public interface ICustomSummaryCalculator
  {
    void BeginCustomSummary(SummarySettings summarySettings);
    void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
    object EndCustomSummary(SummarySettings summarySettings);
  }

  public class SummarySettings
  {
    private readonly UltraGridBand band;
    private string displayFormat = "{0}";
    internal readonly ICustomSummaryCalculator calculator;

    internal SummarySettings(UltraGridBand band, ICustomSummaryCalculator calculator)
    {
      this.band = band;
      this.calculator = calculator;
    }

    public string DisplayFormat { get { return displayFormat; } set { displayFormat = value; band.Summarize(); } }
  }

  public class SummarySettingsCollection
  {
    private readonly UltraGridBand band;
    private readonly List<SummarySettings> summaries = new List<SummarySettings>();

    internal SummarySettingsCollection(UltraGridBand band) { this.band = band; }
    public int Count { get { return summaries.Count; } }
    public SummarySettings this[int index] { get { return summaries[index]; } }

    /// <summary>
    /// sourceColumn, summaryPosition and summaryPositionColumn are ignored here, and every summary
    /// goes into one right-aligned footer line; the real grid shows each summary under its position
    /// column.
    /// </summary>
    public SummarySettings Add(SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator,
      UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn)
    {
      SummarySettings summary = new SummarySettings(band, customSummaryCalculator);
      summaries.Add(summary);
      band.Summarize();
      return summary;
    }

    internal IEnumerable<SummarySettings> All { get { return summaries; } }
  }

  public class UltraGridBand
  {
    internal UltraGrid grid;

    public UltraGridBand(string key, int parentIndex)
    {
      Columns = new ColumnsCollection();
      Summaries = new SummarySettingsCollection(this);
    }

    public ColumnsCollection Columns { get; private set; }
    public SummarySettingsCollection Summaries { get; private set; }
    /// <summary>
    /// The caption is stored but never shown here, whereas the real grid shows it in the summary
    /// footer.
    /// </summary>
    public string SummaryFooterCaption { get; set; }

    internal void Summarize()
    {
      if (grid != null)
        grid.Summarize();
    }
  }

  public class BandsCollection : IEnumerable
  {
    private readonly UltraGrid grid;
    private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

    internal BandsCollection(UltraGrid grid) { this.grid = grid; }

    public void Add(UltraGridBand band)
    {
      band.grid = grid;
      bands.Add(band);
    }

    public UltraGridBand this[int index] { get { return bands[index]; } }
    public IEnumerator GetEnumerator() { return bands.GetEnumerator(); }
  }

  public class GroupByBox
  {
    public string Prompt { get; set; }
  }

  public class UltraGridOverride
  {
    public AllowColMoving AllowColMoving { get; set; }
    public AllowColSizing AllowColSizing { get; set; }
    public DefaultableBoolean AllowDelete { get; set; }
    public DefaultableBoolean AllowGroupBy { get; set; }
    public CellClickAction CellClickAction { get; set; }
    public Appearance FixedCellAppearance { get; set; }
    public Color FixedCellSeparatorColor { get; set; }
    public Appearance FixedHeaderAppearance { get; set; }
    public HeaderClickAction HeaderClickAction { get; set; }
    public Appearance RowAlternateAppearance { get; set; }
    public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
    public Appearance SummaryValueAppearance { get; set; }
  }

  public class UltraGridLayout
  {
    internal UltraGridLayout(UltraGrid grid)
    {
      Bands = new BandsCollection(grid);
      GroupByBox = new GroupByBox();
      Override = new UltraGridOverride();
      ValueLists = new ValueListsCollection();
    }

    public BandsCollection Bands { get; private set; }
    public BandsCollection BandsSerializer { get { return Bands; } }
    public GroupByBox GroupByBox { get; private set; }
    public UltraGridOverride Override { get; private set; }
    public ScrollStyle ScrollStyle { get; set; }
    public bool UseFixedHeaders { get; set; }
    public ViewStyleBand ViewStyleBand { get; set; }
    public ValueListsCollection ValueLists { get; private set; }
  }

  public class UltraGridCell
  {
    internal UltraGridCell(object value, string text)
    {
      Value = value;
      Text = text;
    }

    public object Value { get; private set; }
    public string Text { get; private set; }
  }

  public class CellsCollection
  {
    private readonly UltraGridBand band;
    private readonly DataRowView data;

    internal CellsCollection(UltraGridBand band, DataRowView data)
    {
      this.band = band;
      this.data = data;
    }

    public UltraGridCell this[string key]
    {
      get
      {
        object value = data.Row.Table.Columns.Contains(key) ? data[key] : null;
        ValueList list = band.Columns[key].ValueList;
        return new UltraGridCell(value, list == null ? Convert.ToString(value) : list.GetText(value));
      }
    }
  }

  public class UltraGridRow
  {
    internal UltraGridRow(UltraGridBand band, DataRowView data) { Cells = new CellsCollection(band, data); }
    public CellsCollection Cells { get; private set; }
  }

  public class UltraGridGroupByRow : UltraGridRow
  {
    /// <summary>
    /// The constructor is private and nothing creates one, so a row is never a group-by row here;
    /// the real grid creates them when rows are grouped in OutlookGroupBy view.
    /// </summary>
    private UltraGridGroupByRow() : base(null, null) { }
  }

  public class InitializeLayoutEventArgs : EventArgs
  {
    internal InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
    public UltraGridLayout Layout { get; private set; }
  }

  public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

  public class UltraGrid : UserControl, ISupportInitialize
  {
    private readonly Label caption = new Label();
    private readonly DataGridView view = new DataGridView();
    private readonly Label footer = new Label();
    private UltraGridRow activeRow;

    public event InitializeLayoutEventHandler InitializeLayout;

    public UltraGrid()
    {
      DisplayLayout = new UltraGridLayout(this);
      caption.Dock = DockStyle.Top;
      caption.TextAlign = ContentAlignment.MiddleCenter;
      footer.Dock = DockStyle.Bottom;
      footer.TextAlign = ContentAlignment.MiddleRight;
      view.Dock = DockStyle.Fill;
      view.ReadOnly = true;
      view.AllowUserToAddRows = false;
      view.RowHeadersVisible = false;
      // Only a mouse click sets the active row here; in the real grid, moving with the keyboard
      // changes ActiveRow as well.
      view.CellClick += delegate(object sender, DataGridViewCellEventArgs e)
      {
        if (e.RowIndex >= 0)
          activeRow = (UltraGridRow)view.Rows[e.RowIndex].Tag;
      };
      Controls.Add(view);
      Controls.Add(caption);
      Controls.Add(footer);
    }

    public UltraGridLayout DisplayLayout { get; private set; }
    /// <summary>
    /// Setting DataSource binds nothing here until DataBind() is called, and Fill needs a DataView.
    /// The real grid binds as soon as DataSource is set and also accepts tables and data sets.
    /// </summary>
    public object DataSource { get; set; }
    public override string Text { get { return caption.Text; } set { caption.Text = value; } }

    public UltraGridRow ActiveRow
    {
      get { return activeRow; }
      set
      {
        activeRow = value;
        foreach (DataGridViewRow row in view.Rows)
          row.Selected = row.Tag == value;
      }
    }

    /// <summary>The rows in the order shown.</summary>
    public List<UltraGridRow> Rows
    {
      get
      {
        List<UltraGridRow> rows = new List<UltraGridRow>();
        foreach (DataGridViewRow row in view.Rows)
          rows.Add((UltraGridRow)row.Tag);
        return rows;
      }
    }

    public void DataBind()
    {
      if (InitializeLayout != null)
        InitializeLayout(this, new InitializeLayoutEventArgs(DisplayLayout));
      Fill();
    }

    /// <summary>Shows the columns that are not hidden and the rows of the data source, then the summaries.</summary>
    private void Fill()
    {
      UltraGridBand band = DisplayLayout.Bands[0];
      UltraGridOverride settings = DisplayLayout.Override;
      view.Rows.Clear();
      view.Columns.Clear();
      List<UltraGridColumn> columns = band.Columns.InVisibleOrder().FindAll(column => !column.Hidden);
      foreach (UltraGridColumn column in columns)
      {
        DataGridViewColumn shown = new DataGridViewTextBoxColumn();
        shown.Name = column.Key;
        shown.HeaderText = column.Header.Caption;
        shown.Width = column.Width;
        view.Columns.Add(shown);
      }
      foreach (DataRowView data in (DataView)DataSource)
      {
        UltraGridRow row = new UltraGridRow(band, data);
        string[] texts = new string[columns.Count];
        for (int i = 0; i < texts.Length; i++)
          texts[i] = row.Cells[columns[i].Key].Text;
        view.Rows[view.Rows.Add(texts)].Tag = row;
      }
      if (settings.RowAlternateAppearance != null)
        view.AlternatingRowsDefaultCellStyle.BackColor = settings.RowAlternateAppearance.BackColor;
      view.SelectionMode = settings.CellClickAction == CellClickAction.RowSelect
        ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
      ActiveRow = null;
      view.CurrentCell = null;
      Summarize();
    }

    internal void Summarize()
    {
      List<string> texts = new List<string>();
      List<UltraGridRow> rows = Rows;
      foreach (SummarySettings summary in DisplayLayout.Bands[0].Summaries.All)
      {
        summary.calculator.BeginCustomSummary(summary);
        foreach (UltraGridRow row in rows)
          summary.calculator.AggregateCustomSummary(summary, row);
        texts.Add(string.Format(summary.DisplayFormat, summary.calculator.EndCustomSummary(summary)));
      }
      footer.Text = string.Join("  ", texts.ToArray());
    }

    /// <summary>Lets the user tick the band's columns that show.</summary>
    public void ShowColumnChooser()
    {
      List<UltraGridColumn> columns = DisplayLayout.Bands[0].Columns.InVisibleOrder();
      using (Form dialog = new Form())
      {
        CheckedListBox list = new CheckedListBox();
        Button ok = new Button();
        list.Dock = DockStyle.Fill;
        list.CheckOnClick = true;
        foreach (UltraGridColumn column in columns)
          list.Items.Add(column.Header.Caption, !column.Hidden);
        ok.Dock = DockStyle.Bottom;
        ok.Text = "确定";
        ok.DialogResult = DialogResult.OK;
        dialog.Controls.Add(list);
        dialog.Controls.Add(ok);
        dialog.AcceptButton = ok;
        dialog.Name = "ColumnChooser";
        dialog.Text = "选择显示的列";
        dialog.ClientSize = new Size(220, 400);
        dialog.StartPosition = FormStartPosition.CenterParent;
        if (dialog.ShowDialog(this) != DialogResult.OK)
          return;
        for (int i = 0; i < columns.Count; i++)
          columns[i].Hidden = !list.GetItemChecked(i);
        if (DataSource != null)
          Fill();
      }
    }

    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
  }

  public class UltraCombo : ComboBox, ISupportInitialize
  {
    public UltraCombo()
    {
      DisplayLayout = new UltraGridLayout(null);
      DropDownStyle = ComboBoxStyle.DropDownList;
    }

    public UltraGridLayout DisplayLayout { get; private set; }
    public object Value { get { return SelectedValue; } }

    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
  }
}
