// Stand-in for the server behind the client's web services, which cannot be had here. It loads ServerData.xml
// (beside the program) once, answers from it and keeps saved changes for the rest of the run. Conditions are
// DataTable.Select filter strings without WHERE. Sign-in is a plain stand-in: the operator must exist.
// Exception reports are appended to exceptions.log beside the program.
using System;
using System.Data;
using System.IO;

namespace DormeVan.Server
{
  public class JobServer
  {
    private static DataSet data;

    private static DataSet Data
    {
      get
      {
        if (data == null)
        {
          data = new DataSet();
          data.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
        }
        return data;
      }
    }

    public static string LogFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exceptions.log"); } }

    public static bool SignIn(string operatorID)
    {
      return FindRow(Data.Tables["Operator"], "OperatorID", operatorID) != null;
    }

    /// <summary>The base tables: all but the jobs.</summary>
    public static DataSet GetMemoryDB()
    {
      DataSet memoryDB = Data.Copy();
      memoryDB.Tables.Remove("VJob");
      return memoryDB;
    }

    /// <summary>The jobs that match the condition, or null when none does.</summary>
    public static DataSet GetVJobByCondition(string condition)
    {
      DataSet ds = Jobs(Data.Tables["VJob"].Select(condition));
      return ds.Tables["VJob"].Rows.Count == 0 ? null : ds;
    }

    public static DataSet QueryJob(string queryFactor, string condition)
    {
      string filter = queryFactor == "" ? condition : "(" + queryFactor + ") AND (" + condition + ")";
      return Jobs(Data.Tables["VJob"].Select(filter));
    }

    public static DataSet GetJob(string jobID)
    {
      DataRow row = FindRow(Data.Tables["VJob"], "JobID", jobID);
      return Jobs(row == null ? new DataRow[0] : new DataRow[] { row });
    }

    /// <summary>Writes the job's row over the stored job with that id.</summary>
    public static void SaveJob(string jobID, DataSet job)
    {
      DataRow row = FindRow(Data.Tables["VJob"], "JobID", jobID);
      DataRow saved = job.Tables["VJob"].Rows[0];
      foreach (DataColumn column in saved.Table.Columns)
        row[column.ColumnName] = saved[column];
      Data.AcceptChanges();
    }

    public static void ReportException(string report)
    {
      File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + report + Environment.NewLine);
    }

    private static DataRow FindRow(DataTable table, string column, string value)
    {
      foreach (DataRow row in table.Rows)
        if (row[column].ToString() == value)
          return row;
      return null;
    }

    private static DataSet Jobs(DataRow[] rows)
    {
      DataSet ds = new DataSet();
      DataTable table = Data.Tables["VJob"].Clone();
      ds.Tables.Add(table);
      foreach (DataRow row in rows)
        table.ImportRow(row);
      return ds;
    }
  }
}
