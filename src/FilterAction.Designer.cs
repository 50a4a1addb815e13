partial class FilterAction
{
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.ListBox originalListBox;
    private System.Windows.Forms.TextBox cleanedTextBox;

    private void InitializeComponent()
    {
        this.menuStrip = new System.Windows.Forms.MenuStrip();
        this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.originalListBox = new System.Windows.Forms.ListBox();
        this.cleanedTextBox = new System.Windows.Forms.TextBox();
        // 
        // menuStrip
        // 
        this.menuStrip.Items.Add(this.filterToolStripMenuItem);
        // 
        // filterToolStripMenuItem
        // 
        this.filterToolStripMenuItem.Text = "Filter";
        this.filterToolStripMenuItem.Click += new System.EventHandler(this.filterToolStripMenuItem_Click);
        // 
        // originalListBox
        // 
        this.originalListBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.originalListBox.Width = 300;
        // 
        // cleanedTextBox
        // 
        this.cleanedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cleanedTextBox.Multiline = true;
        this.cleanedTextBox.ReadOnly = true;
        this.cleanedTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        // 
        // FilterAction
        // 
        this.ClientSize = new System.Drawing.Size(800, 450);
        this.Controls.Add(this.cleanedTextBox);
        this.Controls.Add(this.originalListBox);
        this.Controls.Add(this.menuStrip);
        this.MainMenuStrip = this.menuStrip;
        this.Text = "SequenceCleaner";
    }
}
