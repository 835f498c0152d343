using System.Collections.Generic;
using TinyJSON;

namespace Data
{
    /// <summary>
    /// Reads tables from table/&lt;name&gt;.json through FileUtils, each once. A missing file gives an
    /// empty table and is looked for again on the next call.
    /// </summary>
    public class TableReader
    {
        private static TableReader _ins;
        private Dictionary<string, Table> tables = new Dictionary<string, Table>();

        public static TableReader Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new TableReader();
                }
                return _ins;
            }
        }

        public Table GetTable(string name)
        {
            Table table;
            if (tables.TryGetValue(name, out table))
            {
                return table;
            }
            string json = FileUtils.getInstance().getString("table/" + name + ".json");
            if (string.IsNullOrEmpty(json))
            {
                Debuger.LogError("TableReader can't find table " + name);
                return new Table(null);
            }
            table = new Table(json);
            tables.Add(name, table);
            return table;
        }

        public Node TableRowByID(string name, string id)
        {
            return GetTable(name).RowByID(id);
        }
    }
}
