/// <summary>
/// Stunt drag states. none is 0 and is the default; the others cover dragging to a cell, being set
/// in it, dragging from it, and the drag ending.
/// </summary>
public enum StuntDragState
{
    none, is_dragging_to_cell, seted_to_cell, is_dragging_from_cell, drag_ended
}
