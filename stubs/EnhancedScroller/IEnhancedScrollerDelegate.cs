namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This interface is the contract that is used to define when
    /// a class is serving data to an EnhancedScroller.
    /// </summary>
    public interface IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Returns how many cells are in the scroller.
        /// </summary>
        int GetNumberOfCells(EnhancedScroller scroller);

        /// <summary>
        /// Returns the size a cell should be along the scroll rect's direction.
        /// </summary>
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        /// <summary>
        /// Returns a cell that has been populated with data for the index passed.
        /// </summary>
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }
}
