/*
 * Base cell for TableView rows. The reuse id is the runtime type name, so cells of one subclass
 * share a pool, and subclasses override SetRowNumber to show a row's data.
 */
namespace UI.ListView
{
    using UnityEngine;

    public class ITableViewCell : MonoBehaviour 
    {
        public virtual string reuseIdentifier
        {
            get { return GetType ().Name; }
        }

        public virtual void SetRowNumber(int row, object data)
        {
            
        }
    }
}
