/*
 * Builds the About box in code, showing the product name, the executing assembly's version and a
 * read-only, scrollable description box. The fields are public so that callers can append text,
 * such as the engine's ErrLog, before showing the form.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SellaRix
{
    /// <summary>
    /// The About box of the AdoMath ribbons: product, version and a description box to which the
    /// ribbons append the engine's ErrLog.
    /// </summary>
    public class AboutBoxAdoMath : Form
    {
        public TextBox textBoxDescription;
        public Label labelProductName;
        public Label labelVersion;
        public Button okButton;

        public AboutBoxAdoMath()
        {
            Text = "About AdoMath";
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(460, 340);

            labelProductName = new Label();
            labelProductName.Text = "AdoMath - SellaRix";
            labelProductName.Dock = DockStyle.Top;
            labelProductName.Height = 22;
            labelVersion = new Label();
            // The version comes from the executing assembly, so it is the version of the assembly
            // that holds this form.
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            labelVersion.Dock = DockStyle.Top;
            labelVersion.Height = 22;

            textBoxDescription = new TextBox();
            textBoxDescription.Multiline = true;
            textBoxDescription.ReadOnly = true;
            textBoxDescription.ScrollBars = ScrollBars.Both;
            textBoxDescription.Dock = DockStyle.Fill;
            // The text ends with "Log:" so that anything appended to the box reads as the log that
            // follows.
            textBoxDescription.Text = "Evaluates Office Math equations compiled to AdoMath XML in Excel, Word and PowerPoint.\r\nLog:";

            okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Dock = DockStyle.Bottom;

            // The Fill control is added first so that the docked top and bottom controls are laid
            // out before it, and it takes only the space they leave.
            Controls.Add(textBoxDescription);
            Controls.Add(okButton);
            Controls.Add(labelVersion);
            Controls.Add(labelProductName);
            // Enter and Esc both press OK, so either key closes the box with DialogResult.OK.
            AcceptButton = okButton;
            CancelButton = okButton;
        }
    }
}
