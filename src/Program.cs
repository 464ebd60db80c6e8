/*
 * Loads the first person named "testuser" with their school, prints both names and waits for
 * Enter. Each read of DB builds a new context with tracing on, so every query reports its SQL and
 * per-server timings to debug output.
 */
using AntData.ORM;
using AntData.ORM.Common;
using AntData.ORM.Data;
using DbModels.Mysql;
using System;
using System.Diagnostics;
using System.Linq;

namespace ConsoleApp3
{
    class Program
    {
        static void Main(string[] args)
        {
            // LoadWith fetches School along with the person; the null-conditionals below cover no
            // match or no school.
            var per = DB.Tables.People.LoadWith(r => r.School).FirstOrDefault(r => r.Name.Equals("testuser"));

            Console.WriteLine(String.Format("姓名：{0},学校：{1}", per?.Name, per?.School?.Name));
            Console.ReadLine();
        }

        private static MysqlDbContext<Entitys> DB
        {
            get
            {
                var db = new MysqlDbContext<Entitys>("testorm");
                db.IsEnableLogTrace = true;
                db.OnLogTrace = OnCustomerTraceConnection;
                return db;
            }
        }
        private static void OnCustomerTraceConnection(CustomerTraceInfo customerTraceInfo)
        {
            try
            {
                // Each parameter name in the SQL text is replaced by its value; any exception
                // here, such as from a null value, is caught and dropped.
                var format = customerTraceInfo.CustomerParams.Aggregate(customerTraceInfo.SqlText,
                    (current, item) => current.Replace(item.Key, item.Value.Value.ToString()));

                Debug.Write(format + Environment.NewLine);

                foreach (var detail in customerTraceInfo.RunTimeList)
                {
                    Debug.Write(string.Format("Server：{0},DB名称：{1}, 执行时间：{2}秒", detail.Server, detail.DbName,
                        detail.Duration.TotalSeconds));
                    Debug.Write(Environment.NewLine);
                }
            }
            catch (Exception)
            {
                return;
            }
        }

    }
}
