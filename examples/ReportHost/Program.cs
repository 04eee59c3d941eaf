// Example: does what Report Server does with the SELVANO WS Connector data extension, and no more.
// ReportHost.exe [--configuration FILE] URL USER PASSWORD text|storedprocedure COMMANDTEXT [NAME=VALUE ...]
using System;
using System.IO;
using System.Linq;
using Microsoft.ReportingServices.DataProcessing;
using Selvano.Reporting.WSConnector;

namespace ReportHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = args.ToList();
            // Without --configuration, the extension's SetConfiguration receives an empty string.
            string configuration = string.Empty;
            if (arguments.Count > 1 && arguments[0] == "--configuration")
            {
                configuration = File.ReadAllText(arguments[1]);
                arguments.RemoveRange(0, 2);
            }

            // Five positional arguments are needed; NAME=VALUE pairs after them are optional.
            if (arguments.Count < 5)
            {
                Console.Error.WriteLine("usage: ReportHost.exe [--configuration FILE] URL USER PASSWORD text|storedprocedure COMMANDTEXT [NAME=VALUE ...]");
                return 2;
            }

            // Any word other than storedprocedure, spelled exactly in lower case, selects Text.
            var commandType = arguments[3] == "storedprocedure" ? CommandType.StoredProcedure : CommandType.Text;
            string commandText = arguments[4];

            // The using block disposes the connection even when a step throws; the Close call
            // below runs only when every step succeeds.
            using (var connection = new Connection())
            {
                connection.SetConfiguration(configuration);
                connection.ConnectionString = arguments[0];
                connection.UserName = arguments[1];
                connection.Password = arguments[2];
                connection.IntegratedSecurity = false;
                connection.Open();

                // The report designer: the query's parameters and fields.
                IDbCommand designer = connection.CreateCommand();
                designer.CommandType = commandType;
                designer.CommandText = commandText;
                // The cast requires the command to implement IDbCommandAnalysis as well; otherwise
                // it throws InvalidCastException.
                foreach (IDataParameter parameter in ((IDbCommandAnalysis)designer).GetParameters())
                {
                    Console.WriteLine("parameter: " + parameter.ParameterName);
                }

                // The schema-only reader is used only for its field names, which also set the
                // column order of the rows printed below.
                IDataReader schema = designer.ExecuteReader(CommandBehavior.SchemaOnly);
                string[] fields = Enumerable.Range(0, schema.FieldCount).Select(schema.GetName).ToArray();
                Console.WriteLine("fields: " + string.Join(", ", fields));

                // The report run: the parameters' values, then every row.
                IDbCommand command = connection.CreateCommand();
                command.CommandType = commandType;
                command.CommandText = commandText;
                // Each pair is split at its first '=': id=a=b gives name id and value a=b, and
                // every value is a string. A pair without '=' makes Substring throw
                // ArgumentOutOfRangeException.
                foreach (string pair in arguments.Skip(5))
                {
                    IDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = pair.Substring(0, pair.IndexOf('='));
                    parameter.Value = pair.Substring(pair.IndexOf('=') + 1);
                    command.Parameters.Add(parameter);
                }

                IDataReader reader = command.ExecuteReader(CommandBehavior.SingleResult);
                while (reader.Read())
                {
                    Console.WriteLine(string.Join("\t", fields.Select(field =>
                    {
                        // Each field is looked up by name through GetOrdinal on every row.
                        object value = reader.GetValue(reader.GetOrdinal(field));
                        // Byte arrays print as their length, such as 2048 bytes. Other values go
                        // through Convert.ToString, which gives an empty string for null.
                        return value is byte[] ? ((byte[])value).Length + " bytes" : Convert.ToString(value);
                    })));
                }

                connection.Close();
            }

            return 0;
        }
    }
}
