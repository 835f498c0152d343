namespace UI.ListView
{
    /// <summary>
    /// What a TableView asks of its rows: how many, how long each is along the list, and the cell
    /// for one row (taken from GetReusableCell when one is kept).
    /// </summary>
    public interface ITableViewDataSource
    {
        int GetNumberOfRowsForTableView(TableView tableView);

        float GetSizeForIndexInTableView(TableView tableView, int index);

        ITableViewCell GetCellForRowInTableView(TableView tableView, int row);
    }
}
