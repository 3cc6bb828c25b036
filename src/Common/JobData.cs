using System.Data;

namespace DormeVan.Common.Data
{
  /// <summary>
  /// 作业数据集：表 VJob 存放作业。
  /// </summary>
  public class JobData : DataSet
  {
    public JobData()
    {
      this.DataSetName = "JobData";
      this.Tables.Add("VJob");
    }
  }
}
