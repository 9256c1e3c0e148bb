/*
 * Loads the shared ReportConfiguration.Settings object when the form is built and shows it in a
 * PropertyGrid, which edits that same object in place. The settings are saved only when the button
 * is clicked; closing without clicking leaves the edits in the loaded Settings but unsaved.
 */
using System.Windows.Forms;
using TVAMS.Configurations;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>Edits the report settings in a PropertyGrid and saves them.</summary>
    internal class ReportConfigurationFrm : Form
    {
        internal readonly PropertyGrid Grid = new PropertyGrid();

        public ReportConfigurationFrm()
        {
            ReportConfiguration.Settings.Load();
            Text = ReportConfiguration.Settings.Name;
            Width = 520;
            Height = 400;
            Grid.Dock = DockStyle.Fill;
            Grid.ToolbarVisible = false;
            Grid.SelectedObject = ReportConfiguration.Settings;
            Button save = new Button { Text = "Lưu", Dock = DockStyle.Bottom };
            save.Click += delegate { ReportConfiguration.Settings.Save(); };
            Controls.Add(Grid);
            Controls.Add(save);
        }
    }
}
