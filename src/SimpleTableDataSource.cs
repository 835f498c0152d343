/*
 * Feeds a TableView rows from an object list through one template cell. Awake hides the template,
 * the row callback clones it when the reuse pool is empty, and its rect gives every row's size
 * along the scroll direction. Refresh must be called to attach this source and reload the view.
 */
using System.Collections.Generic;
using UI.ListView;
using UnityEngine;

public class SimpleTableDataSource : MonoBehaviour,ITableViewDataSource
{
    public ITableViewCell mTableCell;
    public TableView mTableView;

    IList<object> mData;

    int m_numberCell = 0;

    void Awake()
    {
        mTableCell.gameObject.SetActive (false);
    }

    public void Refresh(IList<object> data)
    {
        mTableView.dataSource = this;
        mData = data;
        mTableView.ReloadData ();
    }

    #region ITableViewDataSource implementation

    UI.ListView.ITableViewCell ITableViewDataSource.GetCellForRowInTableView (UI.ListView.TableView tableView, int row)
    {

        if(mData == null)
            return null;
        
        //从复用列表中拿出对应控件.
        var cell = tableView.GetReusableCell (mTableCell.reuseIdentifier);
        // Clones are activated because the template they copy was hidden in Awake. The counter
        // only names them and never decreases.
        if (cell == null) {
            //没有的时候，使用Prefab实例化一个.
            cell = GameObject.Instantiate(mTableCell);
            cell.gameObject.SetActive (true);
            cell.name = "cell" + (++m_numberCell);
        }

        // row is expected to stay below mData.Count, the value reported as the row count.
        cell.SetRowNumber(row, mData[row]);
        return cell;
    }

    int ITableViewDataSource.GetNumberOfRowsForTableView (UI.ListView.TableView tableView)
    {
        if(mData != null)
            return mData.Count;
        return 0;
    }

    float ITableViewDataSource.GetSizeForIndexInTableView (UI.ListView.TableView tableView, int index)
    {
        // Every row gets the same size, taken from the template rather than from the data.
        if(mTableView.mDirection == TableView.Direction.Horizontal)
            return (mTableCell.transform as RectTransform).rect.width;

        return (mTableCell.transform as RectTransform).rect.height;
    }
    #endregion
}
