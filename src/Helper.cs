/*
 * Shows an information box whose text comes from the Strings resources when the message is a
 * resource key, or else the message as given.
 */
using System.Resources;
using System.Windows.Forms;

namespace DormeVan.WinMain
{
  /// <summary>
  /// 界面帮助函数。
  /// </summary>
  public class Helper
  {
    private static ResourceManager strings = new ResourceManager("DormeVan.WinMain.Strings", typeof(Helper).Assembly);

    /// <summary>
    /// 显示提示信息：消息键（如 frmJobList.Msg.NeedSelectJob）显示资源中的文字，其他文字照原样显示。
    /// </summary>
    public static void MsgInformation(string message)
    {
      // GetString gives null for a key not in the resources, so plain text falls through
      // unchanged.
      string text = strings.GetString(message);
      MessageBox.Show(text == null ? message : text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
  }
}
