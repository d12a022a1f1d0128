/*
 * Shows a fixed-size dialog with a title label, a second label holding the text of
 * StrtButtonLabels.ThisVer, and an OK button whose click closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PodControl
{

    /// <summary>
    /// Dialog that shows the program's name and version; opened from Help > About.
    /// </summary>
    public class AboutBox : Form
    {
        private Button OKButton;
        private Label label1;
        private Label label2;

        public AboutBox()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.OKButton = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Pod Control";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 45);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = StrtButtonLabels.ThisVer;
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(124, 80);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(323, 119);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKButton);
            this.Name = "AboutBox";
            this.Text = "About Pod Control";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
