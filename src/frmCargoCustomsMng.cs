/*
 * Edits the customs fields of one job. The caller sets the inherited id before showing the form;
 * Load fetches that job through GetJob and copies the first VJob row into the text boxes. Save
 * writes the boxes back into the same row, sends the whole DataSet through SaveJob and then raises
 * DataChanged with the id. Any exception in either step is reported to the server with the
 * operator id and then thrown again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DormeVan.Common;
using DormeVan.WinMain;

namespace DormeVan.WinCargoCustoms
{
  /// <summary>
  /// frmCargoCustomsMng 报关跟进：修改作业的报关资料。
  /// </summary>
  public class frmCargoCustomsMng : DormeVan.WinMain.frmBaseMng
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox txtJobID;
    private System.Windows.Forms.TextBox txtCustomsCompany;
    private System.Windows.Forms.TextBox txtClearanceDate;
    private System.Windows.Forms.TextBox txtCavNumber;
    private System.Windows.Forms.Button UBSave;
    private System.Windows.Forms.Button UBClose;
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Holds the job from Load until Save, which writes into this same DataSet, so Load must have
    /// succeeded first.
    /// </summary>
    private System.Data.DataSet jobData;

    public frmCargoCustomsMng()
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
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.txtJobID = new System.Windows.Forms.TextBox();
        this.txtCustomsCompany = new System.Windows.Forms.TextBox();
        this.txtClearanceDate = new System.Windows.Forms.TextBox();
        this.txtCavNumber = new System.Windows.Forms.TextBox();
        this.UBSave = new System.Windows.Forms.Button();
        this.UBClose = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(16, 19);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(64, 20);
        this.label1.Text = "作业号";
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(16, 51);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(64, 20);
        this.label2.Text = "经营单位";
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(16, 83);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(64, 20);
        this.label3.Text = "清关时间";
        // 
        // label4
        // 
        this.label4.Location = new System.Drawing.Point(16, 115);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(64, 20);
        this.label4.Text = "核销单号";
        // 
        // txtJobID
        // 
        this.txtJobID.Location = new System.Drawing.Point(88, 16);
        this.txtJobID.Name = "txtJobID";
        this.txtJobID.ReadOnly = true;
        this.txtJobID.Size = new System.Drawing.Size(200, 21);
        // 
        // txtCustomsCompany
        // 
        this.txtCustomsCompany.Location = new System.Drawing.Point(88, 48);
        this.txtCustomsCompany.Name = "txtCustomsCompany";
        this.txtCustomsCompany.Size = new System.Drawing.Size(200, 21);
        // 
        // txtClearanceDate
        // 
        this.txtClearanceDate.Location = new System.Drawing.Point(88, 80);
        this.txtClearanceDate.Name = "txtClearanceDate";
        this.txtClearanceDate.Size = new System.Drawing.Size(200, 21);
        // 
        // txtCavNumber
        // 
        this.txtCavNumber.Location = new System.Drawing.Point(88, 112);
        this.txtCavNumber.Name = "txtCavNumber";
        this.txtCavNumber.Size = new System.Drawing.Size(200, 21);
        // 
        // UBSave
        // 
        this.UBSave.Location = new System.Drawing.Point(120, 152);
        this.UBSave.Name = "UBSave";
        this.UBSave.Size = new System.Drawing.Size(80, 24);
        this.UBSave.Text = "保存";
        this.UBSave.Click += new System.EventHandler(this.UBSave_Click);
        // 
        // UBClose
        // 
        this.UBClose.Location = new System.Drawing.Point(208, 152);
        this.UBClose.Name = "UBClose";
        this.UBClose.Size = new System.Drawing.Size(80, 24);
        this.UBClose.Text = "关闭";
        this.UBClose.Click += new System.EventHandler(this.UBClose_Click);
        // 
        // frmCargoCustomsMng
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.ClientSize = new System.Drawing.Size(304, 192);
        this.Controls.Add(this.UBClose);
        this.Controls.Add(this.UBSave);
        this.Controls.Add(this.txtCavNumber);
        this.Controls.Add(this.txtClearanceDate);
        this.Controls.Add(this.txtCustomsCompany);
        this.Controls.Add(this.txtJobID);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Name = "frmCargoCustomsMng";
        this.Text = "报关跟进";
        this.Load += new System.EventHandler(this.frmCargoCustomsMng_Load);
        this.ResumeLayout(false);

    }
    #endregion

    private void frmCargoCustomsMng_Load(object sender, System.EventArgs e)
    {
      try
      {
        jobData=WinMain.WebServicesLayer.GetJob(id);
        // If GetJob returns no row for id, Rows[0] throws and the catch below reports it.
        DataRow row=jobData.Tables["VJob"].Rows[0];
        txtJobID.Text=GHelper.GetDBString(row["JobID"]);
        txtCustomsCompany.Text=GHelper.GetDBString(row["CustomsCompany"]);
        txtClearanceDate.Text=GHelper.GetDBString(row["ClearanceDate"]);
        txtCavNumber.Text=GHelper.GetDBString(row["CavNumber"]);
      }
      catch(Exception err)
      {
        // The operator id is followed directly by the exception text, with no separator between
        // them.
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        // throw(err) rethrows the same exception, but its stack trace restarts here; the report
        // above already holds the original trace.
        throw(err);
      }
    }

    private void UBSave_Click(object sender, System.EventArgs e)
    {
      try
      {
        DataRow row=jobData.Tables["VJob"].Rows[0];
        row["CustomsCompany"]=txtCustomsCompany.Text;
        // The text goes in as typed; the DataRow converts it to the column's type and throws on
        // text it cannot convert.
        row["ClearanceDate"]=txtClearanceDate.Text;
        row["CavNumber"]=txtCavNumber.Text;
        // id, not the read-only text box, names the job being replaced.
        WinMain.WebServicesLayer.SaveJob(id,jobData);
        // This is reached only after a save that didn't throw, so listeners hear only of saved
        // changes.
        OnDataChanged(id);
      }
      catch(Exception err)
      {
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
      }
    }

    private void UBClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }
  }
}
