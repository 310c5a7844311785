/*
 * Opens one connection per instance from the "FypSystem" connection string entry, with the factory
 * that entry's provider name selects, and runs commands on it. GetDataTable loads a reader into a
 * DataTable. Read and FillListControl build on GetDataTable, while Insert and Update build SQL
 * from a SortedItem's keys and bind its values through ToParameters and CreateCommand. Callers
 * wrap an instance in using so that Dispose closes the connection, as USER_Search does.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace FypSystem.DBManager
{
	/// <summary>
	/// 数据库操作对象，按 App.config 中的提供程序和连接字符串打开数据库
	/// </summary>
	public class Access : IDisposable
	{
		private readonly DbProviderFactory factory;
		private readonly DbConnection conn;

		public Access()
		{
			ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["FypSystem"];
			// The factory is kept because CreateCommand also uses it to make parameters; the
			// OleDbParameter arguments only carry names and values.
			factory = DbProviderFactories.GetFactory(setting.ProviderName);
			conn = factory.CreateConnection();
			conn.ConnectionString = setting.ConnectionString;
			// Because the connection opens in the constructor, a missing config entry or an
			// unreachable database throws here, before any query runs.
			conn.Open();
		}

		/// <summary>
		/// 执行查询，返回结果表
		/// </summary>
		public DataTable GetDataTable(string sql, OleDbParameter[] parm)
		{
			DataTable table = new DataTable();
			using (DbCommand cmd = CreateCommand(sql, parm))
			using (DbDataReader reader = cmd.ExecuteReader())
			{
				table.Load(reader);
			}
			return table;
		}

		/// <summary>
		/// 读取第一行记录，没有记录时返回空的 SortedItem
		/// </summary>
		public SortedItem Read(string sql, OleDbParameter[] parm)
		{
			SortedItem item = new SortedItem();
			DataTable table = GetDataTable(sql, parm);
			// With no rows the item stays empty; with several rows, only the first is copied.
			if (table.Rows.Count > 0)
			{
				foreach (DataColumn column in table.Columns)
				{
					// Values are copied as DataTable.Load stored them, so database NULLs arrive as
					// DBNull.Value.
					item[column.ColumnName] = table.Rows[0][column];
				}
			}
			return item;
		}

		/// <summary>
		/// 以首项 (firstText, firstValue) 和查询结果填充列表控件，值均为字符串
		/// </summary>
		public void FillListControl(ListControl control, string sql, string textField, string valueField, string firstText, string firstValue)
		{
			DataTable list = new DataTable();
			list.Columns.Add(textField);
			list.Columns.Add(valueField);
			// The first row is added before the query rows, so it is always at index 0.
			list.Rows.Add(firstText, firstValue);
			foreach (DataRow row in GetDataTable(sql, new OleDbParameter[0]).Rows)
			{
				// ToString turns DBNull into "" and numbers into text, which keeps every list
				// value a string.
				list.Rows.Add(row[textField].ToString(), row[valueField].ToString());
			}
			//先设定显示和值字段，绑定数据时 SelectedValue 即为值
			control.DisplayMember = textField;
			control.ValueMember = valueField;
			control.DataSource = list;
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void Insert(SortedItem item, string table)
		{
			// Columns and parameters both follow item.Keys in SortedList order, and ToParameters
			// enumerates in that same order. For example, keys NAME and AGE give "([AGE], [NAME])
			// values (@AGE, @NAME)", which matters where OLE DB binds parameters by position.
			string sql = "insert into [" + table + "] ([" + string.Join("], [", item.Keys) + "]) values (@" + string.Join(", @", item.Keys) + ")";
			using (DbCommand cmd = CreateCommand(sql, ToParameters(item)))
			{
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 修改符合条件的记录
		/// </summary>
		public void Update(SortedItem item, string table, string where)
		{
			// where is appended as given, and parameters come only from the item, so where can
			// refer to nothing but literal values and columns.
			string sql = "update [" + table + "] set " + string.Join(", ", item.Keys.Select(k => "[" + k + "] = @" + k)) + " where " + where;
			using (DbCommand cmd = CreateCommand(sql, ToParameters(item)))
			{
				cmd.ExecuteNonQuery();
			}
		}

		private DbCommand CreateCommand(string sql, OleDbParameter[] parm)
		{
			DbCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			foreach (OleDbParameter p in parm)
			{
				// The factory creates a new parameter of the configured provider, and only the
				// name and value are copied from p.
				DbParameter dbParm = factory.CreateParameter();
				dbParm.ParameterName = p.ParameterName;
				dbParm.Value = p.Value;
				cmd.Parameters.Add(dbParm);
			}
			return cmd;
		}

		/// <summary>
		/// 记录的每个字段对应一个参数 @字段名
		/// </summary>
		private static OleDbParameter[] ToParameters(SortedItem item)
		{
			return item.Select(field => new OleDbParameter("@" + field.Key, field.Value)).ToArray();
		}

		public void Dispose()
		{
			conn.Dispose();
		}
	}
}
