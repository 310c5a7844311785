// Stand-in for the .NET Framework's System.Data.OleDb.OleDbParameter, whose constructor Mono's
// System.Data does not implement (it throws NotImplementedException). It only carries a parameter's
// name and value to FypSystem.DBManager.Access, which hands them to the configured provider.
// 003_WinFormApp compiles this file in, so its own copy is used in place of System.Data's.
namespace System.Data.OleDb
{
	public sealed class OleDbParameter
	{
		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public string ParameterName { get; set; }

		public object Value { get; set; }
	}
}
