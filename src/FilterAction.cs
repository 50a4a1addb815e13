using System;
using System.IO;
using System.Windows.Forms;
using SequenceCleaner.Data;

/// <summary>
/// The main window. Its Filter menu cleans a picked file with DataModel, writes the result to the
/// destination file beside it, and shows the original lines and the cleaned text.
/// </summary>
public partial class FilterAction : Form
{
    public FilterAction()
    {
        InitializeComponent();
    }

    private void filterToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (openFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        DataModel model;
        try
        {
            model = new DataModel(openFileDialog.FileName);
        }
        catch (FileNotFoundException ex)
        {
            MessageBox.Show(ex.Message);
            return;
        }

        originalListBox.Items.Clear();
        for (int i = 0; i < model.Count; i++)
        {
            originalListBox.Items.Add(model.getOriginalTextAt(i));
        }

        model.process();
        FileStream fs = new FileStream(model.getDestinationFileName(), FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        try
        {
            foreach (string line in model.getProcessedData())
            {
                sw.Write(line);
            }
        }
        finally
        {
            sw.Close();
            fs.Close();
        }

        cleanedTextBox.Text = string.Concat(model.getProcessedData());
        this.Text = model.getDestinationFileName();
    }
}
