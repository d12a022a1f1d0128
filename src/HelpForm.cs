/*
 * Shows fixed usage text in a read-only, vertically scrolling text box, with a Done button that
 * closes the form; all controls are built in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PodControl
{

    /// <summary>
    /// Dialog that tells the user how to work the main window; opened from Help > Help.
    /// </summary>
    public class HelpForm : Form
    {
        private TextBox HelpText;
        private Button DoneHelp;

        public HelpForm()
        {
            InitializeComponent();
        }

        private void DoneHelp_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.HelpText = new TextBox();
            this.DoneHelp = new Button();
            this.SuspendLayout();
            // 
            // HelpText
            // 
            this.HelpText.Location = new Point(12, 12);
            this.HelpText.Multiline = true;
            this.HelpText.Name = "HelpText";
            this.HelpText.ReadOnly = true;
            this.HelpText.ScrollBars = ScrollBars.Vertical;
            this.HelpText.Size = new Size(460, 300);
            this.HelpText.TabIndex = 1;
            this.HelpText.Text =
                "Each pod has its own panel.\r\n\r\n" +
                "Set IP: type the pod's address as four octets and press Set IP. " +
                "An address can be used by one pod only. The text stays blue until it is applied. " +
                "The box turns red when the address is bad or the pod can't be reached, and green when the pod answers.\r\n\r\n" +
                "Session length: choose it in the box beside Start; it is kept for the next start of the program.\r\n\r\n" +
                "Start / Reset: Start begins the session, turns relay 1 on and counts the time; Reset stops it. " +
                "In the last 5 minutes the time turns yellow and both relays are on. At the end both relays go off " +
                "and the button shows Start again.\r\n\r\n" +
                "Audio: turns relay 2 on or off.\r\n\r\n" +
                "The pod's temperature is shown in Fahrenheit; NoCOMM means the pod did not answer.\r\n\r\n" +
                "File > Float All: starts every pod that can be reached; use Reset ALL first while any pod is floating.\r\n" +
                "File > Exit: turns the relays of every pod off and ends the program.\r\n" +
                "Options > Test Mode: minutes become seconds, for trying the pods out.";
            // 
            // DoneHelp
            // 
            this.DoneHelp.Location = new Point(204, 322);
            this.DoneHelp.Name = "DoneHelp";
            this.DoneHelp.Size = new Size(75, 23);
            this.DoneHelp.TabIndex = 0;
            this.DoneHelp.Text = "Done";
            this.DoneHelp.UseVisualStyleBackColor = true;
            this.DoneHelp.Click += new EventHandler(this.DoneHelp_Click);
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 357);
            this.Controls.Add(this.DoneHelp);
            this.Controls.Add(this.HelpText);
            this.Name = "HelpForm";
            this.Text = "Pod Control Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
