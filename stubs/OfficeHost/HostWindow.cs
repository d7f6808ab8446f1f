// Stands in for the Office application window: the add-in's ribbon (as a Windows Forms panel) on
// top and the open document's XML (the stand-in's file format) below, shown again after each
// event a user raises on the ribbon. Closing the window saves the document.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace OfficeHost
{
    public class HostWindow : Form
    {
        private readonly Func<string> documentXml;
        private readonly TextBox xmlBox;

        public RibbonPanel RibbonPanel { get; private set; }

        /// <param name="ribbon">the add-in's ribbon, already loaded (OnLoad)</param>
        /// <param name="documentXml">gives the document's XML text as it is now</param>
        /// <param name="save">saves the document; called when the window closes</param>
        public HostWindow(RibbonBase ribbon, Func<string> documentXml, Action save)
        {
            this.documentXml = documentXml;
            Text = "AdoMath - " + (ribbon.RibbonType == "" ? ribbon.Name : ribbon.RibbonType);
            ClientSize = new Size(1280, 800);
            xmlBox = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Name = "documentXml"
            };
            RibbonPanel = new RibbonPanel(ribbon);
            Controls.Add(xmlBox);
            Controls.Add(RibbonPanel);
            RibbonPanel.AfterEvent += (s, e) => RefreshXml();
            Shown += (s, e) => RefreshXml();
            FormClosing += (s, e) =>
            {
                try { save(); }
                catch (Exception ex) { MessageBox.Show("Saving failed: " + ex.Message, Text); }
            };
        }

        /// <summary>Shows the window until the user closes it, then shuts the add-in down.</summary>
        public static void Run(Microsoft.Office.Tools.AddInBase addIn, RibbonBase ribbon, Func<string> documentXml, Action save)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(ribbon, documentXml, save));
            addIn.OnShutdown();
        }

        /// <summary>Shows the document's XML again.</summary>
        public void RefreshXml()
        {
            try { xmlBox.Text = documentXml().Replace("\r\n", "\n").Replace("\n", Environment.NewLine); }
            catch (Exception ex) { xmlBox.Text = "Document cannot be shown: " + ex.Message; }
        }
    }
}
