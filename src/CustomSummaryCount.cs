/*
 * Counts the rows whose cell in the given column is not empty; the grid calls Begin to reset,
 * Aggregate once per row, then End for the total.
 */
using DormeVan.Common;
using Infragistics.Win.UltraWinGrid;

namespace DormeVan.WinMain
{
  /// <summary>
  /// 自定义汇总：统计指定列的值不为空的行数。
  /// </summary>
  public class CustomSummaryCount : ICustomSummaryCalculator
  {
    private string columnName;
    private int count;

    public CustomSummaryCount(string columnName)
    {
      this.columnName = columnName;
    }

    public void BeginCustomSummary(SummarySettings summarySettings)
    {
      count = 0;
    }

    public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
    {
      // Null, DBNull and values whose text is empty all count as empty.
      if (GHelper.GetDBString(row.Cells[columnName].Value) != "")
        count++;
    }

    public object EndCustomSummary(SummarySettings summarySettings)
    {
      return count;
    }
  }
}
