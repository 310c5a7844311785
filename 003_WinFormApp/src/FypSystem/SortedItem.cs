using System.Collections.Generic;

namespace FypSystem
{
	/// <summary>
	/// 一条记录：字段名对应字段值
	/// </summary>
	public class SortedItem : SortedList<string, object>
	{
	}
}
