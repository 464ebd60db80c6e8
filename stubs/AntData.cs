// Stand-in for the ORM library that Program.cs imports: it hands the work on to linq2db.
using LinqToDB.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

namespace AntData.ORM.Common
{
    public class CustomerTraceInfo
    {
        public string SqlText { get; set; }
        public Dictionary<string, DbParameter> CustomerParams { get; set; }
        public (string Server, string DbName, TimeSpan Duration)[] RunTimeList { get; set; }
    }
}

namespace AntData.ORM.Data
{
    public class MysqlDbContext<T>
    {
        public MysqlDbContext(string name)
        {
            var options = new DataOptions().UseMySql(ConfigurationManager.ConnectionStrings[name].ConnectionString)
                .UseTracing(TraceLevel.Info, info =>
                {
                    if (!IsEnableLogTrace || info.TraceInfoStep != TraceInfoStep.AfterExecute) return;
                    var command = info.Command;
                    OnLogTrace(new Common.CustomerTraceInfo
                    {
                        SqlText = command.CommandText,
                        CustomerParams = command.Parameters.Cast<DbParameter>().ToDictionary(p => "@" + p.ParameterName),
                        RunTimeList = [(command.Connection.DataSource, command.Connection.Database, info.ExecutionTime.Value)]
                    });
                });
            Tables = (T)Activator.CreateInstance(typeof(T), new DataConnection(options));
        }

        public bool IsEnableLogTrace { get; set; }
        public Action<Common.CustomerTraceInfo> OnLogTrace { get; set; }
        public T Tables { get; }
    }
}
