using System;

namespace DormeVan.Common
{
  /// <summary>
  /// 通用帮助函数。
  /// </summary>
  public class GHelper
  {
    /// <summary>
    /// 取数据库字段的字符串值，null 和 DBNull 取 ""。
    /// </summary>
    public static string GetDBString(object value)
    {
      if (value == null || value == DBNull.Value)
        return "";
      return value.ToString();
    }
  }
}
