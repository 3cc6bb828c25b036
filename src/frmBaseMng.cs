namespace DormeVan.WinMain
{
  /// <summary>
  /// frmBaseMng 管理窗体的基类：按 mode 和 id 处理一条数据，保存后通知列表。
  /// </summary>
  public class frmBaseMng : System.Windows.Forms.Form
  {
    public delegate void DataChangedEventHandler(string id);
    /// <summary>
    /// 数据保存后发生，参数为数据的 id。
    /// </summary>
    public event DataChangedEventHandler DataChanged;
    /// <summary>
    /// 模式："M" 为修改。
    /// </summary>
    public string mode = "";
    public string id = "";

    protected void OnDataChanged(string id)
    {
      if(DataChanged!=null)
        DataChanged(id);
    }
  }
}
