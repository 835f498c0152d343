using System.Collections.Generic;
using TinyJSON;

namespace Data
{
    /// <summary>
    /// A data table: a JSON array of row objects, found by their "id" as text.
    /// </summary>
    public class Table
    {
        private Dictionary<string, Node> rows = new Dictionary<string, Node>();
        private int count;

        public Table(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            Node list = Node.Parse(json);
            count = list.Count;
            for (int i = 0; i < count; i++)
            {
                Node row = list[i];
                Node id = row.Get("id");
                if (id != null && !id.IsNull())
                {
                    rows[id.ToString()] = row;
                }
            }
        }

        public int rowCount
        {
            get { return count; }
        }

        /// <summary>
        /// An empty node (IsNull true) when no row has that id.
        /// </summary>
        public Node RowByID(string id)
        {
            Node row;
            if (id != null && rows.TryGetValue(id, out row))
            {
                return row;
            }
            return new Node.EmptyNode();
        }
    }
}
