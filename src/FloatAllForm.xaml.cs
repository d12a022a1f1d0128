/*
 * Dialog for requesting that all pods float or reset, done only by setting static fields on
 * SharedFlags. The constructor enables either the Float or the Reset button, based on
 * SharedFlags.ActiveFloats. Each click writes 1 to its flag and swaps which of the two buttons is
 * enabled, so only one is offered at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PodControl
{

    /// <summary>
    /// Dialog that sets or clears the all-pods flags in SharedFlags; it only raises flags and never
    /// acts on a pod itself.
    /// </summary>
    public class FloatAllForm : Form
    {
        private Button FloatAll;
        private Button ResetAll;
        private Button DoneAll;
        private Label label1;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        public FloatAllForm()
        {
            InitializeComponent();
            FloatAll.Enabled = false;
            ResetAll.Enabled = false;

            // ActiveFloats above zero offers only Reset; zero or a negative count offers only
            // Float. For example, ActiveFloats = 2 enables Reset and disables Float.
            if (SharedFlags.ActiveFloats > 0) 
            {
                ResetAll.Enabled = true;
                FloatAll.Enabled = false;
            }
            else
            {
                ResetAll.Enabled = false;
                FloatAll.Enabled = true;
            }

        }

        private void FloatAll_Click(object sender, EventArgs e)
        {
            // Writes 1 without checking the current value; nothing in this form sets the flag back
            // to zero.
            SharedFlags.AllFloating = 1;
            FloatAll.Enabled = false;
            ResetAll.Enabled = true;
        }

        private void ResetAll_Click(object sender, EventArgs e)
        {
            // Like Float, this only raises the flag; swapping the buttons lets the operator float
            // again after resetting.
            SharedFlags.AllReset = 1;
            FloatAll.Enabled = true;
            ResetAll.Enabled = false;
        }

        private void DoneAll_Click(object sender, EventArgs e)
        {
            // Closing leaves both flags as they were, so a request already raised stays raised.
            Close();
        }

        private void FloatAllForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FloatAll = new Button();
            this.ResetAll = new Button();
            this.DoneAll = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // FloatAll
            // 
            this.FloatAll.Location = new Point(124, 67);
            this.FloatAll.Name = "FloatAll";
            this.FloatAll.Size = new Size(75, 23);
            this.FloatAll.TabIndex = 0;
            this.FloatAll.Text = "Float ALL";
            this.FloatAll.UseVisualStyleBackColor = true;
            this.FloatAll.Click += new EventHandler(this.FloatAll_Click);
            // 
            // ResetAll
            // 
            this.ResetAll.Location = new Point(124, 96);
            this.ResetAll.Name = "ResetAll";
            this.ResetAll.Size = new Size(75, 23);
            this.ResetAll.TabIndex = 1;
            this.ResetAll.Text = "Reset ALL";
            this.ResetAll.UseVisualStyleBackColor = true;
            this.ResetAll.Click += new EventHandler(this.ResetAll_Click);
            // 
            // DoneAll
            // 
            this.DoneAll.Location = new Point(124, 134);
            this.DoneAll.Name = "DoneAll";
            this.DoneAll.Size = new Size(75, 23);
            this.DoneAll.TabIndex = 2;
            this.DoneAll.Text = "Done";
            this.DoneAll.UseVisualStyleBackColor = true;
            this.DoneAll.Click += new EventHandler(this.DoneAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 41);
            this.label1.Name = "label1";
            this.label1.Size = new Size(292, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "You must use the Reset first if any Pods are currently in float.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(75, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(176, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Use Float All to set all Pods to float. ";
            // 
            // FloatAllForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(343, 169);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DoneAll);
            this.Controls.Add(this.ResetAll);
            this.Controls.Add(this.FloatAll);
            this.Name = "FloatAllForm";
            this.Text = "Float All Pods";
            this.Load += new EventHandler(this.FloatAllForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
