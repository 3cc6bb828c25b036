/*
 * Passes each client call on to JobServer with the same arguments and returns its result as it
 * comes back, so the forms reach the server only through these static methods.
 */
using System.Data;
using DormeVan.Server;

namespace DormeVan.WinMain
{
  /// <summary>
  /// Web 服务层：客户端对服务器的调用都经过这里，由它转给服务器（此处为 stubs/ 中的服务器替身）。
  /// </summary>
  public class WebServicesLayer
  {
    public static bool SignIn(string operatorID)
    {
      return JobServer.SignIn(operatorID);
    }

    public static DataSet GetMemoryDB()
    {
      return JobServer.GetMemoryDB();
    }

    public static DataSet GetVJobByCondition(string condition)
    {
      return JobServer.GetVJobByCondition(condition);
    }

    public static DataSet QueryJob(string queryFactor, string condition)
    {
      return JobServer.QueryJob(queryFactor, condition);
    }

    public static DataSet GetJob(string jobID)
    {
      return JobServer.GetJob(jobID);
    }

    /// <summary>
    /// The whole DataSet is sent, and jobID names the job it replaces.
    /// </summary>
    public static void SaveJob(string jobID, DataSet job)
    {
      JobServer.SaveJob(jobID, job);
    }

    /// <summary>
    /// Forms call this from their catch blocks, with the operator id in front, before rethrowing.
    /// </summary>
    public static void ReportException(string report)
    {
      JobServer.ReportException(report);
    }
  }
}
