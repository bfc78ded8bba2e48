// SQLite's native CHARINDEX is wrong when the text looked for is one multibyte character, so
// string.Contains found rows without it; this one answers as SQL Server's does (System.Data.SQLite
// binds it on each connection): the 1-based position by characters, 0 when absent.
using System;
using System.Data.SQLite;

namespace P6Demo
{
  [SQLiteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
  public class CharIndexFunction : SQLiteFunction
  {
    public override object Invoke(object[] args)
    {
      if (args[0] is DBNull || args[1] is DBNull) return DBNull.Value;
      var find = args[0].ToString();
      return find.Length == 0 ? 0 : args[1].ToString().IndexOf(find, StringComparison.Ordinal) + 1;
    }
  }
}
