/*
 * Signs the operator in from the command line before any form opens, then runs the MDI main
 * window. SignIn fills the static memoryDB, operatorID, selectedLanguage and rowOperator, which
 * the other forms read. The main window's Load opens the customs list as its child.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DormeVan.WinCargoCustoms;

namespace DormeVan.WinMain
{
  /// <summary>
  /// frmMain 主窗体：登录后装载基础数据，在其中打开报关行查询。
  /// </summary>
  public class frmMain : System.Windows.Forms.Form
  {
    /// <summary>
    /// 基础数据（从服务器取得）。
    /// </summary>
    public static DataSet memoryDB;
    public static string selectedLanguage = "zh-CN";
    public static string operatorID = "";
    /// <summary>
    /// 登录操作员在 memoryDB 的 Operator 表中的行。
    /// </summary>
    public static DataRow rowOperator;
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;

    public frmMain()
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
        // 
        // frmMain
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.ClientSize = new System.Drawing.Size(1000, 600);
        this.IsMdiContainer = true;
        this.Name = "frmMain";
        this.Text = "报关行作业管理";
        this.Load += new System.EventHandler(this.frmMain_Load);

    }
    #endregion

    /// <summary>
    /// 应用程序的主入口点：参数为操作员编号和语言（默认 zh-CN）。
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // With no arguments, or an operator the server rejects, the program stops here; a missing
      // second argument means zh-CN, so "OP01" and "OP01 zh-CN" behave the same.
      if(args.Length==0 || !SignIn(args[0], args.Length>1 ? args[1] : "zh-CN"))
      {
        // This runs before any form exists; the text is not a resource key, so Helper shows it as
        // written.
        Helper.MsgInformation("操作员不存在，无法登录！");
        return;
      }
      Application.Run(new frmMain());
    }

    /// <summary>
    /// 登录：操作员须存在；成功后取得基础数据和操作员的行。
    /// </summary>
    public static bool SignIn(string id, string language)
    {
      if(!WebServicesLayer.SignIn(id))
        return false;
      operatorID = id;
      selectedLanguage = language;
      memoryDB = WebServicesLayer.GetMemoryDB();
      // Ids are compared as exact text. If several rows match, the last one wins; if none matches,
      // rowOperator keeps its earlier value, which is null on the first sign-in.
      foreach(DataRow row in memoryDB.Tables["Operator"].Rows)
      {
        if(row["OperatorID"].ToString()==id)
          rowOperator = row;
      }
      return true;
    }

    private void frmMain_Load(object sender, System.EventArgs e)
    {
      frmCargoCustomsList frmCargoCustomsList = new frmCargoCustomsList();
      // As an MDI child, the list stays inside this window.
      frmCargoCustomsList.MdiParent = this;
      frmCargoCustomsList.Show();
    }
  }
}
