/*
 * Lists jobs for a customs broker: every load or query adds the filter JobCatalogID='General' and
 * CustomsBrokerID equal to the signed-in operator's CoagentID, then fetches VJob rows through
 * WebServicesLayer and binds their DefaultView to UGList. InitUGList fills grid value lists from
 * the frmMain.memoryDB lookup tables, and UGList_InitializeLayout attaches them by key to ID
 * columns so those cells show names. Following up a row opens frmCargoCustomsMng, whose
 * DataChanged event calls Fefresh to reload only that job into jobData. Each bind adds one custom
 * JobID summary per band, and each handler reports exceptions with the operator ID before
 * rethrowing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DormeVan.WinMain;

namespace DormeVan.WinCargoCustoms
{
  /// <summary>
  /// frmCargoCustomsList 的摘要说明。
  /// </summary>
  public class frmCargoCustomsList : DormeVan.WinMain.frmBaseList
  {
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Holds the data behind the grid; each successful load or query replaces it, and Fefresh edits
    /// its VJob table in place, so the grid and this field must point at the same set.
    /// </summary>
    private System.Data.DataSet jobData = new DormeVan.Common.Data.JobData();

    public frmCargoCustomsList()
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
      // Only an explicit dispose releases the designer components; the base class is called in
      // both cases.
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
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobID", 0);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobModeID", 1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransitTypeID", 2);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransitItemID", 3);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HousePayModeID", 4);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MasterPayModeID", 5);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CustomModeID", 6);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TruckModeID", 7);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransitModeID", 8);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobBLTypeID", 9);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobSourceID", 10);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobClassifyID", 11);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsBooking", 12);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDoContainer", 13);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsNofify", 14);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDischarged", 15);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDoCustom", 16);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDoBol", 17);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDoFill", 18);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsTelexRelease", 19);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsDoBalance", 20);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsInvoice", 21);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAuditing", 22);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AgentID", 23);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CustomerID", 24);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShipperID", 25);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConsigneeID", 26);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CargoID", 27);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SO", 28);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ClosingDate", 29);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ETD", 30);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ETA", 31);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CarrierID", 32);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VesselName", 33);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShippingLine", 34);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("POL", 35);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("POD", 36);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HouseBLNo", 37);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MasterBLNo", 38);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceNo", 39);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FinalDestination", 40);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShippingMark", 41);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ComDescribe", 42);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CustomsCompany", 43);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CustomsBrokerID", 44);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ClearanceDate", 45);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CavNumber", 46);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReturnDate", 47);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ExpressID", 48);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PostDate", 49);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ExpressNo", 50);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BranchID", 51);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Principal", 52);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CoPrincipal", 53);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SalesID", 54);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceID", 55);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConsolID", 56);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FinishDate", 57);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CavHandler", 58);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CavRecvDate", 59);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CavAgentRetDate", 60);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CavSignFor", 61);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContainerInfo", 62);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ContainerVolume", 63);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrossProfit", 64);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SettleFlagDate", 65);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("JobStatusID", 66);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Creator", 67);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn69 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CreateTime", 68);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn70 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UpdateID", 69);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn71 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UpdateTime", 70);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn72 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeStamp", 71);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 72);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn74 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsIncomeSettled", 73);
        Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn75 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjID");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjCatalogID");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjType");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn78 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentID");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjKey");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameCN");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameEN");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameBIG");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn83 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjDesc");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute1");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn85 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute2");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn86 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute3");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn87 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute4");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn88 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute5");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn89 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFirstInGroupOfToolBar");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFirstInGroup");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsInToolBar");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShortCut");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SN");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn94 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DllName", 0);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModuleName", 1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn97 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BusiTypeID", 2);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn98 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsUsed", 3);
        ((System.ComponentModel.ISupportInitialize)UGList).BeginInit();
        ((System.ComponentModel.ISupportInitialize)UCQueryScheme).BeginInit();
        this.SuspendLayout();
        // 
        // ultraLabel1
        // 
        this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraLabel1.Location = new System.Drawing.Point(8, 12);
        this.ultraLabel1.Name = "ultraLabel1";
        ultraGridColumn1.Header.Caption = "作业号";
        ultraGridColumn1.Header.VisiblePosition = 0;
        ultraGridColumn1.Width = 69;
        ultraGridColumn2.Header.Caption = "进出口";
        ultraGridColumn2.Header.VisiblePosition = 1;
        ultraGridColumn2.Width = 76;
        ultraGridColumn3.Header.Caption = "运输方式";
        ultraGridColumn3.Header.VisiblePosition = 2;
        ultraGridColumn3.Width = 62;
        ultraGridColumn4.Header.VisiblePosition = 3;
        ultraGridColumn4.Hidden = true;
        ultraGridColumn5.Header.VisiblePosition = 4;
        ultraGridColumn5.Hidden = true;
        ultraGridColumn6.Header.VisiblePosition = 5;
        ultraGridColumn6.Hidden = true;
        ultraGridColumn7.Header.VisiblePosition = 6;
        ultraGridColumn7.Hidden = true;
        ultraGridColumn8.Header.VisiblePosition = 7;
        ultraGridColumn8.Hidden = true;
        ultraGridColumn9.Header.VisiblePosition = 8;
        ultraGridColumn9.Hidden = true;
        ultraGridColumn10.Header.VisiblePosition = 9;
        ultraGridColumn10.Hidden = true;
        ultraGridColumn11.Header.VisiblePosition = 10;
        ultraGridColumn11.Hidden = true;
        ultraGridColumn12.Header.VisiblePosition = 11;
        ultraGridColumn12.Hidden = true;
        ultraGridColumn13.Header.VisiblePosition = 12;
        ultraGridColumn13.Hidden = true;
        ultraGridColumn14.Header.VisiblePosition = 13;
        ultraGridColumn14.Hidden = true;
        ultraGridColumn15.Header.VisiblePosition = 14;
        ultraGridColumn15.Hidden = true;
        ultraGridColumn16.Header.VisiblePosition = 15;
        ultraGridColumn16.Hidden = true;
        ultraGridColumn17.Header.VisiblePosition = 16;
        ultraGridColumn17.Hidden = true;
        ultraGridColumn18.Header.VisiblePosition = 17;
        ultraGridColumn18.Hidden = true;
        ultraGridColumn19.Header.VisiblePosition = 18;
        ultraGridColumn19.Hidden = true;
        ultraGridColumn20.Header.VisiblePosition = 19;
        ultraGridColumn20.Hidden = true;
        ultraGridColumn21.Header.VisiblePosition = 20;
        ultraGridColumn21.Hidden = true;
        ultraGridColumn22.Header.VisiblePosition = 21;
        ultraGridColumn22.Hidden = true;
        ultraGridColumn23.Header.VisiblePosition = 22;
        ultraGridColumn23.Hidden = true;
        ultraGridColumn24.Header.VisiblePosition = 23;
        ultraGridColumn24.Hidden = true;
        ultraGridColumn25.Header.Caption = "客户";
        ultraGridColumn25.Header.VisiblePosition = 24;
        ultraGridColumn26.Header.VisiblePosition = 25;
        ultraGridColumn26.Hidden = true;
        ultraGridColumn27.Header.VisiblePosition = 26;
        ultraGridColumn27.Hidden = true;
        ultraGridColumn28.Header.VisiblePosition = 27;
        ultraGridColumn28.Hidden = true;
        ultraGridColumn29.Header.VisiblePosition = 28;
        ultraGridColumn29.Width = 81;
        ultraGridColumn30.Header.Caption = "截关时间";
        ultraGridColumn30.Header.VisiblePosition = 29;
        ultraGridColumn30.Width = 86;
        ultraGridColumn31.Header.VisiblePosition = 30;
        ultraGridColumn31.Width = 68;
        ultraGridColumn32.Header.VisiblePosition = 31;
        ultraGridColumn32.Width = 82;
        ultraGridColumn33.Header.Caption = "船公司";
        ultraGridColumn33.Header.VisiblePosition = 32;
        ultraGridColumn34.Header.Caption = "船名";
        ultraGridColumn34.Header.VisiblePosition = 33;
        ultraGridColumn35.Header.Caption = "航次";
        ultraGridColumn35.Header.VisiblePosition = 34;
        ultraGridColumn36.Header.VisiblePosition = 35;
        ultraGridColumn37.Header.VisiblePosition = 36;
        ultraGridColumn38.Header.VisiblePosition = 37;
        ultraGridColumn38.Hidden = true;
        ultraGridColumn39.Header.VisiblePosition = 38;
        ultraGridColumn39.Hidden = true;
        ultraGridColumn40.Header.VisiblePosition = 39;
        ultraGridColumn40.Hidden = true;
        ultraGridColumn41.Header.Caption = "目的地";
        ultraGridColumn41.Header.VisiblePosition = 40;
        ultraGridColumn42.Header.VisiblePosition = 41;
        ultraGridColumn42.Hidden = true;
        ultraGridColumn43.Header.VisiblePosition = 42;
        ultraGridColumn43.Hidden = true;
        ultraGridColumn44.Header.Caption = "经营单位";
        ultraGridColumn44.Header.VisiblePosition = 43;
        ultraGridColumn45.Header.VisiblePosition = 44;
        ultraGridColumn45.Hidden = true;
        ultraGridColumn46.Header.Caption = "清关时间";
        ultraGridColumn46.Header.VisiblePosition = 45;
        ultraGridColumn47.Header.Caption = "核销单号";
        ultraGridColumn47.Header.VisiblePosition = 46;
        ultraGridColumn48.Header.VisiblePosition = 47;
        ultraGridColumn48.Hidden = true;
        ultraGridColumn49.Header.VisiblePosition = 48;
        ultraGridColumn49.Hidden = true;
        ultraGridColumn50.Header.VisiblePosition = 49;
        ultraGridColumn50.Hidden = true;
        ultraGridColumn51.Header.VisiblePosition = 50;
        ultraGridColumn51.Hidden = true;
        ultraGridColumn52.Header.VisiblePosition = 51;
        ultraGridColumn52.Hidden = true;
        ultraGridColumn53.Header.VisiblePosition = 52;
        ultraGridColumn53.Hidden = true;
        ultraGridColumn54.Header.VisiblePosition = 53;
        ultraGridColumn54.Hidden = true;
        ultraGridColumn55.Header.VisiblePosition = 54;
        ultraGridColumn55.Hidden = true;
        ultraGridColumn56.Header.VisiblePosition = 55;
        ultraGridColumn56.Hidden = true;
        ultraGridColumn57.Header.VisiblePosition = 56;
        ultraGridColumn57.Hidden = true;
        ultraGridColumn58.Header.VisiblePosition = 57;
        ultraGridColumn58.Hidden = true;
        ultraGridColumn59.Header.VisiblePosition = 58;
        ultraGridColumn59.Hidden = true;
        ultraGridColumn60.Header.VisiblePosition = 59;
        ultraGridColumn60.Hidden = true;
        ultraGridColumn61.Header.VisiblePosition = 60;
        ultraGridColumn61.Hidden = true;
        ultraGridColumn62.Header.VisiblePosition = 61;
        ultraGridColumn62.Hidden = true;
        ultraGridColumn63.Header.Caption = "柜号";
        ultraGridColumn63.Header.VisiblePosition = 62;
        ultraGridColumn64.Header.Caption = "柜量";
        ultraGridColumn64.Header.VisiblePosition = 63;
        ultraGridColumn65.Header.VisiblePosition = 64;
        ultraGridColumn65.Hidden = true;
        ultraGridColumn66.Header.VisiblePosition = 65;
        ultraGridColumn66.Hidden = true;
        ultraGridColumn67.Header.VisiblePosition = 66;
        ultraGridColumn67.Hidden = true;
        ultraGridColumn68.Header.VisiblePosition = 67;
        ultraGridColumn68.Hidden = true;
        ultraGridColumn69.Header.VisiblePosition = 68;
        ultraGridColumn69.Hidden = true;
        ultraGridColumn70.Header.VisiblePosition = 69;
        ultraGridColumn70.Hidden = true;
        ultraGridColumn71.Header.VisiblePosition = 70;
        ultraGridColumn71.Hidden = true;
        ultraGridColumn72.Header.VisiblePosition = 71;
        ultraGridColumn72.Hidden = true;
        ultraGridColumn73.Header.VisiblePosition = 72;
        ultraGridColumn73.Hidden = true;
        ultraGridColumn74.Header.VisiblePosition = 73;
        ultraGridColumn74.Hidden = true;
        ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn66,
            ultraGridColumn67,
            ultraGridColumn68,
            ultraGridColumn69,
            ultraGridColumn70,
            ultraGridColumn71,
            ultraGridColumn72,
            ultraGridColumn73,
            ultraGridColumn74});
        ultraGridBand1.SummaryFooterCaption = "Grand Summaries";
        this.UGList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
        this.UGList.DisplayLayout.GroupByBox.Prompt = "将列标题拖动到该处以对该列进行分组！";
        this.UGList.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
        this.UGList.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
        this.UGList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
        this.UGList.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
        this.UGList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
        appearance73.BackColor = Color.LightYellow;
        appearance73.ForeColor = Color.Blue;
        this.UGList.DisplayLayout.Override.FixedCellAppearance = appearance73;
        this.UGList.DisplayLayout.Override.FixedCellSeparatorColor = Color.Blue;
        appearance74.BackColor = Color.LightYellow;
        appearance74.ForeColor = Color.Blue;
        this.UGList.DisplayLayout.Override.FixedHeaderAppearance = appearance74;
        this.UGList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        appearance75.BackColor = Color.LightCyan;
        this.UGList.DisplayLayout.Override.RowAlternateAppearance = appearance75;
        this.UGList.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance76.TextHAlignAsString = "Right";
        this.UGList.DisplayLayout.Override.SummaryValueAppearance = appearance76;
        this.UGList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.UGList.DisplayLayout.UseFixedHeaders = true;
        this.UGList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.UGList.Name = "UGList";
        this.UGList.Size = new System.Drawing.Size(773, 446);
        this.UGList.Text = "作业列表";
        this.UGList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.UGList_InitializeLayout);
        // 
        // UBSearch
        // 
        this.UBSearch.Location = new System.Drawing.Point(272, 12);
        this.UBSearch.Name = "UBSearch";
        // 
        // UBSet
        // 
        this.UBSet.Location = new System.Drawing.Point(452, 12);
        this.UBSet.Name = "UBSet";
        // 
        // UBExport
        // 
        this.UBExport.Location = new System.Drawing.Point(540, 12);
        this.UBExport.Name = "UBExport";
        // 
        // UBNew
        // 
        this.UBNew.Location = new System.Drawing.Point(364, 12);
        this.UBNew.Name = "UBNew";
        this.UBNew.Visible = false;
        this.UBNew.Click += new System.EventHandler(this.UBNew_Click);
        // 
        // UBModify
        // 
        this.UBModify.Location = new System.Drawing.Point(628, 12);
        this.UBModify.Name = "UBModify";
        this.UBModify.Text = "跟进";
        this.UBModify.Click += new System.EventHandler(this.UBModify_Click);
        // 
        // UBClose
        // 
        this.UBClose.Location = new System.Drawing.Point(712, 12);
        this.UBClose.Name = "UBClose";
        // 
        // UCQueryScheme
        // 
        ultraGridColumn75.Header.VisiblePosition = 0;
        ultraGridColumn75.Hidden = true;
        ultraGridColumn76.Header.VisiblePosition = 1;
        ultraGridColumn76.Hidden = true;
        ultraGridColumn77.Header.VisiblePosition = 2;
        ultraGridColumn77.Hidden = true;
        ultraGridColumn78.Header.VisiblePosition = 3;
        ultraGridColumn78.Hidden = true;
        ultraGridColumn79.Header.VisiblePosition = 4;
        ultraGridColumn79.Hidden = true;
        ultraGridColumn80.Header.Caption = "方案名称";
        ultraGridColumn80.Header.VisiblePosition = 5;
        ultraGridColumn81.Header.Caption = "方案名称";
        ultraGridColumn81.Header.VisiblePosition = 6;
        ultraGridColumn82.Header.Caption = "方案名称";
        ultraGridColumn82.Header.VisiblePosition = 7;
        ultraGridColumn83.Header.Caption = "方案描述";
        ultraGridColumn83.Header.VisiblePosition = 8;
        ultraGridColumn83.Width = 250;
        ultraGridColumn84.Header.VisiblePosition = 9;
        ultraGridColumn84.Hidden = true;
        ultraGridColumn85.Header.VisiblePosition = 10;
        ultraGridColumn85.Hidden = true;
        ultraGridColumn86.Header.VisiblePosition = 11;
        ultraGridColumn86.Hidden = true;
        ultraGridColumn87.Header.VisiblePosition = 12;
        ultraGridColumn87.Hidden = true;
        ultraGridColumn88.Header.VisiblePosition = 13;
        ultraGridColumn88.Hidden = true;
        ultraGridColumn89.Header.VisiblePosition = 14;
        ultraGridColumn89.Hidden = true;
        ultraGridColumn90.Header.VisiblePosition = 15;
        ultraGridColumn90.Hidden = true;
        ultraGridColumn91.Header.VisiblePosition = 16;
        ultraGridColumn91.Hidden = true;
        ultraGridColumn92.Header.VisiblePosition = 17;
        ultraGridColumn92.Hidden = true;
        ultraGridColumn93.Header.VisiblePosition = 18;
        ultraGridColumn93.Hidden = true;
        ultraGridColumn94.Header.VisiblePosition = 19;
        ultraGridColumn94.Hidden = true;
        ultraGridColumn95.Header.VisiblePosition = 20;
        ultraGridColumn95.Hidden = true;
        ultraGridColumn96.Header.VisiblePosition = 21;
        ultraGridColumn96.Hidden = true;
        ultraGridColumn97.Header.VisiblePosition = 22;
        ultraGridColumn97.Hidden = true;
        ultraGridColumn98.Header.VisiblePosition = 23;
        ultraGridColumn98.Hidden = true;
        ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn75,
            ultraGridColumn76,
            ultraGridColumn77,
            ultraGridColumn78,
            ultraGridColumn79,
            ultraGridColumn80,
            ultraGridColumn81,
            ultraGridColumn82,
            ultraGridColumn83,
            ultraGridColumn84,
            ultraGridColumn85,
            ultraGridColumn86,
            ultraGridColumn87,
            ultraGridColumn88,
            ultraGridColumn89,
            ultraGridColumn90,
            ultraGridColumn91,
            ultraGridColumn92,
            ultraGridColumn93,
            ultraGridColumn94,
            ultraGridColumn95,
            ultraGridColumn96,
            ultraGridColumn97,
            ultraGridColumn98});
        ultraGridBand2.SummaryFooterCaption = "Grand Summaries";
        this.UCQueryScheme.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
        this.UCQueryScheme.Location = new System.Drawing.Point(77, 12);
        this.UCQueryScheme.Name = "UCQueryScheme";
        // 
        // frmCargoCustomsList
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.ClientSize = new System.Drawing.Size(792, 498);
        this.Name = "frmCargoCustomsList";
        this.Text = "报关行查询";
        this.Load += new System.EventHandler(this.frmCargoCustomsList_Load);
        ((System.ComponentModel.ISupportInitialize)(this.UGList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.UCQueryScheme)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    private void frmCargoCustomsList_Load(object sender, System.EventArgs e)
    {       
      
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b; null is returned as null.
    /// </summary>
    private static string EscapeSql(string value)
    {
      return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Builds the value lists that UGList_InitializeLayout later looks up by key, so each key added
    /// here must match the one read there.
    /// </summary>
    protected override void InitUGList()
    {
      try
      {
        UGList.Text = "作业列表";

        //为了方便显示，初使化UltraWinGrid列表框，这些列表框用于查询，所以必须与查询条件中的列表框一致
        Infragistics.Win.ValueListsCollection compValueLists = this.UGList.DisplayLayout.ValueLists;
        //作业来源
        Infragistics.Win.ValueList VueJobSource;
        VueJobSource = compValueLists.Add("JobSource");
        // Each lookup row becomes one item whose data value is the ID as a string and whose
        // display text depends on the language.
        foreach(DataRow row in frmMain.memoryDB.Tables["JobSource"].Rows)
        {
          // zh-CN shows DefCN, zh-HK shows DefBIG, and any other language falls back to DefEN; the
          // same rule is used for every lookup table that has these three columns.
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueJobSource.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueJobSource.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueJobSource.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }  
        //业务类型 
        Infragistics.Win.ValueList VueJobMode;
        VueJobMode = compValueLists.Add("JobMode");
        foreach(DataRow row in frmMain.memoryDB.Tables["JobMode"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueJobMode.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueJobMode.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueJobMode.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
        //运输类型 
        Infragistics.Win.ValueList VueTransitType;
        VueTransitType = compValueLists.Add("TransitType");
        foreach(DataRow row in frmMain.memoryDB.Tables["TransitType"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueTransitType.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueTransitType.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueTransitType.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
        //运输方式 
        Infragistics.Win.ValueList VueTransitMode;
        VueTransitMode = compValueLists.Add("TransitMode");
        foreach(DataRow row in frmMain.memoryDB.Tables["TransitMode"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueTransitMode.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueTransitMode.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueTransitMode.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
        //运输条款 
        Infragistics.Win.ValueList VueTransitItem;
        VueTransitItem = compValueLists.Add("TransitItem");
        foreach(DataRow row in frmMain.memoryDB.Tables["TransitItem"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueTransitItem.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueTransitItem.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueTransitItem.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
        //订单分类
        Infragistics.Win.ValueList VueJobClassify;
        VueJobClassify = compValueLists.Add("JobClassify");
        foreach(DataRow row in frmMain.memoryDB.Tables["JobClassify"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
            case "zh-CN":
                    VueJobClassify.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueJobClassify.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueJobClassify.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
        //客户
        Infragistics.Win.ValueList VueCoagent;
        // The party, port, branch and operator lists show a single name column regardless of
        // language.
        VueCoagent = compValueLists.Add("Coagent");
        foreach(DataRow row in frmMain.memoryDB.Tables["Coagent"].Rows)
        {
          VueCoagent.ValueListItems.Add(row["CoagentID"].ToString(),row["CoagentShort"].ToString());
        }
        //港口
        Infragistics.Win.ValueList VuePort;
        VuePort = compValueLists.Add("Port");
        foreach(DataRow row in frmMain.memoryDB.Tables["Port"].Rows)
        {
          VuePort.ValueListItems.Add(row["PortID"].ToString(),row["PortName"].ToString());
        }
        //分公司
        Infragistics.Win.ValueList VueBranch;
        VueBranch = compValueLists.Add("Branch");
        foreach(DataRow row in frmMain.memoryDB.Tables["Branch"].Rows)
        {
          VueBranch.ValueListItems.Add(row["BranchID"].ToString(),row["BranchShort"].ToString());
        }
        //操作员
        Infragistics.Win.ValueList VueOperator;
        VueOperator = compValueLists.Add("Operator");
        foreach(DataRow row in frmMain.memoryDB.Tables["Operator"].Rows)
        {
          VueOperator.ValueListItems.Add(row["OperatorID"].ToString(),row["OperatorName"].ToString());
        }
         //作业状态
        Infragistics.Win.ValueList VueJobStatus;
        VueJobStatus = compValueLists.Add("JobStatus");
        foreach(DataRow row in frmMain.memoryDB.Tables["JobStatus"].Rows)
        {
          switch(frmMain.selectedLanguage)
          {
           case "zh-CN":
                    VueJobStatus.ValueListItems.Add(row["ID"].ToString(),row["DefCN"].ToString());
              break;
            case "zh-HK":
                    VueJobStatus.ValueListItems.Add(row["ID"].ToString(),row["DefBIG"].ToString());
              break;
            default:
                    VueJobStatus.ValueListItems.Add(row["ID"].ToString(),row["DefEN"].ToString());
              break;
          }
        }
      }
      catch(Exception err)
      {
        // The operator ID is prefixed directly to the exception text, then the exception is
        // rethrown so the caller still sees the failure.
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
      }
    }
    protected override void LoadUGList(string queryString)
    {
      try
      {
        // The AND is added only when a caller condition exists, so an empty input yields
        // "JobCatalogID='General' AND CustomsBrokerID='X'" for a broker X.
        if(queryString!="")
          queryString+=" AND ";
        queryString+="JobCatalogID='General'";
        // The broker filter comes from the signed-in operator's row, so every list this form shows
        // is limited to that operator's CoagentID.
        String strCustomLink = DormeVan.Common.GHelper.GetDBString(frmMain.rowOperator["CoagentID"]);
        queryString = queryString + " AND CustomsBrokerID='" + EscapeSql(strCustomLink) + "'";
        
        DataSet ds=WinMain.WebServicesLayer.GetVJobByCondition(queryString);
        // A null result or one without a VJob table shows a message and returns, leaving the grid
        // bound to whatever it showed before.
        if( ds == null || !ds.Tables.Contains("VJob"))
        {
          Helper.MsgInformation("没找到符合条件的作业！");
          return ;
        }
        // jobData is replaced before binding so that later Fefresh calls edit the same table the
        // grid displays.
        jobData=ds;
              
        
        UGList.DataSource=jobData.Tables["VJob"].DefaultView;
        UGList.DataBind();
        // The custom summary calculator is given the JobStatusID column name and is attached below
        // to the JobID column.
        CustomSummaryCount calculator = new CustomSummaryCount("JobStatusID");
        foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in UGList.DisplayLayout.Bands)
        {
          // The Count check keeps repeated loads from adding a second summary to a band, which
          // also makes Summaries[0] the summary added on the line below.
          if(band.Summaries.Count==0&&band.Columns.Exists("JobID"))
          {
            band.Summaries.Add(Infragistics.Win.UltraWinGrid.SummaryType.Custom,calculator,band.Columns["JobID"],Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn,null);
            // {0} is replaced by the value the custom calculator returns.
            band.Summaries[0].DisplayFormat = "作业合计:{0}";
          }
        }
      }
      catch(Exception err)
      {
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
       }
    }

    private void UBNew_Click(object sender, System.EventArgs e)
    {
    }
    protected override void QueryByCondition(string queryFactor)
    {
      try
      {
        // Starts from the inherited secuString rather than the query factor; queryFactor is passed
        // to QueryJob separately and the same catalog and broker filters are appended as in
        // LoadUGList.
        string condition=secuString;
        if(condition!="")
          condition+=" AND ";
        condition+="JobCatalogID='General'";
        String strCustomLink = DormeVan.Common.GHelper.GetDBString(frmMain.rowOperator["CoagentID"]);
        condition = condition + " AND CustomsBrokerID='" + EscapeSql(strCustomLink) + "'";
        DataSet ds=WinMain.WebServicesLayer.QueryJob(queryFactor,condition);

        // Only a non-empty result replaces jobData; an empty one shows a message and keeps the
        // previous list on screen.
        if(ds.Tables["VJob"].Rows.Count>0)
        {
          this.jobData=ds;
          UGList.DataSource=this.jobData.Tables["VJob"].DefaultView;
          UGList.DataBind();
          CustomSummaryCount calculator = new CustomSummaryCount("JobStatusID");
          foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in UGList.DisplayLayout.Bands)
          {
            if(band.Summaries.Count==0&&band.Columns.Exists("JobID"))
            {
              band.Summaries.Add(Infragistics.Win.UltraWinGrid.SummaryType.Custom,calculator,band.Columns["JobID"],Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn,null);
              band.Summaries[0].DisplayFormat = "作业合计:{0}";
            }
          }
        }
        else
          MessageBox.Show("没有查到相关的记录！","提示", MessageBoxButtons.OK , MessageBoxIcon.Information);
      }
      catch(Exception err)
      {
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
      }
    }

    public override void UBModify_Click(object sender, System.EventArgs e)
    {
      try
      {
        // In the OutlookGroupBy view the active row can be a group header, which has no JobID
        // cell, so only real data rows open the edit form.
        if(UGList.ActiveRow!=null&&!(UGList.ActiveRow is Infragistics.Win.UltraWinGrid.UltraGridGroupByRow))
        {
          // The cursor is saved and restored in finally so the wait cursor is reset even if
          // creating or showing the form throws.
          Cursor current= Cursor.Current;
          try
          {
            Cursor.Current=Cursors.WaitCursor;
            frmCargoCustomsMng frmCargoCustomsMng=new frmCargoCustomsMng();
            // Subscribing Fefresh lets the edit form hand back a job ID so only that row is
            // reloaded here instead of the whole list.
            frmCargoCustomsMng.DataChanged +=new frmBaseMng.DataChangedEventHandler(Fefresh);
            frmCargoCustomsMng.MdiParent=this.MdiParent;
            frmCargoCustomsMng.mode="M";
            // The job ID is taken from the displayed cell text of the active row and given to the
            // form before Show.
            frmCargoCustomsMng.id=this.UGList.ActiveRow.Cells["JobID"].Text;

            frmCargoCustomsMng.Show();
          }
          finally
          {
            Cursor.Current=current;
          }
        }
        else
          Helper.MsgInformation("frmJobList.Msg.NeedSelectJob");

      }
      catch(Exception err)
      {
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
      }
    }
	/// <summary>
    /// 刷新作业
    /// </summary>
    /// <param name="id">作业号</param>
    public void Fefresh(string id)
    {
      try
      {
        // Refreshing a job removes its old row and imports the server's current copy; if the
        // server returns nothing the job just drops out of the list.
        DataRow[] rows=jobData.Tables["VJob"].Select("JobID='"+EscapeSql(id)+"'");
        if(rows.Length>0)
          rows[0].Delete();
        DataSet ds=WinMain.WebServicesLayer.GetVJobByCondition("JobID='"+EscapeSql(id)+"'");
        // ImportRow appends, so a refreshed job moves to the end of the underlying table.
        if(ds!=null&&ds.Tables["VJob"].Rows.Count>0)
          jobData.Tables["VJob"].ImportRow(ds.Tables["VJob"].Rows[0]);
        // AcceptChanges commits the deletion, physically removing the old row so it is not left in
        // the table as a deleted row alongside the imported one.
        jobData.AcceptChanges();
        // Rebinding after the edit makes the grid pick up the removed and imported rows; the
        // summary guard below again keeps a single summary per band.
        UGList.DataSource=jobData.Tables["VJob"].DefaultView;
        UGList.DataBind();
        CustomSummaryCount calculator = new CustomSummaryCount("JobStatusID");
        foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in UGList.DisplayLayout.Bands)
        {
          if(band.Summaries.Count==0&&band.Columns.Exists("JobID"))
          {
            band.Summaries.Add(Infragistics.Win.UltraWinGrid.SummaryType.Custom,calculator,band.Columns["JobID"],Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn,null);
            band.Summaries[0].DisplayFormat = "作业合计:{0}";
          }
        }
      }
      catch(Exception err)
      {
        WinMain.WebServicesLayer.ReportException("Operator:"+frmMain.operatorID+err.ToString());
        throw(err);
      }
    }

    /// <summary>
    /// Runs when the grid builds its layout and assumes both the listed columns and the value lists
    /// created in InitUGList already exist, since each is looked up by name.
    /// </summary>
    private void UGList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
      //初始化表格，以便正确显示
      e.Layout.Bands[0].Columns["JobSourceID"].ValueList=e.Layout.ValueLists["JobSource"];
      e.Layout.Bands[0].Columns["JobModeID"].ValueList=e.Layout.ValueLists["JobMode"];
      e.Layout.Bands[0].Columns["TransitTypeID"].ValueList=e.Layout.ValueLists["TransitType"];
      e.Layout.Bands[0].Columns["TransitModeID"].ValueList=e.Layout.ValueLists["TransitMode"];
      e.Layout.Bands[0].Columns["TransitItemID"].ValueList=e.Layout.ValueLists["TransitItem"];
      // Four party columns share the one Coagent list, so each shows the short name for its stored
      // ID.
      e.Layout.Bands[0].Columns["CustomerID"].ValueList=e.Layout.ValueLists["Coagent"];
      e.Layout.Bands[0].Columns["AgentID"].ValueList=e.Layout.ValueLists["Coagent"];
      e.Layout.Bands[0].Columns["CargoID"].ValueList=e.Layout.ValueLists["Coagent"];
      e.Layout.Bands[0].Columns["CarrierID"].ValueList=e.Layout.ValueLists["Coagent"];
      // Both port columns use the same Port list.
      e.Layout.Bands[0].Columns["POL"].ValueList=e.Layout.ValueLists["Port"];
      e.Layout.Bands[0].Columns["POD"].ValueList=e.Layout.ValueLists["Port"];
      e.Layout.Bands[0].Columns["BranchID"].ValueList=e.Layout.ValueLists["Branch"];
      // Principal, UpdateID and SalesID all resolve to operator names through the Operator list.
      e.Layout.Bands[0].Columns["Principal"].ValueList=e.Layout.ValueLists["Operator"];
      e.Layout.Bands[0].Columns["UpdateID"].ValueList=e.Layout.ValueLists["Operator"];
      e.Layout.Bands[0].Columns["SalesID"].ValueList=e.Layout.ValueLists["Operator"];
      e.Layout.Bands[0].Columns["JobStatusID"].ValueList=e.Layout.ValueLists["JobStatus"];
      e.Layout.Bands[0].Columns["JobClassifyID"].ValueList=e.Layout.ValueLists["JobClassify"];
    }
  }
}
