// Stand-in for Report Server's data processing extension API
// (Microsoft.ReportingServices.DataProcessing): only the types and members that the data
// extension in 002_SelvanoReportingWSConnector uses. Report Server itself is the caller.
using System;
using System.Collections;
using Microsoft.ReportingServices.Interfaces;

namespace Microsoft.ReportingServices.DataProcessing
{
    public enum CommandBehavior
    {
        SingleResult = 0,
        SchemaOnly = 1
    }

    public enum CommandType
    {
        Text = 1,
        StoredProcedure = 4,
        TableDirect = 512
    }

    public interface IDataParameter
    {
        string ParameterName { get; set; }
        object Value { get; set; }
    }

    public interface IDataParameterCollection : IEnumerable
    {
        int Add(IDataParameter parameter);
    }

    public interface IDataReader : IDisposable
    {
        int FieldCount { get; }
        string GetName(int fieldIndex);
        int GetOrdinal(string fieldName);
        bool Read();
        Type GetFieldType(int fieldIndex);
        object GetValue(int fieldIndex);
    }

    public interface IDbTransaction : IDisposable
    {
        void Commit();
        void Rollback();
    }

    public interface IDbCommand : IDisposable
    {
        string CommandText { get; set; }
        int CommandTimeout { get; set; }
        CommandType CommandType { get; set; }
        IDataParameterCollection Parameters { get; }
        IDbTransaction Transaction { get; set; }
        IDataReader ExecuteReader(CommandBehavior behavior);
        IDataParameter CreateParameter();
        void Cancel();
    }

    public interface IDbCommandAnalysis
    {
        IDataParameterCollection GetParameters();
    }

    public interface IDbConnection : IDisposable
    {
        string ConnectionString { get; set; }
        int ConnectionTimeout { get; }
        IDbTransaction BeginTransaction();
        void Open();
        void Close();
        IDbCommand CreateCommand();
    }

    public interface IDbConnectionExtension : IDbConnection, IExtension
    {
        string Impersonate { set; }
        string UserName { set; }
        string Password { set; }
        bool IntegratedSecurity { get; set; }
    }
}
