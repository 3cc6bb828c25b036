/*
 * Base list form that subclasses fill through the virtual hooks. On load it calls InitUGList, then
 * LoadUGList with only the security condition, and binds the query scheme combo to the QueryScheme
 * table of frmMain.memoryDB, named in the chosen language. Search hands the chosen scheme's value
 * to QueryByCondition. Export writes the grid's shown columns, in screen order, to a CSV file.
 * frmMain.SignIn must have filled memoryDB before this form loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DormeVan.Common;
using Infragistics.Win.UltraWinGrid;

namespace DormeVan.WinMain
{
  /// <summary>
  /// frmBaseList 列表窗体的基类：查询方案、按钮和作业列表。
  /// </summary>
  public class frmBaseList : System.Windows.Forms.Form
  {
    protected Infragistics.Win.Misc.UltraLabel ultraLabel1;
    protected Infragistics.Win.UltraWinGrid.UltraCombo UCQueryScheme;
    protected System.Windows.Forms.Button UBSearch;
    protected System.Windows.Forms.Button UBNew;
    protected System.Windows.Forms.Button UBSet;
    protected System.Windows.Forms.Button UBExport;
    protected System.Windows.Forms.Button UBModify;
    protected System.Windows.Forms.Button UBClose;
    protected Infragistics.Win.UltraWinGrid.UltraGrid UGList;
    protected System.Windows.Forms.SaveFileDialog saveFileDialog1;
    /// <summary>
    /// 权限条件，加在每次查询的条件前。
    /// </summary>
    protected string secuString = "";
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;

    public frmBaseList()
    {
      //
      // Windows 窗体设计器支持所必需的
      //
      InitializeComponent();
    }

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows 窗体设计器生成的代码
    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
        this.UCQueryScheme = new Infragistics.Win.UltraWinGrid.UltraCombo();
        this.UBSearch = new System.Windows.Forms.Button();
        this.UBNew = new System.Windows.Forms.Button();
        this.UBSet = new System.Windows.Forms.Button();
        this.UBExport = new System.Windows.Forms.Button();
        this.UBModify = new System.Windows.Forms.Button();
        this.UBClose = new System.Windows.Forms.Button();
        this.UGList = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        ((System.ComponentModel.ISupportInitialize)(this.UCQueryScheme)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.UGList)).BeginInit();
        this.SuspendLayout();
        // 
        // ultraLabel1
        // 
        this.ultraLabel1.Location = new System.Drawing.Point(8, 12);
        this.ultraLabel1.Name = "ultraLabel1";
        this.ultraLabel1.Size = new System.Drawing.Size(64, 24);
        this.ultraLabel1.Text = "查询方案";
        this.ultraLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // UCQueryScheme
        // 
        this.UCQueryScheme.Location = new System.Drawing.Point(77, 12);
        this.UCQueryScheme.Name = "UCQueryScheme";
        this.UCQueryScheme.Size = new System.Drawing.Size(185, 22);
        // 
        // UBSearch
        // 
        this.UBSearch.Location = new System.Drawing.Point(272, 12);
        this.UBSearch.Name = "UBSearch";
        this.UBSearch.Size = new System.Drawing.Size(80, 24);
        this.UBSearch.Text = "查询";
        this.UBSearch.Click += new System.EventHandler(this.UBSearch_Click);
        // 
        // UBNew
        // 
        this.UBNew.Location = new System.Drawing.Point(364, 12);
        this.UBNew.Name = "UBNew";
        this.UBNew.Size = new System.Drawing.Size(80, 24);
        this.UBNew.Text = "新增";
        // 
        // UBSet
        // 
        this.UBSet.Location = new System.Drawing.Point(452, 12);
        this.UBSet.Name = "UBSet";
        this.UBSet.Size = new System.Drawing.Size(80, 24);
        this.UBSet.Text = "设置";
        this.UBSet.Click += new System.EventHandler(this.UBSet_Click);
        // 
        // UBExport
        // 
        this.UBExport.Location = new System.Drawing.Point(540, 12);
        this.UBExport.Name = "UBExport";
        this.UBExport.Size = new System.Drawing.Size(80, 24);
        this.UBExport.Text = "导出";
        this.UBExport.Click += new System.EventHandler(this.UBExport_Click);
        // 
        // UBModify
        // 
        this.UBModify.Location = new System.Drawing.Point(628, 12);
        this.UBModify.Name = "UBModify";
        this.UBModify.Size = new System.Drawing.Size(80, 24);
        this.UBModify.Text = "修改";
        // 
        // UBClose
        // 
        this.UBClose.Location = new System.Drawing.Point(712, 12);
        this.UBClose.Name = "UBClose";
        this.UBClose.Size = new System.Drawing.Size(72, 24);
        this.UBClose.Text = "关闭";
        this.UBClose.Click += new System.EventHandler(this.UBClose_Click);
        // 
        // UGList
        // 
        this.UGList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.UGList.Location = new System.Drawing.Point(8, 44);
        this.UGList.Name = "UGList";
        this.UGList.Size = new System.Drawing.Size(776, 446);
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.DefaultExt = "csv";
        this.saveFileDialog1.Filter = "CSV 文件 (*.csv)|*.csv";
        // 
        // frmBaseList
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.ClientSize = new System.Drawing.Size(792, 498);
        this.Controls.Add(this.UGList);
        this.Controls.Add(this.UBClose);
        this.Controls.Add(this.UBModify);
        this.Controls.Add(this.UBExport);
        this.Controls.Add(this.UBSet);
        this.Controls.Add(this.UBNew);
        this.Controls.Add(this.UBSearch);
        this.Controls.Add(this.UCQueryScheme);
        this.Controls.Add(this.ultraLabel1);
        this.Name = "frmBaseList";
        this.Text = "frmBaseList";
        this.Load += new System.EventHandler(this.frmBaseList_Load);
        ((System.ComponentModel.ISupportInitialize)(this.UCQueryScheme)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.UGList)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    private void frmBaseList_Load(object sender, System.EventArgs e)
    {
      // InitUGList runs first so that set-up done by a subclass is in place before its rows load.
      InitUGList();
      // The first load uses the security condition alone, with no scheme chosen.
      LoadUGList(secuString);
      //查询方案，按所选语言显示名称
      switch(frmMain.selectedLanguage)
      {
        case "zh-CN":
          UCQueryScheme.DisplayMember = "SecuObjNameCN";
          break;
        case "zh-HK":
          UCQueryScheme.DisplayMember = "SecuObjNameBIG";
          break;
        // Any language other than zh-CN and zh-HK, such as en-US, shows the EN name column.
        default:
          UCQueryScheme.DisplayMember = "SecuObjNameEN";
          break;
      }
      // Attribute1 is the value that UBSearch_Click passes on as the query factor.
      UCQueryScheme.ValueMember = "Attribute1";
      UCQueryScheme.DataSource = frmMain.memoryDB.Tables["QueryScheme"];
      // No scheme is chosen at first; Search then sends "", because Value is null and GetDBString
      // turns null into "".
      UCQueryScheme.SelectedIndex = -1;
    }

    /// <summary>
    /// 初始化列表（值列表等）。
    /// </summary>
    protected virtual void InitUGList()
    {
    }

    /// <summary>
    /// 按条件装载列表。
    /// </summary>
    protected virtual void LoadUGList(string queryString)
    {
    }

    /// <summary>
    /// 按查询方案的条件查询。
    /// </summary>
    protected virtual void QueryByCondition(string queryFactor)
    {
    }

    /// <summary>
    /// The designer attaches no Click handler to UBModify or UBNew here; this body is empty for
    /// subclasses to override.
    /// </summary>
    public virtual void UBModify_Click(object sender, System.EventArgs e)
    {
    }

    private void UBSearch_Click(object sender, System.EventArgs e)
    {
      QueryByCondition(GHelper.GetDBString(UCQueryScheme.Value));
    }

    private void UBSet_Click(object sender, System.EventArgs e)
    {
      // Columns hidden here are also left out of the export below.
      UGList.ShowColumnChooser();
    }

    /// <summary>
    /// 把列表按显示的样子（显示的列、显示的文字）存为 UTF-8 的 CSV 文件。
    /// </summary>
    private void UBExport_Click(object sender, System.EventArgs e)
    {
      // Cancel leaves without writing anything.
      if(saveFileDialog1.ShowDialog(this)!=DialogResult.OK)
        return;
      List<UltraGridColumn> columns = new List<UltraGridColumn>();
      // Only band 0 is exported, and hidden columns are dropped.
      foreach (UltraGridColumn column in UGList.DisplayLayout.Bands[0].Columns)
      {
        if(!column.Hidden)
          columns.Add(column);
      }
      // Sorting by VisiblePosition puts the file in screen order: columns A, B and C at positions
      // 2, 0 and 1 come out as B, C, A.
      columns.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
      // false overwrites an existing file; Encoding.UTF8 writes a byte-order mark first.
      using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8))
      {
        // A header line of captions, then one line per row in grid order, using each cell's shown
        // text, which is the value-list text rather than the raw value.
        writer.WriteLine(string.Join(",", columns.ConvertAll(column => CsvField(column.Header.Caption)).ToArray()));
        foreach (UltraGridRow row in UGList.Rows)
          writer.WriteLine(string.Join(",", columns.ConvertAll(column => CsvField(row.Cells[column.Key].Text)).ToArray()));
      }
    }

    private static string CsvField(string text)
    {
      // Every field is quoted and inner quotes are doubled, so commas and line breaks stay inside
      // one field: a"b becomes "a""b".
      return "\"" + text.Replace("\"", "\"\"") + "\"";
    }

    private void UBClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }
  }
}
