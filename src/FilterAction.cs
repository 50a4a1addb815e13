using System;

/// <summary>
/// Has no members beyond an empty constructor and handler.
/// </summary>
public class FilterAction
{
    public FilterAction()
    {
    }

    private void filterToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }
}
