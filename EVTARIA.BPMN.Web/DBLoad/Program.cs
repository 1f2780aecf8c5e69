// Runs T-SQL scripts against a database, one batch per GO line, as SQL Server's tools do.
// Usage: DBLoad "<SqlClient connection string>" script.sql [script.sql ...]
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace DBLoad
{
    /// <summary>
    /// Exits 0 when every batch ran, 1 at the first failing batch, which also stops the remaining
    /// scripts, and 2 when arguments are missing.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2) { Console.Error.WriteLine("usage: DBLoad <connection string> <script.sql> ..."); return 2; }
            using (var connection = new SqlConnection(args[0]))
            {
                connection.Open();
                for (int i = 1; i < args.Length; i++)
                {
                    int line = 0, start = 1;
                    var batch = new StringBuilder();
                    foreach (string text in File.ReadAllLines(args[i]))
                    {
                        line++;
                        // GO must stand alone on its line, in any case and with any spacing around
                        // it; it is never sent to the server.
                        if (!text.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { batch.AppendLine(text); continue; }
                        if (!Run(connection, batch.ToString(), args[i], start)) return 1;
                        batch.Clear();
                        start = line + 1;
                    }
                    // Lines after the last GO form the final batch.
                    if (!Run(connection, batch.ToString(), args[i], start)) return 1;
                }
            }
            return 0;
        }

        static bool Run(SqlConnection connection, string batch, string file, int line)
        {
            // Empty batches, as between two GO lines in a row, count as success.
            if (batch.Trim().Length == 0) return true;
            try
            {
                using (var command = new SqlCommand(batch, connection)) command.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                Console.Error.WriteLine("{0}:{1}: {2}", file, line, ex.Message);
                return false;
            }
        }
    }
}
